/*
 * Keeps one AutoToolTip per element as that element's ToolTip and hands text or the ellipsis flag
 * to it, or removes it. The attach methods share a lazy-create step, so repeated calls on the same
 * element reuse the same tooltip.
 */
using System.Windows;
using System.Windows.Controls;

namespace FenmeVex.View.Common
{
    public class TooltipManager
    {

        public static void AttachToolTip(DependencyObject targetUI, string content)
        {
            // An existing ToolTip of another type gives null here and is replaced by a new
            // AutoToolTip.
            AutoToolTip tt = targetUI.GetValue(FrameworkElement.ToolTipProperty) as AutoToolTip;
            if (tt == null)
            {
                tt = new AutoToolTip();
                targetUI.SetValue(FrameworkElement.ToolTipProperty, tt);
            }
            tt.AppendText(content);
        }

        public static void AttachToolTipForTextEllipsis(DependencyObject targetUI)
        {
            AutoToolTip tt = targetUI.GetValue(FrameworkElement.ToolTipProperty) as AutoToolTip;
            if (tt == null)
            {
                tt = new AutoToolTip();
                targetUI.SetValue(FrameworkElement.ToolTipProperty, tt);
            }
            // The flag goes on the same instance AttachToolTip uses, so text and ellipsis mode can
            // both be set on one element, in either order.
            tt.IsTextEllipsis = true;
        }


        public static void DetachToolTip(DependencyObject targetUI)
        {
            AutoToolTip tt = targetUI.GetValue(FrameworkElement.ToolTipProperty) as AutoToolTip;
            // Only an AutoToolTip is removed; a ToolTip of any other type is left in place.
            if (tt != null)
            {
                tt.Content = null;
                targetUI.SetValue(FrameworkElement.ToolTipProperty, null);
            }
        }
    }
}
