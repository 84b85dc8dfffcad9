/*
 * Swaps a character's skin. The skin object's components and collider are copied onto this object,
 * its child bones are moved under this transform, and the skin object is then destroyed. Sibling
 * components are told before the swap, where PhysicsComponent stops, and after it, when they
 * receive every skinned mesh renderer in the new hierarchy. Bones from the previous skin are kept
 * in a list and destroyed on the next swap or when the skin is set to null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.Assistant;
using EngineCommon.Assistant;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/SkinComponent")]
    public sealed class SkinComponent : ComponentBase
    {
        [SerializeField]
        private GameObject m_SkinObject = null;

        /// <summary>
        /// Bones moved in from the current skin; TakeOffSkin destroys exactly these.
        /// </summary>
        private List<Transform> m_SrcChildren = new List<Transform>();

        public GameObject skinObject
        {
            get { return m_SkinObject; }
            set { SwitchSkin(value); }
        }

        protected override void Start()
        {
            base.Start();

            // Clearing first lets the serialized skin pass the equality check in SwitchSkin and go
            // through the full swap.
            GameObject initialSkin = m_SkinObject;
            m_SkinObject = null;
            SwitchSkin(initialSkin);
        }

        private void SwitchSkin(GameObject newSkinObject)
        {
            // Assigning the current skin again does nothing.
            if (m_SkinObject == newSkinObject)
                return;

            if (newSkinObject == null)
            {
                TakeOffSkin();
                return;
            }

            GameObject newInstance = newSkinObject;
            // Prefab assets are instantiated so their hierarchy can be taken apart; a scene object
            // passed in is used directly and is destroyed at the end.
            if (CoreUtility.IsAsset(newInstance))
            {
                newInstance = GameObject.Instantiate(newInstance) as GameObject;
            }

            // 把新的皮身上的Component复制到角色上
            ComponentBase[] newComponents =
                newInstance.GetComponents<ComponentBase>();
            // First copy, before the bones move, so that components added here exist for the
            // pre-change notice below; missing component types are added.
            foreach (ComponentBase newComponent in newComponents)
            {
                ComponentBase oldComponent = gameObject.GetComponent(
                    newComponent.GetType()) as ComponentBase;
                if (oldComponent == null)
                    oldComponent = gameObject.AddComponent(
                        newComponent.GetType()) as ComponentBase;

                oldComponent.Copy(newComponent);
            }

            // 把新的皮身上的Collider复制到角色上
            if (newInstance.collider != null)
            {
                // The character keeps one collider, replaced by one of the skin's collider type
                // with its settings cloned.
                if (gameObject.collider != null)
                    CoreUtility.Destroy(gameObject.collider);

                Type colliderType = newInstance.collider.GetType();
                Collider in_new_collider = gameObject.AddComponent(colliderType) as Collider;
                ComponentHelper.CloneComponet(newInstance.collider, in_new_collider);
            }

            foreach (ComponentBase component in components)
            {
                component.OnPreSkinChanged(newInstance);
            }

            // Old bones go after the pre-change notice and before the new bones arrive.
            TakeOffSkin();

            // Stores the passed object rather than the instance, so assigning the same prefab
            // again is ignored.
            m_SkinObject = newSkinObject;

            // 把子骨骼从新皮身上摘出来
            Transform srcParent = newInstance.transform;
            // Always takes the first child, and the loop ends only when the skin has no children
            // left. Local transforms are saved and restored around the reparenting so each bone
            // keeps its offset.
            while (srcParent.childCount != 0)
            {
                Transform child = srcParent.GetChild(0);
                TransformHelper.SaveLocalTransform(child);
                TransformHelper.AttachChild(transform, child);
                TransformHelper.RevertLocalTransform(child);

                m_SrcChildren.Add(child);
            }

            // 把新的皮身上的ComponentBase复制到角色上，需要放在挂附骨骼后
            // 否则IK计算时会找不到骨骼点
            newComponents = newInstance.GetComponents<ComponentBase>();
            foreach (ComponentBase newComponent in newComponents)
            {
                ComponentBase oldComponent = gameObject.GetComponent(
                    newComponent.GetType()) as ComponentBase;
                if (oldComponent == null)
                    oldComponent = gameObject.AddComponent(
                        newComponent.GetType()) as ComponentBase;

                oldComponent.Copy(newComponent);
            }

            CoreUtility.Destroy(newInstance);

            // Includes inactive renderers; HangPointComponent finds its point again on this
            // notice.
            SkinnedMeshRenderer[] renderers =
                transform.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < components.Count; ++i)
            {
                components[i].OnPostSkinChanged(renderers);
            }
        }
        private void TakeOffSkin()
        {
            for (int i = 0; i < m_SrcChildren.Count; ++i)
                CoreUtility.DestroyImmediate(m_SrcChildren[i].gameObject);

            m_SrcChildren.Clear();

            m_SkinObject = null;
        }
    }
}
