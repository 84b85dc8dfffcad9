namespace GameCommon.Net
{
    /// <summary>
    /// Receives the events of the links it opened through NetManager.ConnectEx; NetManager.Execute
    /// calls these on the main thread.
    /// </summary>
    public interface IServerListenner
    {
        void OnConnected(ulong linkID, bool isOk);
        void OnDisconnected(ulong linkID);
        void OnDestory(ulong linkID);
        void OnReuseSessionSuccess(ulong linkID, ulong otherSessionKey);
        void OnReuseSessionFailed(ulong linkID, ulong otherSessionKey);
        void OnSendRequest(NetServer server);
    }
}
