/*
 * A Unity UI window for the PvP rules screen. It keeps a serialized, inspector-hidden
 * DuplicatorComponent reference. All lifecycle overrides except OnPostShow forward straight to the
 * UIWindow base.
 */
using GameObj;
using GameObj.Configs;
using GameCommon;
using CoreSystem;
using CoreSystem.Components;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Windows.Common;
using UnityEngine;

[AddComponentMenu("SylaNo/UIWindows/PvpRuleWindow")]
public class PvpRuleWindow : UIWindow
{
    [SerializeField]
    [HideInInspector]
    public DuplicatorComponent m_DuplicatorComponent = null;
    
    protected override bool OnPrepared()
    {
        return base.OnPrepared();
    }

    protected override bool OnInitialized()
    {
        return base.OnInitialized();
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    /// <summary>
    /// This override has an empty body and, unlike the other hooks, does not call base.OnPostShow,
    /// so the base post-show step does not run for this window.
    /// </summary>
    protected override void OnPostShow()
    {
    }

    protected override void OnCommand()
    {
        base.OnCommand();
    }
}
