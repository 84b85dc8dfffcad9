// Stand-in for Unity's Animator (Mecanim): keeps its controller, avatar and parameters; no state machine runs.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public partial class RuntimeAnimatorController : Object
    {
    }

    public partial class Avatar : Object
    {
    }

    public partial class Animator : Behaviour
    {
        private Dictionary<int, float> m_Floats = new Dictionary<int, float>();
        private Dictionary<int, int> m_Integers = new Dictionary<int, int>();
        private Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public Avatar avatar { get; set; }

        /// <summary>
        /// A controller brings its base layer.
        /// </summary>
        public int layerCount
        {
            get { return runtimeAnimatorController != null ? 1 : 0; }
        }

        /// <summary>
        /// CRC-32 of the name's UTF-8 bytes.
        /// </summary>
        public static int StringToHash(string name)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(name ?? string.Empty);
            return (int)Crc32.Of(bytes, 0, bytes.Length);
        }

        public void SetFloat(int id, float value) { m_Floats[id] = value; }
        public float GetFloat(int id) { float v; return m_Floats.TryGetValue(id, out v) ? v : 0f; }
        public void SetInteger(int id, int value) { m_Integers[id] = value; }
        public int GetInteger(int id) { int v; return m_Integers.TryGetValue(id, out v) ? v : 0; }
        public void SetBool(int id, bool value) { m_Bools[id] = value; }
        public bool GetBool(int id) { bool v; return m_Bools.TryGetValue(id, out v) && v; }

        public bool IsInTransition(int layerIndex)
        {
            return false;
        }

        /// <summary>
        /// Back to the defaults: every parameter is cleared.
        /// </summary>
        public void Rebind()
        {
            m_Floats.Clear();
            m_Integers.Clear();
            m_Bools.Clear();
        }
    }
}
