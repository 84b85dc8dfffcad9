// Stand-in for Unity's renderers, materials, meshes and primitives: they keep their values and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PrimitiveType
    {
        Sphere = 0,
        Capsule = 1,
        Cylinder = 2,
        Cube = 3,
        Plane = 4,
        Quad = 5,
    }

    public partial class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public partial class Renderer : Component
    {
        private Material m_SharedMaterial;
        private Material m_Material;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_SharedMaterial; }
            set { m_SharedMaterial = value; m_Material = null; }
        }

        /// <summary>
        /// This renderer's own copy of the shared material, made on first use.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_Material == null)
                {
                    m_Material = new Material();
                    if (m_SharedMaterial != null)
                        m_Material.color = m_SharedMaterial.color;
                    m_SharedMaterial = m_Material;
                }
                return m_Material;
            }
            set { sharedMaterial = value; m_Material = value; }
        }
    }

    public partial class MeshRenderer : Renderer
    {
    }

    public partial class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public partial class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];

        /// <summary>
        /// A copy, as the engine hands it out; assign it back to change the mesh.
        /// </summary>
        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
        }

        public int[] triangles { get; set; } = new int[0];
        public Color[] colors { get; set; } = new Color[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Bounds bounds { get; set; }

        public int vertexCount { get { return m_Vertices.Length; } }

        /// <summary>
        /// The smallest box around the vertices.
        /// </summary>
        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                bounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }
            Bounds box = new Bounds(m_Vertices[0], Vector3.zero);
            for (int i = 1; i < m_Vertices.Length; ++i)
                box.Encapsulate(m_Vertices[i]);
            bounds = box;
        }

        /// <summary>
        /// Each vertex normal is the normalized sum of the normals of the triangles around it.
        /// </summary>
        public void RecalculateNormals()
        {
            Vector3[] result = new Vector3[m_Vertices.Length];
            int[] tris = triangles;
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                Vector3 a = m_Vertices[tris[i]], b = m_Vertices[tris[i + 1]], c = m_Vertices[tris[i + 2]];
                Vector3 n = Vector3.Cross(b - a, c - a);
                result[tris[i]] += n;
                result[tris[i + 1]] += n;
                result[tris[i + 2]] += n;
            }
            for (int i = 0; i < result.Length; ++i)
                result[i] = result[i].normalized;
            normals = result;
        }
    }

    public partial class MeshFilter : Component
    {
        private Mesh m_SharedMesh;
        private Mesh m_Mesh;

        public Mesh sharedMesh
        {
            get { return m_SharedMesh; }
            set { m_SharedMesh = value; m_Mesh = null; }
        }

        /// <summary>
        /// This filter's own mesh; assigning one makes it the shared mesh too.
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null)
                {
                    m_Mesh = new Mesh();
                    if (m_SharedMesh != null)
                    {
                        m_Mesh.vertices = m_SharedMesh.vertices;
                        m_Mesh.triangles = (int[])m_SharedMesh.triangles.Clone();
                    }
                    m_SharedMesh = m_Mesh;
                }
                return m_Mesh;
            }
            set { m_SharedMesh = value; m_Mesh = value; }
        }
    }

    public partial class GameObject
    {
        /// <summary>
        /// A new object with a blank mesh, a renderer with its own material and the matching
        /// collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().sharedMesh = new Mesh();
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
            switch (type)
            {
                case PrimitiveType.Sphere: go.AddComponent<SphereCollider>(); break;
                case PrimitiveType.Capsule: go.AddComponent<CapsuleCollider>(); break;
                default: go.AddComponent<BoxCollider>(); break;
            }
            return go;
        }
    }
}

namespace UnityEngine
{
    public partial class Component
    {
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
    }

    public partial class GameObject
    {
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
    }
}
