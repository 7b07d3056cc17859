/*
 * Values reuse Direction's signs: -1 reverse, 1 forward, 0 no disabling.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
