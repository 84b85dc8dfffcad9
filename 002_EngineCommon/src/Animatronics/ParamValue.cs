using System;

namespace EngineCommon.Animatronics
{
    /// <summary>
    /// A typed parameter value. A copy remembers the values it was copied from, and Reset goes
    /// back to them.
    /// </summary>
    [Serializable]
    public class ParamValue
    {
        public ParamType type = ParamType.Float;
        public float floatValue = 0f;
        public int intValue = 0;
        public bool boolValue = false;

        private float m_DefaultFloat = 0f;
        private int m_DefaultInt = 0;
        private bool m_DefaultBool = false;

        public ParamValue() { }

        public ParamValue(ParamValue src)
        {
            type = src.type;
            floatValue = m_DefaultFloat = src.floatValue;
            intValue = m_DefaultInt = src.intValue;
            boolValue = m_DefaultBool = src.boolValue;
        }

        public void Reset()
        {
            floatValue = m_DefaultFloat;
            intValue = m_DefaultInt;
            boolValue = m_DefaultBool;
        }
    }
}
