/*
 * Base of the asset loading pipeline. Initialize sets up the strategy, then runs an optional
 * updater whose completion or error ends initialization and raises InitializedEvent; until the
 * updater completes, Update only drives it. Load calls are merged per path into queued
 * LoadRequestSet objects. Update moves these into the pending list under the concurrency limit and
 * hands them to the subclass's ExecuteLoadObject. Subclasses report progress through
 * PushLoadEvent; the next Update matches each event to its pending set by asset id, fans it out to
 * every caller and raises the public event of that type. Clones run as a coroutine and re-enter
 * through PushLoadEvent.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using CoreSystem.App;
using CoreSystem.Components;

namespace CoreSystem.Asset
{
    public abstract class AssetLoader
    {
        public event DefaultEventHandler InitializedEvent;
        public event Param1Handler<float> InitiatingEvent;
        public event AssetEventHandler AssetLoadEvent;
        public event AssetEventHandler AssetLoadingEvent;
        public event AssetEventHandler AssetLoadedEvent;
        public event AssetEventHandler AssetUnloadEvent;
        public event AssetEventHandler AssetUnloadedEvent;
        public event AssetEventHandler AssetLoadFailedEvent;

        /// <summary>
        /// Handle id that marks a rejected request; the handle returned by ExecuteLoadObject is
        /// compared with it.
        /// </summary>
        public const int invaildId = 0;

        protected const string m_RootPathName = @"assets";
        protected const string m_ResourcePathName = @"resources";

        public AssetUpdater updater
        {
            get;
            protected set;
        }

        public AssetStrategy strategy = null;
        public AssetEncryptor encryptor = null;
        protected UniqueId m_UniqueId = new UniqueId();
        /// <summary>
        /// Sets waiting to be issued. A new request for a path already in this queue joins the
        /// existing set instead of starting another load.
        /// </summary>
        private Queue<LoadRequestSet> m_RequestQueue = new Queue<LoadRequestSet>();
        /// <summary>
        /// Sets already handed to ExecuteLoadObject. They are looked up by asset id when events
        /// arrive and removed on a final event.
        /// </summary>
        protected List<LoadRequestSet> m_PendingRequests = new List<LoadRequestSet>();
        /// <summary>
        /// Events pushed by PushLoadEvent, dispatched and removed on the next Update.
        /// </summary>
        private List<AssetDataInfo> m_LoadEvents = new List<AssetDataInfo>();
        private List<AssetDataInfo> m_RemoveEvents = new List<AssetDataInfo>();

        public int concurrentCount
        {
            get { return AppStarter.Instance.loadConcurrentCount; }
        }

        /// <summary>
        /// The handler runs after the strategy and updater are set but before the updater starts,
        /// so it fires before InitializedEvent.
        /// </summary>
        public void Initialize(AssetUpdater updater, DefaultHandler handler)
        {
            if (strategy == null)
                DebugHelper.LogException(new ArgumentNullException("strategy"));
            strategy.Initialize(this);

            this.updater = updater;
            if (null != handler) handler();

            PreInitialize();
        }

        protected virtual void PreInitialize()
        {
            OnPreInitialize();
        }
        /// <summary>
        /// With an updater, initialization finishes only when the updater reports completion or an
        /// error; without one, it finishes at once.
        /// </summary>
        protected virtual void OnPreInitialize()
        {
            if (null != updater)
            {
                updater.CompletedEvent += OnUpdaterCompleted;
                updater.ErrorEvent += OnUpdaterError;
                updater.Start();
            }
            else
                PostInitialize();
        }

        protected virtual void PostInitialize()
        {
            TouchInitialized();
        }

        public virtual void Update()
        {
            // Nothing else is processed until the updater completes, so loads requested meanwhile
            // stay queued.
            if (null != updater && false == updater.IsCompleted())
            {
                updater.Update();
                return;
            }

            strategy.Update();

            // 处理请求队列
            ProcessRequestQueue(m_PendingRequests.Count);

            // 事件处理
            int count = m_LoadEvents.Count;
            // Only the events present when the loop starts are dispatched, and only those are
            // removed afterwards through m_RemoveEvents. Events pushed by handlers during dispatch
            // therefore wait for the next Update, and the list is not changed while it is being
            // indexed.
            for (int ix = 0; ix < count; ++ix)
            {
                AssetDataInfo evt = m_LoadEvents[ix];
                TouchPendingRequest(evt);
                m_RemoveEvents.Add(evt);
            }
            count = m_RemoveEvents.Count;
            for (int ix = 0; ix < count; ++ix)
                m_LoadEvents.Remove(m_RemoveEvents[ix]);
            m_RemoveEvents.Clear();
        }

        public virtual void Shutdown()
        {
            strategy.Shutdown();

            if (null != updater)
            {
                updater.CompletedEvent -= OnUpdaterCompleted;
                updater.ErrorEvent -= OnUpdaterError;
            }
        }

        /// <summary>
        /// The path is adjusted by PathHelper and lowercased first, so requests differing only in
        /// case share one set.
        /// </summary>
        public virtual int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler)
        {
            return MakeLoadRequest(AdjustAssetPath(assetPath), count, appendData, handler, true);
        }

        public virtual int GenerateHandleId()
        {
            return m_UniqueId.Generate();
        }

        public virtual bool CollectHandleId(int handleId)
        {
            return m_UniqueId.Collect(handleId);
        }

        /// <summary>
        /// The asset id is the string hash of the adjusted path; pending sets and incoming events
        /// are matched on it.
        /// </summary>
        public virtual int PathToId(string path)
        {
            return path.GetHashCode();
        }

        /// <summary>
        /// Queues the event for the next Update and informs the strategy at once. On Loaded,
        /// LoadFailed or Unloaded it also calls the event's own handler immediately, while
        /// per-request handlers and public events wait for Update.
        /// </summary>
        public virtual void PushLoadEvent(AssetDataInfo loadInfo)
        {
            m_LoadEvents.Add(loadInfo);
            strategy.OnAssetLoadEvent(loadInfo);

            if (IsFinalEvent(loadInfo.type) && null != loadInfo.handler)
                loadInfo.handler(CreateEventArgs(loadInfo));

            if (AssetEventType.Loaded != loadInfo.type)
                return;
            if (null == loadInfo.result || loadInfo.result.Length == 0)
                return;
            // Only the first result's type decides. When it is a GameObject, every GameObject
            // result has its SerializedComponent children, inactive ones included, deserialized
            // before the queued event is dispatched.
            if (false == loadInfo.result[0] is GameObject)
                return;

            foreach (var asset in loadInfo.result)
            {
                GameObject gameObj = asset as GameObject;
                if (null == gameObj)
                    continue;
                SerializedComponent[] components = gameObj.GetComponentsInChildren<SerializedComponent>(true);
                foreach (var component in components)
                    component.Deserialize();
            }
        }

        public virtual string AbsoluteUrl(string assetPath)
        {
            return PathHelper.LocalUrl(assetPath);
        }

        public virtual string AbsolutePath(string assetPath)
        {
            return PathHelper.LocalPath(assetPath);
        }

        public void RequestClone(AssetDataInfo cloneInfo)
        {
            AppInstance.StartCoroutine(CloneProcessor, cloneInfo);
        }

        /// <summary>
        /// Waits for the end of the frame, then steps through the subclass CloneObject inside this
        /// coroutine. It then pushes the copy as Loaded, or as LoadFailed when the clone produced
        /// neither sources nor result.
        /// </summary>
        private IEnumerator CloneProcessor(object param)
        {
            yield return new WaitForEndOfFrame();

            AssetDataInfo dataInfo = new AssetDataInfo(AssetEventType.Loaded, (AssetDataInfo)param);
            IEnumerator iter = CloneObject(dataInfo);
            while (iter.MoveNext()) yield return iter.Current;

            if (dataInfo.IsFailed())
                dataInfo.Failed();

            PushCloneEvent(dataInfo);
        }

        protected virtual void PushCloneEvent(AssetDataInfo dataInfo)
        {
            PushLoadEvent(dataInfo);
        }

        protected abstract int ExecuteLoadObject(string assetPath, int count, object appendData, AssetEventHandler handler, bool outside);

        public abstract int LoadScene(string assetPath, object appendData, AssetEventHandler handler);

        public abstract bool UnloadObject(int assetId, UnityEngine.Object assetObject);

        public abstract void UnloadUnusedAssets(bool deepMode);

        public abstract void GetDependents(int assetId, List<int> dependents);

        protected abstract IEnumerator CloneObject(AssetDataInfo cloneInfo);

        #region 辅助函数

        /// <summary>
        /// Runs only while fewer sets are pending than the limit. It then issues up to
        /// concurrentCount queued sets in one call, whatever the pending count; for example, a
        /// limit of 4 with 3 pending can issue 4 more. Each set joins pending before
        /// ExecuteLoadObject, so the failure path below can find it.
        /// </summary>
        protected virtual void ProcessRequestQueue(int currentConcurrentCount)
        {
            if (currentConcurrentCount < concurrentCount)
            {
                int loadCount = concurrentCount;
                while (--loadCount >= 0 && m_RequestQueue.Count > 0)
                {
                    LoadRequestSet requestSet = m_RequestQueue.Dequeue();
                    m_PendingRequests.Add(requestSet);
                    int handleId = ExecuteLoadObject(requestSet.path, requestSet.count, null, null, requestSet.outside);
                    // A rejected load becomes a LoadFailed event for the set's asset id. That
                    // event removes the set from pending and gives every caller a failure under
                    // its own handle id.
                    if (invaildId == handleId)
                    {
                        AssetDataInfo failedInfo = new AssetDataInfo(requestSet.path, requestSet.assetId, 0, requestSet.count, null, null);
                        failedInfo.Failed();
                        TouchPendingRequest(failedInfo);
                    }
                }
            }
        }

        protected void TouchInitialized()
        {
            if (null != InitializedEvent)
                InitializedEvent();
        }

        protected void TouchInitiatingEvent(float percentage)
        {
            if (null != InitiatingEvent)
                InitiatingEvent(percentage);
        }

        private AssetEventArgs CreateEventArgs(AssetDataInfo info)
        {
            return new AssetEventArgs(info.handleId, info.data, info.source, info.result, info.path, info.percentage);
        }

        private void TouchLoadEvent(AssetEventType type, AssetEventArgs args)
        {
            switch (type)
            {
                case AssetEventType.Load:
                    if (null != AssetLoadEvent)
                        AssetLoadEvent(args);
                    break;
                case AssetEventType.Loading:
                    if (null != AssetLoadingEvent)
                        AssetLoadingEvent(args);
                    break;
                case AssetEventType.Loaded:
                    if (null != AssetLoadedEvent)
                        AssetLoadedEvent(args);
                    break;
                case AssetEventType.Unload:
                    if (null != AssetUnloadEvent)
                        AssetUnloadEvent(args);
                    break;
                case AssetEventType.Unloaded:
                    if (null != AssetUnloadedEvent)
                        AssetUnloadedEvent(args);
                    break;
                case AssetEventType.LoadFailed:
                    if (null != AssetLoadFailedEvent)
                        AssetLoadFailedEvent(args);
                    break;
            }
        }

        protected virtual void OnUpdaterCompleted()
        {
            updater.CompletedEvent -= OnUpdaterCompleted;
            PostInitialize();
        }

        /// <summary>
        /// Completion and error end initialization the same way, so a failed update still raises
        /// InitializedEvent.
        /// </summary>
        protected virtual void OnUpdaterError(AssetUpdater.ErrorType type, string message)
        {
            updater.ErrorEvent -= OnUpdaterError;
            PostInitialize();
        }

        protected virtual string AdjustAssetPath(string assetPath)
        {
            return PathHelper.Adjust(assetPath).ToLower();
        }

        protected void AttachToPersistentNode(UnityEngine.Object newObject)
        {
            GameObject newObj = newObject as GameObject;
            if (null != newObj)
                CoreUtility.AttachChild(AppStarter.Instance.transform, newObj.transform);
        }

        /// <summary>
        /// Joins an existing queued set for the path or enqueues a new one, then records the caller
        /// under a fresh handle id. The caller's handler stays in the set and is called on the
        /// final event; it is not passed to the subclass.
        /// </summary>
        protected int MakeLoadRequest(string assetPath, int count, object appendData, AssetEventHandler handler, bool outside)
        {
            LoadRequestSet requestSet = GetRequestSet(assetPath);
            if (null == requestSet)
            {
                requestSet = new LoadRequestSet(assetPath, PathToId(assetPath));
                m_RequestQueue.Enqueue(requestSet);
            }

            int handleId = GenerateHandleId();
            requestSet.Push(handleId, count, appendData, handler);
            requestSet.outside = requestSet.outside && outside;

            return handleId;
        }

        private bool IsFinalEvent(AssetEventType type)
        {
            return (type == AssetEventType.Loaded) || (type == AssetEventType.LoadFailed) || (type == AssetEventType.Unloaded);
        }

        /// <summary>
        /// Without a matching pending set, only the public event fires. A non-final event reaches
        /// the public event for every caller but leaves the set pending and skips the callers'
        /// handlers. A final event removes the set first, then calls each caller's handler and the
        /// public event.
        /// </summary>
        private void TouchPendingRequest(AssetDataInfo dataInfo)
        {
            LoadRequestSet requestSet = GetPendingSet(dataInfo.assetId);
            AssetEventArgs args = CreateEventArgs(dataInfo);
            if (null == requestSet)
            {
                TouchLoadEvent(dataInfo.type, args);
                return;
            }
            bool removeSet = IsFinalEvent(dataInfo.type);
            if (removeSet)
                m_PendingRequests.Remove(requestSet);
            requestSet.Touch(args, removeSet, (assetArgs) =>
            {
                TouchLoadEvent(dataInfo.type, assetArgs);
            });
        }

        /// <summary>
        /// Searches only the queue, so a path that is already pending gets a new set and a second
        /// load.
        /// </summary>
        private LoadRequestSet GetRequestSet(string filePath)
        {
            foreach (var request in m_RequestQueue)
            {
                if (request.path == filePath)
                    return request;
            }
            return null;
        }

        /// <summary>
        /// Returns the first pending set with that asset id.
        /// </summary>
        private LoadRequestSet GetPendingSet(int assetId)
        {
            for (int ix = 0; ix < m_PendingRequests.Count; ++ix)
            {
                LoadRequestSet requestSet = m_PendingRequests[ix];
                if (requestSet.assetId == assetId)
                    return requestSet;
            }
            return null;
        }

        #endregion
    }
}
