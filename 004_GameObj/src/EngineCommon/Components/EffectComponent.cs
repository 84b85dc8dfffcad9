using System.Collections.Generic;
using EngineCommon.Assistant;
using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// The effects an object plays: each Play/Ground takes a copy from EffectPoolManager (or loads
    /// the effect when it has no pool) and returns its id for Stop; 0 when nothing played.
    /// Play hangs the effect under a child of the object, Ground leaves it in the world.
    /// </summary>
    public class EffectComponent : MonoBehaviour
    {
        class PlayingEffect
        {
            public GameObject go;
            public bool pooled;
            public float endTime;
        }

        /// <summary>
        /// The collision group the object's effects belong to.
        /// </summary>
        public byte colliderGroup;

        string m_LayerName;
        uint m_NextId = 0;
        Dictionary<uint, PlayingEffect> m_Playing = new Dictionary<uint, PlayingEffect>();
        List<uint> m_Ended = new List<uint>();

        /// <summary>
        /// The render layer of the object's effects; set, it moves those playing too.
        /// </summary>
        public string layerName
        {
            get { return m_LayerName; }
            set
            {
                m_LayerName = value;
                foreach (PlayingEffect effect in m_Playing.Values)
                    SetLayer(effect.go);
            }
        }

        public uint Play(string effectName, string childPath)
        {
            return Play(effectName, childPath, Vector3.zero, Quaternion.identity, 0);
        }

        /// <summary>
        /// Plays the effect under the child at childPath (the object itself when not found) at the
        /// local pose given; a lifeTime above 0 stops it after that many seconds.
        /// </summary>
        public uint Play(string effectName, string childPath, Vector3 localPos, Quaternion localRot, float lifeTime)
        {
            Transform parent = TransformHelper.FindChild(transform, childPath);
            if (parent == null)
                parent = transform;
            PlayingEffect effect = Spawn(effectName, lifeTime);
            if (effect == null)
                return 0;
            effect.go.transform.SetParent(parent, false);
            effect.go.transform.localPosition = localPos;
            effect.go.transform.localRotation = localRot;
            return Add(effect);
        }

        /// <summary>
        /// Plays the effect in the world at the pose of the child at childPath.
        /// </summary>
        public uint Ground(string effectName, string childPath)
        {
            Transform at = TransformHelper.FindChild(transform, childPath);
            if (at == null)
                at = transform;
            return Ground(effectName, at.position, at.rotation, 0);
        }

        public uint Ground(string effectName, Vector3 pos, Quaternion rot, float lifeTime)
        {
            PlayingEffect effect = Spawn(effectName, lifeTime);
            if (effect == null)
                return 0;
            effect.go.transform.SetParent(EffectPoolManager.Instance.parentNode, true);
            effect.go.transform.position = pos;
            effect.go.transform.rotation = rot;
            return Add(effect);
        }

        /// <summary>
        /// Stops one effect: a pooled copy goes back to its pool, another is destroyed.
        /// </summary>
        public void Stop(uint effectId)
        {
            PlayingEffect effect;
            if (!m_Playing.TryGetValue(effectId, out effect))
                return;
            m_Playing.Remove(effectId);
            if (effect.go == null)
                return;
            if (effect.pooled)
            {
                effect.go.SetActive(false);
                effect.go.transform.SetParent(EffectPoolManager.Instance.parentNode, false);
            }
            else
            {
                Destroy(effect.go);
            }
        }

        public void StopAll()
        {
            foreach (uint id in new List<uint>(m_Playing.Keys))
                Stop(id);
        }

        void Update()
        {
            foreach (KeyValuePair<uint, PlayingEffect> pair in m_Playing)
            {
                if (pair.Value.endTime > 0 && pair.Value.endTime <= Time.time)
                    m_Ended.Add(pair.Key);
            }
            for (int i = 0; i < m_Ended.Count; ++i)
                Stop(m_Ended[i]);
            m_Ended.Clear();
        }

        PlayingEffect Spawn(string effectName, float lifeTime)
        {
            if (string.IsNullOrEmpty(effectName))
                return null;
            PlayingEffect effect = new PlayingEffect();
            effect.go = EffectPoolManager.Instance.Generate(effectName);
            effect.pooled = effect.go != null;
            if (effect.go == null)
            {
                GameObject prefab = Resources.Load(effectName) as GameObject;
                if (prefab == null)
                    return null;
                effect.go = Instantiate(prefab) as GameObject;
            }
            effect.endTime = lifeTime > 0 ? Time.time + lifeTime : 0;
            SetLayer(effect.go);
            return effect;
        }

        uint Add(PlayingEffect effect)
        {
            if (++m_NextId == 0)
                ++m_NextId;
            m_Playing[m_NextId] = effect;
            return m_NextId;
        }

        void SetLayer(GameObject go)
        {
            if (go == null || string.IsNullOrEmpty(m_LayerName))
                return;
            int layer = LayerMask.NameToLayer(m_LayerName);
            if (layer < 0)
                return;
            go.layer = layer;
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; ++i)
                t.GetChild(i).gameObject.layer = layer;
        }
    }
}
