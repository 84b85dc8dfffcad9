/*
 * Turns physics trigger contacts on this object into filtered notifications. Each enter, stay or
 * exit must pass ValidateFilter (layer mask, optional component type, main-role restriction,
 * ignore list). It is then raised as the C# event, sent to receiver through SendMessage, and
 * passed to every TriggerBehaviour on this object, in that order. Enabling registers with
 * TriggerManager and disabling unregisters. The internal Touch methods skip the enabled check that
 * the physics callbacks make.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/TriggerObject")]
    public class TriggerObject : ComponentBase
    {
        /// <summary>
        /// Copied into every TriggerEventArgs so handlers can tell triggers apart.
        /// </summary>
        public int id = -1;
        /// <summary>
        /// -1 sets every bit, so all layers pass by default.
        /// </summary>
        public LayerMask layerMask = (LayerMask)(-1);
        public bool onlyMainRole = false;
        public List<GameObject> ignores = new List<GameObject>();

        /// <summary>
        /// When set, only objects that carry a component of this type pass.
        /// </summary>
        public Type customFiter = null;

        /// <summary>
        /// The SendMessage path needs both receiver and a non-empty methodName.
        /// </summary>
        public GameObject receiver = null;
        public string methodName = string.Empty;

        public event Param2Handler<TriggerObject, TriggerEventArgs> TriggerEvent;

        protected override void Awake()
        {
            base.Awake();

            // A missing collider is only logged; nothing is disabled.
            if (base.collider == null)
            {
                DebugHelper.LogError("TriggerObject required component of type 'MeshCollider' or 'BoxCollider' or 'SphereCollider' or 'CapsuleCollider' or 'RaycastCollider' or 'CharacterController' or 'WheelCollider'");
            }
        }

        protected override void Start()
        {
            base.Start();

            if (base.gameObject.layer != LayerMask.NameToLayer("Trigger"))
            {
                DebugHelper.LogWarning("Trigger object layer must be 'Trigger' layer.");
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            TriggerManager.Add(this);
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            TriggerManager.Remove(this);
        }

        void OnTriggerEnter(Collider collider)
        {
            // Unity sends trigger messages to disabled scripts too, so this check keeps a disabled
            // trigger silent.
            if (!this.enabled)
            {
                return;
            }
            TouchTriggerEnter(collider.gameObject);
        }

        void OnTriggerStay(Collider collider)
        {
            if (!this.enabled)
            {
                return;
            }
            TouchTriggerStay(collider.gameObject);
        }

        void OnTriggerExit(Collider collider)
        {
            if (!this.enabled)
            {
                return;
            }
            TouchTriggerExit(collider.gameObject);
        }

        private bool IsMainRole(GameObject go)
        {
            if (CoreSystem.App.AppInstance.mainRole == null)
            {
                return false;
            }
            return CoreSystem.App.AppInstance.mainRole == go;
        }

        internal void TouchTriggerEnter(GameObject colliderGo)
        {
            if (ValidateFilter(colliderGo))
            {
                TouchTriggerEvent(colliderGo, TriggerType.Enter);

                // Behaviours are looked up on every call, so ones added at runtime are included.
                TriggerBehaviour[] bs = GetComponents<TriggerBehaviour>();
                for (int i = 0; i < bs.Length; ++i)
                {
                    bs[i].TouchEnter(colliderGo);
                }
            }
        }

        internal void TouchTriggerStay(GameObject colliderGo)
        {
            if (ValidateFilter(colliderGo))
            {
                TouchTriggerEvent(colliderGo, TriggerType.Stay);

                TriggerBehaviour[] bs = GetComponents<TriggerBehaviour>();
                for (int i = 0; i < bs.Length; ++i)
                {
                    bs[i].TouchStay(colliderGo);
                }
            }
        }

        internal void TouchTriggerExit(GameObject colliderGo)
        {
            if (ValidateFilter(colliderGo))
            {
                TouchTriggerEvent(colliderGo, TriggerType.Exit);

                TriggerBehaviour[] bs = GetComponents<TriggerBehaviour>();
                for (int i = 0; i < bs.Length; ++i)
                {
                    bs[i].TouchExit(colliderGo);
                }
            }
        }

        /// <summary>
        /// 验证过滤条件
        /// </summary>
        protected virtual bool ValidateFilter(GameObject targetGo)
        {
            // Checks run in order and the first failure rejects the target; this object never
            // triggers itself.
            if (targetGo == null || targetGo == this.gameObject)
            {
                return false;
            }

            // Tests the target's layer bit: layer 8 needs bit 256 set in the mask.
            if (((int)layerMask & (1 << targetGo.layer)) == 0)
            {
                return false;
            }

            if (customFiter != null)
            {
                if (targetGo.GetComponent(customFiter) == null)
                {
                    return false;
                }
            }

            // When no main role is set, onlyMainRole rejects every target.
            if (onlyMainRole)
            {
                if(!IsMainRole(targetGo))
                {
                    return false;
                }
            }

            if (ignores != null)
            {
                foreach (GameObject go in ignores)
                {
                    if (targetGo == go)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 触发事件
        /// </summary>
        protected virtual void TouchTriggerEvent(GameObject collider, TriggerType type)
        {
            if (TriggerEvent != null)
            {
                // The event and the SendMessage path each get their own args instance.
                TriggerEvent(this, new TriggerEventArgs(type, collider, id));
            }

            if (receiver != null && methodName != string.Empty)
            {
                // DontRequireReceiver means a receiver without that method is skipped without an
                // error.
                receiver.SendMessage(methodName, new TriggerEventArgs(type, collider, id)
                    , SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
