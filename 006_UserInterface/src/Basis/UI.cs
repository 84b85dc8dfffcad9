using CoreSystem;
using UnityEngine;
using UserInterface.Controls;
using System;

namespace UserInterface.Basis
{

    /// <summary>
    /// 窗口类型
    /// </summary>
    [Serializable]
    public enum UIWindowGroup
    {
        /// <summary>
        /// Display layers for windows, starting at 0 for head-up info.
        /// </summary>
        HUD=0,//头顶浮动信息，与窗口相关   
        Window,//窗口所在的层
        Popup,//弹出窗口，与窗口相关
        MsgBox,
        Topmost,//覆盖窗口的部分图片层,世界背景等

    }

    /// <summary>
    /// 动态更新时，数据的刷新方式
    /// </summary>
    public enum UIDataRefreshRate
    {
        /// <summary>
        /// Decides when bound data is read again; ItemTemplate uses WindowRefresh.
        /// </summary>
        OnlyEditor=0,//只在编辑器中自动刷新
        WindowInitialize,//只在窗口初始化时刷新
        WindowRefresh,//在窗口初始化及刷新
        WindowShow,//在窗口初始化及显示
        WindowHide,//窗口初始化及隐藏时
        EachFrame,//每帧刷新
        
    }

    /// <summary>
    /// 窗口的显示与隐藏模式
    /// </summary>
    public enum UIShutdownMode
    {
        Auto,
        Hide,
        Custom,

    }

}
