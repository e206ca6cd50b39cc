using UnityEngine;

namespace Game7
{
    /// <summary>
    /// Game7 桌子 3D 过渡参数
    /// </summary>
    public static class UIGame7Config
    {
        /// <summary>
        /// Local position of the horizontal / vertical table in 3D.
        /// </summary>
        public static readonly Vector2 Table3DPositionH = new Vector2(0f, 40f);
        public static readonly Vector2 Table3DPositionV = new Vector2(0f, 30f);
        /// <summary>
        /// Tilt (Euler x, y) of the horizontal table in 3D; the vertical table is never tilted.
        /// </summary>
        public static readonly Vector2 Table3DRotationH = new Vector2(30f, 0f);
        public static readonly Vector3 Table3DScaleH = new Vector3(0.9f, 0.9f, 1f);
        public static readonly Vector3 Table3DScaleV = new Vector3(0.95f, 0.95f, 1f);
        /// <summary>
        /// Seconds of the 2D / 3D change.
        /// </summary>
        public static readonly float TweenTime = 0.3f;
    }
}
