/*
 * Lets a mesh's vertices be edited, in edit mode as well, through one small green sphere handle
 * per vertex. Build aligns this object's transform with the mesh object, creates the handles as
 * children and turns updating on; Break destroys them and turns updating off. Every Update writes
 * the handles' local positions back into the shared mesh and recalculates its bounds and normals,
 * recreating the handles when a different mesh object is assigned.
 */
using System.Collections.Generic;
using CoreSystem.Assistant;
using EngineCommon.Assistant;
using UnityEngine;

namespace EngineCommon.Components
{
    public class VertexObject
    {
        public GameObject go;
    }

    [ExecuteInEditMode]
    [AddComponentMenu("SylaNo/Helper/VertexEditComponent")]
    public sealed class VertexEditComponent : ComponentBase
    {
        public GameObject meshObject;

        List<GameObject> m_HandleObjectList = new List<GameObject>();

        GameObject m_LastMeshObject = null;

        /// <summary>
        /// Set by Build and cleared by Break; Update does nothing while it is false.
        /// </summary>
        bool isUpdate = false;

        public void Build()
        {
            isUpdate = true;

            if (meshObject == null)
            {
                return;
            }

            MeshFilter mf = meshObject.GetComponent<MeshFilter>();

            if (mf == null)
            {
                return;
            }

            // Copying the transform makes the handles' local positions line up with the mesh's own
            // vertex space.
            gameObject.transform.position = meshObject.transform.position;
            gameObject.transform.rotation = meshObject.transform.rotation;
            gameObject.transform.localScale = meshObject.transform.localScale;

            RebuildHandle(mf.sharedMesh);

            m_LastMeshObject = meshObject;
        }

        public void Break()
        {
            isUpdate = false;

            foreach (GameObject mo in m_HandleObjectList)
            {
                CoreUtility.DestroyImmediate(mo);
            }

            m_HandleObjectList.Clear();
        }

        void Update()
        {
            // 尚未构建
            if (!isUpdate)
            {
                return;
            }

            // 重构显示
            if (m_LastMeshObject != meshObject && meshObject != null)
            {
                MeshFilter mf = meshObject.GetComponent<MeshFilter>();

                if (mf != null)
                {
                    RebuildHandle(mf.sharedMesh);
                }

                m_LastMeshObject = meshObject;
            }

            // 更新顶点位置
            if (meshObject != null)
            {
                MeshFilter mf = meshObject.GetComponent<MeshFilter>();

                if (mf != null)
                {
                    Vector3[] vertices = mf.sharedMesh.vertices;

                    // Vertex i takes the position of handle i, so the handles must follow the
                    // mesh's vertex order, as RebuildHandle creates them.
                    for (int i = 0; i < vertices.Length; ++i)
                    {
                        vertices[i] = m_HandleObjectList[i].transform.localPosition;
                    }

                    mf.sharedMesh.vertices = vertices;
                    mf.sharedMesh.RecalculateBounds();
                    mf.sharedMesh.RecalculateNormals();
                }
            }
        }

        void RebuildHandle(Mesh mesh)
        {
            foreach (GameObject mo in m_HandleObjectList)
            {
                CoreUtility.DestroyImmediate(mo);
            }

            m_HandleObjectList.Clear();

            // One handle per vertex, created as a child of this object and placed at the vertex
            // position in its local space.
            foreach (Vector3 v in mesh.vertices)
            {
                GameObject handle = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                handle.name = "handle";
                handle.renderer.sharedMaterial.color = Color.green;
                handle.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);

                TransformHelper.AttachChild(transform, handle.transform, true);

                m_HandleObjectList.Add(handle);

                handle.transform.localPosition = v;
            }
        }
    }
}
