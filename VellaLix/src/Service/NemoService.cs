/*
 * Work splits into two kinds of calls: REST requests, which runRest hands to the thread pool so
 * the caller returns at once, and storage calls, which run on the caller's thread and either
 * return their value or pass it straight to the observer. Every REST outcome reaches the observer
 * given to the constructor from a pool thread. No order is kept between two queued requests. All
 * requests share one RestAPI instance, so the login data that restLogin reads after a successful
 * login is the same data restGetEnterpriseContacts reads later. Login ends by connecting the
 * access channel, and logout closes that channel before its request is queued.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using log4net;
using VellaLix.Module.RestAPI;
using VellaLix.Service.Types;
using VellaLix.Utils.Common;

namespace VellaLix.Service
{
    /// <summary>
    /// The service the program talks to: REST calls (run off the caller's thread, results to the
    /// observer), local storage, the RTC SDK, the access server's channel and content sharing.
    /// </summary>
    public partial class NemoService
    {
        /// <summary>
        /// Logger named after the class's short name.
        /// </summary>
        static ILog log = LogManager.GetLogger(typeof(NemoService).Name);

        /// <summary>
        /// A local clock further than this from the server's is reported.
        /// </summary>
        private const long MaxClockDifferenceMs = 5 * 60 * 1000;

        /// <summary>
        /// Called from thread-pool threads for every REST result and from the caller's thread for
        /// storage lists, so its handlers must not assume any particular thread.
        /// </summary>
        private readonly INemoServiceObserver mObserver;
        /// <summary>
        /// Root folder: storage lives in its db subfolder, and restUploadLog reads files from its
        /// log subfolder.
        /// </summary>
        private readonly string mAppDataPath;
        /// <summary>
        /// One instance for the service's whole life, used by every queued request, possibly from
        /// several threads at once.
        /// </summary>
        private readonly RestAPI mRestApi = new RestAPI();
        private readonly LocalStorage mStorage;
        private readonly AccessChannel mAccessChannel;

        public NemoService(INemoServiceObserver observer, string appDataPath, bool debugMode, WinDeviceType deviceType)
        {
            mObserver = observer;
            mAppDataPath = appDataPath;
            mStorage = new LocalStorage(Path.Combine(appDataPath, "db"));
            mAccessChannel = new AccessChannel(observer);
            // initMedia runs last, once every field above has been assigned.
            initMedia();
        }

        /// <summary>
        /// Queues the call and returns at once. An exception is caught and logged under the given
        /// name, so a call that throws before notifying the observer produces no callback at all.
        /// </summary>
        private void runRest(string name, Action call)
        {
            Task.Run(() =>
            {
                try
                {
                    call();
                }
                catch (Exception e)
                {
                    log.Error(name + " failed: " + e);
                }
            });
        }

        #region REST
        public void setWebProxy(string host, int port)
        {
            mRestApi.setWebProxy(host, port);
        }

        public void restLogin(string account, string password)
        {
            runRest("restLogin", () =>
            {
                RestAPIResults result = mRestApi.login(account, password, VersionUtil.getSoftwareVersion());
                mObserver.onRestLoginResult(result);
                // On a failed login only onRestLoginResult fires: nothing else is fetched and the
                // access channel stays unconnected.
                if (result != RestAPIResults.Success)
                {
                    return;
                }
                LoginResponse login = mRestApi.loginData;
                mObserver.onRestUserProfileChanged(login.userProfile, login.isEnterprise, login.userProfile.displayName);
                // From here on, each fetch runs whatever the previous one returned. A null
                // provision or list is replaced by an empty one, so the observer always gets an
                // object together with the result code.
                ServerProvisionResponse provision = mRestApi.getServerProvision(out result);
                mObserver.onRestServerProvisionChanged(provision ?? new ServerProvisionResponse(), result);
                Html5Urls urls = mRestApi.getHtml5Urls(out result);
                // Unlike the other fetches, the HTML5 URLs reach the observer only on success.
                if (result == RestAPIResults.Success)
                {
                    mObserver.onRestHtml5UrlChanged(urls);
                }
                List<CloudMeetingRoom> rooms = mRestApi.getCloudMeetingRooms(out result);
                mObserver.onRestCloudMeetingListChanged(rooms ?? new List<CloudMeetingRoom>(), result);
                List<UserDevice> devices = mRestApi.getUserDevices(out result);
                mObserver.onRestUserDeviceListChanged(devices ?? new List<UserDevice>(), result);
                // Connecting comes last, so an exception in any fetch above skips it.
                connectAccessServer(login);
            });
        }

        public void restLogout(string cellPhone)
        {
            log.Info("restLogout " + cellPhone);
            // Runs on the caller's thread, so the channel is closed before the logout request even
            // starts.
            disconnectAccessServer();
            runRest("restLogout", () => mObserver.onRestLogoutResult(mRestApi.logout()));
        }

        public void restGetCallUrlInfo(string number)
        {
            runRest("restGetCallUrlInfo", () =>
            {
                RestAPIResults result;
                CallUrlInfoResponse info = mRestApi.getCallUrlInfo(number, out result);
                mObserver.onRestCallUrlInfo(info, result);
            });
        }

        public void restValidateCalleePassword(string number, string password)
        {
            runRest("restValidateCalleePassword", () => mObserver.onRestValidatePasswordResult(mRestApi.validateCalleePassword(number, password)));
        }

        public void restGetLatestVersion()
        {
            runRest("restGetLatestVersion", () =>
            {
                RestAPIResults result;
                VersionResponse version = mRestApi.getLatestVersion(out result);
                mObserver.onRestUpgradeEvent(version, result);
            });
        }

        public void restCheckWssTime()
        {
            runRest("restCheckWssTime", () =>
            {
                RestAPIResults result;
                long serverTime = mRestApi.getServerTime(out result);
                // Local UTC time in milliseconds since the Unix epoch.
                long localTime = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
                // A gap in either direction counts. With the limit of 300,000 ms, a difference of
                // exactly 300,000 is not reported while 300,001 is. Nothing is reported when the
                // server time could not be fetched.
                if (result == RestAPIResults.Success && Math.Abs(localTime - serverTime) > MaxClockDifferenceMs)
                {
                    // The result passed here is always Success.
                    mObserver.onRestLocalTimeError(result);
                }
            });
        }

        public void restModifyPassword(string oldPassword, string newPassword)
        {
            // The new password goes to the observer along with the result.
            runRest("restModifyPassword", () => mObserver.onRestChangedPasswordResult(newPassword, mRestApi.modifyPassword(oldPassword, newPassword)));
        }

        public void restSetDisplayName(string displayName)
        {
            // Whatever setDisplayName returns is dropped, and no observer callback follows.
            runRest("restSetDisplayName", () => mRestApi.setDisplayName(displayName));
        }

        /// <summary>
        /// Uploads the program's log files with the user's comment.
        /// </summary>
        public void restUploadLog(string comment)
        {
            runRest("restUploadLog", () =>
            {
                string logDir = Path.Combine(mAppDataPath, "log");
                // A missing log folder still leads to an upload, with an empty file list.
                string[] files = Directory.Exists(logDir) ? Directory.GetFiles(logDir) : new string[0];
                RestAPIResults result = mRestApi.uploadLog(comment, files);
                // Reports both a success flag and the raw result code as an integer.
                mObserver.onLogUploadResult(result == RestAPIResults.Success, (int)result);
            });
        }

        public void restHandsup(string meetingId)
        {
            // Like restHandsdown, this gives no observer callback.
            runRest("restHandsup", () => mRestApi.handsup(meetingId));
        }

        public void restHandsdown(string meetingId)
        {
            runRest("restHandsdown", () => mRestApi.handsdown(meetingId));
        }

        /// <summary>
        /// Asks for what changed since the contacts version stored for this user.
        /// </summary>
        public void restGetEnterpriseContacts()
        {
            runRest("restGetEnterpriseContacts", () =>
            {
                string userId = mRestApi.loginData == null ? "" : mRestApi.loginData.userProfile.id.ToString();
                RestAPIResults result;
                // Sends the stored vs for the logged-in profile id as the starting point of the
                // request.
                EntContResponse contacts = mRestApi.getEnterpriseContacts(mStorage.getContactsVersion(userId).vs, out result);
                mObserver.onRestEnterpriseContactsResult(contacts, result);
            });
        }
        #endregion

        private void connectAccessServer(LoginResponse login)
        {
            // Connects with the server URL held by RestAPI and the security key from the login
            // response.
            mAccessChannel.connect(mRestApi.getServerUrl(), login.securityKey);
        }

        private void disconnectAccessServer()
        {
            mAccessChannel.close();
        }

        #region local storage
        public string dbGetServerAddress()
        {
            return mStorage.getServerAddress();
        }

        public void dbUpdateServerAddress(string address)
        {
            mStorage.updateServerAddress(address);
        }

        public DBAppSettingsInfo dbGetAppSettings(string userId)
        {
            return mStorage.getAppSettings(userId);
        }

        public void dbUpdateAppSettings(DBAppSettingsInfo info)
        {
            mStorage.updateAppSettings(info);
        }

        /// <summary>
        /// Unlike the getters that return values, this method, dbGetLoginUser and
        /// dbGetCallRecordInfoList hand their result to the observer synchronously, before
        /// returning.
        /// </summary>
        public void dbGetLoginUserList()
        {
            mObserver.onDBGetLoginUserListResult(mStorage.getLoginUserList());
        }

        public void dbGetLoginUser(string userID)
        {
            mObserver.onDBGetLoginUserResult(mStorage.getLoginUser(userID));
        }

        public void dbUpdateLoginUser(DBLoginUserInfo info)
        {
            mStorage.updateLoginUser(info);
        }

        public void dbDeleteLoginUser(string userID)
        {
            mStorage.deleteLoginUser(userID);
        }

        public void dbClearAllLoginUser()
        {
            mStorage.clearAllLoginUser();
        }

        public void dbGetCallRecordInfoList(string userID)
        {
            mObserver.onDBGetCallRecordInfoListResult(mStorage.getCallRecordInfoList(userID));
        }

        public void dbUpdateCallRecordInfo(DBCallRecordInfo info)
        {
            mStorage.updateCallRecordInfo(info);
        }

        public void dbDeleteCallRecordInfo(string id)
        {
            mStorage.deleteCallRecordInfo(id);
        }

        public void dbUpdateContactsVersion(EnterpriseContactVersion version)
        {
            mStorage.updateContactsVersion(version);
        }

        public Dictionary<string, List<DBEnterpriseContactInfo>> dbGetEntContactInfoWithTypes(string[] types)
        {
            return mStorage.getEntContactInfoWithTypes(types);
        }

        public void dbUpdateEntContactInfoWitchList(List<DBEnterpriseContactInfo> contacts)
        {
            mStorage.updateEntContactInfoWitchList(contacts);
        }

        public void dbDeleteEntContactInfoWithIds(List<string> ids)
        {
            mStorage.deleteEntContactInfoWithIds(ids);
        }

        public void dbClearEntContactInfo()
        {
            mStorage.clearEntContactInfo();
        }

        public List<string> dbGetEntGroupConInfo(string groupId)
        {
            return mStorage.getEntGroupConInfo(groupId);
        }

        public void dbUpdateEntGroupConInfo(string groupId, List<string> members)
        {
            mStorage.updateEntGroupConInfo(groupId, members);
        }

        public void dbDeleteEntGroupConInfo(string groupId, List<string> members)
        {
            mStorage.deleteEntGroupConInfo(groupId, members);
        }

        public void dbClearAllEntGroupConInfo()
        {
            mStorage.clearAllEntGroupConInfo();
        }
        #endregion
    }
}
