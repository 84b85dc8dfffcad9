/*
 * Static access point that lets UI code reach game data. A settable scene-object source supplies
 * the local player's full data, data component and activity info, and one shared UiEnvData
 * instance holds UI environment state. Localize passes keys to Localization.Get. Every player
 * property reads the provider, but only LocalPlayerDataMgr returns null when the provider or the
 * real local player is missing; the others dereference straight through.
 */
using GameObj;
using GameObj.Components;
using GameObj.Configs;
using CoreSystem.Assistant;
using GameObj.Interfaces;

namespace UserInterface.Data
{
    /// <summary>
    /// 界面数据提供接口
    /// </summary>
    public class DataProvider
    {
        // 数据提供来源接口对象
        private static ISceneObjProvider sceneObjProvider;

        public static ISceneObjProvider SceneObjProvider
        {
            get
            {
                // The getter only logs a message when no provider is assigned, and still returns
                // null to the caller.
                if (sceneObjProvider == null)
                {
                    DebugHelper.Log("没有有效的数据接口");
                }

                return sceneObjProvider;
            }

            set { sceneObjProvider = value; }
        }

        /// <summary>
        /// 本玩家数据接口
        /// </summary>
        public static FullPlayerInfo LocalFullPlayerData
        {
            // Requires both an assigned provider and a real local player, because nothing here
            // falls back to null.
            get { return SceneObjProvider.GetRealLocalPlayer().FullPlayerData; }
        }

        /// <summary>
        /// 本地玩家数据管理
        /// </summary>
        public static PlayerDataComponent LocalPlayerDataMgr
        {
            get
            {
                // Reading the private field skips the getter's log. Null comes back before a
                // missing provider or player is dereferenced, so this property can be polled
                // before the scene is ready.
                if(sceneObjProvider == null)
                {
                    return null;
                }
                if (sceneObjProvider.GetRealLocalPlayer() == null)
                {
                    return null;
                }

                return SceneObjProvider.GetRealLocalPlayer().PlayerDataComponent;
            }
        }

        /// <summary>
        /// Created once with the class and never replaced, so every reader of EnvDataMgr shares
        /// this instance. Its fields keep their language defaults until InitTransitData runs.
        /// </summary>
        private static UiEnvData envDataDirtyFlags = new UiEnvData();

        /// <summary>
        /// 界面显示环境数据接口
        /// </summary>
        public static UiEnvData EnvDataMgr
        {
            get { return envDataDirtyFlags; }
        }

        /// <summary>
        /// 活动专属数据接口
        /// </summary>
        public static ActivityInfo ActivityPlayerData
        {
            // Chains through the local player's activity component with no null checks, so a
            // provider and a real local player must exist.
            get { return SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo(); }
        }

        /// <summary>
        /// 快捷使用器械数据接口
        /// </summary>
        public static UseableData UsableDataMgr
        {
            // Passes straight through to the UseableDataManager singleton's field.
            get { return UseableDataManager.Instance.useableData; }
        }

        /// <summary>
        /// 本地化
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Localize(string key)
        {
            return Localization.Get(key);
        }
    }
}
