/*
 * Loads task names and descriptions from their own file and copies them onto the matching task
 * data. Prepare needs TaskCfgHelper.Instance loaded and prepared first, because its Get looks
 * tasks up in the map that TaskCfgHelper.Prepare fills.
 */
using System;
using System.Runtime.CompilerServices;
using Thrift.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
public class TaskTextCfgHelper : TaskTextCfg, IBinCfgLoader
    {
        public TaskTextCfgHelper()
        {
        }
        private static TaskTextCfgHelper instance = null;

        public static TaskTextCfgHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TaskTextCfgHelper();
                }

                return instance;
            }
        }

        /// <summary>
        /// Returns null for an ID with no text entry.
        /// </summary>
        public TaskText Get(Int16 id)
        {
            TaskText res = null;
            task_texts_.TryGetValue(id, out res);
            return res;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/TaskTextCfg.bytes", this);
        }
        public void OnDataLoaded(byte[] bytes)
        {
            Read(BinCfgManager.GetProtocol(bytes));
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer buf = new TMemoryBuffer();
            TBinaryProtocol protocol = new TBinaryProtocol(buf);
            Write(protocol);
            return buf.GetBuffer();
        }

        /// <summary>
        /// The first text whose ID has no task logs an error and ends the whole loop, so the texts
        /// after it are not copied. Texts handled before it keep their copied name and description.
        /// </summary>
        public void Prepare()
        {
            var _itor_tasks = task_texts_.GetEnumerator();
            while (_itor_tasks.MoveNext())
            {
                if (TaskCfgHelper.Instance.Get(_itor_tasks.Current.Key) == null)
                {
                    CoreSystem.Assistant.DebugHelper.LogError("任务文本配置，任务ID配置错误，任务配置文本中找不到对应ID的任务 ： " + _itor_tasks.Current.Key);
                    return;
                }
                TaskCfgHelper.Instance.Get(_itor_tasks.Current.Key).data.name_ = _itor_tasks.Current.Value.name_;
                TaskCfgHelper.Instance.Get(_itor_tasks.Current.Key).data.desc_ = _itor_tasks.Current.Value.desc_;
            }
        }
    }
}
