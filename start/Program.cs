// The host program: does what the starting scene would (the AppStarter object with its settings), then runs the stand-in's player loop on input lines from stdin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using CoreSystem.App;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using UnityEngine;

namespace Start
{
    public static class Program
    {
        private const int framesPerCommand = 3;
        private const int startFrames = 10;

        public static int Main(string[] args)
        {
            AssetManager.InitializeEvent += () => Console.WriteLine("[start] AppStarter initialized the asset manager with " + AssetManager.loader.GetType().Name);
            CreateStarter();
            RunFrames(startFrames);

            string line;
            while (!PlayerLoop.quitRequested && (line = Console.ReadLine()) != null)
            {
                Execute(line.Trim());
                RunFrames(framesPerCommand);
            }
            Application.Quit();
            return 0;
        }

        /// <summary>
        /// The starting scene's object: AppStarter with the entry class and one platform setting
        /// for this platform using the Resource loader. Filled while inactive, as a scene is loaded.
        /// </summary>
        public static AppStarter CreateStarter()
        {
            GameObject go = new GameObject("AppStarter");
            go.SetActive(false);
            AppStarter starter = go.AddComponent<AppStarter>();
            starter.appClass = "GameWorld.World";
            AppStarter.PlatformSetting setting = new AppStarter.PlatformSetting();
            setting.platform = Application.platform;
            setting.assetLoader = AssetLoaderType.Resource;
            setting.debugLevel = DebugLevel.Log;
            starter.platformSettings.Add(setting);
            go.SetActive(true);
            return starter;
        }

        /// <summary>
        /// Runs frames at the game's pace (one frame step of real time each), so answers from the
        /// servers arrive in the frames a player would see them.
        /// </summary>
        private static void RunFrames(int count)
        {
            for (int i = 0; i < count && !PlayerLoop.quitRequested; i++)
            {
                PlayerLoop.RunFrame();
                Thread.Sleep((int)(PlayerLoop.frameStep * 1000f));
            }
        }

        private static void Execute(string line)
        {
            if (line.Length == 0 || line.StartsWith("#"))
                return;
            string[] parts = line.Split(new[] { ' ' }, 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            switch (parts[0])
            {
                case "click":
                    {
                        GameObject go = FindByPath(arg);
                        if (go != null)
                            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                        break;
                    }
                case "drag":
                    {
                        // A finger drags the object away and lets go: NGUI's drag start and end.
                        GameObject go = FindByPath(arg);
                        if (go != null)
                        {
                            go.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
                            go.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
                        }
                        break;
                    }
                case "type":
                    {
                        string[] p = arg.Split(new[] { ' ' }, 2);
                        GameObject go = FindByPath(p[0]);
                        if (go != null)
                            PlayerLoop.typeText(go, p.Length > 1 ? p[1] : string.Empty);
                        break;
                    }
                case "key":
                    {
                        KeyCode key;
                        if (Enum.TryParse(arg, true, out key))
                            Input.QueueKeyPress(key);
                        else
                            Console.WriteLine("[start] unknown key " + arg);
                        break;
                    }
                case "touch":
                    {
                        // A finger (the mouse) goes down at a screen pixel from the bottom left and
                        // lifts the frame after.
                        string[] p = arg.Split(' ');
                        float x, y;
                        if (p.Length == 2 && float.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                        {
                            Input.mousePosition = new Vector3(x, y, 0f);
                            Input.QueueKeyPress(KeyCode.Mouse0);
                        }
                        else
                            Console.WriteLine("[start] touch takes two numbers: touch <x> <y>");
                        break;
                    }
                case "wait":
                    {
                        int frames;
                        RunFrames(int.TryParse(arg, out frames) ? frames : 1);
                        break;
                    }
                case "screen":
                    foreach (GameObject root in PlayerLoop.GetRootObjects())
                        PrintTree(root.transform, 0);
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.WriteLine("[start] commands: click <path>, drag <path>, type <path> <text>, key <KeyCode>, touch <x> <y>, wait <frames>, screen, quit");
                    break;
            }
        }

        /// <summary>
        /// An active object by its path from a scene root, e.g. "UIRoot/LoginWindow/OkButton".
        /// </summary>
        private static GameObject FindByPath(string path)
        {
            string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
            foreach (GameObject root in PlayerLoop.GetRootObjects())
            {
                if (root.name != parts[0])
                    continue;
                Transform t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
                if (t != null && t.gameObject.activeInHierarchy)
                    return t.gameObject;
            }
            Console.WriteLine("[start] no active object at " + path);
            return null;
        }

        private static void PrintTree(Transform t, int depth)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            StringBuilder sb = new StringBuilder();
            sb.Append(' ', depth * 2).Append(t.name);
            List<string> parts = new List<string>();
            foreach (Component c in t.GetComponents<Component>())
            {
                if (c is Transform)
                    continue;
                if (c is Behaviour && !((Behaviour)c).enabled)
                    continue;
                string text = PlayerLoop.describeComponent != null ? PlayerLoop.describeComponent(c) : null;
                parts.Add(text == null ? c.GetType().Name : c.GetType().Name + " \"" + text + "\"");
            }
            if (parts.Count > 0)
                sb.Append(" [").Append(string.Join(", ", parts)).Append(']');
            // Objects on the project's own layers (from 8: the ground and the characters) stand in
            // the world; where they stand is what a player sees of them.
            if (t.gameObject.layer >= 8)
                sb.Append(" at ").Append(t.position.ToString());
            Console.WriteLine(sb.ToString());
            foreach (Transform child in t)
                PrintTree(child, depth + 1);
        }
    }
}
