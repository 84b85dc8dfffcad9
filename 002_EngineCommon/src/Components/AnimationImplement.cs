/*
 * Chooses between the Mecanim and Simanim animation implementations, numbered 0 and 1.
 */
namespace EngineCommon.Components
{
	public enum AnimationImplement
	{
		Mecanim = 0,

		Simanim = 1,
	}
}
