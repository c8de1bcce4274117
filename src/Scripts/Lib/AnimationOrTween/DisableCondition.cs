namespace AnimationOrTween
{
/// <summary>
/// Determines whether the game object should be disabled once the animation finishes.
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// Signs match Direction's values: -1 pairs with Reverse and 1 with Forward.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable        =  0,
	DisableAfterForward =  1,
}
}
