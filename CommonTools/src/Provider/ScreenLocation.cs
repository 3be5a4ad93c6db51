/*
 * Finds the bounding box of the working areas of all connected screens. BottomRightCornerPostion
 * returns the bottom-right corner of that box as a point.
 */
using System;
using System.Windows.Forms;
using CommonTools.Model;
using System.Drawing;


namespace CommonTools.Provider
{
    public class ScreenLocation
    {
        public RealScreen ScreenPosition(System.Windows.Forms.Form form)
        {
            Screen scr = Screen.FromPoint(new Point(Convert.ToInt32(form.Left), Convert.ToInt32(form.Top)));
            int count = Screen.AllScreens.Length;
            RealScreen realScreen = new RealScreen();

            // Starts from the first screen and widens the box with each screen. Example: a
            // 1920x1040 working area at (0,0) and a 1280x984 one at (1920,0) give left 0, top 0,
            // right 3200, bottom 1040.
            realScreen.screenTop = Screen.AllScreens[0].WorkingArea.Top;
            realScreen.screenBottom = Screen.AllScreens[0].WorkingArea.Bottom;
            realScreen.screenLeft = Screen.AllScreens[0].WorkingArea.Left;
            realScreen.screenRight = Screen.AllScreens[0].WorkingArea.Right;

            if (count > 1)
            {
                for (int i = 0; i < count; ++i)
                {
                    Screen s = Screen.AllScreens[i];
                    if (s.WorkingArea.Top < realScreen.screenTop)
                    {
                        realScreen.screenTop = s.WorkingArea.Top;
                    }

                    if (s.WorkingArea.Bottom > realScreen.screenBottom)
                    {
                        realScreen.screenBottom = s.WorkingArea.Bottom;
                    }
                    if (s.WorkingArea.Left < realScreen.screenLeft)
                    {
                        realScreen.screenLeft = s.WorkingArea.Left;
                    }

                    if (s.WorkingArea.Right > realScreen.screenRight)
                    {
                        realScreen.screenRight = s.WorkingArea.Right;
                    }
                }
            }
            return realScreen;

        }

        public Point BottomRightCornerPostion(System.Windows.Forms.Form form)
        {
            RealScreen screen = ScreenPosition(form);
            // The corner comes from the combined box; with the example above it is (3200,1040).
            return new Point(screen.screenRight, screen.screenBottom);
        }
    }
}
