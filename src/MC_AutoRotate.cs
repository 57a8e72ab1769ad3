/*
 * Spins the object every frame in world space, rotation degrees per second on each axis.
 */
using UnityEngine;


public class MC_AutoRotate : MonoBehaviour
{
    public Vector3 rotation;

    void Update()
    {
        transform.Rotate(rotation*Time.deltaTime, Space.World);
    }
}
