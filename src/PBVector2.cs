/// <summary>
/// A 2D vector as the protobuf model stores it.
/// </summary>
public struct PBVector2
{
	public float x;
	public float y;
}
