/*
 * Code-behind for the borderless login window: it forwards account-history and country-code events
 * to the LoginViewModel in DataContext and swaps between a login grid and a server-address grid.
 * The register and forgot-password links open fixed web pages and are ignored while a login is in
 * progress. They are shown only when the stored server address equals the default host;
 * InitLoginWindow applies that rule and runs again after a new address is saved. Closing this
 * window shuts down the whole application.
 */
using log4net;
using FenmeVex.ViewModel;
using VellaLix.Module.RestAPI;
using VellaLix.Service;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Diagnostics;

namespace FenmeVex.View {
    public partial class LoginWindow : Window {
        /// <summary>
        /// Logger named after the class; used only to record failures to open the account web
        /// pages.
        /// </summary>
        static private ILog log = LogManager.GetLogger(typeof(LoginWindow).Name);
        /// <summary>
        /// Path pieces joined into the two account URLs below, e.g. the register path is this base
        /// path followed by "register".
        /// </summary>
        private static readonly String PATH_ACCOUNT_GALVELIO = "/user/accountnemo/";
        private static readonly String PATH_FORGET_PWD = PATH_ACCOUNT_GALVELIO + "forgetpwd";
        private static readonly String PATH_REGISTER = PATH_ACCOUNT_GALVELIO + "register";

        private static readonly String forgetPasswordUrl = "http://www.vendor.example" + PATH_FORGET_PWD;
        private static readonly String registerUrl = "http://www.vendor.example" + PATH_REGISTER;
        public LoginWindow() {
            InitializeComponent();
        }

        /// <summary>
        /// The links lead to the default host's pages, so they are hidden whenever the service is
        /// set to any other server.
        /// </summary>
        public void InitLoginWindow()
        {
            if (GlobalDefs.ServerHost.Equals(NemoServiceFactory.getNemoService().dbGetServerAddress()))
            {
                tbForgetPassword.Visibility = Visibility.Visible;
                tbRegisterAccount.Visibility = Visibility.Visible;
            }
            else
            {
                tbForgetPassword.Visibility = Visibility.Collapsed;
                tbRegisterAccount.Visibility = Visibility.Collapsed;
            }
        }

        private void Window_Closed(object sender, EventArgs e) {
            // Ending the app here means closing the login window, by button or otherwise, exits
            // the program.
            App.Current.Shutdown();
        }

        private void TitleBar_MouseMove(Object sender, MouseEventArgs e) {
            if (e.LeftButton == MouseButtonState.Pressed) {
                DragMove();
            }
        }
        private void BtnMainClose_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        private void BtnMainMinimize_Click(object sender, RoutedEventArgs e) {
            this.WindowState = WindowState.Minimized;
        }

        private void listItem_Click(object sender, RoutedEventArgs e) {
            Button button = sender as Button;
            // The delete button's DataContext is its history entry; that entry's position in the
            // combo items is the index passed on, and IndexOf gives -1 if the entry is absent.
            int i = comboUserHistory.Items.IndexOf(button.DataContext);
            (this.DataContext as ViewModel.LoginViewModel).DeleteHistory(i);
        }

        private void comboUserHistory_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            (this.DataContext as ViewModel.LoginViewModel).onCurrentUserChanged();
        }

        private void cbCountryCode_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            (this.DataContext as ViewModel.LoginViewModel).onCountryCodeChanged();
        }

        private void tbAbout_MouseUp(object sender, MouseButtonEventArgs e) {
            tbMenu.IsChecked = false;
            AboutWindow aboutWindow = new AboutWindow();
            aboutWindow.Show();
        }

        private void tbCheckGrade_MouseUp(object sender, MouseButtonEventArgs e) {
            tbMenu.IsChecked = false;
            // The version check runs only when the debug config enables upgrades; otherwise the
            // menu item just resets the menu toggle.
            if (AppUIState.getIntance().CommonDebugConfig.upgradeEnable) {
                NemoServiceFactory.getNemoService().restGetLatestVersion();
            }
        }
        private void tbFeedback_MouseUp(object sender, MouseButtonEventArgs e) {
            tbMenu.IsChecked = false;
            FeedbackWindow w = new FeedbackWindow();
            w.Show();
        }

        private void register_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Ignore the click while a login attempt is under way.
            if (((LoginViewModel)this.DataContext).LoginState == ELoginState.E_LOGIN_LOGING)
            {
                return;
            }

            // Process.Start opens the URL with the system's handler; any failure is logged as a
            // warning instead of being thrown.
            try
            {
                Process.Start(registerUrl);
            }
            catch (Exception err)
            {
                log.Warn("fail to open register url " + err.Message);
            }
        }

        private void forgetPassword_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (((LoginViewModel)this.DataContext).LoginState == ELoginState.E_LOGIN_LOGING)
            {
                return;
            }

            try
            {
                Process.Start(forgetPasswordUrl);
            }
            catch (Exception err)
            {
                log.Warn("fail to open forgetPassword url " + err.Message);
            }
        }

        private void comboUserHistory_DropDownClosed(object sender, EventArgs e)
        {
            (this.DataContext as ViewModel.LoginViewModel).onDropClosed();
        }

        private void cloudServerSet_MouseLeftButtonUp(object sender, EventArgs e)
        {
            if (((LoginViewModel)this.DataContext).LoginState == ELoginState.E_LOGIN_LOGING)
            {
                return;
            }

            // Switch to the server grid and prefill it with the address currently stored.
            HideLoginInfo();
            tbServerAddress.Text = NemoServiceFactory.getNemoService().dbGetServerAddress();
        }

        private void cloudServerCancel_MouseLeftButtonUp(object sender, EventArgs e) {
            HideServerSetInfo();
        }

        private void cloudServerOk_MouseLeftButtonUp(object sender, EventArgs e)
        {
            HideServerSetInfo();
            String serverAddress = tbServerAddress.Text;
            // A null or empty entry falls back to the default host, which also makes the account
            // links visible again.
            if (serverAddress == null || serverAddress == String.Empty) {
                serverAddress = VellaLix.Module.RestAPI.GlobalDefs.ServerHost;
            }
            // The address is both persisted and applied to the live service before link visibility
            // is re-evaluated.
            NemoServiceFactory.getNemoService().dbUpdateServerAddress(serverAddress);
            NemoServiceFactory.getNemoService().setServerAddress(serverAddress);

            InitLoginWindow();
        }

        /// <summary>
        /// Shows the server-address grid in place of the login grid; HideServerSetInfo does the
        /// reverse.
        /// </summary>
        private void HideLoginInfo()
        {
            gridServer.Visibility = Visibility.Visible;
            gridLogin.Visibility = Visibility.Collapsed;
        }

        private void HideServerSetInfo()
        {
            gridServer.Visibility = Visibility.Collapsed;
            gridLogin.Visibility = Visibility.Visible;
        }
    }
}
