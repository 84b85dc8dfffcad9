/*
 * Immutable payload for asset events, carrying the request's handle id and name, caller data,
 * source object, progress percentage and loaded assets.
 */
using System;
using UnityEngine;

namespace CoreSystem.Asset
{
    public class AssetEventArgs
    {
        public readonly int handleId;
        public readonly string name;
        public readonly object data;
        public readonly UnityEngine.Object source;
        public readonly UnityEngine.Object result;
        public readonly UnityEngine.Object[] results;
        public readonly float percentage;

        public AssetEventArgs(int handleId, object data, UnityEngine.Object source, UnityEngine.Object[] assets, string name, float percentage)
        {
            this.handleId = handleId;
            this.name = name;
            this.data = data;
            this.source = source;
            this.percentage = percentage;

            // result is a shortcut to the first asset. For example, assets {a, b} gives result a,
            // and a null or empty array gives null.
            results = assets;
            result = null;
            if (assets != null)
            {
                if (assets.Length > 0)
                {
                    result = assets[0];
                }
                else
                {
                    result = null;
                }
            }
        }
    }
}
