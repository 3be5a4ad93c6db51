/*
 * Shows a borderless, transparent window owned by a parent window and places it over a spot in
 * that parent. SetPosition stores the size, offsets, alignment and an optional target element,
 * then UpdatePosition works out screen Left and Top from the parent's position and the target's
 * place inside it. Move and resize events from the parent call UpdatePosition again, so the label
 * follows the parent until the parent raises Closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FenmeVex.View.Common
{
    public class VideoLabel : Window
    {
        private int mOffsetX;
        private int mOffsetY;
        private VerticalAlignment mVerticalAlignment;
        private HorizontalAlignment mHorizontalAlignment;
        private UIElement mPlacementTarget;       
        /// <summary>
        /// Set by the parent's Closed event; from then on, the parent's move and resize events no
        /// longer reposition the label.
        /// </summary>
        private bool mIsParentClosed = false;
        private Window mParent;

        /// <summary>
        /// Defaults until SetPosition runs; the constructor does not apply them, and UpdatePosition
        /// writes them to Width and Height.
        /// </summary>
        private int mW = 100;
        private int mH = 100;
        private Grid mContent = new Grid();

        public VideoLabel(Window parent)
            : base()
        {
            mParent = parent;
            // These subscriptions are never removed, so the parent keeps a reference to this label
            // for as long as the parent exists.
            mParent.Closed += new System.EventHandler(OnParentWinClose);
            mParent.LocationChanged += new System.EventHandler(ParentWindow_LocationChanged);
            mParent.SizeChanged += new System.Windows.SizeChangedEventHandler(ParentWindow_SizeChanged);

            this.BorderThickness = new Thickness(0,0,0,0);
            this.WindowStyle = WindowStyle.None;
            this.ResizeMode = ResizeMode.NoResize;
            // Owner keeps the label above its parent and minimizes it with the parent, and
            // ShowInTaskbar false stops it from showing as its own taskbar entry.
            this.Owner = parent;
            ShowInTaskbar = false;
            this.AllowsTransparency = true;

            this.Content = mContent;
        }

        public void AddChild(UIElement child)
        {
            // All children go into one Grid, so with default alignment they stack on top of each
            // other across the whole label.
            this.mContent.Children.Add(child) ;
        }

        public void SetPosition(int x_offset, int y_offset, int w, int h, HorizontalAlignment ha, VerticalAlignment va, UIElement placementTarget)
        {
            this.mOffsetX = x_offset;
            this.mOffsetY = y_offset;
            this.mW = w;
            this.mH = h;

            this.mVerticalAlignment = va;
            this.mHorizontalAlignment = ha;
            this.mPlacementTarget = placementTarget;

            UpdatePosition();
        }
        
        /// <summary>
        /// With no placement target, the label sits at the parent's Left and Top plus the raw
        /// offsets, and the alignments are ignored.
        /// </summary>
        private void UpdatePosition()
        {
            Width = this.mW;
            Height = this.mH;
            double lLeft = this.mParent.Left;
            double lTop = this.mParent.Top;

            double lLeftOffset = 0;
            double lTopOffset = 0;

            if (this.mPlacementTarget != null)
            {
                // This gives the target's position inside the window content, which does not
                // include the window frame.
                Point pa = this.mPlacementTarget.TranslatePoint(new Point(0,0), null);
                double recorderBottomBarHeight = 0 ;
                double sideMargin = 0;               
                UIElement c = this.mParent.Content as UIElement;
                if (c != null)
                {
                    // The difference between the window's outer size and its content size
                    // estimates the frame. For example, a window 816 by 600 with content 800 by
                    // 561 gives sideMargin 16 and a top extra of 39 minus 8, which is 31.
                    Size s = c.RenderSize;                    
                    recorderBottomBarHeight = this.mParent.Height - s.Height;
                    sideMargin = this.mParent.Width - s.Width;
                    recorderBottomBarHeight -= sideMargin / 2;
                }
                lLeft = lLeft + pa.X + sideMargin / 2  + 0;
                lTop = lTop + pa.Y +  recorderBottomBarHeight +0;
                switch (mHorizontalAlignment)
                {
                    case HorizontalAlignment.Center:
                    case HorizontalAlignment.Stretch:
                        Size s1 = this.mPlacementTarget.RenderSize;
                        // Centers the label on the target. For example, a target 300 wide and a
                        // label 100 wide give an offset of (300 − 100) / 2, which is 100.
                        lLeftOffset = ((double)(s1.Width - this.mW)) / 2;
                        break;
                    case HorizontalAlignment.Right:
                        Size s2 = this.mPlacementTarget.RenderSize;
                        // Puts the label's right edge on the target's right edge; with the same
                        // sizes, 300 − 100 gives 200. A label wider than the target gives a
                        // negative offset.
                        lLeftOffset = s2.Width - this.mW;
                        break;
                    default:
                        break;
                }
                switch (this.mVerticalAlignment)
                {
                    case VerticalAlignment.Center:
                    case VerticalAlignment.Stretch:
                        Size s1 = this.mPlacementTarget.RenderSize;
                        lTopOffset = ((double)(s1.Height - this.mH)) / 2;
                        break;
                    case VerticalAlignment.Bottom:
                        lTopOffset = this.mPlacementTarget.RenderSize.Height - this.mH;
                        break;
                    case VerticalAlignment.Top:
                    default:
                        break;
                }
            }
            // The caller's offsets are added last, on top of the alignment result.
            this.Left = lLeft + lLeftOffset + this.mOffsetX;
            this.Top = lTop + lTopOffset + this.mOffsetY;
        }              

        void OnParentWinClose(object sender, EventArgs e)
        {
            mIsParentClosed = true;
        }

        void ParentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!mIsParentClosed)
            {                
                UpdatePosition();
            }
        }

        void ParentWindow_LocationChanged(object sender, EventArgs e)
        {
            if (!mIsParentClosed)
            {
                UpdatePosition();
            }
        }
    }
}
