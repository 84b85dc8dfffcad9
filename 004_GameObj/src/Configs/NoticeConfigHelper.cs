/*
 * Loads the notice configuration and keeps noticeMap, a second map from notice id to a helper that
 * holds the notice with its jump event already parsed. Prepare fills noticeMap from the loaded
 * notice_map_. RefreshNoticeMap later merges another map's notices into it, replacing helpers with
 * the same id and adding new ones. Entries missing from a refresh map stay as they were.
 */
using Thrift.Protocol;
using Thrift.Transport;
using GameData;
using CoreSystem.Basis;

namespace GameObj.Configs
{
	public class NoticeConfigHelper : NoticeConfig, IBinCfgLoader
	{
		 static private NoticeConfigHelper instance;
		public NoticeConfigHelper ()
		{

		}

	    public Map<int, NoticeInfoHelper> noticeMap = new Map<int, NoticeInfoHelper>(0);

        public static NoticeConfigHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NoticeConfigHelper();
                }

                return instance;
            }
        }

        /// <summary>
        /// Returns the config's notice_map_ as it is, without wrapping its entries in helpers.
        /// </summary>
        public static Map<int, NoticeInfo> GetNotices(NoticeConfig cfg)
        {
            Map<int, NoticeInfo> map = cfg.notice_map_;
            return map;
        }

        public void RefreshNoticeMap(Map<int, NoticeInfo> newmap)
        {
            newmap.Begin();
            while (newmap.Next())
            {
                if (noticeMap.ContainsKey(newmap.Key))
                    noticeMap[newmap.Key] = new NoticeInfoHelper(newmap.Value);
                else
                {
                    noticeMap.Add(newmap.Key, new NoticeInfoHelper(newmap.Value));
                }
            }
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/NoticeConfig.bytes", this);
        }

		public void OnDataLoaded(byte[] bytes)
		{
		    Read(BinCfgManager.GetProtocol(bytes));
		}

        public byte[] ToBytes()
        {
            TMemoryBuffer buf = new TMemoryBuffer();
            TBinaryProtocol proto = new TBinaryProtocol(buf);
            Write(proto);
            return buf.GetBuffer();
        }

        public void Prepare()
        {
            notice_map_.Begin();
            while (notice_map_.Next())
            {
                // The jump event of each notice is parsed here, when its helper is built.
                noticeMap.Add(notice_map_.Key, new NoticeInfoHelper(notice_map_.Value));
            }
        }
	}

    public class NoticeInfoHelper
    {
        public NoticeInfo defData;
        public EventCall moveEvent;

        public NoticeInfoHelper(NoticeInfo infoData)
        {
            defData = infoData;
            // content_ must be non-null because it is read unconditionally; a missing or empty
            // jump event string leaves moveEvent null, so callers must test it before use.
            if (infoData.content_.jump_event_ != null
                && !string.IsNullOrEmpty(infoData.content_.jump_event_.jump_event_))
            {
                moveEvent = EventParser.Instance.Parse(infoData.content_.jump_event_.jump_event_);
            }
            else
            {
                moveEvent = null;
            }
        }
    }
}
