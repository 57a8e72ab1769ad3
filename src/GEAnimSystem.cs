/*
 * Subclasses the GUIAnimSystem animator with empty Start and Update hooks.
 */
using UnityEngine;
using GUIAnimator;

public class GEAnimSystem : GUIAnimSystem
{
    private void Start()
    {
    }

    void Update()
    {
    }
}
