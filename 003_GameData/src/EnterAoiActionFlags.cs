/*
 * Two AOI entry flag values with explicit numbers, 0 default and 1 respawn.
 */
using GameCommon;

public enum EnterAoiActionFlags
{
	ENTER_AOI_DEFAULT = 0, 											// 默认


	ENTER_AOI_RESPAWN = 1, 											// 复活
}
