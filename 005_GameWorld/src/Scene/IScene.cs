/*
 * Declares the contract for a scene and a delegate that an uninitializing scene is given for
 * handing a list of objects onward.
 */
using System.Collections.Generic;
using GameData;
using GameObj;
using UnityEngine;

namespace GameWorld.Scene
{
	public delegate void PrevScenePrepareingObjsHandler(List<BaseObject> objs);

	public interface IScene
	{
		bool Initialize();
		void Update();
		/// <summary>
		/// An IScene's OnPrevSceneHasPrepareingObjs matches this delegate's signature, so it can be
		/// passed as the handler.
		/// </summary>
		bool Uninitialize(PrevScenePrepareingObjsHandler handler, int newSceneID);
		bool ShowWaitRspPanel(bool flag);
		bool ShowWaitRspPanel(bool flag, float delaytime);
		bool ShowWaitRspPanel(bool flag, float delaytime, string message);
		void RequestReconnect(string message);
		void ReturnLogin();
		void OnPrevSceneHasPrepareingObjs(List<BaseObject> objs);
		void OnReuseSessionFailed();
	}
}
