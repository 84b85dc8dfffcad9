/*
 * Says whether a trap's attributes come from config or its owner.
 */
namespace Data {
	public enum TrapAttrSourceTypes {
		FROM_CONFIG=0,
		FROM_OWNER=1,
	}
}
