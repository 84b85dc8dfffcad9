/// <summary>
/// Codes terrain waypoint and movement queries, AOI broadcasts for creatures, players and items,
/// and script actions, explicitly 0 to 9.
/// </summary>
public enum ServiceMsgIDs
{
    //获取路点信息
    SERVICE_TERRAIN_GET_WAYPOINT_REQ = 0,
    SERVICE_TERRAIN_GET_WAYPOINT_RSP = 1,

    SERVICE_TERRAIN_GET_RANDWAY_REQ = 2,
    SERVICE_TERRAIN_GET_CANMOVE = 3,
    
    SERVICE_AOI_BROADCAST_CREATURE_ENTER_AOI   = 4,
    SERVICE_AOI_BROADCAST_PLAYER_ENTER_AOI     = 5,				
    SERVICE_AOI_BROADCAST_CREATURE_LEAVE_AOI   = 6,
    SERVICE_AOI_BROADCAST_ITEM_ENTER_AOI = 7,		//地面物品进入AOI
    SERVICE_AOI_BROADCAST_ITEM_LEAVE_AOI = 8,        //地面物品离开AOI

    SERVICE_DO_SCRIPT_ACTION = 9,
};
