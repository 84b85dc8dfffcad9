using System;
using UnityEngine;

namespace UserInterface.Controls
{
    [Serializable]
    public enum UIAudioType
    {
        //<<音频类型
        Custom = 0,//自定义音频类型，由DefaultAudio字段明确指出
        DefaultBtn = 1,//默认按钮点击开启一般音频
        SystemBtn = 2,//系统按钮点击开启音频
        FindWayBtn = 3,
        CloseBtn = 4,//关闭按钮音频
        ToolBarBtn = 5,//工具栏按钮音频
        ReelOpen = 6,
        ReelClose = 7,
        CardPopup = 8,//开卡音频
        StreamerPopup = 9,//宝物开启音频
        MonarchLevelUp = 10,//君主升级音频
        StrengthenSuccess = 11,//强化成功音频-
        StrengthenFailure = 12,//强化失败音频
        ItemSelect = 13,
        FightWinner = 14,//战斗胜利音频
        FightLost = 15,//战斗失败音频
        //注：需要扩展音频类型，请在此新加类型枚举。
    }
}
