/*
 * Loads each button bitmap once, on first use of the class, from a PNG embedded under the
 * CommonTools.UserControl.img resource prefix.
 */
using System.Drawing;

namespace CommonTools.UserControl.img
{
    /// <summary>
    /// The buttons' images, embedded beside this file (blank placeholders).
    /// </summary>
    internal class BtnResource
    {
        internal static readonly Bitmap btn_Close = load("btn_Close");

        internal static readonly Bitmap closeBlue = load("closeBlue");

        internal static readonly Bitmap closeRed = load("closeRed");

        internal static readonly Bitmap btnBlueDefult = load("btnBlueDefult");

        internal static readonly Bitmap btnBlueHover = load("btnBlueHover");

        private static Bitmap load(string name)
        {
            // An unknown name makes GetManifestResourceStream return null, and the Bitmap
            // constructor then throws, which fails the class's initialization.
            return new Bitmap(typeof(BtnResource).Assembly.GetManifestResourceStream("CommonTools.UserControl.img." + name + ".png"));
        }
    }
}
