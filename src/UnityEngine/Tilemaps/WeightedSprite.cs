using System;

namespace UnityEngine.Tilemaps
{
    /// <summary>
    /// Utility class for specifying a sprite with a weight.
    /// </summary>
    [Serializable]
    public struct WeightedSprite
    {
        /// <summary>
        /// Sprite
        /// </summary>
        public Sprite Sprite;

        /// <summary>
        /// Weight
        /// </summary>
        public int Weight;
    }
}
