/*
 * Drives the login screen. It keeps the typed name and password, two linked check boxes, a country
 * list loaded from application resources, and a history of earlier logins. The Login command
 * builds a full number and calls the Nemo service, whose answer comes back through onLoginResult.
 * onLoginResult sets LoginState and, on success, puts the user first in history and local storage.
 * onGetLoginUserListResult fills the history from storage, keeps at most 32 entries, and may start
 * an automatic login. An unknown failure schedules a reset of the state to init after five
 * seconds.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using RestAPIResults = VellaLix.Module.RestAPI.RestAPIResults;
using System.Timers;
using VellaLix.Service.Types;
using VellaLix.Service;
using VellaLix.Utils.Common;
using VellaLix.Module.RestAPI;
using FenmeVex.Model;
using FenmeVex.Command;
using FenmeVex.View;

namespace FenmeVex.ViewModel
{
    class LoginViewModel : ObservableObject
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LoginViewModel).Name);
        /// <summary>
        /// Matches stored user ids such as '+44-12345'. Group 1 is the '+'-prefixed country code
        /// and group 2 the local number; spaces around the id are allowed.
        /// </summary>
        private Regex userNameRex = new Regex(@"^\s*(\+\d+)\-(\d+)\s*$");
    
        /// <summary>
        /// Five seconds, in milliseconds, before an unknown login failure is set back to INIT.
        /// </summary>
        private const int FAILURE_CLEAN_INTERVAL = 5 * 1000;
        /// <summary>
        /// When history is loaded from storage, records past this count are deleted from storage.
        /// </summary>
        private const int MAX_USER_HISTORY_COUNT = 32;
        
        private string userName = string.Empty ;
        private string password = string.Empty ;

        private bool storePassword;
        private bool autoLogin;

        /// <summary>
        /// History shown in the drop-down. A successful login inserts its entry at the front.
        /// </summary>
        private ObservableCollection<UserLoginInfo> usersInfo = new ObservableCollection<UserLoginInfo>();

        private UserLoginInfo currentUsersInfo;
        private ELoginState mLoginState = ELoginState.E_LOGIN_INIT;

        private ObservableCollection<CountryCode> countryCodes = new ObservableCollection<CountryCode>();
        private string mLoginErrorText = string.Empty;
        private CountryCode selectedCountryCode;

        /// <summary>
        /// Exists only between startFailureStartTimer and stopFailureStartTimer. It has no
        /// synchronizing object, so its Elapsed handler runs on a thread-pool thread, and the state
        /// change it makes is raised off the UI thread.
        /// </summary>
        private System.Timers.Timer failureCleanTimer;

        public LoginViewModel()
        {
            initCountryCode();
        }

        private void initCountryCode()
        {
            // Each entry is split on commas, and its first two parts go to CountryCode. An entry
            // without a comma throws here, and an empty array makes the ElementAt(0) below throw.
            string[] countryCodes = (string[])Application.Current.FindResource("CountryCodes");

            foreach (string cc in countryCodes)
            { 
                string[] countrys = cc.Split(',');
                CountryCode code = new CountryCode(countrys[0], countrys[1]);

                this.countryCodes.Add(code);
            }
            // The first country is the default selection and seeds the current entry with its
            // code.
            SelectedCountryCode = this.countryCodes.ElementAt(0);

            //for default display
            CurrentUsersInfo = new UserLoginInfo(SelectedCountryCode.Code);
        }
         
        /// <summary>
        /// Runs at the end of loading history, so it acts on the newest stored user. All four
        /// conditions must hold: auto login, stored password, non-empty password and non-empty
        /// name.
        /// </summary>
        private void triggerAutoLogin()
        {
            if (CurrentUsersInfo.AutoLogin && CurrentUsersInfo.StorePassword &&
                CurrentUsersInfo.Password.Length > 0 && CurrentUsersInfo.Name.Length > 0)
            {
                log.Info("auto login for user " + CurrentUsersInfo.Name);
                LoginExecute();
            }
        }

        /// <summary>
        /// Selects the country of the first history entry. It falls back to index 0 when history is
        /// empty or the code is not listed, and when a code appears twice the later match wins. It
        /// writes the field directly, so no SelectedCountryCode notification is raised.
        /// </summary>
        private void setSelectedCountryCode()
        { 
            String item = string.Empty;
            if (usersInfo.Count > 0)
            { 
                item = usersInfo.ElementAt(0).CountryCode;
            } 

            int index = 0 ; 
            int i = 0 ;
            foreach (CountryCode cc in CountryCodeList)
            {
                if (item.Equals(cc.Code))
                {
                    index = i;
                } 
                i++; 
            }
            selectedCountryCode = this.countryCodes.ElementAt(index);
        }

        public string UserName
        {
            get { return userName; }
            // Null is ignored, and setting equal text raises no notification; the Password and
            // LoginErrorText setters follow the same rule.
            set
            {
                if (value != null && !value.Equals(userName))
                {
                    userName = value;
                    RaisePropertyChanged("UserName");
                }
            }
        }
        public string Password
        {
            get { return password; }
            set
            {
                if (value != null && !value.Equals(password))
                {
                    password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }
        public bool StorePassword
        {
            get { return storePassword; }
            set
            {
                if (value != storePassword)
                {
                    storePassword = value;
                    RaisePropertyChanged("StorePassword");

                    // Clearing StorePassword clears AutoLogin, and the AutoLogin setter sets
                    // StorePassword when switched on. Auto login therefore never stays on without
                    // a stored password. Each setter acts only on a real change, so the pair
                    // recurses at most once.
                    if(!storePassword)
                    {
                        AutoLogin = false;
                    }
                }
            }
        }

        public String LoginErrorText
        {
            get { return mLoginErrorText; }
            set
            {
                if (value != null && !value.Equals(mLoginErrorText))
                {
                    mLoginErrorText = value;
                    RaisePropertyChanged("LoginErrorText");
                }
            }
        }

        public bool AutoLogin
        {
            get { return autoLogin; }
            set
            {
                if (value != autoLogin)
                {
                    autoLogin = value;
                    RaisePropertyChanged("AutoLogin");

                    if(autoLogin)
                    {
                        StorePassword = true;
                    }                 
                }
            }
        }

        public ObservableCollection<UserLoginInfo> UsersInfo
        {
            get { return usersInfo; }
            set
            {
                usersInfo = value;
                RaisePropertyChanged("UsersInfo");
            }
        }  

        public UserLoginInfo CurrentUsersInfo
        {
            get { return currentUsersInfo; }
            set
            {
                if (value != null)
                {
                    // Assigning an entry, even the same one again, re-copies its name, flags and
                    // password into the editable properties. Order matters: AutoLogin is copied
                    // before StorePassword. An entry with auto login but no stored password ends
                    // with both flags false, because AutoLogin=true forces StorePassword on, and
                    // then StorePassword=false turns AutoLogin back off.
                    currentUsersInfo = value;
                    RaisePropertyChanged("CurrentUsersInfo");

                    UserName = currentUsersInfo.Name;
                    AutoLogin = currentUsersInfo.AutoLogin; 
                    StorePassword = currentUsersInfo.StorePassword;
                    Password = currentUsersInfo.Password;
                }
            }
        }

        public void onCountryCodeChanged()
        {
            // Picking a different country replaces the current entry with a new UserLoginInfo for
            // that code. Reselecting the current entry's own code keeps it.
            if (!SelectedCountryCode.Code.Equals(CurrentUsersInfo.CountryCode))
            {
                CurrentUsersInfo = new UserLoginInfo(SelectedCountryCode.Code);
            }
        }

        public void onCurrentUserChanged()
        {
            // Selects the chosen history entry's country, or the first listed country when its
            // code is not found.
            String country = CurrentUsersInfo.CountryCode;
            CountryCode countryCode = CountryCodeList.ElementAt(0) ;

            foreach (CountryCode cc in CountryCodeList)
            {
                if (cc.Code.Equals(country))
                {
                    countryCode = cc;
                    break;
                }
            }

            SelectedCountryCode = countryCode;
        }

        public void onDropClosed()
        {
            // If the typed name no longer matches the current entry when the drop-down closes,
            // reassigning the same entry restores its name, flags and password.
            if (!UserName.Equals(CurrentUsersInfo.Name))
            {
                CurrentUsersInfo = CurrentUsersInfo;
            }
        }

        public ELoginState LoginState
        {
            get { return this.mLoginState; }
            set
            {
                if (value != mLoginState)
                {
                    mLoginState = value;
                    RaisePropertyChanged("LoginState");

                    

                    // Only an unknown failure starts the reset timer, and only LOGING or INIT stop
                    // it. A change to success or another failure leaves a running timer in place,
                    // and it will still set INIT when it fires.
                    if (mLoginState == ELoginState.E_LOGIN_FAIL_UNKNOWN)
                    {
                        startFailureStartTimer();
                    }
                    else if (mLoginState == ELoginState.E_LOGIN_LOGING || mLoginState == ELoginState.E_LOGIN_INIT)
                    {
                        stopFailureStartTimer();
                    }
                }
            }
        }

        public ObservableCollection<CountryCode> CountryCodeList
        {
            get
            {
                return this.countryCodes;
            }
            set
            {
                if (value != null)
                {
                    this.countryCodes = value;
                    RaisePropertyChanged("CountryCodeList");
                }
            }
        }

        public CountryCode SelectedCountryCode
        {
            get
            {
                return this.selectedCountryCode;
            }
            set
            {
                if (value != null)
                {
                    this.selectedCountryCode = value;
                    RaisePropertyChanged("SelectedCountryCode");
                }
            }
        }

        private void LoginExecute()
        { 
            string number = string.Empty;

            // A name without '@' is taken as a local number and prefixed with the selected code;
            // for example, '+44' and '12345' give '+44-12345'. A name with '@' is sent as typed.
            if (UserName.IndexOf('@') == -1)
            {
                number = SelectedCountryCode.Code + "-" + UserName;
            }
            else
            {
                number = UserName;
            }

            log.Info("Login with " + number);

            // Any stored server address other than the default host marks the session as private
            // cloud.
            if (VellaLix.Module.RestAPI.GlobalDefs.ServerHost.Equals(NemoServiceFactory.getNemoService().dbGetServerAddress()))
            {
                AppUIState.getIntance().PrivateCloudVersion = false;
            }
            else
            {
                AppUIState.getIntance().PrivateCloudVersion = true;
            }

            // A password over 16 characters or an empty name fails locally, with no server call
            // and a modal error dialog. In both branches the password is still copied to
            // AppUIState below.
            if (Password.Length > 16 || UserName.Length <= 0)
            {
                log.Warn("password length is error");
                LoginState = ELoginState.E_LOGIN_FAIL_USER_PASSWORD;
                UserPasswordErrorWindow window = new UserPasswordErrorWindow();
                window.ShowDialog();
            }
            else
            {
                // The server's answer arrives later through onLoginResult. Entering LOGING also
                // cancels any pending failure reset.
                LoginState = ELoginState.E_LOGIN_LOGING;
                NemoServiceFactory.getNemoService().restLogin(number, Password);
            }

            AppUIState.getIntance().LoginPassword = Password;
        }

        private bool CanLogin()
        { 
            return true;
        }

        public ICommand Login
        {
            // Every read builds a new RelayCommand, and CanLogin always allows it to run.
            get
            {
                return new RelayCommand(LoginExecute, CanLogin);
            }
        }

        public void reLogin()
        {
            LoginExecute();
        }

        public void GetCallRecordInfoList()
        {
            // Always prefixes the country code, even for names containing '@', which LoginExecute
            // sends unprefixed.
            NemoServiceFactory.getNemoService().dbGetCallRecordInfoList(SelectedCountryCode.Code + "-" + UserName);
        }
        /// <summary>
        /// Returns true only on success. On success the entry is saved to history and storage
        /// before the password field is blanked, so a password the user chose not to keep is
        /// cleared only afterwards.
        /// </summary>
        public bool onLoginResult(RestAPIResults err)
        {
            if (err == RestAPIResults.Success)
            {
                LoginState = ELoginState.E_LOGIN_SUCCUSS;

                UserLoginInfo current = new UserLoginInfo();
                current.Name = UserName;
                current.StorePassword = this.StorePassword; 
                current.AutoLogin = this.AutoLogin;
                current.Password = Password;
                current.CountryCode = SelectedCountryCode.Code;
                // Ticks become the history sort key; larger values sort first.
                current.LoginDate = DateTime.Now.Ticks;

                updateUserList(current); 

                  if (!current.StorePassword)
                  {
                      Password = string.Empty;
                  } 

                GetCallRecordInfoList();

                NemoServiceFactory.getNemoService().dbGetLoginUser(current.CountryCode + "-" + current.Name);
                return true; 
            }
            else if (RestAPIResults.RAIL_NOTIFY_400 == (RestAPIResults)err)
            {
                // The 400 and invalid-credential codes are handled alike, and ShowDialog blocks
                // here until the dialog is closed.
                LoginState = ELoginState.E_LOGIN_FAIL_USER_PASSWORD;
                UserPasswordErrorWindow window = new UserPasswordErrorWindow();
                window.ShowDialog();
            }
            else if (RestAPIResults.RAIL_EINVALIDCRED == (RestAPIResults)err)
            {
                LoginState = ELoginState.E_LOGIN_FAIL_USER_PASSWORD;
                UserPasswordErrorWindow window = new UserPasswordErrorWindow();
                window.ShowDialog();
            }
            else if (RestAPIResults.RAIL_NOTIFY_EINVALID_ISP_OPERATE_NO == (RestAPIResults)err)
            {
                // These three server codes each map to NOT_ENTERPRISE, each with its own resource
                // text for the hint window.
                LoginState = ELoginState.E_LOGIN_FAIL_NOT_ENTERPRISE;
                String errInfo = (String)Application.Current.FindResource("loginFailureBy2018");
                UserLoginErrorHintWindow window = new UserLoginErrorHintWindow(errInfo);
            }
            else if (RestAPIResults.RAIL_NOTIFY_ENOSERVICESETTING == (RestAPIResults)err)
            {
                LoginState = ELoginState.E_LOGIN_FAIL_NOT_ENTERPRISE;
                String errInfo = (String)Application.Current.FindResource("loginFailureBy4103");
                UserLoginErrorHintWindow window = new UserLoginErrorHintWindow(errInfo);
            }
            else if (RestAPIResults.RAIL_NOTIFY_ENOWORKGROUP == (RestAPIResults)err)
            {
                LoginState = ELoginState.E_LOGIN_FAIL_NOT_ENTERPRISE;
                String errInfo = (String)Application.Current.FindResource("loginFailureBy4104");
                UserLoginErrorHintWindow window = new UserLoginErrorHintWindow(errInfo);
            }
            else if (RestAPIResults.RAIL_FAIL_VERSION == (RestAPIResults)err)
            {
                // Version failures and all unmatched codes set FAIL_UNKNOWN, which starts the
                // five-second reset to INIT. Each also sets its own LoginErrorText resource.
                LoginState = ELoginState.E_LOGIN_FAIL_UNKNOWN;
                LoginErrorText = (String)Application.Current.FindResource("versionTooLowTip");
            }

            else
            {
                LoginState = ELoginState.E_LOGIN_FAIL_UNKNOWN;
                LoginErrorText = (String)Application.Current.FindResource("loginFailureByTimeout");

            }
            return  false;
        }

        public void onTickout()
        {
            // Setting INIT first stops any pending failure timer. Activate runs only after the
            // modal dialog has closed.
            LoginState = ELoginState.E_LOGIN_INIT;
            KickoutDialog dlg = new KickoutDialog();
            dlg.ShowDialog();
            dlg.Activate();
        }

        public void InitLoginState()
        {
            LoginState = ELoginState.E_LOGIN_INIT;
        }

        /// <summary>
        /// Removes every entry with the same name and country, puts the new one first, and stores
        /// it keyed as 'code-name'. The password is protected only when it is to be stored;
        /// otherwise an empty string is saved.
        /// </summary>
        private void updateUserList(UserLoginInfo current) 
        {
            for (int i = UsersInfo.Count - 1; i >= 0; i--)
            {
                if (UsersInfo.ElementAt(i).Name.Equals(current.Name) &&
                    UsersInfo.ElementAt(i).CountryCode.Equals(current.CountryCode))
                {
                    UsersInfo.RemoveAt(i);
                }
            } 
            UsersInfo.Insert(0, current);
            UserName = current.Name;

            DBLoginUserInfo userdb = new DBLoginUserInfo();
            userdb.userID = current.CountryCode + "-" + current.Name;
            userdb.storePassword = current.StorePassword;
            userdb.autoLogin = current.AutoLogin;
            userdb.date = current.LoginDate;
            if (current.StorePassword)
            { 
                userdb.password = PasswordProtection.protect(current.Password);
            }
            else
            {
                userdb.password = string.Empty;
            }

            NemoServiceFactory.getNemoService().dbUpdateLoginUser(userdb);
        }

        /// <summary>
        /// Replaces the history with stored records, newest first. The first 32 records are parsed
        /// and the rest deleted from storage. Ids not matching the '+code-number' pattern are
        /// skipped without a log entry. A throw while parsing or unprotecting only logs a warning,
        /// so one bad record does not stop the load.
        /// </summary>
        public void onGetLoginUserListResult(List<DBLoginUserInfo> userList)
        { 
            UsersInfo.Clear();

            List<DBLoginUserInfo> sortList = new List<DBLoginUserInfo>(userList);
            // Sorting a copy leaves the caller's list order unchanged.
            sortList.Sort(delegate(DBLoginUserInfo x, DBLoginUserInfo y)
            {
                return y.date.CompareTo(x.date);
            });
            for (int userIndex = 0; userIndex < sortList.Count; userIndex++)
            {
                DBLoginUserInfo userInfo = sortList.ElementAt(userIndex);

                // The index counts every record, including skipped ones, so ids that fail to parse
                // still use up history slots.
                if (userIndex < MAX_USER_HISTORY_COUNT)
                {
                    try
                    {
                        string number = userInfo.userID.Trim();
                        Match m = userNameRex.Match(number);
                        if (m.Success)
                        {
                            string countryCode = m.Groups[1].Value;
                            string phoneShort = m.Groups[2].Value;
                            string password = string.Empty;
                            if (userInfo.storePassword)
                            { 
                                // Only stored passwords are unprotected. If unprotecting throws,
                                // the whole entry is dropped by the catch.
                                password = PasswordProtection.unprotect(userInfo.password.Trim());
                            }

                            UserLoginInfo item = new UserLoginInfo(phoneShort, password, userInfo.storePassword,
                                userInfo.autoLogin, countryCode, userInfo.date);
                            UsersInfo.Add(item);  
                        }
                    }
                    catch (Exception e)
                    {
                        log.Warn("fail to parser user info " + e.Message);
                    }
                }
                else 
                {
                    log.Info("remove user history for " + userInfo.userID);
                    NemoServiceFactory.getNemoService().dbDeleteLoginUser(userInfo.userID);
                }
            }

            // The newest entry becomes current, then its country is selected and auto login may
            // start. This relies on the country list having been loaded by the constructor.
            if (UsersInfo.Count > 0)
            {
                CurrentUsersInfo = usersInfo.ElementAt(0);
            }
            else
            {
                CurrentUsersInfo = new UserLoginInfo() ;
            } 

            setSelectedCountryCode();

            triggerAutoLogin();
        }

        /// <summary>
        /// An out-of-range index only logs. When the current entry is deleted, the new current
        /// entry is the one now at the same index, else the previous one, else a new empty entry.
        /// For example, deleting the current entry at index 2 of three selects index 1.
        /// </summary>
        public void DeleteHistory(int index )
        {
            log.Warn("DeleteHistory to delete " + index );

            if (index < 0 || index >= usersInfo.Count)
            {
                log.Warn("DeleteHistory index out of size " + index );
                return ;
            }

            bool isCurrent = index == UsersInfo.IndexOf(CurrentUsersInfo);
            UsersInfo.RemoveAt(index);
            if (isCurrent) {
                if ( UsersInfo.Count == 0 )  {
                    CurrentUsersInfo = new UserLoginInfo() ;
                }
                else if (UsersInfo.Count > index) {
                    CurrentUsersInfo = usersInfo.ElementAt(index);
                }
                else if (index > 0)  {
                    CurrentUsersInfo = usersInfo.ElementAt(index-1);
                }
                else  {
                    CurrentUsersInfo = usersInfo.ElementAt(0);
                }
            }
            // The store is rebuilt from the list; rewritten entries keep their login date.
            NemoServiceFactory.getNemoService().dbClearAllLoginUser();
            foreach (UserLoginInfo u in UsersInfo) 
            { 
                DBLoginUserInfo userInfo = new DBLoginUserInfo();
                userInfo.userID = u.CountryCode + "-" + u.Name;
                userInfo.autoLogin = u.AutoLogin;
                userInfo.storePassword = u.StorePassword;
                userInfo.date = u.LoginDate;
                if (u.StorePassword)
                {
                    userInfo.password = PasswordProtection.protect(u.Password);
                }
                else
                {
                    userInfo.password = string.Empty;
                }
                NemoServiceFactory.getNemoService().dbUpdateLoginUser(userInfo);
            }
        }

        /// <summary>
        /// An existing timer is kept, so repeated unknown failures do not restart the five seconds.
        /// With AutoReset false it fires once.
        /// </summary>
        private void startFailureStartTimer()
        {
            if (failureCleanTimer == null)
            {
                failureCleanTimer = new System.Timers.Timer();
                failureCleanTimer.Elapsed += new ElapsedEventHandler(OnTimedFailureCleanEvent);
                failureCleanTimer.Interval = FAILURE_CLEAN_INTERVAL;
                failureCleanTimer.AutoReset = false;
                failureCleanTimer.Enabled = true;
                failureCleanTimer.Start();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Setting INIT stops and disposes this timer through the
        /// LoginState setter.
        /// </summary>
        private void OnTimedFailureCleanEvent(object source, ElapsedEventArgs e)
        {
            LoginState = ELoginState.E_LOGIN_INIT;
        }


        private void stopFailureStartTimer()
        {
            // With no timer this does nothing. Nulling the field lets the next unknown failure
            // create a fresh timer.
            if (failureCleanTimer != null)
            {
                failureCleanTimer.Stop();
                failureCleanTimer.Close();
                failureCleanTimer = null;
            }
        }
    }
}
