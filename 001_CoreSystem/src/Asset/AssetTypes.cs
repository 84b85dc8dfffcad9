/*
 * Holds the shared asset-loading types: the callback signature for asset events, enums naming
 * event kinds, loader sources and sub-pack slots, and a record that bundles a load request's id,
 * count, payload and handler.
 */
using System;
using CoreSystem.Basis;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CoreSystem.Asset
{
	public delegate void AssetEventHandler(AssetEventArgs args);
	
	public enum AssetEventType
	{
		Load = 0,
		Loaded,
		Loading,
		
		Unload,
		Unloaded,
		LoadFailed,
		NONE,		
	}
	
	public enum AssetLoaderType
	{
		Resource = 0,
		BundleLocal,
		BundleRemote,
	}
	
	public enum AssetSubPackID
	{
		Basis = 0,
		Pack1,
		Pack2,
		Pack3,
		Pack4,
		Pack5,		
		Pack6,
		
		Pack7,
		Pack8
	}

    public struct LoadRequestInfo
    {
        public int id;
        public int count;
        public object data;
        public AssetEventHandler handler;
    }
}
