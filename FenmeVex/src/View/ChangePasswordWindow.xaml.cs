/*
 * Handles a password change through three input boxes and sends it to the password service. Each
 * box's LostFocus handler checks its own input and stores the result in a flag. The old password
 * is compared with the one kept in AppUIState, the new password's length must be 6 to 16, and the
 * confirmation must equal the new password. Each handler shows or hides its hint to match. The OK
 * handler calls restModifyPassword and closes only when all three flags hold; otherwise it reveals
 * the hint for each failed check. Closing by any path runs Window_Closed, which updates the main
 * window's shadow through AppUIState.
 */
using VellaLix;
using VellaLix.Service;
using System;
using System.Windows;
using System.Windows.Input;

namespace FenmeVex.View
{
 
    public partial class ChangePasswordWindow : Window
    {
        //比较旧密码是否正确
        bool mCurrentPasswordCorrect;
        //比较新密码输入是否满足6-16位要求
        bool mNewPasswordCorrect;
        //比较新密码确认是否正确
        bool mNewPasswordEnsureCorrect;

        public ChangePasswordWindow()
        {
            InitializeComponent();
        }
        #region Window 事件

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// 窗口不显示后，父窗口取消灰色遗罩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Runs on every way of closing: Cancel, the title-bar close button, and OK after a
            // successful request.
            AppUIState.getIntance().SetMainWindowShadow(1); //小会议界面灰色遮罩
            this.Close();
        }

        #endregion


        #region  button 事件
        //取消按钮
        private void Cancel_Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //确定按钮
        private void Yes_Button_Click(object sender, RoutedEventArgs e)
        {
            // The flags start false and are set true only in the LostFocus handlers, so a box never
            // focused counts as invalid and its hint is shown.
            mNewPasswordEnsureCorrect = mNewPasswordEnsureCorrect && tbNewPassword.Text == tbNewPasswordEnsure.Text;
            // When this succeeds, the hint checks below still run after Close, but every flag is
            // true, so no hint appears.
            if (mCurrentPasswordCorrect && mNewPasswordCorrect && mNewPasswordEnsureCorrect)
            {
                //老密码正确，新密码满足6-16位要求，确认密码正确，发送通知修改密码
                NemoServiceFactory.getNemoService().restModifyPassword(tbCurrentPassword.Text, tbNewPassword.Text);

                Close();
            }

            if (!mCurrentPasswordCorrect)
            {
                currentPasswordHint.Visibility = Visibility.Visible; //显示老密码不正确提示
            }
            if (!mNewPasswordCorrect)
            {
                newPasswdHint.Visibility = Visibility.Visible; //显示新密码输入6-16位提示
            }
            if (!mNewPasswordEnsureCorrect)
            {
                newPasswdEnsureHint.Visibility = Visibility.Visible; //显示新密码确认不正确提示
            }
        }
        #endregion


        #region 输入框lost Focus 事件
        /// <summary>
        /// Close raises Closed, so Window_Closed's shadow update also happens on this path.
        /// </summary>
        private void BtnMainClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /*
         * 老密码失去焦点的时候，比较老密码是否正确
         */
        private void tbCurrentPassword_LostFocus(object sender, RoutedEventArgs e)
        {
            string password = AppUIState.getIntance().LoginPassword;
            string currentPassword = tbCurrentPassword.Text;
            // This is a plain ordinal string comparison, so case and surrounding spaces must match
            // the stored login password exactly.
            if (password != currentPassword)
            {
                mCurrentPasswordCorrect = false;
                currentPasswordHint.Visibility = Visibility.Visible; //显示老密码不正确提示
            }
            else
            {
                mCurrentPasswordCorrect = true;
                currentPasswordHint.Visibility = Visibility.Hidden;
            }
        }

        /*
         * 新密码 失去焦点的时候，比较密码是否满足6-16位要求
         */
        private void tbNewPassword_LostFocus(object sender, RoutedEventArgs e)
        {
            int newPasswordLength = tbNewPassword.Text.Length;
            // The bounds are inclusive: 6 and 16 characters pass, 5 or 17 fail, and an empty box
            // (length 0) shows the hint.
            if (newPasswordLength >= 6 && newPasswordLength <= 16)
            {
                mNewPasswordCorrect = true;
                newPasswdHint.Visibility = Visibility.Hidden;
            }
            else
            {
                mNewPasswordCorrect = false;
                newPasswdHint.Visibility = Visibility.Visible; //显示新密码输入6-16位提示
            }
        }

        /// <summary>
        /// 确认新密码框失去焦点比较两次新密码输入是否一致
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbNewPasswordEnsure_LostFocus(object sender, RoutedEventArgs e)
        {
            // Editing the new password after this box loses focus leaves this flag stale, which is
            // why the OK handler compares the two boxes again.
            if (tbNewPassword.Text != tbNewPasswordEnsure.Text)
            {
                mNewPasswordEnsureCorrect = false;
                newPasswdEnsureHint.Visibility = Visibility.Visible;
            }
            else
            {
                mNewPasswordEnsureCorrect = true;
                newPasswdEnsureHint.Visibility = Visibility.Hidden;
            }
        }
        #endregion
    }
}
