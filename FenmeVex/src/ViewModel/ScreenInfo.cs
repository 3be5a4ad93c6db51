/*
 * Pairs a screen name with its rectangle as a settable record.
 */
using System.Drawing;

namespace FenmeVex.ViewModel
{
    public class ScreenInfo
    {
        public string name { get; set; }
        public Rectangle rect { get; set; } 
         
    }
}
