/*
 * Serializable catalogue of asset bundles. AssetBundleDatabase holds one AssetBundleInfo per
 * bundle keyed by integer id, id lists grouping bundles by load behaviour, and mappings from scene
 * names to bundle ids, plus file names built from its constants. Add, Get and Remove work on these
 * lists by id, and Clone deep-copies another database. AssetBundleDatabaseAsset wraps a database
 * in a ScriptableObject so it can be saved as an asset, and the encryptor and decryptor types are
 * abstract byte-array transforms.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Assistant;

namespace CoreSystem.Asset
{
    /// <summary>
    /// Pairs a name with a raw byte payload.
    /// </summary>
    [Serializable]
    public struct AssetAssemblyInfo
    {
        public string name;
        public byte[] bytes;

        public AssetAssemblyInfo(string name, byte[] bytes)
        {
            this.name = name;
            this.bytes = bytes;
        }
    }

    /// <summary>
    /// 记录通用组件集中的单个元素信息。
    /// </summary>
    [Serializable]
    public class AssetBundleInfo
    {
        public int id = 0;
        public int encryptor = 0;
        public int size = 0;
        public int generation = -1;
        public bool important = true;
        public string path = string.Empty;
        public string version = string.Empty;
        /// <summary>
        /// Ids of other bundles this bundle depends on. Remove scans these lists to find bundles
        /// that depend on the removed one.
        /// </summary>
        public List<int> dependents = new List<int>();
        public AssetSubPackID subPackId = AssetSubPackID.Basis;

        public AssetBundleInfo()
        {
            // empty
        }

        /// <summary>
        /// The copy gets its own dependents list holding the same ids, so editing one copy's list
        /// leaves the other unchanged.
        /// </summary>
        public AssetBundleInfo(AssetBundleInfo src)
        {
            id = src.id;
            encryptor = src.encryptor;
            size = src.size;
            important = src.important;
            path = src.path;
            version = src.version;
            subPackId = src.subPackId;
            dependents.AddRange(src.dependents);
        }
    }

    /// <summary>
    /// Maps a scene name to the id of the bundle that contains it.
    /// </summary>
    [Serializable]
    public class AssetSceneInfo
    {
        public int assetId;
        public string name;

        public AssetSceneInfo(int assetId, string name)
        {
            this.assetId = assetId;
            this.name = name;
        }
    }

    /// <summary>
    /// 记录通用组件集信息。
    /// </summary>
    [Serializable]
    public class AssetBundleDatabase
    {
        // 此后缀不可更改。
        public const string bundleExt = ".bundle";
        public const string rootPath = "";
        public const string databaseName = "database";
        public const string libraryName = "basisdata";
        public const string versionPath = "version.txt";
        public const string bytesExt = ".bytes";

        public List<int> basicList = new List<int>();                            // 基础加载的的数据清单。
        public List<int> preloadList = new List<int>();                            // 预加载的数据清单。
        public List<int> multiList = new List<int>();                            // 多次加载的数据清单。
        public List<int> neverUnloadList = new List<int>();                        // 从不卸载的数据清单。
        public List<AssetSceneInfo> sceneList = new List<AssetSceneInfo>();
        public List<AssetBundleInfo> assetBundleInfos = new List<AssetBundleInfo>();

        public AssetBundleDatabase()
        {
            // empty
        }

        public AssetBundleDatabase(AssetBundleDatabase src)
        {
            Clone(src);
        }

        /// <summary>
        /// Yields "database.bundle"; the two properties below yield "basisdata.bytes" and
        /// "basisdata.bundle".
        /// </summary>
        public static string databasePath
        {
            get
            {
                return databaseName + bundleExt;
            }
        }

        public static string libraryPath
        {
            get
            {
                return libraryName + bytesExt;
            }
        }

        public static string libraryBundlePath
        {
            get
            {
                return libraryName + bundleExt;
            }
        }

        /// <summary>
        /// 添加一个资源信息。
        /// </summary>
        /// <param name="id">资源编号。</param>
        /// <param name="path">资源路径。</param>
        /// <param name="subPackId">分包编号。</param>
        public AssetBundleInfo Add(int id, string path, AssetSubPackID subPackId)
        {
            // No duplicate check is made: adding an existing id appends a second entry, and Get
            // keeps returning the earlier one.
            AssetBundleInfo bundleInfo = new AssetBundleInfo();
            bundleInfo.id = id;
            bundleInfo.path = path;
            bundleInfo.subPackId = subPackId;
            assetBundleInfos.Add(bundleInfo);
            return bundleInfo;
        }

        /// <summary>
        /// 获取资源编号对应的信息。
        /// </summary>
        /// <param name="id">资源编号。</param>
        /// <returns>返回资源相关信息。</returns>
        public AssetBundleInfo Get(int id)
        {
            // Linear scan that returns the first entry with the id, or null if there is none.
            int total = assetBundleInfos.Count;
            for (int i = 0; i < total; i++)
            {
                AssetBundleInfo info = assetBundleInfos[i];
                if (info.id == id)
                {
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        /// 移除资源编号对应的信息。
        /// </summary>
        /// <param name="id">资源编号。</param>
        /// <returns>是否移除成功。</returns>
        public bool Remove(int id)
        {
            // The id is taken out of preloadList even when no bundle matches and false is
            // returned.
            preloadList.Remove(id);

            int total = assetBundleInfos.Count;
            for (int i = 0; i < total; i++)
            {
                AssetBundleInfo info = assetBundleInfos[i];
                if (info.id == id)
                {
                    foreach (var dependentInfo in assetBundleInfos)
                    {
                        if (dependentInfo.dependents.Contains(info.id))
                        {
                            // 清除依赖此资源的其它资源的版本信息, 从而保证下次重建必定生成新的资源文件。
                            dependentInfo.version = string.Empty;
                        }
                    }

                    foreach (var sceneInfo in sceneList)
                    {
                        if (sceneInfo.assetId == id)
                        {
                            // The break right after Remove is required, because changing sceneList
                            // inside its own foreach would throw on the next step. Only the first
                            // scene mapped to this id is removed.
                            sceneList.Remove(sceneInfo);
                            break;
                        }
                    }

                    // Removing at i inside the for loop is fine because the method returns
                    // straight afterwards.
                    assetBundleInfos.RemoveAt(i);
                    basicList.Remove(id);
                    preloadList.Remove(id);
                    multiList.Remove(id);
                    neverUnloadList.Remove(id);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 清除相关数据。
        /// </summary>
        public void Clear()
        {
            basicList.Clear();
            preloadList.Clear();
            multiList.Clear();
            neverUnloadList.Clear();
            assetBundleInfos.Clear();
        }

        /// <summary>
        /// Replaces this database's contents. Scene and bundle entries are rebuilt as new objects,
        /// so later edits to either database do not reach the other.
        /// </summary>
        public void Clone(AssetBundleDatabase src)
        {
            basicList.Clear();
            basicList.AddRange(src.basicList);
            preloadList.Clear();
            preloadList.AddRange(src.preloadList);
            multiList.Clear();
            multiList.AddRange(src.multiList);
            neverUnloadList.Clear();
            neverUnloadList.AddRange(src.neverUnloadList);

            sceneList.Clear();
            foreach (var sceneInfo in src.sceneList)
            {
                sceneList.Add(new AssetSceneInfo(sceneInfo.assetId, sceneInfo.name));
            }

            assetBundleInfos.Clear();
            foreach (var info in src.assetBundleInfos)
            {
                assetBundleInfos.Add(new AssetBundleInfo(info));
            }
        }

        public bool HasScene(string name)
        {
            return (GetSceneInfo(name) != null);
        }

        /// <summary>
        /// Returns the first scene whose name equals the argument exactly, or null if none does;
        /// HasScene relies on that null.
        /// </summary>
        public AssetSceneInfo GetSceneInfo(string name)
        {
            return sceneList.Find((AssetSceneInfo info) =>
            {
                if (info.name == name)
                {
                    return true;
                }
                return false;
            });
        }
    }

    /// <summary>
    /// ScriptableObject wrapper so a database can be stored and loaded as a Unity asset.
    /// </summary>
    public class AssetBundleDatabaseAsset : ScriptableObject
    {
        public AssetBundleDatabase database = new AssetBundleDatabase();
    }

    /// <summary>
    /// Subclasses turn one byte array into another; AssetEncryptor below has the same shape for the
    /// opposite direction.
    /// </summary>
    public abstract class AssetDecryptor
    {
        public abstract byte[] Execute(byte[] bytes);
    }

    public abstract class AssetEncryptor
    {
        public abstract byte[] Execute(byte[] bytes);
    }
}
