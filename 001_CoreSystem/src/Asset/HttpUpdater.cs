/*
 * Checks a remote server for a newer asset version, downloads the changed asset bundles into a
 * staging folder and then moves them into the loader's local asset folder. Control runs through a
 * chain of coroutines and callbacks. Start fetches config.txt, and ProcessParseChannel picks the
 * server address for the current channel and requests the version file. ProcessCheckVersion
 * decides whether to fetch release notes and the remote database, and CollectUpdateFileList
 * compares databases and file hashes to build the download list. RequestDownloadNewVersionAsset
 * walks that list one file at a time through m_NewVersionIndex, and each download handler calls it
 * again until ProcessUpdateToWork deletes stale files, moves staged files into place, writes the
 * version file and validates. Update enforces a timeout only on the version-file request.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using CoreSystem.App;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace CoreSystem.Asset
{
	/// <summary>
	/// Http更新器
	/// </summary>
	public class HttpUpdater : AssetUpdater
	{
		/// <summary>
		/// Set in Start from AssetManager.loader. LocalPath, LocalUrl and ToBundleExt all go
		/// through it, so none of them may run before Start has succeeded.
		/// </summary>
		protected AssetBundleLoader loader = null;
		/// <summary>
		/// In seconds, compared against Time.time in Update only while the version-file request is
		/// pending.
		/// </summary>
		protected float m_ConnectTimeout = 10.0f;

		protected string m_PlatformPath = string.Empty;
		/// <summary>
		/// Base server URL. ProcessParseChannel either replaces it with a full channel URL or
		/// appends the platform path and channel folder, and RemoteUrl then prefixes it to every
		/// request path.
		/// </summary>
		protected string m_AddressUrl = string.Empty;
		protected string m_DatabasePath = string.Empty;
		protected string m_VersionPath = string.Empty;
		/// <summary>
		/// Folder under the local asset root where downloaded bundles and the remote database are
		/// staged until ProcessUpdateToWork moves them.
		/// </summary>
		protected string m_TemporaryPath = string.Empty;
		
		/// <summary>
		/// Index into m_NewVersionAssetList of the next bundle to fetch; download progress is this
		/// index divided by the list count.
		/// </summary>
		protected int m_NewVersionIndex = 0;
		/// <summary>
		/// Null until the remote database bundle is parsed. CollectUpdateFileList compares against
		/// it when it is set, and ProcessUpdateToWork copies it into loader.database.
		/// </summary>
		protected AssetBundleDatabase m_RemoteDatabase = null;
		protected List<AssetBundleInfo> m_NewVersionAssetList = new List<AssetBundleInfo>();
		/// <summary>
		/// Pairs of staged file and final destination. Successful downloads and reusable staged
		/// files add to it, and ProcessUpdateToWork consumes it in order.
		/// </summary>
		protected List<FileMoveInfo> m_TemporaryFileList = new List<FileMoveInfo>();
		/// <summary>
		/// Absolute paths of local bundles the remote database no longer lists; ProcessUpdateToWork
		/// deletes these before it moves anything.
		/// </summary>
		protected List<string> m_DeleteAssetList = new List<string>();

		/// <summary>
		/// Set only while the version file is in flight. When Update nulls it on timeout,
		/// DownloadProcessor reads that as the signal to drop the response.
		/// </summary>
		protected WWW m_CheckVersionWWW = null;
		protected float m_CheckVersionTime = 0.0f;

		/// <summary>
		/// Counts ProcessValidateLocalAsset calls since it was last reset to -1. The first call
		/// sees 0 and may start an update, while later calls only report missing important files.
		/// </summary>
		protected int m_ValidateTime = -1;

		/// <summary>
		/// Request descriptor passed boxed as the coroutine parameter. remote selects RemoteUrl or
		/// LocalUrl, bundle also asks for the AssetBundle, and param carries the bundle id that
		/// ProcessNewVersionAsset needs.
		/// </summary>
		protected struct DownloadInfo
		{
			public string path;
			public bool remote;
			public bool bundle;
			public object param;
			public DownloadHandler handler;

			/// <summary>
			/// The shorter constructors default to a remote, non-bundle request.
			/// </summary>
			public DownloadInfo(string path, DownloadHandler handler)
			{
				this.path = path;
				this.handler = handler;
				this.remote = true;
				this.bundle = false;
				this.param = null;
			}

			public DownloadInfo(string path, object param, DownloadHandler handler)
			{
				this.path = path;
				this.handler = handler;
				this.remote = true;
				this.bundle = false;
				this.param = param;
			}

			public DownloadInfo(string path, bool remote, bool bundle, DownloadHandler handler)
			{
				this.path = path;
				this.handler = handler;
				this.remote = remote;
				this.bundle = bundle;
				this.param = null;
			}

			public DownloadInfo(string path, bool remote, bool bundle, object param, DownloadHandler handler)
			{
				this.path = path;
				this.handler = handler;
				this.remote = remote;
				this.bundle = bundle;
				this.param = param;
			}
		}

		/// <summary>
		/// Invoked once per request that was not dropped by the timeout. bytes is null when WWW
		/// reported an error, and the bundle is unloaded together with its objects right after the
		/// handler returns.
		/// </summary>
		protected delegate void DownloadHandler(DownloadInfo downloadInfo, byte[] bytes, AssetBundle bundle);

		protected struct FileMoveInfo
		{
			public string src;
			public string dst;

			/// <summary>
			/// 构造方法
			/// </summary>
			/// <param name="src">The source.</param>
			/// <param name="dst">The dest.</param>
			public FileMoveInfo(string src, string dst)
			{
				this.src = src;
				this.dst = dst;
			}
		}

		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="addressURL">The address URL.</param>
		/// <param name="platformPath">The platform path.</param>
		/// <param name="timeout">The timeout.</param>
		public HttpUpdater(string addressURL, string platformPath, float timeout)
		{
			m_AddressUrl = addressURL;
			m_PlatformPath = platformPath;
			m_DatabasePath = AssetBundleDatabase.databasePath;
			m_VersionPath = "version.txt";
			m_TemporaryPath = "temporary";
			m_ConnectTimeout = timeout;

			// 获取版本信息
			string appVersion = StringHelper.CorrectVersion(AppStarter.Instance.appVersion);
			// lastVersion becomes the higher of the two: if the local version number is below the
			// app version number, the app version is used instead.
			string localVersion = StringHelper.CorrectVersion(AppStarter.Instance.localVersion);
			uint appVersionNumber = StringHelper.GetVersionNumber(appVersion);
			uint localVersionNumber = StringHelper.GetVersionNumber(localVersion);
			newVersionInfo.lastVersion = localVersion;
			if (localVersionNumber < appVersionNumber)
			{
				newVersionInfo.lastVersion = appVersion;
			}
		}

		/// <summary>
		/// 启动
		/// </summary>
		public override bool Start()
		{
			// Needs an AssetBundleLoader. Any other loader type, or an empty address, produces a
			// Setting error and returns false.
			loader = AssetManager.loader as AssetBundleLoader;
			if (m_AddressUrl == string.Empty || loader == null)
			{
				TouchError(ErrorType.Setting);
				return false;
			}

			// AbsolutePath("") is the local asset root. It is created here so that later writes
			// into it have a parent directory.
			string path = loader.AbsolutePath("");
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			// Reset so that the first validation after this start counts as pass zero.
			m_ValidateTime = -1;
            TouchStep(ProcessStep.CheckVersion);
			// The first request of the chain is config.txt from the server, which
			// ProcessParseChannel handles.
			AppInstance.StartCoroutine(new Param1ReturnHandler<object, IEnumerator>(DownloadProcessor), new DownloadInfo("config.txt", ProcessParseChannel));
			return true;
		}

		/// <summary>
		/// 开始下载
		/// </summary>
		public override void BeginDownload()
		{
			RequestDownloadNewVersionAsset();
		}

		public override void Update()
		{
			if (m_IsCompleted)
			{
				return;
			}

			if (m_CheckVersionWWW != null)
			{
				// Example: with a 10 second timeout and a request started at Time.time 3.0, the
				// request is disposed at about 13.0. The field is nulled so DownloadProcessor
				// discards the result.
				if (Time.time - m_CheckVersionTime > m_ConnectTimeout)
				{
					m_CheckVersionTime = 0.0f;
					m_CheckVersionWWW.Dispose();
					m_CheckVersionWWW = null;
					TouchError(ErrorType.Connect);
				}
			}
		}

		/// <summary>
		/// Downloads the processor.
		/// </summary>
		/// <returns>The processor.</returns>
		/// <param name="param">Parameter.</param>
		protected IEnumerator DownloadProcessor(object param)
		{
			DownloadInfo downloadInfo = (DownloadInfo)param;
			// Remote paths resolve against m_AddressUrl, and local paths resolve through the
			// loader's absolute URL.
			string url = downloadInfo.remote ? RemoteUrl(downloadInfo.path) : LocalUrl(downloadInfo.path);

			WWW www = new WWW(url);
			// Only the version-file request is registered for the timeout check.
			if (downloadInfo.path == m_VersionPath)
			{
				m_CheckVersionWWW = www;
				m_CheckVersionTime = Time.time;
			}

			yield return www;
			if (downloadInfo.path == m_VersionPath)
			{
				m_CheckVersionTime = 0.0f;
				// A null field here means Update already timed the request out, so www is cleared
				// and no handler runs.
				if (m_CheckVersionWWW == null)
				{
					www = null;
				}
				m_CheckVersionWWW = null;
			}

			if (www != null)
			{
				byte[] bytes = null;
				AssetBundle assetBundle = null;
				string error = www.error;
				// WWW reports an empty error string when there is no error, so only a non-empty
				// error is logged, and then the handler gets null bytes.
				if (string.IsNullOrEmpty(error))
				{
					bytes = www.bytes;
					if (downloadInfo.bundle)
					{
						assetBundle = www.assetBundle;
					}
				}
				else if (error.Length != 0)
				{
					DebugHelper.LogError(error);
				}

				// The handler runs on errors too, with null bytes, so each handler checks its
				// input.
				downloadInfo.handler(downloadInfo, bytes, assetBundle);
				if (assetBundle != null)
				{
					assetBundle.Unload(true);
				}
			}
		}

		/// <summary>
		/// Processes the parse channel.
		/// </summary>
		/// <param name="downloadInfo">Download info.</param>
		/// <param name="bytes">Bytes.</param>
		/// <param name="bundle">Bundle.</param>
		protected void ProcessParseChannel(DownloadInfo downloadInfo, byte[] bytes, AssetBundle bundle)
		{
			// A missing or empty config is a Connect error and stops the chain.
			if (bytes == null || bytes.Length == 0)
			{
				TouchError(ErrorType.Connect);
				return;
			}

			string configText = Encoding.Default.GetString(bytes);
			string[] lines = configText.Split(new string[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			Map<string, string> configMap = new Map<string, string>();
			for (int i = 0; i < lines.Length; i++)
			{
				string kv = lines[i];
				// Lines without '=' or with an empty key are skipped. The value is everything
				// after the first '=', so "beta=a=b" yields key "beta" and value "a=b".
				int n = kv.IndexOf('=');
				if (n <= 0)
				{
					continue;
				}
				string key = kv.Substring(0, n);
				string value = kv.Substring(n + 1);
				configMap.Add(key, value);
			}

			string channel = "default";
			// The SDK channel is used when one is reported; otherwise "default". A channel without
			// its own entry falls back to the "default" entry.
			if (AppInstance.sdkProxy != null && !string.IsNullOrEmpty(AppInstance.sdkProxy.GetChannel()))
			{
				channel = AppInstance.sdkProxy.GetChannel();
			}

			string uri = string.Empty;
			if (!configMap.TryGetValue(channel, out uri))
			{
				configMap.TryGetValue("default", out uri);
			}

			// A full URL replaces the address outright. Otherwise the value, or the channel name
			// if the value is empty, becomes a subfolder: address A, platform "ios" and value
			// "beta" give A/ios/beta.
			if (CoreUtility.CheckIsUrl(uri))
			{
				m_AddressUrl = uri;
			}
			else
			{
				if (string.IsNullOrEmpty(uri))
				{
					uri = channel;
				}
				
				if (string.IsNullOrEmpty(m_PlatformPath))
				{
					m_AddressUrl = PathHelper.AdjustUrl(PathHelper.Combine(m_AddressUrl, uri));
				}
				else
				{
					m_AddressUrl = PathHelper.AdjustUrl(PathHelper.Combine(PathHelper.Combine(m_AddressUrl, m_PlatformPath), uri));
				}
			}

			// Reset again because the server address may have changed; the version file is
			// requested next.
			m_ValidateTime = -1;
			TouchStep(ProcessStep.CheckVersion);
			AppInstance.StartCoroutine(new Param1ReturnHandler<object, IEnumerator>(DownloadProcessor), new DownloadInfo(m_VersionPath, ProcessCheckVersion));
		}

		/// <summary>
		/// Processes the check version.
		/// </summary>
		/// <param name="downloadInfo">Download info.</param>
		/// <param name="bytes">Bytes.</param>
		/// <param name="bundle">Bundle.</param>
		protected void ProcessCheckVersion(DownloadInfo downloadInfo, byte[] bytes, AssetBundle bundle)
		{
			if (bytes == null || bytes.Length == 0)
			{
				TouchError(ErrorType.Connect);
				return;
			}

			string versionText = Encoding.Default.GetString(bytes);
			newVersionInfo.needRedownload = StringHelper.IsNeedRedownload(versionText);
			newVersionInfo.newVersion = StringHelper.CorrectVersion(versionText);
			uint lastVersionNumber = StringHelper.GetVersionNumber(newVersionInfo.lastVersion);
			uint newVersionNumber = StringHelper.GetVersionNumber(newVersionInfo.newVersion);

			// needRedownload is kept only when the new version number is strictly higher than
			// lastVersion.
			bool isCompareVersionBeyond = (newVersionNumber > lastVersionNumber);
			newVersionInfo.needRedownload = newVersionInfo.needRedownload && isCompareVersionBeyond;
			// Remote data is fetched when the version is newer or the local database file is
			// missing. Otherwise no remote database is loaded, so CollectUpdateFileList checks
			// local files against local database hashes.
			if (isCompareVersionBeyond || !File.Exists(LocalPath(m_DatabasePath)))
			{
				// The release notes are at logs/<version>.txt; ProcessNewVersition continues
				// whether or not they download.
				AppInstance.StartCoroutine(new Param1ReturnHandler<object, IEnumerator>(DownloadProcessor), new DownloadInfo("logs/" + newVersionInfo.newVersion + ".txt", ProcessNewVersition));
			}
			else
			{
				TouchStep(ProcessStep.Validate);
				CollectUpdateFileList();
				ProcessNewVersionAssets(true);
			}
		}

		/// <summary>
		/// Processes the new version.
		/// </summary>
		/// <param name="downloadInfo">Download info.</param>
		/// <param name="bytes">Bytes.</param>
		/// <param name="bundle">Bundle.</param>
		protected void ProcessNewVersition(DownloadInfo downloadInfo, byte[] bytes, AssetBundle bundle)
		{
			if (bytes == null || bytes.Length == 0)
			{
				// Missing notes leave an empty message, which lets ProcessNewVersionAssets fill in
				// the list of files instead.
				newVersionInfo.message = string.Empty;
			}
			else
			{
				newVersionInfo.message = Encoding.UTF8.GetString(bytes);
			}
			// The remote database is requested as a bundle so its main asset can be read.
			AppInstance.StartCoroutine(new Param1ReturnHandler<object, IEnumerator>(DownloadProcessor), new DownloadInfo(m_DatabasePath, true, true, ProcessRemoteDatabaseAsset));
		}

		/// <summary>
		/// Processes the new version assets.
		/// </summary>
		/// <param name="nextValidate">If set to <c>true</c> next validate.</param>
		protected void ProcessNewVersionAssets(bool nextValidate)
		{
			if (m_NewVersionAssetList.Count != 0)
			{
				// The generated file list is used only when no release notes arrived.
				if (newVersionInfo.message.Length == 0)
				{
					newVersionInfo.message = "Local asset file missing list: \n\n";
					for (int i = 0; i < m_NewVersionAssetList.Count; i++)
					{
						newVersionInfo.message += m_NewVersionAssetList[i].path + "\r\n";
					}
				}

				TouchStep(ProcessStep.NewVersion);
                // Without auto download, the chain waits here until BeginDownload is called.
                if (isAutoDownload)
                {
                    RequestDownloadNewVersionAsset();
                }
			}
			else if (nextValidate)
			{
				// A loader that uses app assets skips local file validation.
				if (loader.useAppAsset)
				{
					TouchCompleted();
				}
				else
				{
					TouchStep(ProcessStep.Validate);
					ProcessValidateLocalAsset();
				}
			}
			else
			{
				RequestDownloadNewVersionAsset();
			}
		}

		/// <summary>
		/// Processes the remote database asset.
		/// </summary>
		/// <param name="downloadInfo">Download info.</param>
		/// <param name="bytes">Bytes.</param>
		/// <param name="bundle">Bundle.</param>
		protected void ProcessRemoteDatabaseAsset(DownloadInfo downloadInfo, byte[] bytes, AssetBundle bundle)
		{
			if (bytes == null || bytes.Length == 0)
			{
				TouchError(ErrorType.Connect, downloadInfo.path);
				return;
			}

			if (bundle == null)
			{
				TouchError(ErrorType.Data, downloadInfo.path);
				return;
			}

			// The database is read from the bundle's main asset cast to AssetBundleDatabaseAsset.
			m_RemoteDatabase = new AssetBundleDatabase((bundle.mainAsset as AssetBundleDatabaseAsset).database);
			if (m_RemoteDatabase == null)
			{
				TouchError(ErrorType.Data, downloadInfo.path);
				return;
			}

			// Cleared before collecting, so reusable staged files found by CollectUpdateFileList
			// are queued fresh.
			m_TemporaryFileList.Clear();
			CollectUpdateFileList();
			string path = LocalPath(m_TemporaryPath);
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			// The remote database bytes are staged rather than installed; ProcessUpdateToWork
			// moves them into place last.
			string databasePath = LocalPath(m_TemporaryPath);
			databasePath = PathHelper.Combine(databasePath, m_DatabasePath);
			File.WriteAllBytes(databasePath, bytes);

			// Downloads start from the beginning of the freshly built list.
			m_NewVersionIndex = 0;

			ProcessNewVersionAssets(false);
		}

		/// <summary>
		/// Processes the validate local asset.
		/// </summary>
		protected void ProcessValidateLocalAsset()
		{
			// The first call after a reset to -1 yields 0.
			m_ValidateTime++;

			TouchStep(ProcessStep.PreperData);

			// 这样处理，更新的时候也进行校验
			m_NewVersionAssetList.Clear();
			// The list is rebuilt from the current databases, so an update is validated by the
			// same comparison.
			CollectUpdateFileList();

			// On pass zero any mismatch triggers a remote database fetch and a full update. On
			// later passes no further update is started.
			if (m_ValidateTime == 0)
			{
				if (m_NewVersionAssetList.Count != 0)
				{
					AppInstance.StartCoroutine(new Param1ReturnHandler<object, IEnumerator>(DownloadProcessor), new DownloadInfo(m_DatabasePath, true, true, ProcessRemoteDatabaseAsset));
				}
				else
				{
					TouchCompleted();
				}
			}
			else
			{
				// After an update, an important file that still mismatches is reported as Missing.
				// Non-important mismatches are tolerated and the pass completes.
				bool hasImportant = false;
				foreach (var newVersionAssetInfo in m_NewVersionAssetList)
				{
					if (newVersionAssetInfo.important)
					{
						hasImportant = true;
						TouchError(ErrorType.Missing, newVersionAssetInfo.path);
						break;
					}
				}

				if (!hasImportant)
				{
					TouchCompleted();
				}
			}
		}

		/// <summary>
		/// Processes the new version asset.
		/// </summary>
		/// <param name="downloadInfo">Download info.</param>
		/// <param name="bytes">Bytes.</param>
		/// <param name="bundle">Bundle.</param>
		protected void ProcessNewVersionAsset(DownloadInfo downloadInfo, byte[] bytes, AssetBundle bundle)
		{
			// A failed non-important download is skipped and the next one is requested. An
			// important file, or an id not found in the list, aborts with a Download error.
			if (bytes == null || bytes.Length == 0)
			{
				// param is the bundle id set in RequestDownloadNewVersionAsset.
				AssetBundleInfo info = GetFromList(m_NewVersionAssetList, (int)downloadInfo.param);
				if (info != null && !info.important)
				{
					m_NewVersionIndex++;
					RequestDownloadNewVersionAsset();
				}
				else
				{
					TouchError(ErrorType.Download, downloadInfo.path);
				}
				return;
			}

			try
			{
				string temporaryPath = LocalPath(m_TemporaryPath);
				temporaryPath = PathHelper.Combine(temporaryPath, downloadInfo.path);
				string targetPath = LocalPath(downloadInfo.path);
				// Both paths must resolve inside their folders, so a database path that climbs out
				// with ".." is rejected with an Access error.
				if (!IsInsideFolder(LocalPath(m_TemporaryPath), temporaryPath) || !IsInsideFolder(LocalPath(""), targetPath))
				{
					TouchError(ErrorType.Access, downloadInfo.path);
					return;
				}
				string path = PathHelper.GetDirectory(temporaryPath);
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				// Written only to staging; the live file is untouched until ProcessUpdateToWork.
				File.WriteAllBytes(temporaryPath, bytes);

				m_TemporaryFileList.Add(new FileMoveInfo(temporaryPath, targetPath));
			}
			catch (Exception)
			{
				TouchError(ErrorType.Access, downloadInfo.path);
				return;
			}

			// Computed before the increment, so with 4 files the reports are 0, 0.25, 0.5 and
			// 0.75.
			float progress = (float)m_NewVersionIndex / m_NewVersionAssetList.Count;
			TouchDownload(downloadInfo.path, progress);
			m_NewVersionIndex++;
			RequestDownloadNewVersionAsset();
		}

		/// <summary>
		/// Processes the update to work.
		/// </summary>
		/// <returns>The to work.</returns>
		protected IEnumerator ProcessUpdateToWork()
		{
			// Each step yields so that work spreads over frames. A failed delete is reported but
			// the loop continues.
			foreach (string assetPath in m_DeleteAssetList)
			{
				try
				{
					File.Delete(assetPath);
				}
				catch (Exception)
				{
					TouchError(ErrorType.Access, assetPath);
				}
				yield return string.Empty;
			}

			// 最后一次，同时移动数据库文件
			string localDBPath = LocalPath(m_TemporaryPath);
			// The staged database is appended last so it is installed only after all the bundles.
			localDBPath = PathHelper.Combine(localDBPath, m_DatabasePath);
			if (File.Exists(localDBPath))
			{
				m_TemporaryFileList.Add(new FileMoveInfo(localDBPath, LocalPath(m_DatabasePath)));
			}

			foreach (FileMoveInfo info in m_TemporaryFileList)
			{
				// Missing sources are skipped.
				if (!File.Exists(info.src))
				{
					continue;
				}
				try
				{
					// File.Move throws if the destination exists, so an old file is deleted first.
					if (File.Exists(info.dst))
					{
						File.Delete(info.dst);
					}
					string dstFolder = PathHelper.GetDirectory(info.dst);
					if (!Directory.Exists(dstFolder))
					{
						Directory.CreateDirectory(dstFolder);
					}
					File.Move(info.src, info.dst);
				}
				catch (Exception)
				{
					TouchError(ErrorType.Access, info.dst);
				}
				yield return string.Empty;
			}

			string versionPath = LocalPath(m_VersionPath);
			// The version file is written only after every move has been attempted.
			File.WriteAllText(versionPath, newVersionInfo.newVersion);

			TouchStep(ProcessStep.Validate);
			// Only when a remote database was loaded: the loader stops using app assets, the local
			// version is recorded, and the loader's database takes the remote contents.
			if (m_RemoteDatabase != null)
			{
				loader.useAppAsset = false;
				AppStarter.Instance.localVersion = newVersionInfo.newVersion;
				loader.database.Clone(m_RemoteDatabase);
			}

			// This validation pass rebuilds the list against the updated database.
			ProcessValidateLocalAsset();
		}

		/// <summary>
		/// Collects the update file list.
		/// </summary>
		protected void CollectUpdateFileList()
		{
			// With neither database there is nothing to compare, so this is a Missing error.
			if (m_RemoteDatabase == null && loader.database == null)
			{
				TouchError(ErrorType.Missing, "Missing local and remote database file.");
				return;
			}

			// Working copy of the local database. Each entry matched by a remote entry is removed,
			// so what remains afterwards are local bundles that the remote no longer lists.
			AssetBundleDatabase localDatabase = new AssetBundleDatabase(loader.database);
			m_NewVersionAssetList.Clear();
			if (m_RemoteDatabase != null)
			{
				foreach (AssetBundleInfo remoteInfo in m_RemoteDatabase.assetBundleInfos)
				{
					AssetBundleInfo localInfo = null;
					if (localDatabase != null)
					{
						localInfo = localDatabase.Get(remoteInfo.id);
					}

					string bundlePath = ToBundleExt(remoteInfo.path);
					// 加载原来的临时目录，如果存在该本地文件，则不比较，直接转移
					string localBundlePath = LocalPath(PathHelper.Combine(m_TemporaryPath, bundlePath));
					// A staged file from an earlier run whose MD5 equals the remote version is
					// queued to move instead of being downloaded again.
					if (!loader.useAppAsset && File.Exists(localBundlePath)
						&& IsInsideFolder(LocalPath(m_TemporaryPath), localBundlePath)
						&& IsInsideFolder(LocalPath(""), LocalPath(bundlePath)))
					{
						string localHash = CoreUtility.MD5HashFromFile(localBundlePath);
						if (localHash == remoteInfo.version)
						{
							m_TemporaryFileList.Add(new FileMoveInfo(localBundlePath, LocalPath(bundlePath)));
							continue;
						}
					}

					// version holds the file MD5, as the hash comparisons here show. The bundle is
					// queued when there is no local entry or the hash differs, once per id.
					if (localInfo == null || localInfo.version != remoteInfo.version)
					{
						if (!IsInList(m_NewVersionAssetList, remoteInfo.id))
						{
							m_NewVersionAssetList.Add(remoteInfo);
						}
					}
					if (localInfo != null)
					{
						localDatabase.assetBundleInfos.Remove(localInfo);
					}
				}

				if (localDatabase != null)
				{
					foreach (AssetBundleInfo missingInfo in localDatabase.assetBundleInfos)
					{
						// Leftover local entries are dropped from the download list, and their
						// files are queued for deletion if they lie inside the root.
						RemoveFromList(m_NewVersionAssetList, missingInfo.id);
						string deletePath = LocalPath(missingInfo.path);
						if (IsInsideFolder(LocalPath(""), deletePath))
						{
							m_DeleteAssetList.Add(deletePath);
						}
					}
					localDatabase.assetBundleInfos.Clear();
					localDatabase = null;
				}
			}
			else if(!loader.useAppAsset)
			{
				// Without a remote database, existing local files whose MD5 differs from the local
				// database entry are queued for re-download. Files that are absent are not queued
				// on this path.
				foreach (AssetBundleInfo localInfo in localDatabase.assetBundleInfos)
				{
					string bundlePath = LocalPath(ToBundleExt(localInfo.path));
					if (File.Exists(bundlePath))
					{
						string localHash = CoreUtility.MD5HashFromFile(bundlePath);
						if (localHash != localInfo.version)
						{
							if (!IsInList(m_NewVersionAssetList, localInfo.id))
							{
								m_NewVersionAssetList.Add(localInfo);
							}
						} 
					}
				}
			}

			// totalSize is the sum of the sizes of the queued bundles.
			newVersionInfo.totalSize = 0;
			for (int i = 0; i < m_NewVersionAssetList.Count; i++)
			{
				AssetBundleInfo assetBundleInfo = m_NewVersionAssetList[i];
				newVersionInfo.totalSize += assetBundleInfo.size;
			}
		}

		/// <summary>
		/// 请求下载AB包文件
		/// </summary>
		protected void RequestDownloadNewVersionAsset()
		{
			// Once the index passes the end of the list, the install coroutine runs.
			if (m_NewVersionIndex >= m_NewVersionAssetList.Count)
			{
				AppInstance.StartCoroutine(new ReturnHandler<IEnumerator>(ProcessUpdateToWork));
			}
			else
			{
				AssetBundleInfo remoteInfo = m_NewVersionAssetList[m_NewVersionIndex];
				string bundlePath = ToBundleExt(remoteInfo.path);
				string localPath = LocalPath(remoteInfo.path);
				// A local copy whose MD5 already matches is skipped without a request.
				if (File.Exists(localPath) && remoteInfo.version == CoreUtility.MD5HashFromFile(localPath))
				{
					m_NewVersionIndex++;
					RequestDownloadNewVersionAsset();
				}
				else
				{
					// The request uses the bundle extension and carries the id for the failure
					// handling in ProcessNewVersionAsset.
					AppInstance.StartCoroutine(new Param1ReturnHandler<object, IEnumerator>(DownloadProcessor), new DownloadInfo(bundlePath, remoteInfo.id, ProcessNewVersionAsset));
				}
			}
		}

		/// <summary>
		/// Determines whether this instance is in list the specified list id.
		/// </summary>
		/// <returns><c>true</c> if this instance is in list the specified list id; otherwise, <c>false</c>.</returns>
		/// <param name="list">List.</param>
		/// <param name="id">Id.</param>
		protected bool IsInList(List<AssetBundleInfo> list, int id)
		{
			return GetFromList(list, id) != null;
		}

		/// <summary>
		/// Removes from list.
		/// </summary>
		/// <param name="list">List.</param>
		/// <param name="id">Id.</param>
		protected void RemoveFromList(List<AssetBundleInfo> list, int id)
		{
			AssetBundleInfo info = GetFromList(list, id);
			if (info != null)
			{
				list.Remove(info);
			}
		}

		/// <summary>
		/// Gets the from list.
		/// </summary>
		/// <returns>The from list.</returns>
		/// <param name="list">List.</param>
		/// <param name="id">Id.</param>
		protected AssetBundleInfo GetFromList(List<AssetBundleInfo> list, int id)
		{
			// Linear search; the first entry with the id wins.
			foreach (AssetBundleInfo assetBundleInfo in list)
			{
				if (assetBundleInfo.id == id)
				{
					return assetBundleInfo;
				}
			}
			return null;
		}

		/// <summary>
		/// Remotes the URL.
		/// </summary>
		/// <returns>The URL.</returns>
		/// <param name="assetPath">Asset path.</param>
		protected string RemoteUrl(string assetPath)
		{
			return PathHelper.AdjustUrl(PathHelper.Combine(m_AddressUrl, assetPath));
		}

		/// <summary>
		/// Locals the URL.
		/// </summary>
		/// <returns>The URL.</returns>
		/// <param name="assetPath">Asset path.</param>
		protected string LocalUrl(string assetPath)
		{
			return PathHelper.AdjustUrl(loader.AbsoluteUrl(assetPath));
		}

		/// <summary>
		/// Locals the path.
		/// </summary>
		/// <returns>The path.</returns>
		/// <param name="assetPath">Asset path.</param>
		protected string LocalPath(string assetPath)
		{
			return PathHelper.AdjustPath(loader.AbsolutePath(assetPath));
		}

		/// <summary>
		/// Toes the bundle extended.
		/// </summary>
		/// <returns>The bundle extended.</returns>
		/// <param name="assetPath">Asset path.</param>
		protected string ToBundleExt(string assetPath)
		{
			return loader.ToBundleExt(assetPath);
		}

		/// <summary>
		/// Both paths are made absolute, and the root gets exactly one trailing separator so a
		/// folder "a" does not match "a2". An empty folder means the current directory, and invalid
		/// paths give false. Example: folder /d/a and path /d/a/../b resolve to /d/b, which gives
		/// false.
		/// </summary>
		private static bool IsInsideFolder(string folder, string path)
		{
			try
			{
				string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
				root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
				return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 触发完毕
		/// </summary>
		protected override void TouchCompleted()
		{
			// The staging folder is removed on completion, top-level files first and then
			// recursively. Errors are only logged, so completion still proceeds.
			string path = LocalPath(m_TemporaryPath);
			if (Directory.Exists(path))
			{
				try
				{
					try
					{
						string[] files = Directory.GetFiles(path);

						foreach (string file in files)
						{
							File.Delete(file);
						}
					}
					catch (Exception e)
					{
						DebugHelper.LogError(e.Message);
					}
					Directory.Delete(path, true);
				}
				catch (Exception e)
				{
					DebugHelper.LogError(e.Message);
				}
			}

			// All queues and the remote database are reset so that a later Start begins from a
			// clean state.
			m_NewVersionIndex = 0;
			m_NewVersionAssetList.Clear();
			m_DeleteAssetList.Clear();
			m_TemporaryFileList.Clear();
			m_RemoteDatabase = null;
			base.TouchCompleted();
		}
	}
}
