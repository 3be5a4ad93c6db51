/*
 * A 30x30 close label that swaps images with the mouse: red when created, on mouse enter and on
 * click, and blue when the mouse leaves. Its own click handler only sets the image; any other
 * click behaviour comes from handlers added elsewhere.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CommonTools.UserControl.img;

namespace CommonTools.UserControl
{
    public class CT_LableClose : Label
    {
        public CT_LableClose()
        {
            Image = BtnResource.closeRed;
            BackColor = Color.Transparent;
            FlatStyle = FlatStyle.Flat;

            Size = new Size(30, 30);
            Click += CT_LableClose_Click;
            MouseLeave += CT_LableClose_MouseLeave;
            MouseEnter += CT_LableClose_MouseEnter;
        }

        void CT_LableClose_MouseEnter(object sender, EventArgs e)
        {
            Image = BtnResource.closeRed;
        }

        void CT_LableClose_MouseLeave(object sender, EventArgs e)
        {
            Image = BtnResource.closeBlue;
        }

        void CT_LableClose_Click(object sender, EventArgs e)
        {
            Image = BtnResource.closeRed;
        }
    }
}
