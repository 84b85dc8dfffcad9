/*
 * Holds one asset request together: its ID, loaded GameObject, load status and response handler.
 */
using UnityEngine;
using EngineCommon;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Asset;
using CoreSystem.Assistant;

namespace GameObj
{
	public class AssetObject
	{
		public int assertID = 0;
		public GameObject obj;
		public AssetStatus status;
		public AssetEventHandler rspHandler;
	}
}
