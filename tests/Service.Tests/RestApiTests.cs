/*
 * Drives the RestAPI client against the local backend, whose address the constructor sets before
 * each test. The login helper opens a session for tests that need one. The tests also check how
 * each refusal maps to a RestAPIResults code and which calls work without logging in.
 */
using VellaLix.Module.RestAPI;
using Xunit;

namespace Service.Tests
{
    public class RestApiTests
    {
        /// <summary>
        /// xUnit creates a new instance per test, so each test starts with a fresh client that is
        /// not logged in. Tests run one at a time, because Backend.cs turns off parallel runs for
        /// the assembly.
        /// </summary>
        private readonly RestAPI api = new RestAPI();

        public RestApiTests()
        {
            api.setServerAddress(TestBackend.Address);
        }

        private void login()
        {
            // The assert inside the helper makes a test stop at login, before its own checks.
            Assert.Equal(RestAPIResults.Success, api.login("+86-13800000001", "123456", "1.0.0.0"));
        }

        [Fact]
        public void LoginKeepsTheProfileAndMapsEachRefusal()
        {
            // A wrong password returns EINVALIDCRED, and loginData stays null, as the next line
            // checks.
            Assert.Equal(RestAPIResults.RAIL_EINVALIDCRED, api.login("+86-13800000001", "wrong", "1.0.0.0"));
            Assert.Null(api.loginData);
            // An unknown number maps to NOTIFY_400, and the third account to ENOSERVICESETTING.
            Assert.Equal(RestAPIResults.RAIL_NOTIFY_400, api.login("+86-19999999999", "123456", "1.0.0.0"));
            Assert.Equal(RestAPIResults.RAIL_NOTIFY_ENOSERVICESETTING, api.login("+86-13800000003", "111111", "1.0.0.0"));

            login();
            Assert.Equal(1001, api.loginData.userProfile.id);
            Assert.Equal("+86-13800000001", api.loginData.userProfile.cellPhone);
            Assert.True(api.loginData.isEnterprise);
            Assert.Equal("9001", api.getCloudMeetingRooms(out RestAPIResults result)[0].meetingNumber);
            Assert.Equal(RestAPIResults.Success, result);
            // The returned control URL begins with the same server address passed to
            // setServerAddress.
            Assert.StartsWith("http://" + TestBackend.Address + "/web/meeting/control", api.getHtml5Urls(out result).meetingControlUrl);

            Assert.Equal(RestAPIResults.Success, api.logout());
            // logout clears loginData again.
            Assert.Null(api.loginData);
        }

        [Fact]
        public void CallUrlInfoForConferenceAndDeviceNumbers()
        {
            login();
            CallUrlInfoResponse room = api.getCallUrlInfo("9002", out RestAPIResults result);
            Assert.Equal(RestAPIResults.Success, result);
            // A conference number returns its call URL as the number plus "@CONFNO", with password
            // entry enabled.
            Assert.Equal(("CONFERENCE", "9002@CONFNO", true), (room.numberType, room.callUrl, room.enablePwd));

            CallUrlInfoResponse device = api.getCallUrlInfo("7001", out result);
            Assert.Equal(("NEMO", "7001", "一号会议室终端", false), (device.numberType, device.number, device.displayName, device.enablePwd));

            // An unknown number returns null and sets the result to NOTIFY_404.
            Assert.Null(api.getCallUrlInfo("1234", out result));
            Assert.Equal(RestAPIResults.RAIL_NOTIFY_404, result);
        }

        [Fact]
        public void CalleePasswordIsChecked()
        {
            login();
            Assert.Equal(RestAPIResults.Success, api.validateCalleePassword("9002", "8888"));
            Assert.Equal(RestAPIResults.RAIL_EINVALIDCRED, api.validateCalleePassword("9002", "0000"));
        }

        [Fact]
        public void LatestVersionNeedsNoLogin()
        {
            // No login() call precedes this, so the version endpoint is reached without a session.
            VersionResponse version = api.getLatestVersion(out RestAPIResults result);
            Assert.Equal(RestAPIResults.Success, result);
            Assert.Equal("1.0.0.0", version.versionName);
        }

        [Fact]
        public void EnterpriseContactsComeWhenTheStoredVersionIsOlder()
        {
            // Without a session, the call returns null with EINVALIDCRED.
            Assert.Null(api.getEnterpriseContacts(0, out RestAPIResults result));
            Assert.Equal(RestAPIResults.RAIL_EINVALIDCRED, result);

            login();
            contactProfile all = api.getEnterpriseContacts(0, out result).enterprises[0];
            // A stored version of 0 yields a full sync: syncType 0 at version 3, with groups and
            // users in add.
            Assert.Equal((0, 3L), (all.syncType, all.vs));
            Assert.Equal(new[] { "70001" }, all.add.groups[0].nemos);
            Assert.Equal("李四", all.add.users[0].name);

            // Sending back the returned version 3 yields syncType 3 and no add section.
            contactProfile unchanged = api.getEnterpriseContacts(3, out result).enterprises[0];
            Assert.Equal(3, unchanged.syncType);
            Assert.Null(unchanged.add);
        }

        [Fact]
        public void UnreachableServerIsANetworkFailure()
        {
            // Port 1 on loopback is not the backend's port, so the connection fails and login
            // reports a network failure rather than a credential code.
            api.setServerAddress("127.0.0.1:1");
            Assert.Equal(RestAPIResults.RAIL_FAIL_NETWORK, api.login("+86-13800000001", "123456", "1.0.0.0"));
        }
    }
}
