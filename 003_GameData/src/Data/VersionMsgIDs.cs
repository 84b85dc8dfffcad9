/*
 * Message IDs for a version check and a server-list request and response.
 */
namespace Data {
	public enum VersionMsgIDs {
		CHECK_VERSION=0,
		REQ_SERVER_LIST=1,
		REQ_SERVER_LIST_RSP=2,
	}
}
