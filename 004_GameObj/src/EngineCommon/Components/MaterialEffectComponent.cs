using System.Collections.Generic;
using CoreSystem.Basis;
using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// Colour effects on an object's renderers: a short hit flash (Discolour) and a fade to
    /// transparent (Fadeout).
    /// </summary>
    public class MaterialEffectComponent : MonoBehaviour
    {
        /// <summary>
        /// How long the hit flash lasts, in seconds, and its colour.
        /// </summary>
        public float discolourTime = 0.1f;
        public Color discolourColor = Color.red;

        Dictionary<Renderer, Color> m_Colors = new Dictionary<Renderer, Color>();
        float m_DiscolourEnd = -1;
        float m_FadeStart = -1;
        float m_FadeTime;
        DefaultHandler m_FadeEnd;

        /// <summary>
        /// Flashes the renderers in discolourColor for discolourTime.
        /// </summary>
        public void Discolour()
        {
            Keep();
            foreach (Renderer r in m_Colors.Keys)
                r.material.color = discolourColor;
            m_DiscolourEnd = Time.time + discolourTime;
        }

        public void Fadeout(float time)
        {
            Fadeout(time, null);
        }

        /// <summary>
        /// Fades the renderers to transparent over time seconds, then calls onEnd; a time of 0 or
        /// less makes them transparent at once.
        /// </summary>
        public void Fadeout(float time, DefaultHandler onEnd)
        {
            Keep();
            m_DiscolourEnd = -1;
            m_FadeEnd = onEnd;
            m_FadeTime = time;
            m_FadeStart = Time.time;
            if (time <= 0)
                Fade(0);
        }

        void Update()
        {
            if (m_DiscolourEnd >= 0 && Time.time >= m_DiscolourEnd)
            {
                m_DiscolourEnd = -1;
                foreach (KeyValuePair<Renderer, Color> pair in m_Colors)
                {
                    if (pair.Key != null)
                        pair.Key.material.color = pair.Value;
                }
            }
            if (m_FadeStart >= 0 && m_FadeTime > 0)
                Fade(Mathf.Clamp01(1 - (Time.time - m_FadeStart) / m_FadeTime));
        }

        void Fade(float alpha)
        {
            foreach (KeyValuePair<Renderer, Color> pair in m_Colors)
            {
                if (pair.Key == null)
                    continue;
                Color c = pair.Value;
                c.a *= alpha;
                pair.Key.material.color = c;
            }
            if (alpha > 0)
                return;
            m_FadeStart = -1;
            DefaultHandler onEnd = m_FadeEnd;
            m_FadeEnd = null;
            if (onEnd != null)
                onEnd();
        }

        /// <summary>
        /// Notes the colour of each renderer not seen yet, to return to after a flash.
        /// </summary>
        void Keep()
        {
            foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
            {
                if (!m_Colors.ContainsKey(r))
                    m_Colors[r] = r.material.color;
            }
        }
    }
}
