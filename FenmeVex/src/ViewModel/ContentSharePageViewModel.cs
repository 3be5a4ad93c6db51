/*
 * Backs the dial and share page. onGetCallRecordInfoListResult loads the call history: newest
 * first, at most 128 entries, with older entries deleted from the database. It then fills in each
 * record's portrait through PortraitMgr and rebuilds the match list. Typing into NumberByDial, or
 * picking a record through CurrentRecord, filters that history into MatchRecord by number prefix.
 * The two commands send the dialed digits to the call-URL service, and onCallUrlInfo turns a bad
 * reply into a failure state that a one-shot timer returns to the initial state after five
 * seconds. Profile updates fill the user's name and number, and logout uses the stored phone
 * number before clearing all of this state.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using log4net;
using FenmeVex.Command;
using FenmeVex.Model;
using VellaLix.Module.RestAPI;
using System.Collections.Generic;
using System.Linq;
using VellaLix.Service.Types;
using System.Text.RegularExpressions;
using System.Web;
using System.Text;
using System.Timers;
using System.Windows.Controls;


namespace FenmeVex.ViewModel
{
    class ContentSharePageViewModel : ObservableObject
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ContentSharePageViewModel).Name);

        /// <summary>
        /// Matches any non-digit, so one stray character such as '+' or a space makes the whole
        /// dial value invalid.
        /// </summary>
        private Regex nonNumberRegex = new Regex("[^0-9]+");
        
        /// <summary>
        /// Time in milliseconds before a failed call state returns to CallStateInit.
        /// </summary>
        private const int FAILURE_CLEAN_INTERVAL = 5000; // 5s 

        /// <summary>
        /// History entries past this count after sorting are deleted from the database, not just
        /// hidden.
        /// </summary>
        private const int MAX_CALL_RECORD_COUNT = 128;

        private ObservableCollection<CallRecord> callRecord;

        /// <summary>
        /// Replaced as a whole by generateMatchList rather than edited in place.
        /// </summary>
        private ObservableCollection<CallRecord> matchRecord = new ObservableCollection<CallRecord>();

        private CallRecord currentRecord;

        private string numberByDial = string.Empty;

        private UserCallState mCallState;

        private bool mServerConnected = true;

        private string mUserDisplayName = string.Empty;
        private string mCellPhoneNumber = string.Empty;
        private string mUserNumber = string.Empty;
        private string mRoundPicture = string.Empty;
        private bool mNumberValidate = true;

        /// <summary>
        /// Looked up from the application resources at construction, so Application.Current must
        /// already hold "imageDefaulContact".
        /// </summary>
        private BitmapImage mRoundImage = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
        private Timer failureCleanTimer = null;
                

        public ContentSharePageViewModel()
        {
            callRecord = new ObservableCollection<CallRecord>();            
        }


        /// <summary>
        /// getPortait returns either a cached image or the default at once; a pending download
        /// later lands in onCallRecordBitmapDownloadCompleted.
        /// </summary>
        private void initCallRecordPortrait()
        {
            foreach (CallRecord cr in callRecord)
            {
                // 会议室不需要下载头像(否则消耗CPU使UI出现卡顿)
                if (cr.Peer.Type != EDeviceType.EDTCloudMeetingRoom)
                {
                    cr.Image = PortraitMgr.getInstance().getPortait(cr.Peer.PortrailUrl, onCallRecordBitmapDownloadCompleted);
                }
                else
                {
                    cr.Image = (BitmapImage)Application.Current.FindResource("imageDefaulConference");
                }
            }
        }

        /// <summary>
        /// Called on the download thread. Only the first record whose peer has this URL is updated
        /// before the loop stops.
        /// </summary>
        private void onCallRecordBitmapDownloadCompleted(string url, string localFileName)
        {
            foreach (CallRecord cr in callRecord)
            {
                if (url != null && url.Equals(cr.Peer.PortrailUrl))
                {
                    log.Info("update portrait in call record " + url);
                    // Invoke blocks the download thread until the UI thread has decoded and
                    // assigned the image.
                    AppUIState.getIntance().AppDispatcher.Invoke(() =>
                    {
                        cr.Image = decodeImage(localFileName);
                    });
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the default contact image if the file can't be decoded.
        /// </summary>
        private BitmapImage decodeImage(string fileName)
        {
            BitmapImage bi = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
            try
            {
                bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(fileName, UriKind.Absolute);
                bi.EndInit();
            }
            catch (Exception e)
            {
                log.Warn("fail to decode image after download " + fileName, e);
                bi = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
            }
            return bi;
        }



        public UserCallState CallState
        {
            get { return mCallState; }
            set
            {
                if (value != mCallState)
                {
                    mCallState = value;
                    this.RaisePropertyChanged("CallState");

                    // Entering the failure state arms the cleanup timer; any other state,
                    // including the reset it causes, disposes it.
                    if (mCallState == UserCallState.CAllStateFailToGetUrl)
                    {
                        startFailureStartTimer();
                    }
                    else
                    {
                        stopFailureStartTimer();
                    }
                }

            }
        }       
        

       

       

        public CallRecord CurrentRecord
        {
            get { return currentRecord; }
            set
            {
                // Null is ignored, so the previous record stays selected. A non-null record also
                // replaces NumberByDial, which rebuilds the match list, unless the peer number
                // fails that setter's checks.
                if (null != value)
                {
                    currentRecord = value;
                    this.RaisePropertyChanged("CurrentRecord");
                    NumberByDial = CurrentRecord.Peer.Number;
                }
            }
        }

        public BitmapImage RoundImage
        {
            get
            {
                return mRoundImage;
            }
            set
            {
                if (null != value)
                {
                    mRoundImage = value;
                    this.RaisePropertyChanged("RoundImage");
                }
            }
        }



        /// <summary>
        /// A null reply, or a numberType other than "CONFERENCE" or "NEMO", sets the failure state;
        /// the two accepted types cause no change here.
        /// </summary>
        public void onCallUrlInfo(CallUrlInfoResponse info, UIDialType dialType, RestAPIResults err)
        {

            if (info == null)
            {
                log.Error("onCallUrlInfo info is null, err: " + err);
                CallState = UserCallState.CAllStateFailToGetUrl;
                return;
            }

            if ("CONFERENCE".Equals(info.numberType) || "NEMO".Equals(info.numberType))
            {
            }
            else
            {
                log.Error("onCallUrlInfo numberType: " + info.numberType + " is error");

                CallState = UserCallState.CAllStateFailToGetUrl;
                return;
            }
        }      

        /// <summary>
        /// A null cellPhone counts as empty. The full value is kept for logout. Only the text after
        /// the first '-' is shown, e.g. "+86-13800000000" gives "13800000000".
        /// </summary>
        public void onUserProfileChanged(UserProfile userProfile)
        {
            if (userProfile != null)
            {
                UserDisplayName = userProfile.displayName;

                string num = userProfile.cellPhone ?? string.Empty;
                // Kept whole, prefix included, because logout sends it to restLogout.
                mCellPhoneNumber = userProfile.cellPhone ?? string.Empty;
                int index = num.IndexOf('-');
                if (-1 != index)
                {
                    num = num.Substring(index + 1);
                }

                UserNumber = num;
                // Only the URL is stored; RoundImage is not changed here.
                mRoundPicture = userProfile.profilePicture;
            }
        }

        /// <summary>
        /// Runs on the download thread, so the image is decoded and assigned through the UI
        /// dispatcher.
        /// </summary>
        private void onUserIamgeDownloadCompleted(string url, string localFileName)
        {
            
            AppUIState.getIntance().AppDispatcher.Invoke(() =>
            {
                RoundImage = decodeImage(localFileName);
            });                   
        }

        public string NumberByDial
        {
            get
            {
                return numberByDial;
            }
            set
            {
                // Rejected values are dropped silently: null, anything with a non-digit, or more
                // than 20 characters. For example "+8613800000000" is refused because of '+'. An
                // empty string passes every check and makes every record match.
                if (null == value)
                {
                    return;
                }

                if (null != value)
                {
                    if (nonNumberRegex.Match(value).Success)
                        return;
                }

                int maxiLimit = 20;             
                if (value.Length > maxiLimit)
                    return;

                // An unchanged value raises no notification and skips the rebuild.
                if (!numberByDial.Equals(value))
                {
                    numberByDial = value;
                    this.RaisePropertyChanged("NumberByDial");
                    generateMatchList();
                }            
                
            }
        }

        public string UserDisplayName
        {
            get
            {
                return mUserDisplayName;
            }
            set
            {
                // Null is ignored, so the field can only be cleared by assigning an empty string;
                // the same holds for UserNumber.
                if (value != null && !value.Equals(mUserDisplayName))
                {
                    mUserDisplayName = value;
                    RaisePropertyChanged("UserDisplayName");
                }
                
            }
        }

        public string UserNumber
        {
            get
            {
                return mUserNumber;
            }
            set
            {
                if (value != null && !value.Equals(mUserNumber))
                {
                    mUserNumber = value;
                    RaisePropertyChanged("UserNumber");
                }
                
            }
        }


        public bool NumberValidate
        {
            get
            {
                return mNumberValidate;
            }
            set
            {
                if (mNumberValidate != value)
                {
                    mNumberValidate = value;
                    RaisePropertyChanged("NumberValidate");
                }
            }
        }

        public bool ServerConnected
        {
            get
            {
                return mServerConnected;
            }
            set
            {
                if (value != mServerConnected)
                {
                    mServerConnected = value;
                    log.Info("ServerConnected " + ServerConnected);
                    RaisePropertyChanged("ServerConnected");
                }
                
            }
        }
        
        /// <summary>
        /// Keeps history order, newest first, because it walks callRecord. Example: with "138"
        /// typed, "13800000000" matches but "8613800000000" does not.
        /// </summary>
        private void generateMatchList()
        {
            ObservableCollection<CallRecord> newMatch = new ObservableCollection<CallRecord>();
            foreach (CallRecord cr in callRecord)
            {
                if (cr.Peer.Number.StartsWith(NumberByDial))
                {
                    newMatch.Add(cr);
                }
            }

            MatchRecord = newMatch;
            log.Info("matchRecord size " + MatchRecord.Count);
        }

        public ObservableCollection<CallRecord> MatchRecord
        {
            get { return matchRecord; }
            set
            {
                // Raises the notification even when the same collection is assigned again.
                matchRecord = value;
                this.RaisePropertyChanged("MatchRecord");
            }
        }

        /// <summary>
        /// reset runs whether or not the logout request was sent.
        /// </summary>
        public void logout()
        {
            if (!mCellPhoneNumber.Equals(String.Empty))
            {
                log.Info("logout for " + mCellPhoneNumber);
                VellaLix.Service.NemoServiceFactory.getNemoService().restLogout(mCellPhoneNumber);
                        
            }
            else
            {
                log.Warn("logout error due to empty user name");
            }

            reset();
        }

        private void startFailureStartTimer()
        {
            // A timer that already exists is left running rather than restarted.
            if (null == failureCleanTimer)
            {
                failureCleanTimer = new Timer();
                failureCleanTimer.Elapsed += new ElapsedEventHandler(OnTimedFailureCleanEvent);
                failureCleanTimer.Interval = FAILURE_CLEAN_INTERVAL;
                // Fires once; it is not rearmed after the interval.
                failureCleanTimer.AutoReset = false;
                failureCleanTimer.Enabled = true;
                failureCleanTimer.Start();
            }


        }

        /// <summary>
        /// Runs on a timer thread, so the CallState change and its PropertyChanged are raised off
        /// the UI thread. Setting CallStateInit also disposes this timer through
        /// stopFailureStartTimer.
        /// </summary>
        private void OnTimedFailureCleanEvent(Object source, ElapsedEventArgs e)
        {
            CallState = UserCallState.CallStateInit;
        }

        /// <summary>
        /// Clearing the field lets the next failure create a fresh timer.
        /// </summary>
        private void stopFailureStartTimer()
        {
            if (null != failureCleanTimer)
            {
                failureCleanTimer.Stop();
                failureCleanTimer.Close();
                failureCleanTimer = null;
            }
        }
        public void onGetCallRecordInfoListResult(List<DBCallRecordInfo> callRecordList)
        {
            // Sorting a copy leaves the caller's list in its original order.
            List<DBCallRecordInfo> list = new List<DBCallRecordInfo>(callRecordList);

            Comparison<DBCallRecordInfo> c = delegate(DBCallRecordInfo x, DBCallRecordInfo y)
            {
                // Arguments are swapped to sort by date descending: dates 3, 1, 2 come out as 3,
                // 2, 1.
                return y.date.CompareTo(x.date);
            };
            list.Sort(c);

            callRecord.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                var element = list.ElementAt(i);

                // With 130 entries, indexes 0 to 127 are shown and indexes 128 and 129 are deleted
                // through dbDeleteCallRecordInfo.
                if (i < MAX_CALL_RECORD_COUNT)
                {                    
                    CallRecord record = new CallRecord(element);
                    callRecord.Add(record);
                }
                else
                {
                    VellaLix.Service.NemoServiceFactory.getNemoService().dbDeleteCallRecordInfo(element.id);
                }
                
            }

            // Portraits are set before the match list is built, so matched records share the same
            // image objects.
            initCallRecordPortrait();

            generateMatchList();
        }

        private void reset()
        {
            callRecord.Clear();
            // Clears the current match collection in place; the NumberByDial assignment below then
            // replaces it with a new, empty one, since callRecord is already empty.
            MatchRecord.Clear();

            CurrentRecord = null;
            NumberByDial = string.Empty;
            CallState = UserCallState.CallStateInit;
            // Setting CallStateInit also stops any pending failure timer.
            ServerConnected = true;


            mCellPhoneNumber = string.Empty;
            UserNumber = String.Empty;
            mRoundPicture = string.Empty;
            NumberValidate = true;
            RoundImage = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
        }



        private void ContentOnlyByDialExecute()
        {
            log.Info("CallByDialExecute");
            // An empty dial string does nothing.
            if (NumberByDial.Length > 0)
            {
                AppUIState.getIntance().CallType = UIDialType.ContentOnly;
                // NumberByDial holds only digits, which URL encoding leaves unchanged, so the
                // service receives the digits as typed.
                string escapedNumberByDial = HttpUtility.UrlEncode(NumberByDial, Encoding.GetEncoding("GB2312"));
                VellaLix.Service.NemoServiceFactory.getNemoService().restGetCallUrlInfo(escapedNumberByDial);
            }  
        }
        private bool CanContentOnlyByDial()
        {
            return true;
        }
        public ICommand ContentOnlyByDial
        {
            get
            {
                // A new RelayCommand is built on every read; it can always execute.
                return new RelayCommand(() => ContentOnlyByDialExecute(), () => CanContentOnlyByDial());
            }
        }


        private void ShareMediaByDialExecute()
        {
            log.Info("ShareMediaByDialExecute");
            if (NumberByDial.Length > 0)
            {
                // Same request as ContentOnlyByDialExecute, but it records MediaOnly as the shared
                // call type.
                AppUIState.getIntance().CallType = UIDialType.MediaOnly;
                string escapedNumberByDial = HttpUtility.UrlEncode(NumberByDial, Encoding.GetEncoding("GB2312"));
                VellaLix.Service.NemoServiceFactory.getNemoService().restGetCallUrlInfo(escapedNumberByDial);
            }
        }
        private bool CanShareMediaByDialExecute()
        {
            return true;
        }
        public ICommand ShareMediaByDial
        {
            get
            {
                return new RelayCommand(() => ShareMediaByDialExecute(), () => CanShareMediaByDialExecute());
            }
        }

       
    }





   

} 
