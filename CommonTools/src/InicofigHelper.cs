/*
 * Keeps the client's INI settings by parsing and rewriting the files line by line as UTF-8, and
 * names the recording devices through winmm. readSection gathers the trimmed, non-blank lines
 * under one exact "[section]" header. ReadIniKeys and ReadIniAllKeys filter those lines for
 * "key=value" entries. WriteIniKeys loads the whole file, edits or adds one line and writes every
 * line back. Every path parameter passes through getPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace CommonTools
{
    /// <summary>
    /// INI files of the client under Documents\SpeechAddIn\, read and written in managed code, and
    /// the audio input devices through winmm.
    /// </summary>
    public static class InicofigHelper
    {
        /// <summary>
        /// 配置文件目录
        /// </summary>
        public static string configDirectory = PathProvider.Instance.getConfigDirectory() + "SpeechAddIn\\";

        /// <summary>
        /// These paths are built once from configDirectory, which is declared above and so
        /// initialized first; assigning configDirectory later does not move them.
        /// </summary>
        public static string configPath = configDirectory + "config.ini";

        /// <summary>
        /// ip.ini的配置路径
        /// </summary>
        public static string subConfigPath = configDirectory + "ip.ini";

        public static string sigleDevicePath = configDirectory + "singleDevice.ini";

        public static string remoteServer = configDirectory + "remoteServer.ini";

        /// <summary>
        /// Returns how many input devices exist; GetMicphoneName takes indexes from 0 up to one
        /// less than that count.
        /// </summary>
        [DllImport("winmm.dll")]
        public static extern uint waveInGetNumDevs();

        /// <summary>
        /// With CharSet.Ansi and no exact spelling, the runtime binds the ANSI entry point of
        /// waveInGetDevCaps.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
        private static extern int waveInGetDevCaps(int uDeviceID, ref WAVEINCAPS pwic, int cbwic);

        /// <summary>
        /// 获取第index个录音设备的名称
        /// </summary>
        public static string GetMicphoneName(int index)
        {
            WAVEINCAPS caps = new WAVEINCAPS();
            // A nonzero result is a winmm error code, for instance for an index past the last
            // device, and gives "" rather than a partly filled name.
            if (waveInGetDevCaps(index, ref caps, Marshal.SizeOf(typeof(WAVEINCAPS))) != 0)
            {
                return "";
            }
            return caps.szPname;
        }

        /// <summary>
        /// Reads one key; a missing file, section or key gives "". An empty path means configPath.
        /// </summary>
        public static string ReadIniKeys(string section, string key, string path)
        {
            foreach (var line in readSection(section, getPath(path)))
            {
                int index = line.IndexOf('=');
                // index > 0 skips lines with no '=' or nothing before it, and keys compare
                // case-sensitively after trimming, so " port = 8080 " matches key "port" and
                // yields "8080"; with duplicate keys the first wins.
                if (index > 0 && line.Substring(0, index).Trim() == key)
                {
                    return line.Substring(index + 1).Trim();
                }
            }
            return "";
        }

        /// <summary>
        /// Sets one key, adding the section or key when absent and keeping the other lines.
        /// </summary>
        public static void WriteIniKeys(string section, string key, string value, string path)
        {
            path = getPath(path);
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
            // The header must match exactly after trimming, and only the first such header is
            // edited.
            int sectionLine = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            if (sectionLine < 0)
            {
                // A missing section, or a missing file, gets the section appended after all
                // existing lines.
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int end = sectionLine + 1;
                // The section ends at the next line starting with '[' after trimming, or at the
                // end of the file.
                while (end < lines.Count && !lines[end].Trim().StartsWith("["))
                {
                    int index = lines[end].IndexOf('=');
                    if (index > 0 && lines[end].Substring(0, index).Trim() == key)
                    {
                        lines[end] = key + "=" + value;
                        // This path rewrites a file that was just read, so its folder already
                        // exists.
                        File.WriteAllLines(path, lines, Encoding.UTF8);
                        return;
                    }
                    end++;
                }
                // A new key goes after the section's last line and ahead of the next header, so it
                // stays inside its section.
                lines.Insert(end, key + "=" + value);
            }
            // A new file may sit in a folder that does not exist yet, so the folder is created
            // first.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }

        /// <summary>
        /// All "key=value" lines of a section.
        /// </summary>
        public static string[] ReadIniAllKeys(string section, string path)
        {
            return readSection(section, getPath(path)).FindAll(l => l.IndexOf('=') > 0).ToArray();
        }

        public static bool IsFileExist(string fileName)
        {
            return File.Exists(configDirectory + fileName);
        }

        public static void CreatFile(string fileName)
        {
            Directory.CreateDirectory(configDirectory);
            // File.Create empties an existing file; closing the returned stream releases the
            // handle so later reads and writes can open it.
            File.Create(configDirectory + fileName).Close();
        }

        public static void DeleteFile(string fileName)
        {
            File.Delete(configDirectory + fileName);
        }

        public static StreamReader ReadTextFile(string path)
        {
            return new StreamReader(path, Encoding.UTF8);
        }

        private static string getPath(string path)
        {
            // Null or empty selects config.ini.
            return string.IsNullOrEmpty(path) ? configPath : path;
        }

        private static List<string> readSection(string section, string path)
        {
            List<string> result = new List<string>();
            if (!File.Exists(path))
            {
                return result;
            }
            bool inSection = false;
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string trimmed = line.Trim();
                if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
                {
                    // Any header resets the flag, so lines are taken only until the next section;
                    // a section name repeated later in the file adds its lines too.
                    inSection = trimmed == "[" + section + "]";
                }
                else if (inSection && trimmed.Length > 0)
                {
                    // Lines are stored trimmed, so callers compare keys without surrounding
                    // spaces.
                    result.Add(trimmed);
                }
            }
            return result;
        }
    }
}
