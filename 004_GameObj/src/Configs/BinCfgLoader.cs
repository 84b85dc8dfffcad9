
/*
 * Load states for binary configuration files, and the contract a loader implements: start loading,
 * receive the raw bytes, then prepare.
 */
namespace GameObj.Configs
{
    /// <summary>
    /// 加载状态
    /// </summary>
    public enum BinCfgLoadState
    {
        WAITING_INIT = 0,
        LOADING = 1,
        WAITING_PREPARE = 2,
        LOADED = 3,
    }

    /// <summary>
    /// 二进制配置加载器
    /// </summary>
    public interface IBinCfgLoader
    {
        void Load();

        void OnDataLoaded(byte[] byteBuff);

        void Prepare();
    }

}
