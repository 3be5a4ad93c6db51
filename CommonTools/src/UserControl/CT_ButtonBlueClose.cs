/*
 * Provides a flat, borderless close button that swaps between two images from BtnResource. It
 * shows the hover image on mouse enter and on click, and the normal image on mouse leave. The
 * constructor sets the look and wires the three handlers, and Dispose releases the components
 * container that InitializeComponent creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CommonTools.UserControl
{
    public class CT_ButtonBlueClose : Button
    {

        private System.ComponentModel.IContainer components;
        public CT_ButtonBlueClose():base()
        { 
            InitializeComponent();
            this.FlatAppearance.BorderSize = 0;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.White;
            this.Image = global::CommonTools.UserControl.img.BtnResource.btn_Close;
            this.Size = new System.Drawing.Size(81, 27); 
            this.UseVisualStyleBackColor = true;


            this.MouseEnter += new System.EventHandler(this.CT_ButtonBlueClose_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.CT_ButtonBlueClose_MouseLeave);
            this.MouseClick += new MouseEventHandler(CT_ButtonBlueClose_MouseClick);
        }

        /// <summary>
        /// Sets the same image as MouseEnter, so the button keeps showing the hover image after a
        /// click until the pointer leaves.
        /// </summary>
        void CT_ButtonBlueClose_MouseClick(object sender, MouseEventArgs e)
        {
            this.Image = global::CommonTools.UserControl.img.BtnResource.closeBlue;
        }

        void CT_ButtonBlueClose_MouseLeave(object sender, EventArgs e)
        {
            this.Image = global::CommonTools.UserControl.img.BtnResource.btn_Close;
        }

        void CT_ButtonBlueClose_MouseEnter(object sender, EventArgs e)
        { 
            this.Image = global::CommonTools.UserControl.img.BtnResource.closeBlue;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates an empty container, which Dispose frees when disposing is true.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


    }

         

}
