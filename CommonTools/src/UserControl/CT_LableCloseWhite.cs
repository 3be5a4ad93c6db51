/*
 * A Label used as a close icon that swaps images with pointer state: btn_Close at rest, closeBlue
 * while hovered, and closeRed after a click. Leaving the control restores btn_Close.
 */
using CommonTools.UserControl.img;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonTools.UserControl
{
    public class CT_LableCloseWhite : Label
    {
        private IContainer components;
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, and only if the container was
            // created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        public CT_LableCloseWhite()
        {
            this.Image = CommonTools.UserControl.img.BtnResource.btn_Close;
            this.BackColor = Color.Transparent;
            this.FlatStyle = FlatStyle.Flat;
            this.Size = new System.Drawing.Size(30, 30);

            // This handler only recolours the image. Anything that actually closes must be
            // attached to Click by the host.
            this.Click += new EventHandler(CT_LableClose_Click);
            this.MouseLeave += CT_LableClose_MouseLeave;
            this.MouseEnter += CT_LableClose_MouseEnter;

        }

        private void CT_LableClose_MouseEnter(object sender, EventArgs e)
        {
            this.Image = BtnResource.closeBlue;
        }

        private void CT_LableClose_MouseLeave(object sender, EventArgs e)
        {
            this.Image = BtnResource.btn_Close;
        }

        private void CT_LableClose_Click(object sender, EventArgs e)
        {
            // The red image persists until the pointer leaves and MouseLeave restores btn_Close.
            this.Image = BtnResource.closeRed;
        }
    }
}
