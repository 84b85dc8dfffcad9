/*
 * Loads a batch of asset paths in FIFO order while keeping at most a set number of loads running
 * at once. Callers queue paths with Request, which merges a repeated path into its waiting entry,
 * then call Begin to start the pump. RequestLoadNext dequeues and starts loads until the limit is
 * reached, and each OnAssetLoaded callback frees a slot and pumps again. When the queue is empty
 * and nothing is running, TouchCompleted fires CompletedEvent and returns the loader to idle.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Assistant;

namespace CoreSystem.Asset
{
    public class AssetQueueLoader
    {
        public event Basis.DefaultHandler CompletedEvent;
        public event AssetEventHandler LoadedEvent;
        public event AssetEventHandler ImmeLoadedEvent;

        public bool isAutoReset = true;

        /// <summary>
        /// Queue size captured by Begin; -1 marks the idle state that isCompleted and percentage
        /// read.
        /// </summary>
        private int m_TotalCount = -1;
        private int m_ConcurrentCount = 1;
        private int m_CurrentConcurrentCount = 0;

        private Queue<LoadRequestSet> m_LoadQueue = new Queue<LoadRequestSet>();

        public AssetQueueLoader()
        {
            // Keeps the limit of 1 when no AppStarter instance exists.
            DefaultConcurrentCount();
        }

        public AssetQueueLoader(int concurrentCount)
        {
            this.concurrentCount = concurrentCount;
        }

        public float percentage
        {
            get
            {
                if (m_TotalCount == -1)
                {
                    return 0;
                }
                else
                {
                    // Counts dequeued entries, so it measures loads started rather than finished;
                    // e.g. 4 queued at Begin with 1 left gives 1 - 1/4 = 0.75.
                    return 1 - (float)m_LoadQueue.Count / m_TotalCount;
                }
            }
        }

        public int count
        {
            get
            {
                return m_LoadQueue.Count;
            }
        }

        public int concurrentCount
        {
            get
            {
                return m_ConcurrentCount;
            }
            set
            {
                // Values below 1 are raised to 1 so the pump always starts at least one load.
                m_ConcurrentCount = Mathf.Max(1,value);
            }
        }

        public bool isCompleted
        {
            get
            {
                return m_TotalCount == -1;
            }
        }

        public void Reset()
        {
            Reset(true);
        }

        public void Reset(bool resetEvent)
        {
            m_TotalCount = -1;
            m_LoadQueue.Clear();
            
            if (resetEvent)
            {
                CompletedEvent = null;
                LoadedEvent = null;
                ImmeLoadedEvent = null;
            }
        }

        public void Request(string filePath, int count)
        {
            Request(filePath, count, null);
        }

        public void Request(string filePath, int count, object appendData)
        {
            Request(filePath, count, appendData, null);
        }

        public void Request(string filePath, int count, object appendData, AssetEventHandler handler)
        {
            filePath = PathHelper.Adjust(filePath);
            // A path already waiting gets the new count, data and handler added to its entry
            // instead of a second entry.
            LoadRequestSet requestSet = GetRequestQueueInfo(filePath);
            if (requestSet == null)
            {
                requestSet = new LoadRequestSet(filePath);
                m_LoadQueue.Enqueue(requestSet);
            }
            requestSet.Push(count, appendData, handler);
        }

        public void Begin()
        {
            Begin(null);
        }

        public void Begin(Basis.DefaultHandler completedHandler)
        {
            if (completedHandler != null)
            {
                CompletedEvent += completedHandler;
            }
            
            // Read before m_TotalCount is overwritten, so only an idle loader starts the pump,
            // while a call during a running batch just resets the total used by percentage.
            bool lastCompleted = isCompleted;

            m_TotalCount = m_LoadQueue.Count;
            
            if (lastCompleted)
            {
                RequestLoadNext();
            }
        }

        public void DefaultConcurrentCount()
        {
            if (App.AppStarter.Instance != null)
            {
                concurrentCount = App.AppStarter.Instance.loadConcurrentCount;
            }
        }

        private bool IsSourceAsset(string filePath)
        {
            string extension = PathHelper.GetExtension(filePath);
            if (CoreUtility.IsSourceAssetByExt(extension))
            {
                return true;
            }
            return false;
        }

        private void RequestLoadNext()
        {
            while (m_LoadQueue.Count > 0)
            {
                // 加入队列开始加载
                LoadRequestSet queueInfo = m_LoadQueue.Dequeue();
                int count = 0;
                if (IsSourceAsset(queueInfo.path))
                {
                    // The immediate callback lets the request set dispatch its own handlers
                    // together with ImmeLoadedEvent.
                    count = AssetManager.LoadSourceWrapper(queueInfo.path, null, OnAssetLoaded, (AssetEventArgs args) => queueInfo.Touch(args, ImmeLoadedEvent));
                }
                else
                {
                    count = AssetManager.LoadObjectWrapper(queueInfo.path, queueInfo.count, null, OnAssetLoaded, (AssetEventArgs args) => queueInfo.Touch(args, ImmeLoadedEvent));
                }

                // A zero result takes no concurrency slot, so the loop moves straight on to the
                // next entry.
                if (count == 0)
                {
                    //赃数据
                }
                else
                {
                    m_CurrentConcurrentCount++;
                    //完成并发数量设置
                    if (m_CurrentConcurrentCount >= concurrentCount)
                    {
                        break;
                    }
                }
            }
            
            // Covers the case where every entry returned zero, so no OnAssetLoaded callback would
            // ever finish the batch.
            if (m_LoadQueue.Count == 0 && m_CurrentConcurrentCount == 0)
            {
                TouchCompleted();
            }
        }

        private void OnAssetLoaded(AssetEventArgs args)
        {
            if (LoadedEvent != null)
            {
                LoadedEvent(args);
            }
            
            m_CurrentConcurrentCount--;

            if (m_LoadQueue.Count == 0)
            {
                if (m_CurrentConcurrentCount == 0)
                {
                    TouchCompleted();
                }
            }
            else
            {
                // Refills up to the limit; e.g. with a limit of 2 and one load still running, one
                // more entry is started.
                RequestLoadNext();
            }
        }

        private void TouchCompleted()
        {
            if (CompletedEvent != null)
            {
                // Raised before any reset, so subscribers are notified before isAutoReset clears
                // them.
                CompletedEvent();
            }
            if (isAutoReset)
            {
                Reset();
            }
            // Sets the idle marker even when isAutoReset is false, so isCompleted reads true and
            // the next Begin starts the pump.
            m_TotalCount = -1;
        }

        private LoadRequestSet GetRequestQueueInfo(string filePath)
        {
            // Only entries not yet started are searched, so a path requested after its load began
            // gets a new entry.
            foreach (LoadRequestSet requestSet in m_LoadQueue)
            {
                if (requestSet.path == filePath)
                {
                    return requestSet;
                }
            }
            return null;
        }
    }
}
