/// <summary>
/// Four movement directions; Count comes last and so equals 4.
/// </summary>
public enum Direction
{
	Up,
	Left,
	Down,
	Right,
	Count
}
