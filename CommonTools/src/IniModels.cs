/*
 * Builds a section's settings by merging defaults with values stored in an INI file. Each
 * constructor that takes key/value pairs records the path and section, then initKeyValues reads
 * every key and writes any missing one back with its default. keyValues is left holding the merged
 * result. The parameterless constructor skips this step, leaving IniPath null.
 */
using MyLog;
using System.Collections.Generic;
namespace CommonTools
{
    public class IniModels
    {
        public string section;
        public Dictionary<string, string> keyValues;
        public string IniPath;

        public IniModels()
        {
            this.section = string.Empty;
            this.keyValues = new Dictionary<string, string>(10);
        }

        public IniModels(string section, params KeyValuePair<string, string>[] m_keyValues)
            : this(section, InicofigHelper.configPath, m_keyValues)//默认config
        {
        }
        public IniModels(string section, Dictionary<string, string> m_keyValues)
            : this(section, InicofigHelper.configPath, m_keyValues)//默认config
        {
        }

        /// <summary>
        /// A duplicate key in m_keyValues makes Dictionary.Add throw.
        /// </summary>
        public IniModels(string section, string m_IniPath, params KeyValuePair<string, string>[] m_keyValues)
        {
            this.IniPath = m_IniPath;
            this.section = section;
            this.keyValues = new Dictionary<string, string>(m_keyValues.Length);
            foreach (var item in m_keyValues)
            {
                this.keyValues.Add(item.Key, item.Value);
            }
            this.initKeyValues();
        }
        /// <summary>
        /// The caller's dictionary is only read. initKeyValues replaces the field with a new
        /// dictionary, so later changes to keyValues do not reach the caller's map.
        /// </summary>
        public IniModels(string section, string m_IniPath, Dictionary<string, string> keyValues)
        {
            this.IniPath = m_IniPath;
            this.section = section;
            this.keyValues = keyValues;
            initKeyValues();
        }
        private void initKeyValues()
        {
            Dictionary<string, string> clone_map = new Dictionary<string, string>();
            //先复制一份数据

            this.CopyDoubleMap(this.keyValues, clone_map);

            string value;
            foreach (string key in this.keyValues.Keys)
            {
                value = InicofigHelper.ReadIniKeys(this.section, key, this.IniPath);
                // A value read back as empty counts as missing, so a stored empty string is
                // overwritten with the default. For example, a default of "0" with no stored value
                // writes "0" and keeps it, while a stored "5" makes the result "5".
                if (string.IsNullOrEmpty(value))
                {
                    InicofigHelper.WriteIniKeys(this.section, key, this.keyValues[key], this.IniPath);
                }
                else
                {
                    clone_map[key] = value;
                }
            }
            this.keyValues = clone_map;
        }
        /// <summary>
        /// 复制另一份字典
        /// </summary>
        /// <param name="sourceMap"></param>
        /// <param name="targeMap"></param>
        private void CopyDoubleMap(Dictionary<string, string> sourceMap, Dictionary<string, string> targeMap)
        {
            foreach (var item in sourceMap)
            {
                targeMap.Add(item.Key, item.Value);
            }
        }
    }
}
