using System.Drawing;

namespace CommonTools.UserControl.img
{
    /// <summary>
    /// The buttons' images, embedded beside this file (blank placeholders).
    /// </summary>
    internal class BtnResource
    {
        internal static Bitmap btn_Close
        {
            get { return load("btn_Close"); }
        }

        internal static Bitmap closeBlue
        {
            get { return load("closeBlue"); }
        }

        internal static Bitmap closeRed
        {
            get { return load("closeRed"); }
        }

        internal static Bitmap btnBlueDefult
        {
            get { return load("btnBlueDefult"); }
        }

        internal static Bitmap btnBlueHover
        {
            get { return load("btnBlueHover"); }
        }

        private static Bitmap load(string name)
        {
            return new Bitmap(typeof(BtnResource).Assembly.GetManifestResourceStream("CommonTools.UserControl.img." + name + ".png"));
        }
    }
}
