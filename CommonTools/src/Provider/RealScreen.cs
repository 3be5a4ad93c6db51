/*
 * Holds the four edge coordinates of a screen area as plain integer fields.
 */
namespace CommonTools.Provider
{
    /// <summary>
    /// 屏幕大小结构体
    /// </summary>
    public struct RealScreen
    {
        public int screenTop;
        public int screenBottom;
        public int screenLeft;
        public int screenRight;
    }
}
