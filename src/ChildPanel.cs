using UnityEngine;

/// <summary>
/// A panel inside a bottom view, which the view shows and hides as a whole.
/// </summary>
public class ChildPanel : MonoBehaviour
{
}
