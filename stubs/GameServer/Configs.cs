// Stand-in server's view of the game's config tables: the same Assets/Resources/DataConfig/*.bytes files that the client loads.
using System;
using System.Collections.Generic;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameServer
{
    public static class Configs
    {
        static readonly Dictionary<string, object> tables = new Dictionary<string, object>();
        static string folder;

        /// <summary>
        /// The table in DataConfig/<file>.bytes, read once; an empty table where the file is missing.
        /// </summary>
        public static T Get<T>(string file) where T : TBase, new()
        {
            object table;
            if (!tables.TryGetValue(file, out table))
            {
                T read = new T();
                Read(read, file);
                tables[file] = table = read;
            }
            return (T)table;
        }

        /// <summary>
        /// Reads DataConfig/<file>.bytes into a table the caller holds, such as one of the client's
        /// own config helpers; false, with the table left empty, where the file is missing.
        /// </summary>
        public static bool Read(TBase table, string file)
        {
            string path = Path.Combine(Folder(), file + ".bytes");
            if (!File.Exists(path))
            {
                Console.WriteLine("No config " + path);
                return false;
            }
            table.Read(new TBinaryProtocol(new TMemoryBufferEx(File.ReadAllBytes(path))));
            return true;
        }

        /// <summary>
        /// Assets/Resources/DataConfig of the project, found upwards from the working directory, then
        /// from the program's folder.
        /// </summary>
        static string Folder()
        {
            if (folder == null)
                folder = Find(Directory.GetCurrentDirectory()) ?? Find(AppContext.BaseDirectory) ?? "DataConfig";
            return folder;
        }

        static string Find(string start)
        {
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                string path = Path.Combine(d.FullName, "Assets", "Resources", "DataConfig");
                if (Directory.Exists(path))
                    return path;
            }
            return null;
        }
    }
}
