/*
 * Persists small tables as indented UTF-8 JSON files named after the table in one folder, each
 * read whole and rewritten whole on every change. Writes go through change, which reads, edits and
 * writes a table under one lock, so two changes through this instance never interleave; reads take
 * the same lock. A missing file or one holding null reads as a new empty object, so lookups fall
 * back to a default record built from the key. Most tables are lists where an update removes
 * entries with the same key and appends the new one, so the newest version ends last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using VellaLix.Module.RestAPI;
using VellaLix.Service.Types;

namespace VellaLix.Service
{
    /// <summary>
    /// The service's local storage: one JSON file per table under the program's data folder.
    /// Getters never return null.
    /// </summary>
    public class LocalStorage
    {
        private readonly string mFolder;
        /// <summary>
        /// Covers read-modify-write within this instance only; another instance or process on the
        /// same folder is not held off.
        /// </summary>
        private readonly object mLock = new object();

        public LocalStorage(string folder)
        {
            mFolder = folder;
            // Does nothing if the folder already exists.
            Directory.CreateDirectory(folder);
        }

        private T read<T>(string table) where T : new()
        {
            string path = Path.Combine(mFolder, table + ".json");
            if (!File.Exists(path))
            {
                return new T();
            }
            // A file holding JSON null reads as a new T too; malformed JSON throws to the caller.
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path, Encoding.UTF8)) ?? new T();
        }

        private void write(string table, object value)
        {
            // Replaces the whole file each time.
            File.WriteAllText(Path.Combine(mFolder, table + ".json"), JsonConvert.SerializeObject(value, Formatting.Indented), Encoding.UTF8);
        }

        /// <summary>
        /// Reads a table, lets the change run on it and writes it back, under one lock.
        /// </summary>
        private void change<T>(string table, Action<T> edit) where T : new()
        {
            lock (mLock)
            {
                T value = read<T>(table);
                // The edit changes the read object in place, which is what gets written; if edit
                // throws, nothing is written.
                edit(value);
                write(table, value);
            }
        }

        private T get<T>(string table) where T : new()
        {
            lock (mLock)
            {
                // Same lock as change, so a read never falls between another change's read and
                // write in this instance.
                return read<T>(table);
            }
        }

        public string getServerAddress()
        {
            string address;
            get<Dictionary<string, string>>("server").TryGetValue("address", out address);
            // A missing, null or empty address gives GlobalDefs.ServerHost.
            return string.IsNullOrEmpty(address) ? GlobalDefs.ServerHost : address;
        }

        public void updateServerAddress(string address)
        {
            change<Dictionary<string, string>>("server", server => server["address"] = address);
        }

        public DBAppSettingsInfo getAppSettings(string userId)
        {
            // An unknown user gets a fresh default that is not stored until updateAppSettings.
            return get<List<DBAppSettingsInfo>>("appSettings").FirstOrDefault(s => s.userId == userId) ?? new DBAppSettingsInfo { userId = userId };
        }

        public void updateAppSettings(DBAppSettingsInfo info)
        {
            // Upsert by userId: any entry for the user is removed and the new one appended, so it
            // ends last.
            change<List<DBAppSettingsInfo>>("appSettings", all => { all.RemoveAll(s => s.userId == info.userId); all.Add(info); });
        }

        public List<DBLoginUserInfo> getLoginUserList()
        {
            return get<List<DBLoginUserInfo>>("loginUsers");
        }

        public DBLoginUserInfo getLoginUser(string userID)
        {
            // An unknown user comes back with an empty password rather than null.
            return getLoginUserList().FirstOrDefault(u => u.userID == userID) ?? new DBLoginUserInfo { userID = userID, password = "" };
        }

        public void updateLoginUser(DBLoginUserInfo info)
        {
            change<List<DBLoginUserInfo>>("loginUsers", all => { all.RemoveAll(u => u.userID == info.userID); all.Add(info); });
        }

        public void deleteLoginUser(string userID)
        {
            change<List<DBLoginUserInfo>>("loginUsers", all => all.RemoveAll(u => u.userID == userID));
        }

        public void clearAllLoginUser()
        {
            change<List<DBLoginUserInfo>>("loginUsers", all => all.Clear());
        }

        public List<DBCallRecordInfo> getCallRecordInfoList(string userID)
        {
            // A new list holding only this user's records.
            return get<List<DBCallRecordInfo>>("callRecords").Where(r => r.userID == userID).ToList();
        }

        /// <summary>
        /// Upserts by id; a record without one gets a new id.
        /// </summary>
        public void updateCallRecordInfo(DBCallRecordInfo info)
        {
            // The generated id is set on the caller's object too, so the caller can later delete
            // the record by it.
            if (string.IsNullOrEmpty(info.id))
            {
                // Format N gives 32 hex digits with no hyphens.
                info.id = Guid.NewGuid().ToString("N");
            }
            change<List<DBCallRecordInfo>>("callRecords", all => { all.RemoveAll(r => r.id == info.id); all.Add(info); });
        }

        public void deleteCallRecordInfo(string id)
        {
            change<List<DBCallRecordInfo>>("callRecords", all => all.RemoveAll(r => r.id == id));
        }

        public EnterpriseContactVersion getContactsVersion(string userID)
        {
            // Without a stored version, vs is 0.
            return get<List<EnterpriseContactVersion>>("contactsVersion").FirstOrDefault(v => v.userID == userID) ?? new EnterpriseContactVersion { userID = userID, enterpriseId = "", vs = 0 };
        }

        public void updateContactsVersion(EnterpriseContactVersion version)
        {
            change<List<EnterpriseContactVersion>>("contactsVersion", all => { all.RemoveAll(v => v.userID == version.userID); all.Add(version); });
        }

        public Dictionary<string, List<DBEnterpriseContactInfo>> getEntContactInfoWithTypes(string[] types)
        {
            List<DBEnterpriseContactInfo> all = get<List<DBEnterpriseContactInfo>>("entContacts");
            // Distinct keeps ToDictionary from throwing on a repeated type; a type with no
            // contacts maps to an empty list.
            return types.Distinct().ToDictionary(type => type, type => all.Where(c => c.deviceType == type).ToList());
        }

        public void updateEntContactInfoWitchList(List<DBEnterpriseContactInfo> contacts)
        {
            change<List<DBEnterpriseContactInfo>>("entContacts", all =>
            {
                foreach (DBEnterpriseContactInfo contact in contacts)
                {
                    // Each contact replaces any stored one with its id; if the input repeats an
                    // id, the later one stays.
                    all.RemoveAll(c => c.id == contact.id);
                    all.Add(contact);
                }
            });
        }

        public void deleteEntContactInfoWithIds(List<string> ids)
        {
            // Ids that are not stored are ignored.
            change<List<DBEnterpriseContactInfo>>("entContacts", all => all.RemoveAll(c => ids.Contains(c.id)));
        }

        public void clearEntContactInfo()
        {
            change<List<DBEnterpriseContactInfo>>("entContacts", all => all.Clear());
        }

        public List<string> getEntGroupConInfo(string groupId)
        {
            List<string> members;
            // An unknown group gives a new empty list, not null.
            return get<Dictionary<string, List<string>>>("entGroups").TryGetValue(groupId, out members) ? members : new List<string>();
        }

        /// <summary>
        /// Adds the members the group does not hold yet.
        /// </summary>
        public void updateEntGroupConInfo(string groupId, List<string> members)
        {
            change<Dictionary<string, List<string>>>("entGroups", groups =>
            {
                List<string> current;
                if (!groups.TryGetValue(groupId, out current))
                {
                    // A group not yet stored is created empty before members are added.
                    groups[groupId] = current = new List<string>();
                }
                // Group [a, b] with members [b, c] becomes [a, b, c].
                current.AddRange(members.Where(m => !current.Contains(m)));
            });
        }

        public void deleteEntGroupConInfo(string groupId, List<string> members)
        {
            change<Dictionary<string, List<string>>>("entGroups", groups =>
            {
                List<string> current;
                if (groups.TryGetValue(groupId, out current))
                {
                    // An unknown group is left alone; no entry is created.
                    current.RemoveAll(members.Contains);
                }
            });
        }

        public void clearAllEntGroupConInfo()
        {
            change<Dictionary<string, List<string>>>("entGroups", groups => groups.Clear());
        }
    }
}
