using Thrift;
using Thrift.Transport;
using Thrift.Protocol;

public static class msg_base_defConstants {
  public static int MESSAGE_VERSION_CG = 7;
  public static int MESSAGE_VERSION_WCG = 8;
  public static int MESSAGE_VERSION_GS = 5;
  public static int MESSAGE_VERSION_GD = 1;
  public static int MESSAGE_VERSION_SD = 1;
  public static int MESSAGE_VERSION_GW = 1;
  public static int MESSAGE_VERSION_SW = 1;
  public static int MESSAGE_VERSION_WD = 1;
  public static int MESSAGE_VERSION_MD = 1;
  public static int MESSAGE_VERSION_MG = 1;
  public static int MESSAGE_VERSION_MW = 1;
}
