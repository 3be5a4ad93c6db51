// Stand-in for Microsoft.International.Converters.PinYinConverter.ChineseChar, which NuGet does not
// serve. It reads the Mandarin readings of Unihan (Debian's unicode-data package) and gives them
// in the "ZHONG1" form, the tone as the last digit (5 for the neutral tone), ü written as V.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.BZip2;

namespace Microsoft.International.Converters.PinYinConverter
{
    public class ChineseChar
    {
        /// <summary>
        /// Unihan_Readings, plain or bzip2; UNIHAN_READINGS overrides the path.
        /// </summary>
        public static string ReadingsPath = Environment.GetEnvironmentVariable("UNIHAN_READINGS") ?? "/usr/share/unicode/Unihan_Readings.txt.bz2";

        private static Dictionary<char, string[]> readings;
        private static readonly object syncRoot = new object();

        public ReadOnlyCollection<string> Pinyins { get; private set; }

        public ChineseChar(char ch)
        {
            string[] pinyins;
            if (!Readings().TryGetValue(ch, out pinyins))
            {
                throw new NotSupportedException("No pinyin for " + ch);
            }
            // Pinyins holds only the readings Unihan lists, so its length varies with the
            // character, whereas the library's collection has a fixed length padded with nulls.
            Pinyins = new ReadOnlyCollection<string>(pinyins);
        }

        private static Dictionary<char, string[]> Readings()
        {
            lock (syncRoot)
            {
                if (readings != null)
                {
                    return readings;
                }
                readings = new Dictionary<char, string[]>();
                // The readings are loaded from the Unihan file on first use, so a missing or
                // unreadable file throws here, whereas the library carries its data and needs no
                // file.
                Stream stream = File.OpenRead(ReadingsPath);
                if (ReadingsPath.EndsWith(".bz2"))
                {
                    stream = new BZip2InputStream(stream);
                }
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] fields = line.Split('\t');
                        if (fields.Length < 3 || fields[1] != "kMandarin")
                        {
                            continue;
                        }
                        int codePoint = int.Parse(fields[0].Substring(2), NumberStyles.HexNumber);
                        if (codePoint > 0xFFFF)
                        {
                            continue;
                        }
                        string[] values = fields[2].Split(' ');
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = ToNumbered(values[i]);
                        }
                        readings[(char)codePoint] = values;
                    }
                }
                return readings;
            }
        }

        // "zhōng" -> "ZHONG1"
        private static string ToNumbered(string reading)
        {
            StringBuilder letters = new StringBuilder();
            int tone = 5;
            foreach (char c in reading.Normalize(NormalizationForm.FormD))
            {
                switch (c)
                {
                    case '\u0304': tone = 1; break;
                    case '\u0301': tone = 2; break;
                    case '\u030C': tone = 3; break;
                    case '\u0300': tone = 4; break;
                    case '\u0308': letters[letters.Length - 1] = 'V'; break;
                    default:
                        if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                        {
                            letters.Append(char.ToUpperInvariant(c));
                        }
                        break;
                }
            }
            return letters.ToString() + tone;
        }
    }
}
