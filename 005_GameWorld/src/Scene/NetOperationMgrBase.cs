/*
 * Base for handling scene operation messages from the server. OnOperationFromNet passes the
 * message body to the virtual Execute, which returns false for every body at this level;
 * subclasses can override it. operationHandlers maps operation types to handlers that take the raw
 * operation data.
 */
using System;
using System.Collections.Generic;

using CoreSystem.Basis;
using EngineCommon;
using GameData;
using GameData.NetMsgDef;

using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Windows;
using UserInterface.Basis;
using UserInterface;
using GameCommon;
using static UserInterface.Data.DataProvider;
using UserInterface.Windows.Popup;
using Random = System.Random;

namespace GameWorld.Scene
{
    public class NetOperationMgrBase
    {
        #region public methods
        public NetOperationMgrBase()
        { }

        /// <summary>
        /// These Thrift binary protocols are static over memory buffers of 32768 and 16384 bytes,
        /// so every instance and subclass writes into the same two buffers.
        /// </summary>
        static protected TMemoryBufferEx serBuffOut = new TMemoryBufferEx(32768);
        static protected TBinaryProtocol protocolOut = new TBinaryProtocol(serBuffOut);

        static protected TMemoryBufferEx serBuffOutEvents = new TMemoryBufferEx(16384);
        static protected TBinaryProtocol protocolOutEvents = new TBinaryProtocol(serBuffOutEvents);




        public bool OnOperationFromNet(MsgSceneOperationGC msg)
        {
            return Execute(msg.body_);
        }
        #endregion

        #region protected methods

        protected delegate void SceneOperationHandler(TBinaryData op_data);
        protected Dictionary<SceneOperationTypes, SceneOperationHandler> operationHandlers = new Dictionary<SceneOperationTypes, SceneOperationHandler>();

        protected virtual bool Execute(SceneOperation body)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Public list of scene operation messages, held per instance.
        /// </summary>
        public List<MsgSceneOperationGC> opMsgs = new List<MsgSceneOperationGC>();
    }
}
