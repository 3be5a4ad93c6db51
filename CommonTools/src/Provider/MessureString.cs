/*
 * Measures how much of a string fits into a given box with a given font, counting trailing spaces
 * and using typographic formatting. A null or empty string is measured as one placeholder
 * character, so a one-line height is still returned.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

namespace CommonTools.Provider
{
    /// <summary>
    /// 文字高度量测
    /// </summary>
    public class MessureString
    {
        private static MessureString instance = new MessureString();

        public static MessureString Instance
        {
            get { return MessureString.instance; }
        }

        public SizeF getStringSize(string input, Graphics g, Size size, Font font, out int charactersFitted, out int linesFilled)
        {
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            SizeF lSize =  g.MeasureString(String.IsNullOrEmpty(input)?"我":input, font, size, format, out charactersFitted, out linesFilled);
            return lSize;
        }
    }
}
