// Stand-in for Unity's scene handle: the one scene the stand-in has; loaded assets are in none.
namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        internal bool m_Valid;

        public bool IsValid() { return m_Valid; }
        public string name { get { return m_Valid ? Application.loadedLevelName : null; } }
    }
}

namespace UnityEngine
{
    public sealed partial class GameObject
    {
        /// <summary>
        /// The scene the object is in; invalid for a prefab asset.
        /// </summary>
        public SceneManagement.Scene scene
        {
            get { return new SceneManagement.Scene { m_Valid = !m_IsAsset && !m_Destroyed }; }
        }
    }
}
