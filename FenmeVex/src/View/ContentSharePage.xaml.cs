/*
 * Code-behind for a page that moves keyboard focus to one set element whenever the mouse is
 * pressed on it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenmeVex.View
{
    /// <summary>
    /// ContentSharePage.xaml 的交互逻辑
    /// </summary>
    public partial class ContentSharePage : System.Windows.Controls.Page
    {
        public ContentSharePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 鼠标按下时，获得焦点的控件变成指定控件。
        /// <para>这个控件不能是一个输入无效的控件，类似Label/TextBlock和TextBox这样的控件，相当于一个画布。</para>
        /// </summary>
        private void Window_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // This lets a click on blank space take focus off an input control.
            this.defaultFocusElement.Focus();
        }
    }
}
