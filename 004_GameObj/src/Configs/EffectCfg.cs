/*
 * Links effect records into a tree of helpers. An EffectCfgDataHelper may own a sub group, and
 * each item of that group points to another EffectCfgDataHelper. Play first recurses into the sub
 * group, which picks at most one item by weighted roll. It then spawns its own effect on the
 * object, either on the ground or at a hang point; the object's classified effect for the record's
 * ID can replace the effect name. playLayers counts the nesting depth and stops it past
 * maxPlayLayer, and the handler receives the ID of each spawned effect.
 */
using System;
using System.Collections.Generic;
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using GameObj;
using GameObj.Assistant;
using EngineCommon.Assistant;
using UnityEngine;
using CSSystem = System;

namespace GameObj.Configs
{
    public class EffectSubGroupItemHelper
    {
        public EffectSubGroupItem data;
        public EffectCfgDataHelper effect;

        public EffectSubGroupItemHelper(EffectSubGroupItem cfg)
        {
            data = cfg;
        }
    }

    public class EffectSubGroupHelper : GameCommon.Serializable
    {
        public EffectSubGroup data;
        public List<EffectSubGroupItemHelper> items = new List<EffectSubGroupItemHelper>();

        public EffectSubGroupHelper(EffectSubGroup cfg)
        {
            data = cfg;
        }

        /// <summary>
        /// Rolls 0 to 99 and picks the first item whose rate is at least what is left, using &lt;=
        /// rather than the strict &gt; of the die policy roll. With rates 30 and 70, a roll of 30
        /// picks the first, and a roll of 31 leaves 1 and picks the second. A matched item with no
        /// effect still ends the loop, so nothing plays.
        /// </summary>
        public void Play(EffectPlayHandler handler, BaseObject obj, int playLayers)
        {
            int rand = UnityEngine.Random.Range(0, 100);

            foreach (var p in items)
            {
                if (rand <= p.data.rate_)
                {
                    if (null != p.effect)
                    {
                        p.effect.Play(handler, obj, playLayers);
                    }

                    return;
                }
                else
                {
                    rand -= p.data.rate_;
                }
            }
        }
    }

    public class EffectCfgDataHelper
    {
        public EffectCfgData data;
        public EffectSubGroupHelper subGroups;

        public EffectCfgDataHelper(EffectCfgData cfg)
        {
            data = cfg;
        }

        public static int maxHurtEffectCount = 10;
        /// <summary>
        /// This limit is shared by every effect helper, and it bounds how deep nested sub groups
        /// may recurse.
        /// </summary>
        public static int maxPlayLayer = 3;
        /// <summary>
        /// This no-op stands in for a missing handler so the calls below need no null check.
        /// </summary>
        void DefaultHandler(EffectCfgDataHelper cfg, uint effectID)
        {
        }
        public void Play(EffectPlayHandler handler, BaseObject obj)
        {
            // Top-level calls start at depth 0, which becomes layer 1 after the increment below.
            Play(handler, obj, 0);
        }
        public void Play(EffectPlayHandler handler, BaseObject obj, int playLayers)
        {
            if (null == handler)
            {
                handler = DefaultHandler;
            }

            // Depth is raised before the check. With maxPlayLayer 3, a root, its child and its
            // grandchild play, and a fourth level returns at once, so a group that refers back to
            // its own effect stops instead of looping.
            ++playLayers;
            if (playLayers > maxPlayLayer)
            {
                return;
            }

            // The sub group plays before this helper's own effect, and it plays even if the own
            // name later turns out empty.
            if (null != subGroups)
            {
                subGroups.Play(handler, obj, playLayers);
            }

            string effectName = data.name_;
            // A positive classified ID asks the object for an override name; if none is found, the
            // record's own name is kept.
            if (data.classfied_id_ > 0)
            {
                var info = obj.GetClassfiedEffect(data.classfied_id_);
                if (null != info)
                {
                    effectName = info.name_;
                }
            }

            // An empty name means this entry only drives its sub group, so nothing else is
            // spawned.
            if (effectName.Length == 0)
            {
                return;
            }

            if (data.is_ground_)
            {
                Vector3 pos = obj.Transform.position;

                string bindChildPath = HangPointHelper.Get(data.bind_pos_);
                // When the hang point's own direction is used, the path is handed over and the
                // effect system places the effect itself.
                if (data.use_bind_pos_dir_)
                {
                    handler(this, obj.Effection.Ground(effectName, bindChildPath));
                }
                else
                {
                    Transform childTransform = EngineCommon.Assistant.TransformHelper.FindChild(obj.Transform, bindChildPath);
                    if (childTransform == null)
                    {
                        childTransform = obj.Transform;
                    }

                    pos = childTransform.transform.position;
                    // The hang point, or the root if it is not found, gives the facing, which is
                    // turned by dir_offset_ degrees about Y; 90 turns a forward of (0,0,1) into
                    // (1,0,0).
                    Vector3 forward = Quaternion.Euler(0, (float)data.dir_offset_, 0) * childTransform.transform.forward.normalized;

                    handler(this, obj.Effection.Ground(effectName, pos, Quaternion.LookRotation(forward), 0));
                }
            }
            else
            {
                string bindChildPath = HangPointHelper.Get(data.bind_pos_);
                if (data.use_bind_pos_dir_)
                {
                    handler(this, obj.Effection.Play(effectName, bindChildPath));
                }
                else
                {
                    Transform childTransform = EngineCommon.Assistant.TransformHelper.FindChild(obj.Transform, bindChildPath);
                    if (childTransform == null)
                    {
                        childTransform = obj.Transform;
                    }

                    Vector3 forward = Quaternion.Euler(0, (float)data.dir_offset_, 0) * childTransform.transform.forward.normalized;
                    // The turned world direction is moved into the hang point's local space. The
                    // three-argument Vector4 has w = 0, so the matrix's translation is ignored and
                    // only the direction changes. The effect is then attached at zero local offset
                    // with that rotation.
                    Quaternion worldDir = Quaternion.LookRotation(childTransform.worldToLocalMatrix * new Vector4(forward.x, forward.y, forward.z));
                    handler(this, obj.Effection.Play(effectName, bindChildPath, Vector3.zero, worldDir, 0));
                }
            }
        }
    }
}
