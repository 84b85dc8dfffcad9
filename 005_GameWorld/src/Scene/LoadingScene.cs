/*
 * Implements IScene with no behaviour of its own. Every method body is empty, and every bool
 * method returns true, so callers see initialization, teardown and each wait-panel request as
 * having succeeded.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Asset;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using EngineCommon.Basis;
using UserInterface;
using UserInterface.Windows;
using UserInterface.Basis;
using GameObj;
using GameObj.Interfaces;
using GameObj.Configs;
using GameData;

namespace GameWorld.Scene
{
    public class LoadingScene : IScene
    {
        public LoadingScene() { }
        public bool Initialize() { return true; }
        public void OnPrevSceneHasPrepareingObjs(List<BaseObject> objs) { }
        public bool Uninitialize(PrevScenePrepareingObjsHandler handler, int newSceneID) { return true; }
        public void Update() { }
        public bool ShowWaitRspPanel(bool flag) { return true; }
        public bool ShowWaitRspPanel(bool flag, float delaytime) { return true; }
        public bool ShowWaitRspPanel(bool flag, float delaytime, string message) { return true; }
        /// <summary>
        /// Reconnect prompts, failed session reuse and return-to-login requests are all ignored
        /// while this scene is current.
        /// </summary>
        public void RequestReconnect(string message) { }
        public void OnReuseSessionFailed() { }
        public void ReturnLogin() { }
    }
}
