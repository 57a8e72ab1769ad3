using UnityEngine;

/// <summary>
/// The mascot beside the camera: it comes in from a side when the stage changes and shows its lines
/// over itself.
/// </summary>
public class MascottManager : MonoBehaviour
{
    /// <summary>
    /// Where the mascot stands, from the camera.
    /// </summary>
    public Vector3 inPosition = new Vector3(-3f, -2f, 8f);
    public float sideDistance = 6f;
    public float moveTime = 1f;
    public AudioClip sayClip;

    public void Stop()
    {
        iTween.Stop(gameObject);
    }

    public void FromLeft()
    {
        transform.localPosition = inPosition + Vector3.left * sideDistance;
        MoveIn();
    }

    public void FromRight()
    {
        transform.localPosition = inPosition - Vector3.left * sideDistance;
        MoveIn();
    }

    public void MoveIn()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", inPosition, "islocal", true, "time", moveTime));
    }

    public void Say(string text)
    {
        GuiMessagesView.ShowMascottMessage(text, transform.position);
        AudioManager.instance.Say(sayClip);
    }
}
