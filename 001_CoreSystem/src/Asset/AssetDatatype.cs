/*
 * Data records for the asset pipeline. LoadRequestSet gathers every caller's request for one path
 * so that a single load can serve all of them, then splits the loaded objects back out in request
 * order. AssetDataInfo carries one load, clone or unload event with its results, handler and
 * progress. Requests are added with Push before the load is issued, and Touch runs once results
 * arrive, so the order of infos decides which slice of results each caller gets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.Asset
{
    /// <summary>
    /// One shared load of a single path. Each entry in infos is one caller's share, identified by
    /// its own handle id and result count.
    /// </summary>
    public class LoadRequestSet
    {
        /// <summary>
        /// AssetLoader combines this with the outside flag of every merged request by AND, so one
        /// false request turns it off for the whole set.
        /// </summary>
        public bool outside = true;
        public string path = string.Empty;
        public int assetId = 0;
        public List<LoadRequestInfo> infos = new List<LoadRequestInfo>();
        /// <summary>
        /// Scratch buffer that Touch reuses for each slice. It is copied with ToArray before being
        /// handed out, so callers never hold the shared list.
        /// </summary>
        private List<UnityEngine.Object> m_TempResults = new List<UnityEngine.Object>();

        public LoadRequestSet(string filePath)
        {
            path = filePath;
            assetId = 0;
        }

        public LoadRequestSet(string filePath, int assetId)
        {
            path = filePath;
            this.assetId = assetId;
        }

        /// <summary>
        /// Total result slots the set asks for, the sum of each info's count; Touch checks the
        /// loaded array against it. Example: infos with counts 2, 0 and 1 give 3.
        /// </summary>
        public int count
        {
            get
            {
                int count = 0;
                for (int ix = 0; ix < infos.Count; ++ix)
                    count += infos[ix].count;
                return count;
            }
        }

        public void Touch(AssetEventArgs args, AssetEventHandler handler)
        {
            Touch(args, true, handler);
        }

        /// <summary>
        /// Splits args among the infos in order and raises one event for each. When touchHandler is
        /// false, the callers' own handlers are skipped and only handler is called. Each event
        /// carries the info's own id, or args.handleId when that id is 0.
        /// </summary>
        public void Touch(AssetEventArgs args, bool touchHandler, AssetEventHandler handler)
        {
            // A non-empty result array whose length differs from count cannot be split, so nothing
            // is dispatched for any info.
            if (null != args.results && args.results.Length > 0 && args.results.Length != count)
            {
                Assistant.DebugHelper.LogException(new Exception("Loaded count not match request count: " + path));
                return;
            }
            int index = 0;
            // When there are no results, as for a failure, every info gets an event with null
            // results.
            if (null == args.results || 0 == args.results.Length)
            {
                for (int ix = 0; ix < infos.Count; ++ix)
                {
                    LoadRequestInfo info = infos[ix];
                    AssetEventArgs newArgs = new AssetEventArgs(0 == info.id ? args.handleId : info.id, info.data, args.source, null, args.name, args.percentage);
                    if (touchHandler && null != info.handler)
                        info.handler(newArgs);
                    if (null != handler)
                        handler(newArgs);
                }
            }
            else
            {
                for (int ix = 0; ix < infos.Count; ++ix)
                {
                    LoadRequestInfo info = infos[ix];
                    m_TempResults.Clear();
                    // Takes the next info.count results from the running index. Example: counts 2
                    // and 1 over three results give the first info results 0 and 1 and the second
                    // info result 2; a count of 0 gives an empty array.
                    for (int jx = 0; jx < info.count; ++jx)
                        m_TempResults.Add(args.results[index + jx]);
                    index += info.count;
                    AssetEventArgs newArgs = new AssetEventArgs(0 == info.id ? args.handleId : info.id, info.data, args.source, m_TempResults.ToArray(), args.name, args.percentage);
                    if (touchHandler && null != info.handler)
                        info.handler(newArgs);
                    if (null != handler)
                        handler(newArgs);
                }
            }
        }

        /// <summary>
        /// Adds a request with id 0, so Touch reports it under the handle id of the incoming event.
        /// </summary>
        public void Push(int count, object data, AssetEventHandler handler)
        {
            Push(0, count, data, handler);
        }

        public void Push(int id, int count, object data, AssetEventHandler handler)
        {
            LoadRequestInfo info;
            info = new LoadRequestInfo();
            info.count = count;
            info.data = data;
            info.handler = handler;
            info.id = id;
            infos.Add(info);
        }
    }

    /// <summary>
    /// Record of one asset operation, passed from the subclass loaders through PushLoadEvent to the
    /// dispatch in AssetLoader.Update.
    /// </summary>
    [Serializable]
    public class AssetDataInfo
    {
        public AssetEventType type;
        public int handleId = 0;
        public int assetId = 0;
        public string path = string.Empty;
        public object data = null;
        public int count = 0;
        public bool immortal = false;
        public bool outside = false;
        public UnityEngine.Object asset = null;
        public UnityEngine.Object source = null;
        public UnityEngine.Object[] sources = null;
        public UnityEngine.Object[] result = null;
        public float percentage = 0.0f;
        public AssetEventHandler handler = null;

        /// <summary>
        /// Shallow copy: the arrays and Unity objects are shared with dataInfo, not duplicated.
        /// </summary>
        public AssetDataInfo(AssetDataInfo dataInfo)
        {
            handleId = dataInfo.handleId;
            assetId = dataInfo.assetId;
            data = dataInfo.data;
            path = dataInfo.path;
            count = dataInfo.count;
            immortal = dataInfo.immortal;
            outside = dataInfo.outside;
            asset = dataInfo.asset;
            source = dataInfo.source;
            sources = dataInfo.sources;
            result = dataInfo.result;
            type = dataInfo.type;
            percentage = dataInfo.percentage;
            handler = dataInfo.handler;
        }

        public AssetDataInfo(string path, int assetId, int handleId, int count, object data, AssetEventHandler handler)
        {
            this.sources = null;
            this.assetId = assetId;
            this.handleId = handleId;
            this.count = count;
            this.data = data;
            this.path = path;
            this.handler = handler;
        }

        public AssetDataInfo(UnityEngine.Object[] sources, string path, int assetId, int handleId, int count, object data, AssetEventHandler handler)
        {
            this.sources = sources;
            this.assetId = assetId;
            this.handleId = handleId;
            this.count = count;
            this.data = data;
            this.path = path;
            this.handler = handler;
        }

        /// <summary>
        /// Copy of dataInfo with a new event type; the clone coroutine uses it to turn a clone
        /// request into a Loaded event.
        /// </summary>
        public AssetDataInfo(AssetEventType type, AssetDataInfo dataInfo) : this(dataInfo)
        { this.type = type; }

        public AssetDataInfo(AssetEventType type, string path, int assetId, int handleId, object data, AssetEventHandler handler)
        {
            this.type = type;
            this.handleId = handleId;
            this.assetId = assetId;
            this.data = data;
            this.path = path;
            this.handler = handler;
        }

        public AssetDataInfo(AssetEventType type, string path, int assetId, int handleId, object data, float percentage)
        {
            this.type = type;
            this.handleId = handleId;
            this.assetId = assetId;
            this.data = data;
            this.path = path;
            this.percentage = percentage;
        }

        /// <summary>
        /// Turns the record into a LoadFailed event and drops every loaded reference, so IsFailed
        /// returns true afterwards.
        /// </summary>
        public void Failed()
        {
            asset = null;
            sources = null;
            result = null;
            immortal = false;
            type = AssetEventType.LoadFailed;
        }

        /// <summary>
        /// Failure here means neither sources nor result was set; asset and source are not checked.
        /// </summary>
        public bool IsFailed()
        {
            return null == sources && null == result;
        }
    }
}
