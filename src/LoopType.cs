/// <summary>
/// Loop modes for animation: restart each cycle, or ping-pong back and forth.
/// </summary>
public enum LoopType
{
	loop,
	pingPong
}
