namespace EngineCommon.Animatronics
{
    /// <summary>
    /// A transition of one layer from srcStateId to dstStateId, at its beginning or its end.
    /// </summary>
    public struct AnimEventArgs
    {
        public readonly bool begin;
        public readonly int layer, srcStateId, dstStateId;

        public AnimEventArgs(bool begin, int layer, int srcStateId, int dstStateId)
        {
            this.begin = begin;
            this.layer = layer;
            this.srcStateId = srcStateId;
            this.dstStateId = dstStateId;
        }
    }
}
