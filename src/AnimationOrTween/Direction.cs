namespace AnimationOrTween
{
	/// <summary>
	/// Direction defines the animation direction for the Play functions.
	/// Toggle flips the current direction, whereas Forward and Reverse explicitly specify the direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the direction, and 0 means flip the current one.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
