using UnityEngine;

/// <summary>
/// Marks the Text that GuiMessagesView uses for the mascot's lines.
/// </summary>
#pragma warning disable CS8981 // the name that GuiMessagesView looks for
public class mascottexttext : MonoBehaviour
{
}
