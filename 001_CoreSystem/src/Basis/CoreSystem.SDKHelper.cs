/*
 * Collects general callback delegate shapes and the data records for an SDK bridge. The generic
 * delegates cover zero to three parameters, with and without a return value. ISDKProxy is the
 * contract an SDK adapter implements. Its methods take callbacks for init, login, quit and payment
 * results, and it receives server and role details through setters. DeviceInfo, SDKLoginInfo and
 * SDKRoleInfo are plain value records passed across that boundary, and Link is an internal pair of
 * a hash code and an int index.
 */
using System;
using UnityEngine;

namespace CoreSystem.Basis
{
	public delegate void Param1Handler<T>      (T param);
	public delegate void Param2Handler<T1,T2>  (T1 param1,T2 param2);
	public delegate void Param3Handler<T1,T2,T3>(T1 param1,T2 param2,T3 param3);

	public delegate TReturn Param1ReturnHandler<T,TReturn>      (T param);
	public delegate TReturn Param2ReturnHandler<T1,T2,TReturn>  (T1 param1,T2 param2);
	public delegate TReturn Param3ReturnHandler<T1,T2,T3,TReturn>(T1 param1,T2 param2,T3 param3);

	public delegate TReturn ReturnHandler<TReturn>();

	/// <summary>
	/// DefaultEventHandler and DefaultHandler have the same signature but are distinct delegate
	/// types, so a method group converts to either, while an instance of one cannot be assigned to
	/// a variable of the other.
	/// </summary>
	public delegate void DefaultEventHandler();
	public delegate void DefaultHandler();

    public struct DeviceInfo
    {
        public string deviceModel;
        public string deviceName;
        /// <summary>
        /// Kept as a plain int, so an enum-typed device kind must be cast before it is stored here.
        /// </summary>
        public int    deviceType;
        public string deviceUniqueIdentifier;
        public int    graphicsDeviceID;
        public string graphicsDeviceName;
        public string graphicsDeviceVendor;
        public int    graphicsDeviceVendorID;
        public string graphicsDeviceVersion;
        public int    graphicsMemorySize;
        public int    graphicsPixelFillrate;
        public int    graphicsShaderLevel;
        public int    maxTextureSize;
        public string operatingSystem;
        public int    processorCount;
        public string processorType;
        public int    supportedRenderTargetCount;
        public bool   supports3DTextures;
        public bool   supportsAccelerometer;
        public bool   supportsComputeShaders;
        public bool   supportsGyroscope;
        public bool   supportsImageEffects;
        public bool   supportsInstancing;
        public bool   supportsLocationService;
        public bool   supportsRenderTextures;
        public bool   supportsRenderToCubemap;
        public bool   supportsShadows;
        /// <summary>
        /// Unlike the neighbouring supports flags, this one is an int, so it carries a count or
        /// level rather than a true/false value.
        /// </summary>
        public int    supportsStencil;
        public bool   supportsVertexPrograms;
        public bool   supportsVibration;
        public int    systemMemorySize;
    }

    public interface ISDKProxy
    {
        bool Init(DefaultHandler callback);
        void Login(Param1Handler<SDKLoginInfo> loginCallback);
        void Logout();

        void Quit(DefaultHandler callback);

        /// <summary>
        /// The payment outcome comes back through a two-argument callback, an int followed by a
        /// string, rather than through a return value.
        /// </summary>
        void Pay(string orderId, string name, int pricce, int rate, Param2Handler<int, string> callback);
        void SetLogoutCallback(Param1Handler<string> callback);
        void SetServerId(string serverId);
        void SetRoleInfo(SDKRoleInfo roleInfo);
        string GetChannel();
    }

    /// <summary>
    /// Next is an int index and not a reference, so entries chain through positions in some storage
    /// and copying a Link copies only the two numbers.
    /// </summary>
    internal struct Link
    {
        public int HashCode;
        public int Next;
    }
	
	public struct SDKLoginInfo
	{
		public int    retCode;
		public string retMsg;
		
		public bool isNewUser;
		public string userid;
		public string username;
		public string klsso;
		public string klperson;
		public string ipv4;
		public string channel;
		public string productId;
    }

    public struct SDKRoleInfo
    {
        public int step;
        public string id;
        public string name;
        public int level;
        public int zoneId;
        public string zoneName;
        public string vipLevel;
        public int money;
        public string gang;
    }
}
