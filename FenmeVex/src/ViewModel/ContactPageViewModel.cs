/*
 * Keeps the contact page's state: a master list of contacts (Devices) and a display list
 * (Devices4Display), which holds either sections led by header rows or, while a search is active,
 * the matching contacts alone. updateContactInfo writes a server contact download into the local
 * database, and getContactFromDatabase rebuilds both lists from that database, loading each
 * group's member ids into mGroupUserIds and requesting device portraits. Portrait completions are
 * sent to the UI dispatcher, and once the pending count reaches zero they rebuild the display
 * through updateDisplayFromDevices. makeCall starts a number lookup whose answer comes back
 * through onCallUrlInfo and drives CallState; a failed lookup starts a one-shot timer that puts
 * the state back to CallStateInit. logout and reset clear the signed-in user's data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Threading;
using System.Timers;
using FenmeVex.Model;

namespace FenmeVex.ViewModel
{
    /// <summary>
    /// Property setters raise change notifications through RaisePropertyChanged from
    /// ObservableObject. Several raise only when the value actually changes, while Devices,
    /// Devices4Display, SeletedGroup and SeletedGroupName raise on every assignment.
    /// </summary>
    class ContactPageViewModel:ObservableObject
    {
        /// <summary>
        /// Delay in milliseconds, used as the System.Timers.Timer interval, before a failed
        /// call-URL state falls back to CallStateInit.
        /// </summary>
        private const int FAILURE_CLEAN_INTERVAL = 5000;
        /// <summary>
        /// Matches one or more consecutive characters outside the range 0-9.
        /// </summary>
        private readonly Regex nonNumberRegex = new Regex(@"[^0-9]+");
        private const int MAX_CALL_RECORD_COUNT = 128;
        /// <summary>
        /// Master list of every loaded contact (groups, devices and users) with no header rows.
        /// Search filtering, group member lookup and portrait updates all read this list.
        /// </summary>
        private ObservableCollection<DeviceDetail> devices;
        /// <summary>
        /// What the list view shows. It holds either sections, each led by a ListTitle header row,
        /// or, while a search is active, the matching entries from devices with no headers.
        /// </summary>
        private ObservableCollection<DeviceDetail> devices4Display;
        private ObservableCollection<CallRecord> matchRecord = new ObservableCollection<CallRecord>();
        /// <summary>
        /// Call history entries. reset empties it, and a finished call-record portrait download is
        /// matched against it by URL.
        /// </summary>
        private ObservableCollection<CallRecord> callRecord;
        private CallRecord currentRecord; 
        /// <summary>
        /// Backing field for SearchString. It starts empty and can never become null because the
        /// setter rejects null, so the setter's Equals call is always made on a real string.
        /// </summary>
        private string searchNumber = string.Empty;
        private UserCallState mCallState;
        /// <summary>
        /// Filled only by getContactFromDatabase from the database. updateContactInfo compares
        /// incoming member lists against it to find stale ids, and updateGroupShowList reads it to
        /// find a group's members.
        /// </summary>
        private Dictionary<string, List<string>> mGroupUserIds = new Dictionary<string, List<string>>(); // key-GroupId, value-UserIdsList
        private int mGetContactListSta;
        private bool mNoCallFunction;
        private bool mSeletedGroup=false;
        private bool mServerConnected = true;
        /// <summary>
        /// Non-null only while a failure timer exists. startFailureStartTimer treats null as "not
        /// running", so at most one timer exists at a time.
        /// </summary>
        private Timer failureCleanTimer;
        /// <summary>
        /// True until updateContactInfo has run once. reset does not set it back, so after a logout
        /// an empty list reports status 2 rather than 0.
        /// </summary>
        private bool mFirstDownLoadContact = true;
        /// <summary>
        /// Set from the profile id in onUserProfileChanged and written into every stored contact
        /// version. It stays empty until a profile has arrived.
        /// </summary>
        private string mUserID = string.Empty;
        private string mUserDisplayName = string.Empty;
        /// <summary>
        /// The raw cellPhone value, with any prefix kept. logout sends it to the server and skips
        /// the server call when it is empty.
        /// </summary>
        private string mCellPhoneNumber = string.Empty;
        private string mUserNumber = string.Empty;
        private string mRoundPicture = string.Empty;
        private bool mNumberValidate = true;
        /// <summary>
        /// Field initialisers that call FindResource run when the object is constructed, so the
        /// application resources must be available at that point; FindResource throws if a key is
        /// missing.
        /// </summary>
        private BitmapImage mRoundImage = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ContactPageViewModel).Name);
        /// <summary>
        /// Header texts for the group and device sections, read from application resources.
        /// updateDisplayFromDevices also uses them as keys in its section dictionary.
        /// </summary>
        private string mGroup = (string)Application.Current.FindResource("entGroup");
        private string mNemo = (string)Application.Current.FindResource("entNemo");
        private string mSeletedGroupName = string.Empty;
        /// <summary>
        /// Both lists and callRecord start empty rather than null, so the methods below can clear,
        /// index and count them without null checks.
        /// </summary>
        public ContactPageViewModel()
        {
            devices = new ObservableCollection<DeviceDetail>();
            devices4Display = new ObservableCollection<DeviceDetail>();
            callRecord = new ObservableCollection<CallRecord>();
        }

        /// <summary>
        /// Finds the first call record whose peer portrait URL equals the downloaded URL and sets
        /// its decoded image on the UI dispatcher. Later records with the same URL keep their old
        /// image, and a null url matches nothing. Invoke blocks the calling thread until the UI
        /// thread has applied the image.
        /// </summary>
        private void onCallRecordBitmapDownloadCompleted(string url, string localFileName)
        {
            foreach (CallRecord cr in callRecord)
            {
                if (url != null)
                {
                    if (url.Equals(cr.Peer.PortrailUrl))
                    {
                        log.Info("update portrait in call record " + url);
                        AppUIState.getIntance().AppDispatcher.Invoke(
                            () => { cr.Image = decodeImage(localFileName); });
                        break;
                    }
                }
            }           
        }
        /// <summary>
        /// Builds a BitmapImage from an absolute file path. Any exception during setup falls back
        /// to the default contact resource. A relative path also falls back, because the Uri
        /// constructor with UriKind.Absolute throws on it.
        /// </summary>
        private BitmapImage decodeImage(string fileName)
        {
            BitmapImage image = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
            try
            {
                image = new BitmapImage();
                image.BeginInit();
                image.UriSource = new Uri(fileName, UriKind.Absolute);
                image.EndInit();
            }
            catch (Exception e)
            {
                log.Warn("fail to decode image after download " + fileName, e);
                image = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
            }
            return image;
        }
        /// <summary>
        /// Assigning a new collection swaps the reference that every method here reads.
        /// Devices4Display is not rebuilt by this setter.
        /// </summary>
        public ObservableCollection<DeviceDetail> Devices
        {
            get
            {
                return devices;
            }
            set
            {
                devices = value;
                RaisePropertyChanged("Devices");
            }
        }

        /// <summary>
        /// Changing this affects only DeviceDetail rows built afterwards. Rows already in Devices
        /// keep the value they were given until the next rebuild copies the new one.
        /// </summary>
        public bool NoCallFunction
        {
            get { return mNoCallFunction; }
            set
            {
                if (value != mNoCallFunction)
                {
                    mNoCallFunction = value;
                    RaisePropertyChanged("NoCallFunction");
                }
            }
        }

        /// <summary>
        /// A non-empty name turns SeletedGroup on and an empty name turns it off. A null name
        /// compares unequal to string.Empty, so it also turns SeletedGroup on.
        /// </summary>
        public string SeletedGroupName
        {
            get { return mSeletedGroupName; }
            set { mSeletedGroupName = value; SeletedGroup = mSeletedGroupName == string.Empty ? false : true; RaisePropertyChanged("SeletedGroupName"); }
        }

        public bool SeletedGroup
        {
            get{return mSeletedGroup;}
            set {mSeletedGroup=value;RaisePropertyChanged("SeletedGroup");}
        }

        public ObservableCollection<DeviceDetail> Devices4Display
        {
            get
            {
                return devices4Display;
            }
            set
            {
                devices4Display = value;
                RaisePropertyChanged("Devices4Display");
            }
        }

        /// <summary>
        /// Entering CAllStateFailToGetUrl starts the clear-down timer, and moving to any other
        /// state stops and discards it. Setting the same value again does nothing, so repeated
        /// failures do not restart the five-second wait.
        /// </summary>
        public UserCallState CallState
        {
            get
            {
                return mCallState;
            }
            set
            {
                if (value != mCallState)
                {
                    mCallState = value;
                    RaisePropertyChanged("CallState");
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
        /// <summary>
        /// Choosing a record copies its peer number into SearchString, which filters the display
        /// list at once. A number longer than 20 characters is not applied because SearchString
        /// ignores it.
        /// </summary>
        public CallRecord CurrentRecord
        {
            get
            {
                return currentRecord;
            }
            set
            {
                // cann't set to null
                if (value != null)
                {
                    currentRecord = value;
                    RaisePropertyChanged("CurrentRecord");
                    SearchString = CurrentRecord.Peer.Number;
                }
            }
        }
        /// <summary>
        /// Null is ignored, so the previous image stays in place.
        /// </summary>
        public BitmapImage RoundImage
        {
            get
            {
                return mRoundImage;
            }
            set
            {
                if (value != null)
                {
                    mRoundImage = value;
                    RaisePropertyChanged("RoundImage");
                }
            }
        }

        /// <summary>
        /// Empties both in-memory lists and the contact and group-member tables in the database.
        /// mGroupUserIds and the stored contact version are left as they are.
        /// </summary>
        private void clearAllContactData()
        {
            Devices.Clear();
            devices4Display.Clear();
            SeletedGroupName = string.Empty;
            VellaLix.Service.NemoServiceFactory.getNemoService().dbClearEntContactInfo();
            VellaLix.Service.NemoServiceFactory.getNemoService().dbClearAllEntGroupConInfo(); // group user ids are stored in local database
        }

        /// <summary>
        /// Stores version 0 with an empty enterprise id for the current user. It uses whatever
        /// mUserID holds, which is empty before onUserProfileChanged has run.
        /// </summary>
        public void updataDBContactVersion2Zero()
        {
            VellaLix.Service.Types.EnterpriseContactVersion version = new VellaLix.Service.Types.EnterpriseContactVersion();
            version.userID = mUserID; version.enterpriseId = string.Empty; version.vs = 0;
            VellaLix.Service.NemoServiceFactory.getNemoService().dbUpdateContactsVersion(version);
        }

        /// <summary>
        /// Applies one server contact download to the local database and returns whether the UI
        /// should reload from it. A null response wipes local contacts and returns true. Otherwise
        /// the chosen profile's groups, devices and users become DBEnterpriseContactInfo rows;
        /// stale group members and stale contacts are deleted and the rest are upserted. The
        /// in-memory lists are left for getContactFromDatabase to rebuild.
        /// </summary>
        public bool updateContactInfo(VellaLix.Module.RestAPI.EntContResponse enterpriseContacts, VellaLix.Module.RestAPI.RestAPIResults err)
        {
            if (enterpriseContacts == null)
            {
                log.Error("onEnterContactsEvent enterpriseContacts date is null, error: " + err);
                mFirstDownLoadContact = false;
                clearAllContactData();// if data is null, delete local data
                return true;
            }

            // Only the first profile with syncType 0, a non-empty id and a non-null add block is
            // applied. Every profile before it in the loop still runs its clear action.
            VellaLix.Module.RestAPI.contactProfile theUseContactProfile = null;    // only download one enterprise contact at a time
            bool bNeedUpdateUI = false;
            foreach (VellaLix.Module.RestAPI.contactProfile profile in enterpriseContacts.enterprises)
            {
                log.Info("onEnterContactsEvent, syncType : " + profile.syncType);
                // Sync types 0 and 2 both wipe local contacts before anything is written, while 3
                // and any other value leave them alone.
                switch (profile.syncType)
                {
                    case 0:                    
                        clearAllContactData();
                        bNeedUpdateUI = true;
                        break;
                    case 2:                   
                        clearAllContactData();
                        bNeedUpdateUI = true;
                        break;
                    case 3:
                        break;
                    default:
                        break;
                }
                // Reaching this profile ends the loop, so later profiles are not inspected at all,
                // and any clear action they carry is skipped.
                if (profile.id.Length > 0 && profile.add != null && profile.syncType == 0)
                {
                    theUseContactProfile = profile;
                    break;
                }
            }
            // No applicable full-add profile arrived. The method returns whether a clear happened,
            // so the UI reloads only in that case.
            if (theUseContactProfile == null)
            {
                mFirstDownLoadContact = false;
                return bNeedUpdateUI;
            }
            // store the information into database
            List<VellaLix.Service.Types.DBEnterpriseContactInfo> dbList = new List<VellaLix.Service.Types.DBEnterpriseContactInfo>();
            // save version
            if (theUseContactProfile.add != null)
            {
                VellaLix.Service.Types.EnterpriseContactVersion updateVersion = new VellaLix.Service.Types.EnterpriseContactVersion();
                // The server version is saved before the contacts are written. If a later write
                // throws, the stored version is already newer than the data.
                updateVersion.userID = mUserID; updateVersion.enterpriseId = theUseContactProfile.id; updateVersion.vs = theUseContactProfile.vs;
                VellaLix.Service.NemoServiceFactory.getNemoService().dbUpdateContactsVersion(updateVersion);

                int c, i;
                VellaLix.Module.RestAPI.AddProfile add = theUseContactProfile.add;
                // A null groups array counts as zero groups, and the nemos and users arrays are
                // treated the same way further down.
                int size = theUseContactProfile.add.groups == null ? 0 : theUseContactProfile.add.groups.Length;
                for (c = 0; c < size; c++)
                {
                    List<string> lst = new List<string>();// store group user ids in local database
                    // Null member arrays are read as empty, so a group with neither list produces
                    // an empty lst, which skips the stale-member check.
                    foreach (string nemoId in add.groups[c].nemos ?? Enumerable.Empty<string>())
                    {
                        lst.Add(nemoId);
                    }
                    foreach (string userId in add.groups[c].users ?? Enumerable.Empty<string>())
                    {
                        lst.Add(userId);
                    }
                    // Stale members are deleted only if this group was already loaded into
                    // mGroupUserIds and the new member list is non-empty. A group whose list comes
                    // back empty keeps its old rows apart from whatever the update call replaces.
                    if (lst.Count > 0 && mGroupUserIds.ContainsKey(add.groups[c].id))
                    {
                        List<string> deleteIds = new List<string>();
                        // Each old member missing from the new list is collected. For example,
                        // stored members [a, b, c] against a new list [b, d] give deleteIds [a,
                        // c].
                        foreach (string s in  mGroupUserIds[add.groups[c].id])
                        {
                            bool isFind = false;
                            foreach (string ss in lst)
                            {
                                if (s == ss)
                                {
                                    isFind = true;
                                    break;
                                }
                            }

                            if (!isFind)
                            {
                                deleteIds.Add(s);
                            }
                        }

                        if (deleteIds.Count > 0)
                        {
                            VellaLix.Service.NemoServiceFactory.getNemoService().dbDeleteEntGroupConInfo(add.groups[c].id, deleteIds);
                        }
                    }
                    // Device (nemo) ids come before user ids in the stored member list.
                    // updateGroupShowList later resolves both kinds against Devices.
                    VellaLix.Service.NemoServiceFactory.getNemoService().dbUpdateEntGroupConInfo(add.groups[c].id,lst);
                    // Missing conference numbers become empty and missing names become "Group "
                    // plus the group's index, so the third unnamed group is stored as "Group 2".
                    // These defaults are written back into the response object itself.
                    if (add.groups[c].conferenceNumber == null)
                        add.groups[c].conferenceNumber = string.Empty;
                    if (add.groups[c].name == null)
                        add.groups[c].name = "Group " + c;

                    // Groups are stored with the type tag "group", which getContactFromDatabase
                    // reads back as EDTGroup rows.
                    VellaLix.Service.Types.DBEnterpriseContactInfo info = new VellaLix.Service.Types.DBEnterpriseContactInfo(add.groups[c].id, "", add.groups[c].conferenceNumber, add.groups[c].name, "", "group");
                    dbList.Add(info);
                }
                int enterCoun = theUseContactProfile.add.nemos == null ? 0 : theUseContactProfile.add.nemos.Length;
                // The devices are scanned once per type so that dbList holds them grouped in a
                // fixed order: bruce (7), nemo (2), h323 (6), then tvbox (8). Any other type code
                // is dropped.
                for (i = 0; i < enterCoun; i++)
                {
                    if (add.nemos[i].type == 7)
                    {
                        VellaLix.Service.Types.DBEnterpriseContactInfo info = new VellaLix.Service.Types.DBEnterpriseContactInfo(add.nemos[i].id, add.nemos[i].systemId, add.nemos[i].number, add.nemos[i].name, add.nemos[i].avatar, "bruce");
                        dbList.Add(info);
                    }
                }
                for (i = 0; i < enterCoun; i++)
                {
                    if (add.nemos[i].type == 2)
                    {
                        VellaLix.Service.Types.DBEnterpriseContactInfo info = new VellaLix.Service.Types.DBEnterpriseContactInfo(add.nemos[i].id, add.nemos[i].systemId, add.nemos[i].number, add.nemos[i].name, add.nemos[i].avatar, "nemo");
                        dbList.Add(info);
                    }
                }
                for (i = 0; i < enterCoun; i++)
                {
                    if (add.nemos[i].type == 6)
                    {
                        VellaLix.Service.Types.DBEnterpriseContactInfo info = new VellaLix.Service.Types.DBEnterpriseContactInfo(add.nemos[i].id, add.nemos[i].systemId, add.nemos[i].number, add.nemos[i].name, add.nemos[i].avatar, "h323");
                        dbList.Add(info);
                    }
                }
                for (i = 0; i < enterCoun; i++)
                {
                    if (add.nemos[i].type == 8)
                    {
                        VellaLix.Service.Types.DBEnterpriseContactInfo info = new VellaLix.Service.Types.DBEnterpriseContactInfo(add.nemos[i].id, add.nemos[i].systemId, add.nemos[i].number, add.nemos[i].name, add.nemos[i].avatar, "tvbox");
                        dbList.Add(info);
                    }
                }
                size = theUseContactProfile.add.users == null ? 0 : theUseContactProfile.add.users.Length;
                for (c = 0; c < size; c++)
                {
                    // Users are tagged "user". getContactFromDatabase puts them under letter
                    // headers, and makeCall dials them with the "9" prefix.
                    VellaLix.Service.Types.DBEnterpriseContactInfo info = new VellaLix.Service.Types.DBEnterpriseContactInfo(add.users[c].id, add.users[c].uId, add.users[c].phone, add.users[c].name, add.users[c].pic, "user");
                    dbList.Add(info);
                }

                // Any contact currently shown that is absent from the new list is deleted from the
                // database, then the new list is upserted. The in-memory Devices list stays
                // unchanged until getContactFromDatabase runs.
                if (dbList.Count > 0)
                {
                    List<string> ids = new List<string>();
                    // Header rows never enter Devices, so only real contacts are compared. For
                    // example, Devices with ids [g1, n1, u1] against dbList [g1, u1, u2] puts n1
                    // into ids for deletion.
                    for (int index = 0; index < Devices.Count; index++)
                    {
                        bool isFind = false;
                        foreach (VellaLix.Service.Types.DBEnterpriseContactInfo contactInfo in dbList)
                        {
                            if (contactInfo.id == Devices[index].Info.Id)
                            {
                                isFind = true;
                                break;
                            }
                        }

                        if (!isFind)
                        {
                            ids.Add(Devices[index].Info.Id);
                        }
                    }

                    if (ids.Count > 0)
                    {
                        VellaLix.Service.NemoServiceFactory.getNemoService().dbDeleteEntContactInfoWithIds(ids);
                    }
                    VellaLix.Service.NemoServiceFactory.getNemoService().dbUpdateEntContactInfoWitchList(dbList);
                }
            }
            // The first-download flag clears on every path. After that, an empty contact list
            // reports status 2 instead of 0.
            mFirstDownLoadContact = false;
            return true;
        }

        /// <summary>
        /// Maps a display name to its section key by comparing the whole string against one
        /// boundary character per letter. String.CompareTo uses the current culture's ordering, so
        /// the bucket a name lands in depends on that culture. Names sorting before the first
        /// boundary are bucketed by their uppercased first character, with digits under "#". Names
        /// past the last boundary also go to "#".
        /// </summary>
        private string getFirstC(string str)
        {
            // An empty name is put under "#". A null name throws on CompareTo.
            if (str.CompareTo("啊") < 0)
            {
                if (str.Length == 0)
                {
                    return "#";
                }
                // Only the first UTF-16 unit is used. Where the name sorts before the first
                // boundary, "eve" yields "E", "7up" yields "#", and a leading symbol such as "!"
                // becomes its own section key.
                string s = str.Substring(0, 1).ToUpper();
                if (Char.IsNumber(s, 0))
                {
                    return "#";
                }
                else
                {
                    return s;
                }
            }//a
            else if (str.CompareTo("芭") < 0)
            {
                return "A";
            }//ba
            else if (str.CompareTo("擦") < 0)
            {
                return "B";
            }//ca
            else if (str.CompareTo("搭") < 0)
            {
                return "C";
            }//da
            else if (str.CompareTo("蛾") < 0)
            {
                return "D";
            }//e
            else if (str.CompareTo("发") < 0)
            {
                return "E";
            }//fa
            else if (str.CompareTo("噶") < 0)
            {
                return "F";
            }//ga
            else if (str.CompareTo("哈") < 0)
            {
                return "G";
            }//ha
            else if (str.CompareTo("击") < 0)
            {
                // There is no "I" bucket, and the same holds for "U" and "V". Names sorting
                // between the H and J bounds all count as "H".
                return "H";
            }//chai
            else if (str.CompareTo("喀") < 0)
            {
                return "J";
            }//ka
            else if (str.CompareTo("垃") < 0)
            {
                return "K";
            }//la
            else if (str.CompareTo("妈") < 0)
            {
                return "L";
            }//ma
            else if (str.CompareTo("拿") < 0)
            {
                return "M";
            }//na
            else if (str.CompareTo("哦") < 0)
            {
                return "N";
            }//o
            else if (str.CompareTo("啪") < 0)
            {
                return "O";
            }//pa
            else if (str.CompareTo("期") < 0)
            {
                return "P";
            }//qi
            else if (str.CompareTo("然") < 0)
            {
                return "Q";
            }//ran
            else if (str.CompareTo("撒") < 0)
            {
                return "R";
            }//sa
            else if (str.CompareTo("塌") < 0)
            {
                return "S";
            }//ta
            else if (str.CompareTo("挖") < 0)
            {
                return "T";
            }//wa
            else if (str.CompareTo("昔") < 0)
            {
                return "W";
            }//xi
            else if (str.CompareTo("压") < 0)
            {
                return "X";
            }//ya
            else if (str.CompareTo("匝") < 0)
            {
                return "Y";
            }//za 
            else if (str.CompareTo("座") <= 0)
            {
                return "Z";
            }
            else
            {
                return "#";
            }
        }

        /// <summary>
        /// The count includes header rows, so it matches the indexes that updateGroupShowList and
        /// makeCall accept.
        /// </summary>
        public int getDevices4DisplayLen()
        {
            return Devices4Display.Count;
        }

        /// <summary>
        /// Shows only the members of the group at the given display index, under letter headers.
        /// Out-of-range indexes, rows that are not groups, and groups with no loaded member ids
        /// leave the display unchanged. Choosing a group also sets SeletedGroupName, which turns
        /// SeletedGroup on.
        /// </summary>
        public void updateGroupShowList(int index)
        {
            if (index >= 0 && index < Devices4Display.Count)
            {
                DeviceDetail tempDev = Devices4Display.ElementAt(index);
                if (tempDev.Info.Type == EDeviceType.EDTGroup && mGroupUserIds.ContainsKey(tempDev.Info.Id))
                {
                    SeletedGroupName = tempDev.Info.DisplayName;
                    List<DeviceDetail> showDev = new List<DeviceDetail>();
                    // Members are kept in member-list order, and ids with no matching entry in
                    // Devices are skipped without notice. A member can only be shown once Devices
                    // has been loaded.
                    foreach(string id in mGroupUserIds[tempDev.Info.Id])
                    {
                        foreach(DeviceDetail dev in Devices)
                        {
                            if(dev.Info.Id == id)
                            {
                                showDev.Add(dev);
                                break;
                            }
                        }
                    }

                    // SortedDictionary orders the headers by ordinal key. "#" would sort before
                    // the letters, so it is skipped here and added at the end.
                    SortedDictionary<string, List<DeviceDetail>> tempList = new SortedDictionary<string, List<DeviceDetail>>();
                    foreach(DeviceDetail dev in showDev)
                    {
                        // Members are bucketed with the same getFirstC rules as users, so devices
                        // belonging to the group also appear under letter headers here.
                        string s = getFirstC(dev.Info.DisplayName);
                        if (tempList.ContainsKey(s) && tempList[s] != null)
                        {
                            List<DeviceDetail> tempDevice = tempList[s];
                            tempDevice.Add(dev);
                        }
                        else
                        {
                            List<DeviceDetail> tempDevice = new List<DeviceDetail>();
                            tempDevice.Add(dev);
                            tempList.Add(s, tempDevice);
                        }
                    }

                    // The group's members replace the whole display list, so the group header and
                    // the other sections disappear until a full rebuild.
                    Devices4Display.Clear();
                    foreach (KeyValuePair<string, List<DeviceDetail>> item in tempList)
                    {
                        if (item.Key != "#")
                        {
                            // Header rows carry an empty id, the section key as display name and
                            // the EDTUnknown type, with ListTitle set to mark them.
                            DeviceInfo a = new DeviceInfo("", item.Key, "", "", EDeviceType.EDTUnknown);
                            DeviceDetail b = new DeviceDetail(a);
                            b.ListTitle = true;
                            Devices4Display.Add(b);

                            foreach (DeviceDetail item2 in item.Value)
                            {
                                Devices4Display.Add(item2);
                            }
                        }
                    }

                    //put item "#"
                    if (tempList.ContainsKey("#"))
                    {
                        List<DeviceDetail> te = tempList["#"];
                        DeviceInfo a = new DeviceInfo("", "#", "", "", EDeviceType.EDTUnknown);
                        DeviceDetail b = new DeviceDetail(a);
                        b.ListTitle = true;
                        Devices4Display.Add(b);

                        foreach (DeviceDetail item2 in te)
                        {
                            Devices4Display.Add(item2);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds Devices, Devices4Display and mGroupUserIds from the database in a fixed order:
        /// the group section, then the device section, then user sections by letter with "#" last.
        /// Each group's stored member ids are loaded here, and devices with a portrait URL request
        /// their image. GetContactListSta stays 0 during the rebuild and gets its final value at
        /// the end.
        /// </summary>
        public void getContactFromDatabase()
        {
            Devices.Clear();
            Devices4Display.Clear();
            mGroupUserIds.Clear();
            SeletedGroupName = string.Empty;
            GetContactListSta = 0;
            // The pending-portrait counter is reset because the image requests below start
            // counting again. deviceBitmapDownloadCompleted rebuilds the display once the counter
            // reaches zero.
            FenmeVex.Model.PortraitMgr.getInstance().mDownloadCnt = 0;
            // The positions matter, because the code below refers to typeArray[0] for groups
            // through typeArray[5] for tvbox.
            string[] typeArray = { "group", "nemo", "user", "h323", "bruce", "tvbox"};
            Dictionary<string, List<VellaLix.Service.Types.DBEnterpriseContactInfo>> dictionaryList = VellaLix.Service.NemoServiceFactory.getNemoService().dbGetEntContactInfoWithTypes(typeArray);
            // With nothing stored the lists stay cleared, so the status below can only be 0 or 2.
            if (dictionaryList == null || dictionaryList.Count == 0)
            {
                // GetContactListSta is 1 when there are contacts, 0 while the first download is
                // still pending, and 2 when the list is known to be empty.
                GetContactListSta = Devices.Count > 0 ? 1 : mFirstDownLoadContact ? 0 : 2;
                return;
            }

            List<VellaLix.Service.Types.DBEnterpriseContactInfo> arrayList = null;

            if (dictionaryList.ContainsKey(typeArray[0]) && dictionaryList[typeArray[0]] != null)
            {
                arrayList = dictionaryList[typeArray[0]];
                // The group header is added only when at least one group row exists.
                if (arrayList.Count > 0)
                {
                    DeviceInfo a = new DeviceInfo("", mGroup, "", "", EDeviceType.EDTUnknown);
                    DeviceDetail b = new DeviceDetail(a);
                    b.ListTitle = true;
                    Devices4Display.Add(b);
                }

                foreach (VellaLix.Service.Types.DBEnterpriseContactInfo info in arrayList)
                {
                    // Formatting with "{0}" turns a null id into an empty string. Group rows get
                    // no Image and no NoCallFunction value.
                    DeviceInfo deviceInfo = new DeviceInfo(string.Format("{0}", info.id), info.name, info.number, "", EDeviceType.EDTGroup);
                    DeviceDetail deviceDetail = new DeviceDetail(deviceInfo);
                    Devices.Add(deviceDetail);
                    Devices4Display.Add(deviceDetail);
                    // Dictionary.Add throws if the database returns the same group id twice.
                    mGroupUserIds.Add(info.id, VellaLix.Service.NemoServiceFactory.getNemoService().dbGetEntGroupConInfo(info.id));
                }
            }
            // The h323, bruce and tvbox lists are merged only when a "nemo" list exists. Without
            // any nemo rows, those device types are not loaded at all.
            if (dictionaryList.ContainsKey(typeArray[1]) && dictionaryList[typeArray[1]] != null) // nemo
            {
                arrayList = dictionaryList[typeArray[1]];
                if (dictionaryList.ContainsKey(typeArray[3]) && dictionaryList[typeArray[3]] != null) // h323
                {
                    // Concat followed by ToList makes a new list each time, so the list held in
                    // dictionaryList is not modified.
                    arrayList = arrayList.Concat(dictionaryList[typeArray[3]]).ToList();
                }
                if (dictionaryList.ContainsKey(typeArray[4]) && dictionaryList[typeArray[4]] != null) // bruce
                {
                    arrayList = arrayList.Concat(dictionaryList[typeArray[4]]).ToList();
                }
                if (dictionaryList.ContainsKey(typeArray[5]) && dictionaryList[typeArray[5]] != null) // tvbox
                {
                    arrayList = arrayList.Concat(dictionaryList[typeArray[5]]).ToList();
                }

                if (arrayList.Count > 0)
                {
                    DeviceInfo a = new DeviceInfo("", mNemo, "", "", EDeviceType.EDTUnknown);
                    DeviceDetail b = new DeviceDetail(a);
                    b.ListTitle = true;
                    Devices4Display.Add(b);
                }
                foreach (VellaLix.Service.Types.DBEnterpriseContactInfo info in arrayList)
                {
                    DeviceInfo deviceInfo = null;
                    // The stored type string selects the enum. Anything other than h323, bruce or
                    // tvbox becomes EDTNemo.
                    if (info.deviceType == typeArray[3])
                    {
                        deviceInfo = new DeviceInfo(string.Format("{0}", info.id), info.name, info.number, info.url, EDeviceType.EDTH323);
                    }
                    else if (info.deviceType == typeArray[4])
                    {
                        deviceInfo = new DeviceInfo(string.Format("{0}", info.id), info.name, info.number, info.url, EDeviceType.EDTBRUCE);
                    }
                    else if (info.deviceType == typeArray[5])
                    {
                        deviceInfo = new DeviceInfo(string.Format("{0}", info.id), info.name, info.number, info.url, EDeviceType.EDTTVBOX);
                    }
                    else
                    {
                        deviceInfo = new DeviceInfo(string.Format("{0}", info.id), info.name, info.number, info.url, EDeviceType.EDTNemo);
                    }
                    DeviceDetail deviceDetail = new DeviceDetail(deviceInfo);
                    if (deviceInfo.PortrailUrl.Length > 0)
                    {
                        deviceDetail.Image = FenmeVex.Model.PortraitMgr.getInstance().getPortait(deviceInfo.PortrailUrl, onDeviceBitmapDownloadCompleted);
                        // A portrait equal to the default image is stored as null, so the view can
                        // show its own placeholder.
                        if (FenmeVex.Model.PortraitMgr.getInstance().isDefaultUserImage(deviceDetail.Image))
                        {
                            deviceDetail.Image = null;
                        }
                    }
                    else
                    {
                        deviceDetail.Image = null;
                    }
                    deviceDetail.NoCallFunction = mNoCallFunction;
                    Devices.Add(deviceDetail);
                    Devices4Display.Add(deviceDetail);
                }
            }

            if (dictionaryList.ContainsKey(typeArray[2]) && dictionaryList[typeArray[2]] != null)
            {
                arrayList = dictionaryList[typeArray[2]];
                SortedDictionary<string, List<VellaLix.Service.Types.DBEnterpriseContactInfo>> splitList = new SortedDictionary<string, List<VellaLix.Service.Types.DBEnterpriseContactInfo>>();
                foreach (VellaLix.Service.Types.DBEnterpriseContactInfo info in arrayList)
                {
                    string s = getFirstC(info.name);
                    if (splitList.ContainsKey(s) && splitList[s] != null)
                    {
                        List<VellaLix.Service.Types.DBEnterpriseContactInfo> temp = splitList[s];
                        temp.Add(info);
                    }
                    else
                    {
                        List<VellaLix.Service.Types.DBEnterpriseContactInfo> temp = new List<VellaLix.Service.Types.DBEnterpriseContactInfo>();
                        temp.Add(info);
                        splitList.Add(s, temp);
                    }
                }

                foreach (KeyValuePair<string, List<VellaLix.Service.Types.DBEnterpriseContactInfo>> item in splitList)
                {
                    if (item.Key != "#")
                    {
                        DeviceInfo a = new DeviceInfo("", item.Key, "", "", EDeviceType.EDTUnknown);
                        DeviceDetail b = new DeviceDetail(a);
                        b.ListTitle = true;
                        Devices4Display.Add(b);

                        foreach (VellaLix.Service.Types.DBEnterpriseContactInfo info in item.Value)
                        {
                            // User rows are typed EDTUnknown. makeCall and
                            // updateDisplayFromDevices rely on this type to recognise a person.
                            a = new DeviceInfo(string.Format("{0}", info.id), info.name, info.number, info.url, EDeviceType.EDTUnknown);
                            b = new DeviceDetail(a);
                            b.NoCallFunction = mNoCallFunction;
                            Devices.Add(b);
                            Devices4Display.Add(b);
                        }
                    }
                }

                //put item "#"
                if (splitList.ContainsKey("#"))
                {
                    List<VellaLix.Service.Types.DBEnterpriseContactInfo> te = splitList["#"];
                    DeviceInfo a = new DeviceInfo("", "#", "", "", EDeviceType.EDTUnknown);
                    DeviceDetail b = new DeviceDetail(a);
                    b.ListTitle = true;
                    Devices4Display.Add(b);

                    foreach (VellaLix.Service.Types.DBEnterpriseContactInfo info in te)
                    {
                        a = new DeviceInfo(string.Format("{0}", info.id), info.name, info.number, info.url, EDeviceType.EDTUnknown);
                        b = new DeviceDetail(a);
                        b.NoCallFunction = mNoCallFunction;
                        Devices.Add(b);
                        Devices4Display.Add(b);
                    }
                }
            }

            // An active search replaces the sectioned list just built with the filtered list.
            if (SearchString != null && SearchString.Length > 0)
            {
                generateMatchList();
            }
            GetContactListSta = Devices.Count > 0 ? 1 : mFirstDownLoadContact ? 0 : 2;

        }
        /// <summary>
        /// Replaces every contact of one type with the given list. The type comes from the first
        /// entry only: entries of another type are still appended, but only contacts of the first
        /// entry's type are removed. Ids of that type missing from the new list are deleted from
        /// the database, then the display is rebuilt. An empty list does nothing, so it cannot
        /// clear a type.
        /// </summary>
        private void onDeviceListChanged(List<DeviceInfo> list)
        {
            if (list.Count > 0)
            {
                EDeviceType type = list.ElementAt(0).Type;

                List<string> deleteIds = new List<string>();
                for (int index = 0; index < Devices.Count; index++)
                {
                    bool isFind = false;
                    //remove each item.
                    if (type == Devices[index].Info.Type)
                    {
                        foreach (DeviceInfo info in list)
                        {
                            if (info.Id == Devices[index].Info.Id)
                            {
                                isFind = true;
                                break;
                            }
                        }

                        if (!isFind)
                        {
                            deleteIds.Add(Devices[index].Info.Id);
                        }
                    }
                }

                if (deleteIds.Count > 0)
                {
                    VellaLix.Service.NemoServiceFactory.getNemoService().dbDeleteEntContactInfoWithIds(deleteIds);
                }
                
                // The loop walks backwards so that RemoveAt does not shift indexes it has yet to
                // visit.
                for (int index = Devices.Count - 1; index >= 0; index--)
                {
                    //remove each item.
                    if (Devices.ElementAt(index).Info.Type == type)
                    {
                        Devices.RemoveAt(index);
                    }
                }

                foreach (DeviceInfo info in list)
                {
                    DeviceDetail d = new DeviceDetail(info);
                        if (d.Info.PortrailUrl.Length > 0)
                        {
                            // Unlike getContactFromDatabase, a portrait equal to the default image
                            // is kept here rather than replaced with null.
                            d.Image = FenmeVex.Model.PortraitMgr.getInstance().getPortait(d.Info.PortrailUrl, onDeviceBitmapDownloadCompleted);
                        }
                        d.NoCallFunction = mNoCallFunction;
                        Devices.Add(d);
                }

                updateDisplayFromDevices();
            }
        }

        /// <summary>
        /// Rebuilds Devices4Display from Devices without touching the database. With an active
        /// search it only filters again. Otherwise it emits the group section, the device section,
        /// the user letter sections in key order and finally "#". Rows of any type other than
        /// group, the four device types and EDTUnknown are left out.
        /// </summary>
        public void updateDisplayFromDevices()
        {
            GetContactListSta = 0;
            if (SearchString != null && SearchString.Length > 0)
            {
                generateMatchList();
                GetContactListSta = Devices.Count > 0 ? 1 : mFirstDownLoadContact ? 0 : 2;
                return;
            }
            Dictionary<string,List<DeviceDetail>> splitArray = new Dictionary<string, List<DeviceDetail>>();
            SortedDictionary<string,List<DeviceDetail>> splitList = new SortedDictionary<string,List<DeviceDetail>>();
            List<DeviceDetail> noNameItem = new List<DeviceDetail>();
            Devices4Display.Clear();            
            for (int index = 0; index < Devices.Count; index++)
            {
                // Each display row is a new DeviceDetail that shares its Info and Image. Changes
                // to a display row's own properties do not reach Devices.
                DeviceDetail detail = new DeviceDetail(Devices.ElementAt(index).Info);
                detail.Image = Devices.ElementAt(index).Image;
                detail.NoCallFunction = mNoCallFunction;
                if (detail.Info.Type == EDeviceType.EDTGroup)
                {
                    // A section's header is added as its first item the first time a row of that
                    // kind appears, so sections with no rows get no header.
                    if (!splitArray.ContainsKey(mGroup))
                    {
                        splitArray[mGroup] = new List<DeviceDetail>();
                        DeviceInfo a = new DeviceInfo("", mGroup, "", "", EDeviceType.EDTUnknown);
                        DeviceDetail b = new DeviceDetail(a);
                        b.ListTitle = true;
                        splitArray[mGroup].Add(b);
                    }
                    splitArray[mGroup].Add(detail);
                }
                else if (detail.Info.Type == EDeviceType.EDTH323 || detail.Info.Type == EDeviceType.EDTBRUCE || detail.Info.Type == EDeviceType.EDTTVBOX || detail.Info.Type == EDeviceType.EDTNemo)
                {
                    if (!splitArray.ContainsKey(mNemo))
                    {
                        splitArray[mNemo] = new List<DeviceDetail>();
                        DeviceInfo a = new DeviceInfo("", mNemo, "", "", EDeviceType.EDTUnknown);
                        DeviceDetail b = new DeviceDetail(a);
                        b.ListTitle = true;
                        splitArray[mNemo].Add(b);
                    }
                    splitArray[mNemo].Add(detail);
                }
                else if (detail.Info.Type == EDeviceType.EDTUnknown)// user before
                {
                    string s = getFirstC(detail.Info.DisplayName);
                    // Names under "#" are kept apart from splitList so they can be appended after
                    // every letter section.
                    if (s == "#")
                    {
                        if (noNameItem.Count == 0)
                        {                           
                            DeviceInfo a = new DeviceInfo("", s, "", "", EDeviceType.EDTUnknown);
                            DeviceDetail b = new DeviceDetail(a);
                            b.ListTitle = true;
                            noNameItem.Add(b);
                        }
                        noNameItem.Add(detail);
                    }
                    else if (splitList.ContainsKey(s) && splitList[s] != null)
                    {
                        List<DeviceDetail> temp = splitList[s];
                        temp.Add(detail);
                    }
                    else
                    {
                        List<DeviceDetail> temp = new List<DeviceDetail>();
                        DeviceInfo a = new DeviceInfo("", s, "", "", EDeviceType.EDTUnknown);
                        DeviceDetail b = new DeviceDetail(a);
                        b.ListTitle = true;
                        temp.Add(b);
                        temp.Add(detail);
                        splitList.Add(s, temp);
                    }
                }
            }

            if (splitArray.ContainsKey(mGroup))
            {
                foreach (DeviceDetail detail in splitArray[mGroup])
                {
                    Devices4Display.Add(detail);
                }
            }

            if (splitArray.ContainsKey(mNemo))
            {
                foreach (DeviceDetail detail in splitArray[mNemo])
                {
                    Devices4Display.Add(detail);
                }
            }

            foreach (KeyValuePair<string, List<DeviceDetail>> item in splitList)
            {
                foreach (DeviceDetail detail in item.Value)
                {
                    Devices4Display.Add(detail);
                }
            }

            //put item "#"
            if (noNameItem.Count > 0)
            {
                foreach (DeviceDetail detail in noNameItem)
                {
                    Devices4Display.Add(detail);
                }
            }

            GetContactListSta = Devices.Count > 0 ? 1 : mFirstDownLoadContact ? 0 : 2;
        }
        /// <summary>
        /// Runs on the UI thread. The scan starts at the end and stops at the first match, so only
        /// the last Devices entry with this URL gets the new image.
        /// </summary>
        private void deviceBitmapDownloadCompleted(string url, string localFileName)
        {
            if (url != null)
            {
                for (int j = Devices.Count - 1; j >= 0; j--)
                {
                    DeviceDetail a = Devices.ElementAt(j);
                    if (url.Equals(a.Info.PortrailUrl))// update portrait
                    {
                        log.Info("update device portrait " + url);
                        // Rows in Devices4Display built by updateDisplayFromDevices are separate
                        // objects, so they show the new image only after the rebuild below.
                        a.Image = decodeImage(localFileName);
                        // The item is removed and put back at the same index so that the
                        // collection raises change notifications for the new Image.
                        Devices.RemoveAt(j);
                        Devices.Insert(j, a);
                        break;
                    }
                }
                // The counter drops once per completed download, even when no device matches. The
                // display is rebuilt only when it reaches zero or below, so intermediate downloads
                // do not each redraw the list.
                FenmeVex.Model.PortraitMgr.getInstance().mDownloadCnt -= 1;
                if (FenmeVex.Model.PortraitMgr.getInstance().mDownloadCnt <= 0)
                {
                    updateDisplayFromDevices();
                }
            }
        }
        /// <summary>
        /// Queues the work on the UI dispatcher without waiting, because it changes Devices and the
        /// display list; the download callback returns at once.
        /// </summary>
        private void onDeviceBitmapDownloadCompleted(string url, string localFileName)
        {
            AppUIState.getIntance().AppDispatcher.BeginInvoke(new Action(()=>
            {
                deviceBitmapDownloadCompleted(url, localFileName);
            }));
        }
        /// <summary>
        /// Copies the signed-in user's profile into the view model, and a null profile is ignored.
        /// UserDisplayName and UserNumber skip null values, so a null displayName keeps the old
        /// name.
        /// </summary>
        public void onUserProfileChanged(VellaLix.Module.RestAPI.UserProfile userProfile)
        {
            if (userProfile != null)
            {
                UserDisplayName = userProfile.displayName;
                string temp = userProfile.cellPhone ?? string.Empty;
                mCellPhoneNumber = userProfile.cellPhone ?? string.Empty;
                mUserID = userProfile.id.ToString();
                // Everything up to and including the first '-' is dropped from the number. For
                // example "86-13800000000" becomes "13800000000". A null cellPhone counts as empty.
                int index = temp.IndexOf('-');
                if (-1 != index)
                {
                    temp = temp.Substring(index + 1);
                }
                UserNumber = temp;
                mRoundPicture = userProfile.profilePicture;
            }
        }

        /// <summary>
        /// Decodes the user's own portrait and sets RoundImage on the UI thread. Invoke waits until
        /// the image has been applied.
        /// </summary>
        private void onUserIamgeDownloadCompleted(string url, string localFileName)
        {
            AppUIState.getIntance().AppDispatcher.Invoke(() => { RoundImage = decodeImage(localFileName); });
        }

        /// <summary>
        /// A new non-empty value filters the display at once. Assigning the current value again
        /// does nothing, so no rebuild happens.
        /// </summary>
        public string SearchString
        {
            get
            {
                return searchNumber;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                else
                {
                    // Values longer than 20 characters are ignored without notice, and the bound
                    // property keeps its old text.
                    if (value.Length > 20)
                    {
                        return;
                    }
                        if (!searchNumber.Equals(value))
                        {
                            searchNumber = value;
                            RaisePropertyChanged("SearchString");
                            // An empty string restores the full sectioned view.
                            if (SearchString != null && SearchString.Length > 0)
                            {
                                generateMatchList();
                            }
                            else
                            {
                                // back to the all view
                                updateDisplayFromDevices();
                            }
                        }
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
                if (value != mNumberValidate)
                {
                    mNumberValidate = value;
                    RaisePropertyChanged("NumberValidate");
                }
            }
        }
        /// <summary>
        /// Starts true, and reset sets it back to true. Each change is logged.
        /// </summary>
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
        /// Change notifications are raised only when the value differs, so the 0 set at the start
        /// of a rebuild notifies only if the previous status was not already 0.
        /// </summary>
        public int GetContactListSta
        {
            get { return mGetContactListSta; }
            set
            {
                if(value != mGetContactListSta)
                {
                    mGetContactListSta = value;
                    RaisePropertyChanged("GetContactListSta");
                }
            }
        }

        // update the match list based on the search string
        private void generateMatchList()
        {
            // Matching rows are the Devices objects themselves, not copies, and no headers are
            // added, so the order follows Devices. For example, the search "li" matches a display
            // name "Li Wei" as well as any number containing "li".
            Devices4Display.Clear();
            // Only display names are lower-cased. Numbers are matched as they are, so a letter
            // typed in upper case can never match a number.
            String filterString = SearchString.ToLower();
            foreach (DeviceDetail device in devices)
            {
                string tempDisplayName = device.Info.DisplayName.ToLower();
                if (device.Info.Number.Contains(filterString) || tempDisplayName.Contains(filterString))
                {
                    Devices4Display.Add(device);
                }
            }
        }
        /// <summary>
        /// Handles the answer to makeCall's number lookup. A null response, or a number type other
        /// than CONFERENCE or NEMO, sets the failure state, which starts the reset timer. For those
        /// two types a meeting-only dial leaves CallState unchanged; any other dial moves it to
        /// CallStateOutCalling, except that a NEMO answer without a number counts as a failure.
        /// </summary>
        public void onCallUrlInfo(VellaLix.Module.RestAPI.CallUrlInfoResponse info, UIDialType dialType, VellaLix.Module.RestAPI.RestAPIResults err)
        {
            if (info == null)
            {
                log.Error("onCallUrlInfo info is null, err: " + err);
                CallState = UserCallState.CAllStateFailToGetUrl;
                return;
            }

            if (info.numberType != null && ("CONFERENCE".Equals(info.numberType) || "NEMO".Equals(info.numberType)))
            {
                
                if (dialType != UIDialType.MeetingOnly)
                {
                    // for NEMO, we need the get the real number
                    string calledParty = info.callUrl.Substring(0, info.callUrl.IndexOf('@'));
                    if ("NEMO".Equals(info.numberType))
                    {
                        calledParty = info.number;
                        if (calledParty == null)
                        {
                            CallState = UserCallState.CAllStateFailToGetUrl;
                            log.Warn("onCallUrlInfo no number found with nemo");
                            return;
                        }                        
                    }
                    
                    CallState = UserCallState.CallStateOutCalling;
                }
            }
            else
            {
                log.Error("onCallUrlInfo numberType: "+info.numberType + " is error");
                CallState = UserCallState.CAllStateFailToGetUrl;
            }
        }

        public void makeCall(int index) 
        {
            // This throws if index is out of range. Header rows have an empty Info, so calling a
            // header sends an empty number.
            DeviceInfo info = Devices4Display.ElementAt(index).Info.Clone();
            if (EDeviceType.EDTUnknown == info.Type)
            {
                // Users (EDTUnknown) are dialled as cloud meeting rooms by prefixing "9" to their
                // number. Info is cloned so that the listed contact keeps its original number.
                info.Number = "9" + info.Number;               
                // For example, a user number "12345" is looked up as "912345".
                info.Type = EDeviceType.EDTCloudMeetingRoom;
            }
            // The cloned info is published as the selected device before the lookup, so anything
            // reading SelectedDevice sees the prefixed number and the cloud meeting room type.
            AppUIState.getIntance().SelectedDevice = info;
            // The number is URL-encoded as GB2312 before the lookup. The result arrives later
            // through onCallUrlInfo.
            string numberCode = System.Web.HttpUtility.UrlEncode(info.Number, System.Text.Encoding.GetEncoding("GB2312"));
            // Every call started from this list is marked as an audio-video call rather than a
            // scheduled meeting.
            AppUIState.getIntance().IsScheduledMeeetingControl = false;
            AppUIState.getIntance().CallType = UIDialType.AudioVideo;
            VellaLix.Service.NemoServiceFactory.getNemoService().restGetCallUrlInfo(numberCode);
        }

        /// <summary>
        /// Asks the server to log out the stored cell phone number, then clears the local state
        /// whether or not a number was known.
        /// </summary>
        public void logout()
        {
            if (!mCellPhoneNumber.Equals(string.Empty))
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

        /// <summary>
        /// Creates a one-shot timer only when none exists. With AutoReset false, Elapsed fires
        /// once, FAILURE_CLEAN_INTERVAL milliseconds after the start.
        /// </summary>
        private void startFailureStartTimer()
        {
            if (failureCleanTimer == null)
            {
                failureCleanTimer = new Timer();
                failureCleanTimer.Elapsed += new ElapsedEventHandler(OnTimedFailureCleanEvent);
                failureCleanTimer.Interval = FAILURE_CLEAN_INTERVAL;
                failureCleanTimer.AutoReset = false;
                failureCleanTimer.Enabled = true;
                failureCleanTimer.Start();
            }         
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread when no SynchronizingObject
        /// is set. Setting CallState here also stops and disposes this timer through the CallState
        /// setter.
        /// </summary>
        private void OnTimedFailureCleanEvent(Object source, ElapsedEventArgs e)
        {
            CallState = UserCallState.CallStateInit;
        }
        /// <summary>
        /// Setting the field to null lets the next failure create a fresh timer.
        /// </summary>
        private void stopFailureStartTimer()
        {
            if (failureCleanTimer != null)
            {
                failureCleanTimer.Stop();
                failureCleanTimer.Close();
                failureCleanTimer = null;
            }
        }
        /// <summary>
        /// Puts the view model back in its signed-out state: lists, group ids and call records are
        /// emptied, and the user number and portrait go back to their defaults. The database is not
        /// cleared, and mFirstDownLoadContact, mUserID and UserDisplayName keep their values.
        /// </summary>
        private void reset()
        {
            GetContactListSta = 0;
            Devices.Clear();
            Devices4Display.Clear();
            mGroupUserIds.Clear();
            callRecord.Clear();
            // CurrentRecord ignores null, so the previous record is kept. SearchString also only
            // changes when it differs, and clearing it triggers a rebuild.
            CurrentRecord = null;
            SearchString = string.Empty;
            // When the state actually changes, this also stops any pending failure timer through
            // the CallState setter.
            CallState = UserCallState.CallStateInit;
            ServerConnected = true;
            mCellPhoneNumber = string.Empty;
            UserNumber = string.Empty;
            mRoundPicture = string.Empty;
            RoundImage = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
        }
    }
}
