namespace AnimationOrTween
{
/// <summary>
/// Whether the animation should be played forwards, backwards, or toggled.
/// </summary>

public enum Direction
{
	/// <summary>
	/// Reverse and Forward are each other's negation, and Toggle, being zero, is the enum's
	/// default.
	/// </summary>
	Reverse = -1,
	Toggle  =  0,
	Forward =  1,
}
}
