/// <summary>
/// One game server of the list that the account server sends: its id, name and address.
/// </summary>
public class ServerCfgData
{
    public int server_id_ = 0;
    public string server_name_ = "";
    public string server_ip_ = "";
    public int server_port_ = 0;
}
