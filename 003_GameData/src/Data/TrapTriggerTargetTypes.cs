/*
 * Who can trigger a trap; the values are plain sequential codes, not bit flags.
 */
namespace Data {
	public enum TrapTriggerTargetTypes {
		TARGET_ANY_EXCEPT_ME=0,
		TARGET_ANY=1,
		TARGET_FRIENDLY_EXCEPT_ME=2,
		TARGET_FRIENDLY=3,
		TARGET_SELF=4,
		TARGET_TEAM_EXCEPT_ME=5,
		TARGET_TEAM=6,
		TARGET_ENEMY=7,
		TARGET_POS=8,
		TARGET_ALL_PLAYER=9
	}
}
