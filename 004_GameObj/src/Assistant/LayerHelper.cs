/*
 * Holds inspector-set layer masks for each LayerType and exposes them through static calls once an
 * instance has been initialized. Initialize registers the instance statically and rebuilds the
 * type-to-mask map. After that, AddLayer can OR in more layers by name and GetTypeMask reads a
 * type's combined mask. Without an initialized instance, AddLayer logs and does nothing, and
 * GetTypeMask returns -1.
 */
using CoreSystem.Basis;
using CoreSystem.Assistant;
using System;
using UnityEngine;

namespace GameObj.Assistant
{
    [Serializable]
    public class LayerHelper
    {
        #region field

        public LayerMask raycastLayers = 0;
        public LayerMask walkableLayers = 0;
        public LayerMask moveableLayers = 0;
        public LayerMask staticObjectLayers = 0;
        public LayerMask transparentLayers = 0;
        public LayerMask helperLayers = 0;
        public LayerMask userInterfaceLayers = 0;

        public LayerMask custom1Layers = 0;
        public LayerMask custom2Layers = 0;
        public LayerMask custom3Layers = 0;

        private Map<LayerType, int> m_LayerTypeMap = new Map<LayerType, int>();

        #endregion

        #region Methods

        private static LayerHelper ms_Self = null;

        public void Initialize()
        {
            ms_Self = this;

            m_LayerTypeMap.Clear();
            // Seeds LayerType values 0 to 9 with -1, a mask with all bits set, so every type has
            // an entry before the configured masks overwrite them.
            for (int i = 0; i < 10; ++i)
            {
                m_LayerTypeMap.Add((LayerType) i, -1);
            }

            m_LayerTypeMap[LayerType.Raycast] = raycastLayers;
            m_LayerTypeMap[LayerType.Walkable] = walkableLayers;
            m_LayerTypeMap[LayerType.Moveable] = moveableLayers;
            m_LayerTypeMap[LayerType.StaticObject] = staticObjectLayers;
            m_LayerTypeMap[LayerType.Transparent] = transparentLayers;
            m_LayerTypeMap[LayerType.Helper] = helperLayers;
            m_LayerTypeMap[LayerType.UserInterface] = userInterfaceLayers;
            m_LayerTypeMap[LayerType.Custom1] = custom1Layers;
            m_LayerTypeMap[LayerType.Custom2] = custom2Layers;
            m_LayerTypeMap[LayerType.Custom3] = custom3Layers;


        }

        public static void AddLayer(LayerType type, string layerName)
        {
            if (ms_Self == null)
            {
                DebugHelper.LogException(new NullReferenceException("LayerHelper is not instance."));
                return;
            }

            int layer = ParseLayer(layerName);
            if (layer != -1)
            {
                // ORing into a mask that is still -1 leaves it at -1.
                ms_Self.m_LayerTypeMap[type] |= layer;
            }
        }

        public static int GetTypeMask(LayerType type)
        {
            if (ms_Self == null)
            {
                return -1;
            }

            return ms_Self.m_LayerTypeMap[type];
        }

        /// <summary>
        /// Splits on commas, trims each name and ORs in the bit of every name Unity recognises;
        /// names on layers 3 and 5 give 8 | 32 = 40. If no name is recognised the result is -1,
        /// which AddLayer treats as nothing to add.
        /// </summary>
        private static int ParseLayer(string layers)
        {
            int mask = -1;
            string[] names = layers.Split(new char[] {','});

            foreach (var name in names)
            {
                int layer = LayerMask.NameToLayer(name.Trim());
                if (layer != -1)
                {
                    if (mask == -1)
                    {
                        mask = 1 << layer;
                    }
                    else
                    {
                        mask |= 1 << (layer & 0x1f);
                    }
                }
            }
            return mask;
        }

        #endregion
    }
}
