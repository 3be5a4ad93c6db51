/*
 * Checks that LocalStorage keeps login users, call records, app settings, the server address,
 * contacts and group members. Each test works in its own empty folder. Some tests open a second
 * LocalStorage on the same folder to show that data survives a new instance. Updates behave as
 * upserts keyed by id: a repeated id replaces the earlier entry and leaves the others in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VellaLix.Module.RestAPI;
using VellaLix.Service;
using VellaLix.Service.Types;
using Xunit;

namespace Service.Tests
{
    public class LocalStorageTests
    {
        /// <summary>
        /// The GUID gives each test instance, and so each test, a folder no other test shares.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "service-tests-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void LoginUsersAreUpsertedAndDeletedById()
        {
            var storage = new LocalStorage(folder);
            Assert.Empty(storage.getLoginUserList());
            // A missing user comes back as an object with an empty password, not as null.
            Assert.Equal("", storage.getLoginUser("86-1").password);

            storage.updateLoginUser(new DBLoginUserInfo { userID = "86-1", password = "a", autoLogin = true });
            storage.updateLoginUser(new DBLoginUserInfo { userID = "86-2", password = "b" });
            storage.updateLoginUser(new DBLoginUserInfo { userID = "86-1", password = "c" });
            // Reopening on the same folder shows the updates were persisted, not just held in
            // memory.
            storage = new LocalStorage(folder);
            // Inserting 86-1, then 86-2, then 86-1 again yields the order 86-2, 86-1. The
            // re-updated user moves to the end and carries the new password.
            Assert.Equal(new[] { "86-2", "86-1" }, storage.getLoginUserList().Select(u => u.userID));
            Assert.Equal("c", storage.getLoginUser("86-1").password);

            storage.deleteLoginUser("86-2");
            Assert.Equal(new[] { "86-1" }, storage.getLoginUserList().Select(u => u.userID));
            storage.clearAllLoginUser();
            // clearAllLoginUser removes every user, not just the last one read.
            Assert.Empty(storage.getLoginUserList());
        }

        [Fact]
        public void CallRecordsAlwaysHaveAnIdAndAreKeptPerUser()
        {
            var storage = new LocalStorage(folder);
            var withoutId = new DBCallRecordInfo { userID = "86-1", dialNumber = "7001" };
            // The record has no id; the assert at 266 shows an id is filled into this same object.
            storage.updateCallRecordInfo(withoutId);
            storage.updateCallRecordInfo(new DBCallRecordInfo { id = "r9001", userID = "86-1", dialNumber = "9001" });
            // The same id replaces the earlier record, so only the needPassword=true version
            // remains at index 1.
            storage.updateCallRecordInfo(new DBCallRecordInfo { id = "r9001", userID = "86-1", dialNumber = "9001", needPassword = true });
            storage.updateCallRecordInfo(new DBCallRecordInfo { id = "other", userID = "86-2", dialNumber = "9002" });

            // The 86-2 record is left out; the list keeps insertion order, with the generated id
            // first and r9001 second.
            List<DBCallRecordInfo> records = storage.getCallRecordInfoList("86-1");
            Assert.False(string.IsNullOrEmpty(withoutId.id));
            Assert.Equal(new[] { withoutId.id, "r9001" }, records.Select(r => r.id));
            Assert.True(records[1].needPassword);

            storage.deleteCallRecordInfo(withoutId.id);
            Assert.Equal(new[] { "r9001" }, storage.getCallRecordInfoList("86-1").Select(r => r.id));
        }

        [Fact]
        public void AppSettingsAndServerAddressHaveDefaults()
        {
            var storage = new LocalStorage(folder);
            // Before any update, the address defaults to GlobalDefs.ServerHost. An unknown user
            // gets settings that carry the requested userId.
            Assert.Equal(GlobalDefs.ServerHost, storage.getServerAddress());
            Assert.Equal("1001", storage.getAppSettings("1001").userId);

            storage.updateServerAddress("127.0.0.1:9000");
            storage.updateAppSettings(new DBAppSettingsInfo { userId = "1001", audioInID = "mic" });
            // A second update for the same userId replaces the first, so audioInID reads "mic2".
            storage.updateAppSettings(new DBAppSettingsInfo { userId = "1001", audioInID = "mic2" });
            Assert.Equal("127.0.0.1:9000", storage.getServerAddress());
            Assert.Equal("mic2", storage.getAppSettings("1001").audioInID);
        }

        [Fact]
        public void ContactsAreReadByTypeAndGroupsKeepTheirMembers()
        {
            var storage = new LocalStorage(folder);
            storage.updateEntContactInfoWitchList(new List<DBEnterpriseContactInfo>
            {
                new DBEnterpriseContactInfo("g1", "", "9001", "研发部", "", "group"),
                new DBEnterpriseContactInfo("70001", "s1", "7001", "终端", "", "nemo"),
                new DBEnterpriseContactInfo("u1", "1002", "86-2", "李四", "", "user"),
            });
            // Re-sending u1 alone replaces its name and leaves the group and nemo entries in
            // place.
            storage.updateEntContactInfoWitchList(new List<DBEnterpriseContactInfo> { new DBEnterpriseContactInfo("u1", "1002", "86-2", "李四四", "", "user") });
            // Every requested type gets a key, so h323, which has no entries, maps to an empty
            // list instead of being missing.
            Dictionary<string, List<DBEnterpriseContactInfo>> byType = storage.getEntContactInfoWithTypes(new[] { "group", "nemo", "user", "h323" });
            Assert.Equal("研发部", byType["group"].Single().name);
            Assert.Equal("李四四", byType["user"].Single().name);
            Assert.Empty(byType["h323"]);

            storage.deleteEntContactInfoWithIds(new List<string> { "70001" });
            Assert.Empty(storage.getEntContactInfoWithTypes(new[] { "nemo" })["nemo"]);

            storage.updateEntGroupConInfo("g1", new List<string> { "70001", "u1" });
            // The final result u1, u2 holds whether this call replaces or merges, since 70001 is
            // deleted afterwards either way.
            storage.updateEntGroupConInfo("g1", new List<string> { "u1", "u2" });
            storage.deleteEntGroupConInfo("g1", new List<string> { "70001" });
            Assert.Equal(new[] { "u1", "u2" }, storage.getEntGroupConInfo("g1"));
            // An unknown group yields an empty list.
            Assert.Empty(storage.getEntGroupConInfo("g2"));
            storage.clearAllEntGroupConInfo();
            storage.clearEntContactInfo();
            Assert.Empty(storage.getEntGroupConInfo("g1"));
            Assert.Empty(storage.getEntContactInfoWithTypes(new[] { "user" })["user"]);
        }
    }
}
