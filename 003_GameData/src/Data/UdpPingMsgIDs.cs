/*
 * Message IDs for a UDP ping request and its response.
 */
namespace Data {
	public enum UdpPingMsgIDs {
		PING_REQ=0,
		PING_RSP=1,
	}
}
