namespace AnimationOrTween
{
/// <summary>
/// What to do with the object if it's disabled.
/// </summary>

public enum EnableCondition
{
	/// <summary>
	/// Being zero, DoNothing is the default value of this enum.
	/// </summary>
	DoNothing             = 0,
	EnableThenPlay        = 1,
	IgnoreDisabledState   = 2,
}
}
