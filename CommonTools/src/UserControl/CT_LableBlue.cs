/*
 * A label drawn as a blue button. It shows the default image, switches to the hover image on each
 * mouse move over it, and switches back when the mouse leaves.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CommonTools.UserControl.img;

namespace CommonTools.UserControl
{
    public class CT_LableBlue : Label
    {
        public CT_LableBlue()
        {
            Image = BtnResource.btnBlueDefult;
            Size = new Size(80, 26);
            BorderStyle = BorderStyle.None;
            Font = new Font("Microsoft YaHei", 10.5f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            ForeColor = Color.White;
            TextAlign = ContentAlignment.MiddleCenter;

            MouseMove += ButtonBlue_MouseMove;
        }

        private void ButtonBlue_MouseMove(object sender, MouseEventArgs e)
        {
            Image = BtnResource.btnBlueHover;
        }

        /// <summary>
        /// base.OnMouseLeave is not called, so MouseLeave handlers attached to this control are not
        /// raised.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            Image = BtnResource.btnBlueDefult;
        }
    }
}
