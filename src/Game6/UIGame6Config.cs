namespace Game6
{
    /// <summary>
    /// Game6 常量
    /// </summary>
    public static class UIGame6Config
    {
        /// <summary>
        /// Seconds one dealt card takes to fly from the deck; each further new card takes one more.
        /// </summary>
        public const float TWEEN_SHOWCARD_TIME = 0.3f;
    }
}
