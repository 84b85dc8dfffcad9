/*
 * Keeps every registered loader in a static queue. Each finished file removes its loader and
 * starts the loader now at the head. Update, polled from outside, sees the empty queue, sets the
 * stage to LOADED, fires OnAllCfgsLoadCompleted and drops the shared reading buffer. All state is
 * static, so one run covers every loader added before LoadAll.
 */
using System.Collections.Generic;
using CoreSystem.Asset;
using UnityEngine;
using System;
using Thrift.Transport;
using Thrift.Protocol;

namespace GameObj.Configs
{
    //功能：配置的依次加载、解析
    //使用规则： 配置处理类，必须实现IBinCfgLoader接口，BinCfgManager依次处理每个配置
    //一个文件载入完毕，调用OnDataLoaded和Prepare处理本配置，然后载入下一文件
    public class BinCfgManager
    {
        public delegate void ConfigLoadComplete();
        public static ConfigLoadComplete OnAllCfgsLoadCompleted;

        static List<IBinCfgLoader> configs = new List<IBinCfgLoader>();
        static List<int> loadingAssert = new List<int>();
        static BinCfgLoadState stage = BinCfgLoadState.WAITING_INIT;
        static int cfgsTotalCount = 0;

        static TMemoryBufferEx buffer = null;
        static TBinaryProtocol protocol = null;

        public static void Update()
        {
            if (stage == BinCfgLoadState.WAITING_INIT)
            {
                return;
            }


            if (stage == BinCfgLoadState.LOADING)
            {
                if (configs.Count == 0)
                {
                    stage = BinCfgLoadState.LOADED;
                    if (OnAllCfgsLoadCompleted != null)
                    {
                        OnAllCfgsLoadCompleted();
                    }

                    protocol = null;
                    buffer = null;
                }
            }
        }

        public static void AddLoader(IBinCfgLoader loader)
        {
            configs.Add(loader);
        }

        public static void LoadAll()
        {
            stage = BinCfgLoadState.LOADING;
            cfgsTotalCount = configs.Count;
            LoadFirst();
        }

        public static bool IsAllCompleted()
        {
            return stage == BinCfgLoadState.LOADED;
        }

        /// <summary>
        /// Gives the share of loaders finished: with 10 registered and 4 still queued it returns 1
        /// - 4/10 = 0.6. It returns 0 when the total is zero.
        /// </summary>
        public static float LoadProgress()
        {
            if (cfgsTotalCount == 0)
            {
                return 0;
            }

            return 1f - ((float)configs.Count / (float)cfgsTotalCount);
        }

        /// <summary>
        /// Each loader's Load calls this with its path. The handler ignores events for other
        /// handles and unsubscribes itself. On a null result it skips OnDataLoaded and Prepare but
        /// still dequeues the loader, so the run moves on without that config.
        /// </summary>
        public static void Load(string path, IBinCfgLoader loader)
        {
            var assert = new AssetObject();

            assert.rspHandler = (args) =>
            {
                if (args.handleId != assert.assertID)
                {
                    return;
                }

                AssetManager.AssetLoadedEvent -= assert.rspHandler;

                if (args.result != null)
                {
                    var txtAssert = (TextAsset)args.result;
                    loader.OnDataLoaded(txtAssert.bytes);
                    loader.Prepare();
                }

                loadingAssert.Remove(assert.assertID);
                configs.Remove(loader);

                LoadFirst();
            };
            AssetManager.AssetLoadedEvent += assert.rspHandler;

            assert.assertID = AssetManager.LoadObject(path);
            // A zero handle is treated as a failure and throws, which leaves the loader at the
            // head of the queue.
            if (assert.assertID == 0)
            {
                throw new Exception(path + "未能成功加载.");
            }

            loadingAssert.Add(assert.assertID);
        }

        protected static void LoadFirst()
        {
            if (configs.Count == 0)
            {
                return;
            }

            configs[0].Load();
        }

        /// <summary>
        /// Reuses one buffer and one protocol for every file and resets the buffer to the new
        /// bytes, so a returned protocol always reads the bytes from the latest call.
        /// </summary>
        public static TBinaryProtocol GetProtocol(byte[] buff)
        {
            if (buffer == null)
            {
                buffer = new TMemoryBufferEx(buff);
            }
            else
            {
                buffer.Reset(buff, 0, buff.Length);
            }

            if (protocol == null)
            {
                protocol = new TBinaryProtocol(buffer);
            }

            return protocol;
        }
    }
}
