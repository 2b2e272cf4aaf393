/// <summary>
/// How a CameraTransition goes from one camera to the other.
/// </summary>
public enum CameraTransitionType
{
	/// <summary>The transition camera moves from the first camera's place and direction to the second's.</summary>
	Moving
}
