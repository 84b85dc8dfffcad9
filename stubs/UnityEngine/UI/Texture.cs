// Stand-in for Unity's Texture and Shader, and the Material members the UI calls: they keep their values and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Texture : Object
    {
    }

    public partial class Shader : Object
    {
    }

    public partial class Material : Object
    {
        private readonly Dictionary<string, Vector4> m_Vectors = new Dictionary<string, Vector4>();

        public Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }

        public void SetVector(string name, Vector4 vector)
        {
            m_Vectors[name] = vector;
        }
    }
}
