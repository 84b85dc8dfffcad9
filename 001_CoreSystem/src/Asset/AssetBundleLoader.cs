//=============================================================================
// AssetBundleLoader
//=============================================================================

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

using CoreSystem.Asset;
using CoreSystem.App;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using CoreSystem.Components;

namespace CoreSystem.Asset
{
    /// <summary>
    /// Loads Unity asset bundles listed in a database bundle and holds back each bundle until the
    /// bundles it depends on have loaded. PreInitialize compares app and local version numbers to
    /// pick where bundle URLs point, then starts a coroutine that downloads the database, builds
    /// the list of multi-asset bundle paths and calls OnPreInitialize. PostInitialize loads the
    /// basic list and then the preload list one bundle at a time, reporting progress, then calls
    /// TouchInitialized. A load goes from ExecuteLoadObject to RecursiveLoadObject, which records a
    /// PendingInfo for each bundle still awaiting dependencies. Each Loaded or LoadFailed event
    /// passed to PushLoadEvent goes through ProcessPendingInfo, which starts ProcessLoadedObject
    /// for a waiting bundle once its last dependency is done. Scene bundles take a separate
    /// coroutine path that hands off to ScenePrefabManager.
    /// </summary>
    public class AssetBundleLoader : AssetLoader
    {
        /// <summary>
        /// One entry per bundle being loaded or waited on. dependentList holds the ids of
        /// dependencies not yet finished, mainCloneInfo is the request to start once that list
        /// empties, alreadyLoad stops it being started twice, and cloneInfoList gathers LoadObject
        /// calls made while the bundle was pending.
        /// </summary>
        [Serializable]
        protected class PendingInfo
        {
            public int assetId = 0;
            public bool alreadyLoad = false;
            public AssetDataInfo mainCloneInfo = null;
            public List<int> dependentList = new List<int>();
            public List<AssetDataInfo> cloneInfoList = new List<AssetDataInfo>();

            public PendingInfo(int assetId)
            {
                this.assetId = assetId;
            }
        }

        /// <summary>
        /// Binds by type full name only and ignores assemblyName; any type other than
        /// AssetAssemblyInfo or its array throws SerializationException, so Deserialize cannot
        /// build any other type from the stream.
        /// </summary>
        private sealed class AssemblyInfoBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(AssetAssemblyInfo).FullName)
                    return typeof(AssetAssemblyInfo);
                if (typeName == typeof(AssetAssemblyInfo[]).FullName)
                    return typeof(AssetAssemblyInfo[]);

                throw new SerializationException("Unexpected type in dynamic library: " + typeName);
            }
        }

        // Data
        protected AssetBundleDatabase m_Database = null;
        /// <summary>
        /// Adjusted, lower-cased paths of bundles that hold several assets, filled by
        /// ProcessLoadedDatabase. Later matching uses string.Contains, which is ordinal and
        /// case-sensitive.
        /// </summary>
        private List<string> m_MultiPathList = new List<string>();

        /// <summary>
        /// Bundles currently loading or waiting. RecursiveLoadObject adds entries, and
        /// ProcessPendingInfo removes an entry when that bundle's Loaded or LoadFailed event is
        /// pushed.
        /// </summary>
        private List<PendingInfo> m_PendingInfoList = new List<PendingInfo>();
        /// <summary>
        /// Loaded event of the current scene, with its bundle in asset. It lets a repeat request
        /// for the same scene skip reloading, and lets the next scene load unload this bundle.
        /// </summary>
        private AssetDataInfo m_SceneAssetEventInfo = null;

        // Field
        private string m_DatabasePath = string.Empty;
        private string m_LibraryPath = string.Empty;

        /// <summary>
        /// When true, AbsoluteUrl always gives app URLs; when false, a local file takes precedence
        /// if it exists.
        /// </summary>
        private bool m_UseAppAsset = true;

        public bool useAppAsset { get { return m_UseAppAsset; } set { m_UseAppAsset = value; } }

        public AssetBundleDatabase database { get { return m_Database; }
                                              // Assigning a database from outside also switches
                                              // off app assets.
                                              set { m_Database = value; m_UseAppAsset = false; } }

        protected override void PreInitialize()
        {
            // Local files are used only when the local version number is greater than the app
            // version number; equal versions keep app assets.
            var appVersion = StringHelper.GetVersionNumber(AppStarter.Instance.appVersion);
            var localVersion = StringHelper.GetVersionNumber(AppStarter.Instance.localVersion);
            m_UseAppAsset = localVersion <= appVersion;

            m_DatabasePath = AssetBundleDatabase.databasePath;
            m_LibraryPath = AssetBundleDatabase.libraryPath;

            // BeginLoadBasis reads m_Database, so this coroutine must have loaded the database
            // before PostInitialize runs.
            var ret = new ReturnHandler<IEnumerator>(ProcessLoadedDatabase);
            AppInstance.StartCoroutine(ret);
        }

        protected override void PostInitialize()
        {
            // Starts the chain: basic list, then preload list, then TouchInitialized.
            BeginLoadBasis();
        }

        /// <summary>
        /// Loads each assembly from the deserialized AssetAssemblyInfo array into the running
        /// domain. It returns false at the first assembly that is not managed code or yields null;
        /// assemblies loaded before that point stay loaded.
        /// </summary>
        protected bool LoadDynamicLibrary(byte[] bytes)
        {
            MemoryStream stream = new MemoryStream();
            stream.Write(bytes, 0, bytes.Length);
            // Write leaves the position at the end of the stream, so without this rewind
            // Deserialize would start reading past the data.
            stream.Seek(0, SeekOrigin.Begin);

            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new AssemblyInfoBinder();
            var assemblyInfoList = (AssetAssemblyInfo[])formatter.Deserialize(stream);
            stream.Close();

            foreach(var assemblyInfo in assemblyInfoList)
            {
                Assembly asm = null;

                try
                {
                    asm = Assembly.Load(assemblyInfo.bytes);
                }
                catch(System.BadImageFormatException)
                {
                    DebugHelper.LogError("Can not load not managed assembly: " + assemblyInfo.name);
                    return false;
                }

                if (asm == null)
                {
                    DebugHelper.LogError("Assembly load failed: " + assemblyInfo.name);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Loads basicList bundles strictly one after another. The closure keeps the index and the
        /// current handle. It listens to both loaded and failed events, so a failed bundle still
        /// advances the chain. Events for other handles are ignored because the handler receives
        /// every event from this loader.
        /// </summary>
        protected void BeginLoadBasis()
        {
            if (m_Database.basicList.Count == 0)
            {
                BeginLoadPreload();
                return;
            }

            int basisIndex = 0;
            int basisCount = m_Database.basicList.Count;
            int handleId = 0;

            AssetEventHandler onBasisLoaded = null;
            onBasisLoaded = args => {
                if (args.handleId != handleId)
                    return;

                // The finished bundle counts toward progress, whether it loaded or failed.
                basisIndex += 1;

                if (basisCount != basisIndex)
                {
                    string path = m_Database.Get(m_Database.basicList[basisIndex]).path;
                    handleId = LoadObject(path, 0, null, null);

                    // Progress uses basis plus preload minus one as the total. With 3 basic and 2
                    // preload entries, the first finished basis bundle reports 1/4 and the second
                    // reports 2/4.
                    float count = m_Database.preloadList.Count;
                    float maxCount = count + basisCount - 1.0f;
                    float curCount = basisIndex;

                    TouchInitiatingEvent(curCount / maxCount);
                }
                else
                {
                    // The handler detaches itself only after the last basis bundle, so the preload
                    // chain starts while this handler is still attached.
                    BeginLoadPreload();

                    AssetLoadedEvent -= onBasisLoaded;
                    AssetLoadFailedEvent -= onBasisLoaded;
                }
            };

            AssetLoadedEvent += onBasisLoaded;
            AssetLoadFailedEvent += onBasisLoaded;

            // The first request is issued after subscribing, so its completion event is seen.
            string pathx = m_Database.Get(m_Database.basicList[basisIndex]).path;
            handleId = LoadObject(pathx, 0, null, null);    
        }

        /// <summary>
        /// Same one-at-a-time chain as BeginLoadBasis, with progress offset by the basic count.
        /// With 3 basic and 2 preload entries, finishing the first preload bundle reports (3+1)/4.
        /// </summary>
        protected void BeginLoadPreload()
        {
            if (m_Database.preloadList.Count == 0)
            {
                TouchInitialized();
                return;
            }

            int preloadIndex = 0;
            int preloadCount = m_Database.preloadList.Count; 
            int handleId = 0;

            AssetEventHandler onPreloadLoaded = null;
            onPreloadLoaded = args => {
                if (args.handleId != handleId)
                    return;

                preloadIndex += 1;

                if (preloadCount != preloadIndex)
                {
                    string path = m_Database.Get(m_Database.preloadList[preloadIndex]).path;
                    handleId = LoadObject(path, 0, null, null);

                    float count = m_Database.basicList.Count;
                    float maxCount = count + preloadCount - 1.0f;
                    float curCount = count + preloadIndex;

                    TouchInitiatingEvent(curCount / maxCount);
                }
                else
                {
                    TouchInitialized();

                    AssetLoadedEvent -= onPreloadLoaded;
                    AssetLoadFailedEvent -= onPreloadLoaded;
                }
            };

            AssetLoadedEvent += onPreloadLoaded;
            AssetLoadFailedEvent += onPreloadLoaded;

            string pathx = m_Database.Get(m_Database.preloadList[preloadIndex]).path;
            handleId = LoadObject(pathx, 0, null, null);
        }

        /// <summary>
        /// Ids come from PathToId, so items inside a multi-path bundle share the container's id. If
        /// that bundle is already pending, no new request is made: the call is queued on
        /// cloneInfoList, gets its own handle, and is served by PostProcessLoaded when the bundle
        /// arrives.
        /// </summary>
        public override int LoadObject(string assetPath, int count, object appendData, AssetEventHandler handler)
        {
            string path = AdjustAssetPath(assetPath);
            int assetId = PathToId(path);

            PendingInfo info = GetPendingInfo(assetId);
            if (info != null)
            {
                int handleId = GenerateHandleId();
                AssetDataInfo eventInfo = new AssetDataInfo(
                    assetPath, assetId, handleId, count, appendData, handler);

                eventInfo.outside = true;
                eventInfo.type = AssetEventType.Load;

                info.cloneInfoList.Add(eventInfo);

                return eventInfo.handleId;
            }

            return base.LoadObject(assetPath, count, appendData, handler);
        }

        /// <summary>
        /// Returns 0 when the database has no entry for the path. A nonzero handle from
        /// strategy.LoadObject ends the work after the Load event is pushed. Otherwise a fresh
        /// handle is made, the Load event is pushed, and dependency resolution starts.
        /// </summary>
        protected override int ExecuteLoadObject(string assetPath, int count, 
                                                 object appendData, AssetEventHandler handler, bool outside)
        {
            assetPath = AdjustAssetPath(assetPath);
            int assetId = PathToId(assetPath);

            AssetBundleInfo bundleInfo = m_Database.Get(assetId);
            if (bundleInfo == null)
            {
                DebugHelper.LogWarning("Failed to load, Asset does not exist: " + assetPath);
                return 0;
            }

            int handleId = strategy.LoadObject(assetPath, count, appendData, handler);
            AssetDataInfo dataInfo = new AssetDataInfo(AssetEventType.Load, assetPath, 
                                                       assetId, handleId, appendData, handler);
            dataInfo.outside = outside;

            if (handleId != 0)
            {
                PushLoadEvent(dataInfo);
                return handleId;
            }

            handleId = GenerateHandleId();
            dataInfo.handleId = handleId;
            PushLoadEvent(dataInfo);

            // Gives the dependency walk its own instance with the requested count, separate from
            // the one passed to PushLoadEvent.
            dataInfo = new AssetDataInfo(dataInfo);
            dataInfo.count = count;
            RecursiveLoadObject(bundleInfo, dataInfo);

            return handleId;
        }

        /// <summary>
        /// Scenes are looked up by lower-cased name and return 0 when either the scene info or its
        /// bundle entry is missing. The Load event goes out at once, and the work continues in
        /// ProcessLoadedScene with a copy whose count is 0, so no clones are made.
        /// </summary>
        public override int LoadScene(string sceneName, object appendData, AssetEventHandler handler)
        {
            AssetSceneInfo sceneInfo = m_Database.GetSceneInfo(sceneName.ToLower());
            if (sceneInfo == null)
                return 0;

            int assetId = sceneInfo.assetId;
            AssetBundleInfo bundleInfo = m_Database.Get(assetId);
            if (bundleInfo == null)
                return 0;

            int handleId = GenerateHandleId();
            var dataInfo = new AssetDataInfo(AssetEventType.Load, sceneInfo.name, 
                                             assetId, handleId, appendData, handler);
            dataInfo.outside = true;
            PushLoadEvent(dataInfo);

            dataInfo = new AssetDataInfo(dataInfo);
            dataInfo.count = 0;
            var ret = new Param1ReturnHandler<object, IEnumerator>(ProcessLoadedScene);
            AppInstance.StartCoroutine(ret, dataInfo);

            return handleId;
        }

        /// <summary>
        /// Returns false without unloading while the id is itself pending or is a direct dependency
        /// of any pending bundle, so bundles awaited by a load stay in memory. An assetId of 0
        /// skips this check. Bundles unload with false, which keeps objects already loaded from
        /// them; other objects are destroyed.
        /// </summary>
        public override bool UnloadObject(int assetId, UnityEngine.Object assetObject)
        {
            if (assetObject == null)
                return false;

            if (assetId != 0)
            {
                int count = m_PendingInfoList.Count;
                for (int i = 0; i < count; i++)
                {
                    PendingInfo info = m_PendingInfoList[i];

                    if (info.assetId == assetId)
                        return false;

                    var list = new List<int>();
                    GetDependents(info.assetId, list);

                    if (list.Contains(assetId))
                        return false;
                }
            }

            var bundle = assetObject as AssetBundle;
            if (bundle != null)
                bundle.Unload(false);
            else
                CoreUtility.Destroy(assetObject);

            return true;
        }

        /// <summary>
        /// Both modes make the same Resources.UnloadUnusedAssets call.
        /// </summary>
        public override void UnloadUnusedAssets(bool deepMode)
        {
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Appends only the direct dependency ids of the first matching bundle to the caller's
        /// list. An unknown id adds nothing.
        /// </summary>
        public override void GetDependents(int assetId, List<int>dependents)
        {
            int count = m_Database.assetBundleInfos.Count;
            for (int i = 0; i < count; i++)
            {
                AssetBundleInfo info = m_Database.assetBundleInfos[i];
                if (info.id == assetId)
                {
                    dependents.AddRange(info.dependents);
                    break;
                }
            }
        }

        public override void PushLoadEvent(AssetDataInfo loadInfo)
        {
            // This runs before base.PushLoadEvent, so by the time the event is dispatched the
            // finished bundle's PendingInfo is gone and waiting bundles have been started. A
            // LoadObject made by a listener then no longer sees the bundle as pending.
            ProcessPendingInfo(loadInfo);

            base.PushLoadEvent(loadInfo);
        }

        /// <summary>
        /// Combining with an empty string normalizes the path first. Outside app-asset mode, a
        /// local copy is used only if the file exists at AbsolutePath; otherwise it falls back to
        /// the app URL.
        /// </summary>
        public override string AbsoluteUrl(string assetPath)
        {
            assetPath = PathHelper.Combine(string.Empty, assetPath);

            if (m_UseAppAsset)
                return PathHelper.AppUrl(assetPath);

            string fullPath = AbsolutePath(assetPath);
            if (!File.Exists(fullPath))
                return PathHelper.AppUrl(assetPath);

            return PathHelper.LocalUrl(assetPath);
        }

        public override string AbsolutePath(string assetPath)
        {
            assetPath = PathHelper.Combine(string.Empty, assetPath);
            return PathHelper.LocalPath(assetPath);
        }

        /// <summary>
        /// Produces cloneInfo.result, an array of count instances of the chosen source. A
        /// multi-path bundle supplies all its objects, and the source is the one whose name matches
        /// the file name by StringHelper.IEquals. Any other bundle supplies only its mainAsset. A
        /// missing bundle or unmatched name leaves result null. A count of 0 gives an empty array.
        /// </summary>
        protected override IEnumerator CloneObject(AssetDataInfo cloneInfo)
        {
            // Cleared first, so a reused info never keeps a result from an earlier run.
            cloneInfo.result = null;
            cloneInfo.source = null;

            // Sources already set, as PostProcessLoaded does for queued clone requests, skip
            // reading the bundle again.
            if (cloneInfo.sources == null || cloneInfo.sources.Length == 0)
            {
                if (cloneInfo.asset == null)
                    yield break;

                var bundle = cloneInfo.asset as AssetBundle;
                if (bundle == null)
                    yield break;

                if (IsMultiPath(cloneInfo.path))
                    cloneInfo.sources = bundle.LoadAll();
                else
                    cloneInfo.sources = new UnityEngine.Object[] { bundle.mainAsset };
            }

            if (!IsMultiPath(cloneInfo.path))
                cloneInfo.source = cloneInfo.sources[0];
            else
            {
                string fileName = PathHelper.GetFileNameWithoutExt(cloneInfo.path);
                for (int i = 0; i < cloneInfo.sources.Length; i++)
                {
                    if (StringHelper.IEquals(cloneInfo.sources[i].name, fileName))
                    {
                        cloneInfo.source = cloneInfo.sources[i];
                        break;
                    }
                }
            }

            if (cloneInfo.source == null)
                yield break;

            List<UnityEngine.Object> tempList = new List<UnityEngine.Object>();
            for (int i = 0; i < cloneInfo.count; i++)
            {
                UnityEngine.Object cloneObject = UnityEngine.Object.Instantiate(cloneInfo.source);
                // Each clone is attached to the persistent node right after it is instantiated.
                AttachToPersistentNode(cloneObject);
                tempList.Add(cloneObject);
            }

            cloneInfo.result = tempList.ToArray();
        }

        protected override void PushCloneEvent(AssetDataInfo dataInfo)
        {
            // Immortality comes from the database's never-unload list.
            dataInfo.immortal = IsImmortal(dataInfo.assetId);

            base.PushCloneEvent(dataInfo);
        }

        /// <summary>
        /// Downloads the library bundle and reads its main asset as TextAsset bytes. It logs and
        /// stops when the bundle, asset or bytes are absent or empty. The database coroutine starts
        /// only if every assembly loaded.
        /// </summary>
        protected IEnumerator ProcessDynamicLibrary()
        {
            string libraryUrl = AbsoluteUrl(m_LibraryPath);
            libraryUrl = ToBundleExt(libraryUrl);

            WWW www = new WWW(libraryUrl);
            yield return www;

            var assetBundle = www.assetBundle;

            byte[] bytes = null;
            if (assetBundle != null && assetBundle.mainAsset != null)
            {
                var textAsset = assetBundle.mainAsset as TextAsset;
                if (textAsset != null)
                    bytes = textAsset.bytes;
            }

            if (bytes == null || bytes.Length == 0)
            {
                DebugHelper.LogException(new FileNotFoundException(
                    "Can not load dynamic library: " + m_LibraryPath));
                yield break;
            }

            bool effect = LoadDynamicLibrary(bytes);
            if (effect)
            {
                var ret = new ReturnHandler<IEnumerator>(ProcessLoadedDatabase);
                AppInstance.StartCoroutine(ret);
            }
        }

        /// <summary>
        /// Downloads the database bundle, wraps its database in a new AssetBundleDatabase, then
        /// builds m_MultiPathList. OnPreInitialize runs even when loading fails, and m_Database
        /// then keeps whatever value it had.
        /// </summary>
        protected IEnumerator ProcessLoadedDatabase()
        {
            string assetUrl = ToBundleExt(AbsoluteUrl(m_DatabasePath));
            WWW www = new WWW(assetUrl);
            yield return www;

            var assetBundle = www.assetBundle;
            if (assetBundle == null || assetBundle.mainAsset == null)
            {
                DebugHelper.LogException(
                    new FileNotFoundException("Can not load database: " + m_DatabasePath));
            }
            else
            {
                var dbAsset = assetBundle.mainAsset as AssetBundleDatabaseAsset;
                // Unload(true) below also destroys objects loaded from the bundle, including
                // dbAsset, so m_Database is built from it first.
                m_Database = new AssetBundleDatabase(dbAsset.database);
                dbAsset = null;
                assetBundle.Unload(true);
                Resources.UnloadAsset(assetBundle);
                Resources.UnloadUnusedAssets();

                // Multi ids missing from the database are logged and skipped.
                foreach (int assetId in m_Database.multiList)
                {
                    var info = m_Database.Get(assetId);
                    if (info == null)
                    {
                        DebugHelper.LogWarning("Multi asset id can not be found: " + assetId);
                        continue;
                    }
                    m_MultiPathList.Add(PathHelper.Adjust(info.path).ToLower());
                }
            }

            OnPreInitialize();
        }

        /// <summary>
        /// A request for the scene bundle that is already current reuses the stored event info with
        /// the new handle, handler and data, and reports Loaded without downloading again.
        /// Otherwise it downloads the bundle, loads the level by name, unloads the previous scene's
        /// bundle, stores the new info and hands off to ScenePrefabManager.
        /// </summary>
        protected IEnumerator ProcessLoadedScene(object param)
        {
            AssetDataInfo dataInfo = (AssetDataInfo)param;

            if (m_SceneAssetEventInfo != null &&
                dataInfo.assetId == m_SceneAssetEventInfo.assetId)
            {
                m_SceneAssetEventInfo.handleId = dataInfo.handleId;
                m_SceneAssetEventInfo.handler = dataInfo.handler;
                m_SceneAssetEventInfo.data = dataInfo.data;
                OnSceneObjectCompleted();
                yield break;
            }

            var assetBundleInfo = m_Database.Get(dataInfo.assetId);
            string assetUrl = AbsoluteUrl(assetBundleInfo.path);
            assetUrl = ToBundleExt(assetUrl);
            WWW www = new WWW(assetUrl);
            yield return www;

            var assetBundle = www.assetBundle;

            // A null operation pushes LoadFailed and stops, so no scene state is replaced.
            AsyncOperation async = Application.LoadLevelAsync(dataInfo.path);
            if (async == null)
            {
                DebugHelper.LogError("Level '" + dataInfo.path + "' couldn't be loaded");
                PushLoadEvent(new AssetDataInfo(AssetEventType.LoadFailed, dataInfo));
                yield break;
            }

            yield return async;

            // The previous bundle is released only after the new level has finished loading.
            UnloadLastScene();

            m_SceneAssetEventInfo = new AssetDataInfo(AssetEventType.Loaded, dataInfo);
            // Keeps a reference to the new scene's bundle until the next scene change releases it
            // in UnloadLastScene.
            m_SceneAssetEventInfo.asset = assetBundle;

            ScenePrefabManager.BeginLoad(OnSceneObjectLoaded, OnSceneObjectCompleted);
        }

        private void UnloadLastScene()
        {
            if (m_SceneAssetEventInfo != null)
            {
                var assetBundle = m_SceneAssetEventInfo.asset as AssetBundle;
                if (assetBundle != null)
                    assetBundle.Unload(true);
            }
        }

        /// <summary>
        /// Each progress event is a copy with asset set to null, so listeners never receive the
        /// scene bundle.
        /// </summary>
        private void OnSceneObjectLoaded(AssetEventArgs args)
        {
            var eventInfo = new AssetDataInfo(m_SceneAssetEventInfo);
            eventInfo.asset = null;
            eventInfo.type = AssetEventType.Loading;
            eventInfo.percentage = ScenePrefabManager.precentage;
            PushLoadEvent(eventInfo);
        }

        /// <summary>
        /// After Loaded is reported, unused assets from the previous scene are released.
        /// </summary>
        private void OnSceneObjectCompleted()
        {
            var eventInfo = new AssetDataInfo(m_SceneAssetEventInfo);
            eventInfo.asset = null;
            eventInfo.type = AssetEventType.Loaded;
            PushLoadEvent(eventInfo);

            UnloadUnusedAssets(true);
        }

        /// <summary>
        /// Treats LoadFailed like Loaded, so a failed dependency still unblocks its dependants. For
        /// example, if A waits on [B, C], B loaded leaves [C], then C failed leaves [] and A's load
        /// starts. Entries without mainCloneInfo never start here. Finally the finished bundle's
        /// own entry is removed.
        /// </summary>
        protected void ProcessPendingInfo(AssetDataInfo dataInfo)
        {
            if (dataInfo.type != AssetEventType.Loaded &&
                dataInfo.type != AssetEventType.LoadFailed)
                return;

            int count = m_PendingInfoList.Count;
            for (int i = 0; i < count; i++)
            {
                PendingInfo info = m_PendingInfoList[i];
                info.dependentList.Remove(dataInfo.assetId);

                // alreadyLoad guards against a second start if another event arrives while the
                // list is already empty.
                if (!info.alreadyLoad && info.mainCloneInfo != null && info.dependentList.Count == 0)
                {
                    info.alreadyLoad = true;

                    var ret = new Param1ReturnHandler<object, IEnumerator>(
                        ProcessLoadedObject);
                    AppInstance.StartCoroutine(ret, info.mainCloneInfo);
                }
            }

            PendingInfo remove = GetPendingInfo(dataInfo.assetId);
            if (remove != null)
                m_PendingInfoList.Remove(remove);
        }

        protected PendingInfo GetPendingInfo(int assetId)
        {
            int count = m_PendingInfoList.Count;
            for (int i = 0; i < count; i++)
            {
                PendingInfo info = m_PendingInfoList[i];

                if (info.assetId == assetId)
                    return info;
            }

            return null;
        }

        /// <summary>
        /// Collects the direct dependencies that exist in the database and are not yet loaded. A
        /// dependency not already pending gets a PendingInfo and is queued to load. A dependency
        /// pending from another request is waited on but not requested again. With nothing to wait
        /// for, the bundle loads at once; otherwise its request is parked as mainCloneInfo.
        /// </summary>
        protected void RecursiveLoadObject(AssetBundleInfo bundleInfo, AssetDataInfo dataInfo)
        {
            List<AssetBundleInfo> pendingLoadList = new List<AssetBundleInfo>();
            List<AssetBundleInfo> dependentList = new List<AssetBundleInfo>();

            int count = bundleInfo.dependents.Count;
            for (int i = 0; i < count; i++)
            {
                int depId = bundleInfo.dependents[i];

                AssetBundleInfo depBundleInfo = m_Database.Get(depId);
                if (depBundleInfo == null)
                {
                    DebugHelper.LogWarning("Can not found dependent asset bundle info by id " + 
                        depId + ". " + bundleInfo.path);
                    continue;
                }

                if (strategy.IsLoaded(depBundleInfo.path))
                    continue;

                // Duplicate ids in the dependency list are added once.
                if (!dependentList.Contains(depBundleInfo))
                    dependentList.Add(depBundleInfo);

                if (GetPendingInfo(depBundleInfo.id) != null)
                    continue;

                m_PendingInfoList.Add(new PendingInfo(depBundleInfo.id));

                if (!pendingLoadList.Contains(depBundleInfo))
                    pendingLoadList.Add(depBundleInfo);
            }

            // An entry for this bundle exists even when it loads at once, so LoadObject calls made
            // meanwhile are queued as clone requests.
            PendingInfo pendingInfo = GetPendingInfo(bundleInfo.id);
            if (pendingInfo == null)
            {
                pendingInfo = new PendingInfo(bundleInfo.id);
                m_PendingInfoList.Add(pendingInfo);
            }
            
            if (dependentList.Count == 0)
            {
                // A nonzero handle marks a request made by a caller and is downloaded directly.
                // Dependency loads carry handle 0 and go through MakeLoadRequest with outside set
                // to false.
                if (dataInfo.handleId != 0)
                {
                    var ret = new Param1ReturnHandler<object, IEnumerator>(ProcessLoadedObject);
                    AppInstance.StartCoroutine(ret, dataInfo);
                }
                else
                {
                    MakeLoadRequest(dataInfo.path, dataInfo.count, dataInfo.data,
                                    dataInfo.handler, false);
                }
                return;
            }

            pendingInfo.mainCloneInfo = dataInfo;

            count = dependentList.Count;
            for (int i = 0; i < count; i++)
            {
                AssetBundleInfo depInfo = dependentList[i];
                if (!pendingInfo.dependentList.Contains(depInfo.id))
                    pendingInfo.dependentList.Add(depInfo.id);
            }

            count = pendingLoadList.Count;
            for (int i = 0; i < count; i++)
            {
                AssetBundleInfo pendingInfo2 = pendingLoadList[i];
                // Dependencies get a Load event with handle 0 and recurse with count 0, so they
                // are loaded without creating clones.
                PushLoadEvent(new AssetDataInfo(AssetEventType.Load,       pendingInfo2.path,
                                                pendingInfo2.id,    0, null, null));
                RecursiveLoadObject(pendingInfo2, new AssetDataInfo(pendingInfo2.path,
                                                pendingInfo2.id,    0, 0, null, null));
            }
        }

        /// <summary>
        /// RetrieveKeyAndItem maps an item inside a multi-path bundle to its container's bundle
        /// URL. The nested iterator is stepped by hand so that its yields pass through this
        /// coroutine.
        /// </summary>
        protected IEnumerator ProcessLoadedObject(object param)
        {
            AssetDataInfo dataInfo = (AssetDataInfo)param;

            string subPath = string.Empty;
            string keyPath = string.Empty;
            RetrieveKeyAndItem(dataInfo.path, out keyPath, out subPath);

            WWW www = new WWW(keyPath);
            yield return www;

            var assetBundle = www.assetBundle;
            var iter = PostProcessLoaded(dataInfo, assetBundle);
            while (iter.MoveNext()) yield return iter.Current;
        }

        protected IEnumerator PostProcessLoaded(AssetDataInfo srcInfo, AssetBundle assetBundle)
        {
            int assetId = srcInfo.assetId;

            var dataInfo = new AssetDataInfo(srcInfo);
            // A bundle counts as immortal only after its clone step succeeds.
            dataInfo.immortal = false;

            var eventInfos = new List<AssetDataInfo>();
            eventInfos.Add(dataInfo);

            dataInfo.asset = assetBundle;
            var iter = CloneObject(dataInfo);
            while (iter.MoveNext()) yield return iter.Current;
            
            if (!dataInfo.IsFailed())
            {
                dataInfo.type = AssetEventType.Loaded;
                dataInfo.immortal = IsImmortal(assetId);
            }
            else
            {
                dataInfo.Failed();
            }

            // Queued clone requests are read before any event is pushed, because pushing the main
            // Loaded event removes this PendingInfo.
            PendingInfo info = GetPendingInfo(assetId);
            if (info != null)
            {
                foreach (AssetDataInfo srcCloneInfo in info.cloneInfoList)
                {
                    AssetDataInfo cloneInfo = new AssetDataInfo(srcCloneInfo);
                    // Clone requests share the main request's bundle and sources, so CloneObject
                    // skips reading the bundle again.
                    cloneInfo.asset = dataInfo.asset;
                    cloneInfo.sources = dataInfo.sources;
                    cloneInfo.immortal = dataInfo.immortal;
                    cloneInfo.type = AssetEventType.Loaded;

                    var subiter = CloneObject(cloneInfo);
                    while (subiter.MoveNext()) yield return subiter.Current;
                    
                    if (cloneInfo.IsFailed())
                        cloneInfo.Failed();

                    eventInfos.Add(cloneInfo);
                }
            }

            // Events are pushed together after all cloning, with the main request first.
            foreach (AssetDataInfo eventInfo in eventInfos)
            {
                PushLoadEvent(eventInfo);
            }
        }

        /// <summary>
        /// The incoming count is ignored and recomputed as the queued requests whose bundle is not
        /// pending; that count is then passed on to base.
        /// </summary>
        protected override void ProcessRequestQueue(int currentConcurrentCount)
        {
            currentConcurrentCount = 0;
            for (int i = 0; i < m_PendingRequests.Count; i++)
            {
                int assetId = m_PendingRequests[i].assetId;
                if (GetPendingInfo(assetId) == null)
                    currentConcurrentCount += 1;
            }

            base.ProcessRequestQueue(currentConcurrentCount);
        }

        protected bool IsImmortal(int assetId)
        {
            return m_Database.neverUnloadList.Contains(assetId);
        }

        /// <summary>
        /// Returns true when the path lies inside a multi-path bundle. For example, with multi path
        /// "assets/ui/icons" and path "assets/ui/icons/gold.png", subPath is "gold" and keyPath is
        /// the URL of the key with its extension changed to .bundle. The +1 skips the character
        /// after the key.
        /// </summary>
        protected bool RetrieveKeyAndItem(string assetPath, out string keyPath, out string subPath)
        {
            subPath = string.Empty;
            keyPath = GetKeyFromMultiPath(assetPath);

            if (keyPath.Length != assetPath.Length)
            {
                subPath = assetPath.Substring(keyPath.Length+1);
                subPath = PathHelper.GetFileNameWithoutExt(subPath);
                keyPath = AbsoluteUrl(ToBundleExt(keyPath));
                return true;
            }

            keyPath = AbsoluteUrl(ToBundleExt(keyPath));
            return false; 
        }

        /// <summary>
        /// The first listed multi path found anywhere in filePath wins, since matching is by
        /// substring, not prefix. Without a match, the path comes back unchanged.
        /// </summary>
        protected string GetKeyFromMultiPath(string filePath)
        {
            int count = m_MultiPathList.Count;
            for (int i = 0; i < count; i++)
            {
                string path = m_MultiPathList[i];
                if (filePath.Contains(path))
                    return path;
            }

            return filePath;
        }

        protected bool IsMultiPath(string filePath)
        {
            int count = m_MultiPathList.Count;
            for (int i = 0; i < count; i++)
            {
                string path = m_MultiPathList[i];
                if (filePath.Contains(path))
                    return true;
            }

            return false;
        }

        public string ToBundleExt(string assetPath)
        {
            return PathHelper.ChangeExtension(assetPath, ".bundle");
        }

        public override int PathToId(string path)
        {
            // Items inside a multi-path bundle resolve to the container's id, so pending checks
            // and dependencies work per bundle.
            return base.PathToId(GetKeyFromMultiPath(path));
        }

        protected override string AdjustAssetPath(string assetPath)
        {
            assetPath = base.AdjustAssetPath(assetPath);

            // Paths are made to start with the root name before the resource name is cut.
            if (!assetPath.StartsWith(m_RootPathName))
                assetPath = PathHelper.Combine(m_RootPathName, assetPath);

            // Only the first occurrence of m_ResourcePathName is removed, together with the
            // character after it.
            int index = assetPath.IndexOf(m_ResourcePathName);
            if (index >= 0)
                assetPath = assetPath.Remove(index, m_ResourcePathName.Length + 1);

            return assetPath;
        }
    }
}
