/*
 * Trap availability conditions, each on its own bit so several can be OR-combined.
 */
namespace Data {
	public enum TrapAvailableTypes {
		AVAILABLE_ALWAYS=0,
		AVAILABLE_DESTROY=1 << 0,
		AVAILABLE_PERIOD_DO_FIRST_TIME=1 << 1,
		AVAILABLE_PERIOD=1 << 2,
		AVAILABLE_POS=1 << 3,
		AVAILABLE_CLICK=1 << 4,
		AVAILABLE_ATTACK=1 << 5,
		AVAILABLE_USE_ITEM=1 << 6,
	}
}
