// Stand-in for the iTween tweening package (iTween, EaseType and the GameObject MoveTo/MoveBy/ScaleTo
// extensions): a tween sets its end value when its time is up, then sends `oncomplete` to
// `oncompletetarget`; Stop cancels the tweens of an object. Nothing moves in between.
using System;
using System.Collections;
using UnityEngine;

public enum EaseType
{
    linear,
    easeOutSine,
    easeInOutSine
}

public class iTween : MonoBehaviour
{
    Action finish;
    float endTime;
    bool stopped;
    string oncomplete;
    GameObject oncompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Reads "position" or the last point of "path", "islocal", "time", "delay", "oncomplete" and "oncompletetarget".</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        // Only the last point of a path is used, so the object lands there; iTween travels through
        // each point of the path instead.
        Vector3 end = args["path"] is Transform[] path ? path[path.Length - 1].position : (Vector3)args["position"];
        bool local = args["islocal"] is true;
        Launch(target, Number(args["time"], 1f), Number(args["delay"], 0f), () =>
        {
            if (local) target.transform.localPosition = end;
            else target.transform.position = end;
        }, args["oncomplete"] as string, args["oncompletetarget"] as GameObject ?? target);
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time) =>
        Launch(target, time, 0f, () => target.transform.eulerAngles = rotation, null, null);

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>())
        {
            tween.stopped = true;
            Destroy(tween);
        }
    }

    static float Number(object value, float otherwise) => value == null ? otherwise : Convert.ToSingle(value);

    internal static void Launch(GameObject target, float time, float delay, Action finish, string oncomplete, GameObject oncompleteTarget)
    {
        var tween = target.AddComponent<iTween>();
        tween.endTime = Time.time + delay + time;
        tween.finish = finish;
        tween.oncomplete = oncomplete;
        tween.oncompleteTarget = oncompleteTarget;
    }

    void Update()
    {
        if (stopped || Time.time < endTime) return;
        stopped = true;
        finish();
        if (oncomplete != null) oncompleteTarget.SendMessage(oncomplete);
        Destroy(this);
    }
}

/// <summary>
/// All three ignore easeType, and the object stays put until delay and time are up, then jumps to
/// the end value; iTween moves it along the eased curve instead.
/// </summary>
public static class iTweenExtensions
{
    public static void MoveTo(this GameObject target, Vector3 position, float time, float delay, EaseType easeType) =>
        iTween.Launch(target, time, delay, () => target.transform.position = position, null, null);

    public static void MoveBy(this GameObject target, Vector3 amount, float time, float delay, EaseType easeType)
    {
        Vector3 end = target.transform.position + amount;
        iTween.Launch(target, time, delay, () => target.transform.position = end, null, null);
    }

    public static void ScaleTo(this GameObject target, Vector3 scale, float time, float delay, EaseType easeType) =>
        iTween.Launch(target, time, delay, () => target.transform.localScale = scale, null, null);
}
