/*
 * Gives typed access to the appSettings section of a .config file opened with
 * ConfigurationManager, storing every value as a string. Reads that take a default write that
 * default back into the section when the key is missing or its text fails to convert, so the file
 * fills in as settings are read. All edits stay in memory until Save writes the file. Booleans are
 * stored as "Yes"/"No" and dates as yyyyMMddHHmmss, and the get, add, change and save methods
 * catch exceptions instead of throwing. MyAppSettings adds one shared instance and named
 * properties over fixed keys.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.IO;

namespace NorleRio
{
    //if the base constructor initialized without parameter,
    //BaseAppSettings use application filename for settings filename
    //ex: application filename = coba.exe, settings filename = coba.exe.config
    
    //we can also assign setting filename with base constructor
    //ex: MyAppSettings(string filename) : base(filename)
    //      filenamesettings = coba, setting filename = coba.config
    public abstract class BaseAppSettings
    {
        Configuration _config;
        AppSettingsSection _section;

        public string this[string propertyName]
        {
            get { return GetKeyDefault(propertyName, ""); }
            set { ChangeKey(propertyName, value); }
        }

        /// <summary>
        /// Builds the file path from the first module of the assembly that contains this class,
        /// which may differ from the process's main executable, and joins the parts with a
        /// backslash.
        /// </summary>
        private void SetConfig(string path)
        {
            if (path != null)
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();

                fileMap.ExeConfigFilename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\" + path + ".config";
                _config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

            }
            else
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();

                fileMap.ExeConfigFilename = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName + ".config";
                _config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            }

            // If _section stays null, later lookups throw inside their try blocks and end up as
            // defaults or no-ops.
            if (_config != null)
            {
                _section = _config.AppSettings;
            }
        }

        public BaseAppSettings(string path)
        {
            SetConfig(path);
        }

        public BaseAppSettings()
        {
            SetConfig(null);
        }

        /// <summary>
        /// Returns null for a missing key; AddKey and ChangeKey use that null as their existence
        /// test.
        /// </summary>
        private string GetKey(string Key)
        {
            string ss = "";
            try
            {
                ss = _section.Settings[Key].Value;
            }
            catch
            {
                ss = null;
            }
            return ss;
        }

        /// <summary>
        /// Unlike the defaulted overloads, this one never adds the key to the section.
        /// </summary>
        public DateTime GetKeyDateTime(string key)
        {
            DateTime d = DateTime.MinValue;

            try
            {
                // Reads the layout ChangeKey and AddKey write for DateTime, and returns
                // DateTime.MinValue on a missing key or a parse failure.
                d = DateTime.ParseExact(GetKey(key), "yyyyMMddHHmmss", null);
                    
            }
            catch
            {
                 
            }
            return d;
        }

        /// <summary>
        /// A missing key makes the lookup throw, so the catch stores Default and returns it; the
        /// indexer relies on this with an empty default.
        /// </summary>
        public string GetKeyDefault(string Key, string Default)
        {
            string ss = "";
            try
            {
                ss = _section.Settings[Key].Value;
            }
            catch
            {
                AddKey(Key, Default);
                ss = Default;
            }
            return ss;
        }

        public int GetKeyDefault(string Key, int Default)
        {

            int ret = 0;

            try
            {
                // Text that doesn't convert is replaced, not kept: a stored "12.5" fails ToInt32,
                // so the catch returns Default and AddKey overwrites the entry with it.
                ret = Convert.ToInt32(_section.Settings[Key].Value);
            }
            catch
            {
                ret = Default;
                AddKey(Key, Default);
            }

            return ret;
        }

        public double GetKeyDefault(string Key, double Default)
        {

            double d = 0;

            try
            {
                // Both this parse and the ToString in AddKey and ChangeKey use the current
                // culture's number format.
                d = Convert.ToDouble(_section.Settings[Key].Value);
            }
            catch
            {
                d = Default;
                AddKey(Key, Default);
            }

            return d;

        }



        public bool GetKeyDefault(string Key, bool Default)
        {

            bool b = false;

            try
            {

                string ss = _section.Settings[Key].Value;

                // The comparison is exact, so "yes", "True" or any other text reads as false
                // without triggering the default.
                if (ss == "Yes")
                    b = true;
                else
                    b = false;
            }
            catch
            {
                b = Default;
                AddKey(Key, Default);
            }

            return b;

        }

        public DateTime GetKeyDefault(string Key, DateTime Default)
        {

            DateTime d = DateTime.MinValue;

            try
            {
                string ss = _section.Settings[Key].Value;
                d = DateTime.ParseExact(ss, "yyyyMMddHHmmss", null);
            }
            catch
            {
                d = Default;
                AddKey(Key, Default);
            }

            return d;

        }

        /// <summary>
        /// Updates an existing key through ChangeKey instead of adding a duplicate; ChangeKey never
        /// calls back here, so there is no recursion.
        /// </summary>
        private void AddKey(string Key, string Value)
        {
            try
            {
                if (GetKey(Key) == null)
                    _section.Settings.Add(Key, Value);
                else
                    ChangeKey(Key, Value);
            }
            catch
            {
                
            }
        }

        private void AddKey(string Key, int Value)
        {
            AddKey(Key, Value.ToString());
        }

        private void AddKey(string Key, double Value)
        {
            AddKey(Key, Value.ToString());
        }

        private void AddKey(string Key, bool Value)
        {
            string ss = "";
            if (Value == true)
                ss = "Yes";
            else
                ss = "No";

            AddKey(Key, ss);
        }

        private void AddKey(string Key, DateTime Value)
        {
            AddKey(Key, Value.ToString("yyyyMMddHHmmss"));
        }

        /// <summary>
        /// Writes every pending edit to the file; a failing write is ignored, so callers get no
        /// signal.
        /// </summary>
        public void Save()
        {
            try
            {
                _config.Save();
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Adds the key when it is missing, so it works as an insert-or-update.
        /// </summary>
        public void ChangeKey(string Key, string Value)
        {
            try
            {
                if (GetKey(Key) != null)
                    _section.Settings[Key].Value = Value;
                else
                    _section.Settings.Add(Key, Value);
            }
            catch
            {
                
            }
        }

        public void ChangeKey(string Key, int Value)
        {
            ChangeKey(Key, Value.ToString());
        }

        public void ChangeKey(string Key, double Value)
        {
            ChangeKey(Key, Value.ToString());
        }

        public void ChangeKey(string Key, bool Value)
        {
            string ss = "";
            if (Value == true)
                ss = "Yes";
            else
                ss = "No";
            ChangeKey(Key, ss);
        }

        public void ChangeKey(string Key, DateTime Value)
        {
            string ss = Value.ToString("yyyyMMddHHmmss");
            ChangeKey(Key, ss);
        }
    }

    /// <summary>
    /// The static instance is built when the type is first used and opens the default file; every
    /// caller of Default shares its unsaved edits.
    /// </summary>
    class MyAppSettings : BaseAppSettings
    {
        static private MyAppSettings defaultInstance = new MyAppSettings();

        public static MyAppSettings Default
        {
            get { return defaultInstance;  }
        }

        public MyAppSettings() : base()
        {

        }

        public MyAppSettings(string path) : base(path)
        {

        }

        /// <summary>
        /// A missing or non-numeric entry reads as 553 and is written into the section; setters
        /// here don't save, so call Save to persist.
        /// </summary>
        public int MonitorScreenWidth
        {
            get
            {
                return GetKeyDefault("MonitorWidth", 553);
            }
            set
            {
                ChangeKey("MonitorWidth", value);
            }
        }

        public int MonitorScreenHeight
        {
            get
            {
                return GetKeyDefault("MonitorHeight", 237);
            }
            set
            {
                ChangeKey("MonitorHeight", value);
            }
        }

        /// <summary>
        /// A missing key reads as an empty string and leaves an empty entry in the section.
        /// </summary>
        public string MonitorColumnWidth
        {
            get
            {
                return this["MonitorColumnWidth"];
            }
            set
            {
                ChangeKey("MonitorColumnWidth", value);
            }
        }

        public string PrinterName
        {
            get
            {
                return this["PrinterName"];
            }
            set
            {
                ChangeKey("PrinterName", value);
            }
        }

    }
}
