using UnityEngine;

/// <summary>
/// The cross promotion panel, which GUIView.ShowCrossPromo shows.
/// </summary>
public class CrossPromo : MonoBehaviour
{
}
