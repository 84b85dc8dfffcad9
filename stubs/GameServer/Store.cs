// Stand-in for the game servers' database: accounts, roles and their servants, kept in memory while the program runs.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public partial class Account
    {
        public long Id;
        public string Name;
        public string Password;
        public List<Role> Roles = new List<Role>();
        public Session Session;
        public long ActivePlayerId;
        public int ActiveSceneId;
    }

    /// <summary>
    /// A role as the client receives it, with the type of the scene it stands in.
    /// </summary>
    public partial class Role
    {
        public FullPlayerInfo Info = new FullPlayerInfo();
        public sbyte SceneType;
    }

    public partial class Store
    {
        public const short DefaultCitySceneNo = 1;
        public const short Line = 1;
        /// <summary>
        /// SceneTypes.SAFE of the client: the city, where a new role starts.
        /// </summary>
        public const sbyte SafeSceneType = 1;

        public readonly ushort Port;
        public readonly short CitySceneNo;
        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        readonly Random random = new Random();
        long nextId = 10000;

        static readonly string[] namePrefixes = { "Ashen", "Bold", "Swift", "Iron", "Jade", "Silent", "Red", "Storm" };
        static readonly string[] nameSuffixes = { "Crane", "Wolf", "Blade", "Tiger", "Cloud", "Arrow", "Lotus", "River" };

        public Store(ushort port, short citySceneNo)
        {
            Port = port;
            CitySceneNo = citySceneNo;
        }

        public long NewId()
        {
            return ++nextId;
        }

        public Account Find(string name)
        {
            Account account;
            accounts.TryGetValue(name, out account);
            return account;
        }

        /// <summary>
        /// The first login of a name opens its account with the password given.
        /// </summary>
        public Account Open(string name, string password)
        {
            Account account = Find(name);
            if (account == null)
            {
                account = new Account();
                account.Id = NewId();
                account.Name = name;
                account.Password = password;
                accounts.Add(name, account);
            }
            return account;
        }

        public bool NameTaken(string name)
        {
            foreach (Account account in accounts.Values)
            {
                foreach (Role role in account.Roles)
                {
                    if (string.Equals(role.Info.name_, name, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A name that no role holds yet, or "" when every combination is taken.
        /// </summary>
        public string RandomName()
        {
            int count = namePrefixes.Length * nameSuffixes.Length;
            int start = random.Next(count);
            for (int i = 0; i < count; ++i)
            {
                int n = (start + i) % count;
                string name = namePrefixes[n / nameSuffixes.Length] + nameSuffixes[n % nameSuffixes.Length];
                if (!NameTaken(name))
                    return name;
            }
            return "";
        }

        /// <summary>
        /// A new role stands in the city on its first login (game stage -1), with nothing handed
        /// out yet (-1) and no servant until it picks its first one.
        /// </summary>
        public Role CreateRole(Account account, string name, sbyte job)
        {
            Role role = new Role();
            FullPlayerInfo info = role.Info;
            info.id_ = NewId();
            info.account_id_ = account.Id;
            info.name_ = name;
            info.job_ = job;
            info.level_ = 1;
            info.scene_id_ = SceneId(Line, CitySceneNo);
            info.game_stage_ = -1;
            info.handsel_servants_id_ = -1;
            info.handsel_equips_id_ = -1;
            info.handsel_items_id_ = -1;
            GiveStartValues(role);
            role.SceneType = SafeSceneType;
            account.Roles.Add(role);
            return role;
        }

        public static Role FindRole(Account account, long playerId)
        {
            if (account == null)
                return null;
            foreach (Role role in account.Roles)
            {
                if (role.Info.id_ == playerId)
                    return role;
            }
            return null;
        }

        /// <summary>
        /// The client's SceneIDPolicy: line number in the high 16 bits, scene number in the low ones.
        /// </summary>
        public static int SceneId(short lineNo, short sceneNo)
        {
            return (lineNo << 16) | (ushort)sceneNo;
        }

        public static short SceneNo(int sceneId)
        {
            return (short)(sceneId & 0xFFFF);
        }

        public static short LineNo(int sceneId)
        {
            return (short)((sceneId >> 16) & 0xFFFF);
        }
    }
}
