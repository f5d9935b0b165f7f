namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the tween should play in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the play direction, and zero toggles.
		/// </summary>
		Reverse = -1,
		Toggle  =  0,
		Forward =  1,
	}

	/// <summary>
	/// What to do with this object when the tween finishes.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing      = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// What to do with the tweened object once the tween finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches Direction: disable after finishing that way.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable        =  0,
		DisableAfterForward =  1,
	}
}
