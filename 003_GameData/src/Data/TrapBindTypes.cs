/*
 * Says whether a trap stays in the scene or attaches to a target.
 */
namespace Data {
	public enum TrapBindTypes {
		BINDTO_SCENE=0,
		BINDTO_TARGET=1,
	}
}
