// Stand-in game server's notices: its own list in Notices.json beside the program, for the city's notice board and the login's announcements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using CoreSystem.Basis;

namespace GameServer
{
    public static class Notices
    {
        static Map<int, NoticeInfo> notices;

        /// <summary>
        /// The notices by id, read once from Notices.json: an object keyed by id whose values have
        /// NoticeInfo's fields (tag_name_, content_ with its contents_ and jump_event_, show_time_).
        /// </summary>
        public static Map<int, NoticeInfo> All()
        {
            if (notices == null)
            {
                notices = new Map<int, NoticeInfo>(0);
                string path = Path.Combine(AppContext.BaseDirectory, "Notices.json");
                JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip };
                foreach (KeyValuePair<int, NoticeInfo> notice in JsonSerializer.Deserialize<Dictionary<int, NoticeInfo>>(File.ReadAllText(path), options))
                    notices[notice.Key] = notice.Value;
            }
            return notices;
        }

        /// <summary>
        /// The same notices as the account server's announcements: the tag as the title, the
        /// sections as the text, the start of the showing time as the time.
        /// </summary>
        public static List<Announcement> Announcements()
        {
            List<Announcement> list = new List<Announcement>();
            foreach (NoticeInfo notice in All().Values)
            {
                Announcement a = new Announcement();
                a.title_ = notice.tag_name_;
                List<string> sections = new List<string>();
                foreach (Content c in notice.content_.contents_)
                    sections.Add(c.title_ == "" ? c.content_ : c.title_ + ": " + c.content_);
                a.text_ = string.Join("\n", sections).Replace("'Enter'", "\n");
                a.time_ = notice.show_time_.start_time_;
                list.Add(a);
            }
            return list;
        }
    }
}
