namespace VelriFen
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Text;


    #region Profile
    /// <summary>
    /// A settings file of sections and entries: "[section]" header lines, each followed by
    /// "entry=value" lines. The file is read on first use and kept in a cache; every change is
    /// written back at once, or once at EndSave while a BeginSave is open. Values are written in
    /// the invariant culture, and a typed GetValue returns its default when the entry is missing
    /// or does not parse.
    /// </summary>
    public abstract class Profile : IProfile
    {
        private string name;
        private bool readOnly;
        private bool ignoreCase;
        private Dictionary<string, Dictionary<string, string>> sections = null;   // cache, null until first use
        private int saveLevel = 0;          // open BeginSave calls
        private bool modified = false;      // changes not yet written during a BeginSave

        public event ProfileChangingHandler Changing;
        public event ProfileChangedHandler Changed;

        protected Profile(string fileName)
        {
            this.name = fileName;
        }

        public string Name
        {
            get { return this.name; }
            set
            {
                RaiseChanging(ProfileChangeType.Name, null, null, value);
                this.name = value;
                // The cache belongs to the old file.
                ClearCache();
                RaiseChanged(ProfileChangeType.Name, null, null, value);
            }
        }

        public abstract string DefaultName { get; }

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set
            {
                RaiseChanging(ProfileChangeType.ReadOnly, null, null, value);
                this.readOnly = value;
                RaiseChanged(ProfileChangeType.ReadOnly, null, null, value);
            }
        }

        public bool IgnoreCase
        {
            get { return this.ignoreCase; }
            set
            {
                this.ignoreCase = value;
                // Names are matched by the dictionaries' comparer, so the file is read again.
                ClearCache();
            }
        }

        public void ClearCache()
        {
            this.sections = null;
        }

        #region Reading

        private Dictionary<string, Dictionary<string, string>> Sections
        {
            get
            {
                if (this.sections == null)
                {
                    StringComparer comparer = this.ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
                    Dictionary<string, Dictionary<string, string>> read = new Dictionary<string, Dictionary<string, string>>(comparer);
                    if (File.Exists(this.name))
                    {
                        Dictionary<string, string> section = null;
                        foreach (string line in File.ReadAllLines(this.name, Encoding.UTF8))
                        {
                            string trimmed = line.Trim();
                            if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
                            {
                                string sectionName = trimmed.Substring(1, trimmed.Length - 2).Trim();
                                if (!read.TryGetValue(sectionName, out section))
                                {
                                    section = new Dictionary<string, string>(comparer);
                                    read.Add(sectionName, section);
                                }
                                continue;
                            }
                            // Lines outside a section and lines without '=' carry no entry.
                            int pos = line.IndexOf('=');
                            if (section != null && pos > 0)
                            {
                                section[line.Substring(0, pos).Trim()] = line.Substring(pos + 1);
                            }
                        }
                    }
                    this.sections = read;
                }
                return this.sections;
            }
        }

        public object GetValue(string pSection, string pEntry)
        {
            Dictionary<string, string> section;
            string value;
            if (Sections.TryGetValue(pSection, out section) && section.TryGetValue(pEntry, out value))
            {
                return value;
            }
            return null;
        }

        public string GetValue(string pSection, string pEntry, string pDefaultValue)
        {
            object value = GetValue(pSection, pEntry);
            return value == null ? pDefaultValue : (string)value;
        }

        public int GetValue(string pSection, string pEntry, int pDefaultValue)
        {
            int result;
            return int.TryParse(GetValue(pSection, pEntry, (string)null), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : pDefaultValue;
        }

        public float GetValue(string pSection, string pEntry, float pDefaultValue)
        {
            float result;
            return float.TryParse(GetValue(pSection, pEntry, (string)null), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : pDefaultValue;
        }

        public double GetValue(string pSection, string pEntry, double pDefaultValue)
        {
            double result;
            return double.TryParse(GetValue(pSection, pEntry, (string)null), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : pDefaultValue;
        }

        public DateTime GetValue(string pSection, string pEntry, DateTime pDefaultValue)
        {
            DateTime result;
            return DateTime.TryParse(GetValue(pSection, pEntry, (string)null), CultureInfo.InvariantCulture, DateTimeStyles.None, out result) ? result : pDefaultValue;
        }

        public decimal GetValue(string pSection, string pEntry, decimal pDefaultValue)
        {
            decimal result;
            return decimal.TryParse(GetValue(pSection, pEntry, (string)null), NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : pDefaultValue;
        }

        public bool GetValue(string pSection, string pEntry, bool pDefaultValue)
        {
            bool result;
            return bool.TryParse(GetValue(pSection, pEntry, (string)null), out result) ? result : pDefaultValue;
        }

        public bool HasEntry(string pSection, string pEntry)
        {
            return GetValue(pSection, pEntry) != null;
        }

        public bool HasSection(string pSection)
        {
            return Sections.ContainsKey(pSection);
        }

        /// <summary>
        /// Null when the section does not exist.
        /// </summary>
        public string[] GetEntryNames(string pSection)
        {
            Dictionary<string, string> section;
            if (!Sections.TryGetValue(pSection, out section)) return null;
            return new List<string>(section.Keys).ToArray();
        }

        public string[] GetSectionNames()
        {
            return new List<string>(Sections.Keys).ToArray();
        }

        /// <summary>
        /// One table per section, named after it, with a row of entry and value for each entry.
        /// </summary>
        public DataSet GetDataSet()
        {
            DataSet ds = new DataSet(Path.GetFileNameWithoutExtension(this.name));
            foreach (KeyValuePair<string, Dictionary<string, string>> section in Sections)
            {
                DataTable table = ds.Tables.Add(section.Key);
                table.Columns.Add("Entry", typeof(string));
                table.Columns.Add("Value", typeof(string));
                foreach (KeyValuePair<string, string> entry in section.Value)
                {
                    table.Rows.Add(entry.Key, entry.Value);
                }
            }
            return ds;
        }

        #endregion

        #region Writing

        /// <summary>
        /// Holds the file writes back until the matching EndSave, so a run of SetValue calls
        /// writes the file once.
        /// </summary>
        public void BeginSave()
        {
            this.saveLevel++;
        }

        public void EndSave()
        {
            if (this.saveLevel > 0) this.saveLevel--;
            if (this.saveLevel == 0 && this.modified) Save();
        }

        public void SetValue(string pSection, string pEntry, object pValue)
        {
            VerifyNotReadOnly();
            RaiseChanging(ProfileChangeType.SetValue, pSection, pEntry, pValue);
            Dictionary<string, string> section;
            if (!Sections.TryGetValue(pSection, out section))
            {
                section = new Dictionary<string, string>(this.ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
                Sections.Add(pSection, section);
            }
            // A null value is written as an empty one.
            section[pEntry] = Convert.ToString(pValue, CultureInfo.InvariantCulture) ?? string.Empty;
            Save();
            RaiseChanged(ProfileChangeType.SetValue, pSection, pEntry, pValue);
        }

        public void RemoveEntry(string pSection, string pEntry)
        {
            VerifyNotReadOnly();
            Dictionary<string, string> section;
            if (!Sections.TryGetValue(pSection, out section) || !section.ContainsKey(pEntry)) return;
            RaiseChanging(ProfileChangeType.RemoveEntry, pSection, pEntry, null);
            section.Remove(pEntry);
            Save();
            RaiseChanged(ProfileChangeType.RemoveEntry, pSection, pEntry, null);
        }

        public void RemoveSection(string pSection)
        {
            VerifyNotReadOnly();
            if (!Sections.ContainsKey(pSection)) return;
            RaiseChanging(ProfileChangeType.RemoveSection, pSection, null, null);
            Sections.Remove(pSection);
            Save();
            RaiseChanged(ProfileChangeType.RemoveSection, pSection, null, null);
        }

        /// <summary>
        /// Takes tables shaped as GetDataSet gives them: each row sets one entry of the table's
        /// section.
        /// </summary>
        public void SetDataSet(DataSet pDS)
        {
            BeginSave();
            try
            {
                foreach (DataTable table in pDS.Tables)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        SetValue(table.TableName, Convert.ToString(row[0], CultureInfo.InvariantCulture), row[1]);
                    }
                }
            }
            finally
            {
                EndSave();
            }
        }

        /// <summary>
        /// Writes the whole cache to the file, or marks it for EndSave while a BeginSave is open.
        /// </summary>
        private void Save()
        {
            if (this.saveLevel > 0)
            {
                this.modified = true;
                return;
            }
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in Sections)
            {
                text.Append('[').Append(section.Key).Append(']').AppendLine();
                foreach (KeyValuePair<string, string> entry in section.Value)
                {
                    text.Append(entry.Key).Append('=').Append(entry.Value).AppendLine();
                }
                text.AppendLine();
            }
            File.WriteAllText(this.name, text.ToString(), Encoding.UTF8);
            this.modified = false;
        }

        private void VerifyNotReadOnly()
        {
            if (this.readOnly) throw new InvalidOperationException("The profile is read-only.");
        }

        #endregion

        private void RaiseChanging(ProfileChangeType changeType, string section, string entry, object value)
        {
            if (Changing != null) Changing(this, new ProfileChangingArgs(changeType, section, entry, value));
        }

        private void RaiseChanged(ProfileChangeType changeType, string section, string entry, object value)
        {
            if (Changed != null) Changed(this, new ProfileChangedArgs(changeType, section, entry, value));
        }

        /// <summary>
        /// A copy on the same file with its own cache and no event handlers.
        /// </summary>
        public object Clone()
        {
            Profile copy = (Profile)MemberwiseClone();
            copy.sections = null;
            copy.saveLevel = 0;
            copy.modified = false;
            copy.Changing = null;
            copy.Changed = null;
            return copy;
        }

        public IProfileReadOnly CloneReadOnly()
        {
            Profile copy = (Profile)Clone();
            copy.readOnly = true;
            return copy;
        }
    }
    #endregion


    #region ProfileConfig
    /// <summary>
    /// The profile kept in a configuration file of the program.
    /// </summary>
    public class ProfileConfig : Profile
    {
        public ProfileConfig(string file)
            : base(file)
        {
        }

        /// <summary>
        /// The program's own configuration file beside its executable.
        /// </summary>
        public override string DefaultName
        {
            get { return Path.ChangeExtension(System.Windows.Forms.Application.ExecutablePath, ".config"); }
        }
    }
    #endregion


    #region Change arguments
    /// <summary>
    /// Tells which change was made to a profile: the section, the entry and the new value, as far
    /// as the change type has them.
    /// </summary>
    public class ProfileChangedArgs : EventArgs
    {
        private readonly ProfileChangeType changeType;
        private readonly string section;
        private readonly string entry;
        private readonly object value;

        public ProfileChangedArgs(ProfileChangeType changeType, string section, string entry, object value)
        {
            this.changeType = changeType;
            this.section = section;
            this.entry = entry;
            this.value = value;
        }

        public ProfileChangeType ChangeType { get { return this.changeType; } }

        public string Section { get { return this.section; } }

        public string Entry { get { return this.entry; } }

        public object Value { get { return this.value; } }
    }

    /// <summary>
    /// Raised before the change takes place, with the same details.
    /// </summary>
    public class ProfileChangingArgs : ProfileChangedArgs
    {
        public ProfileChangingArgs(ProfileChangeType changeType, string section, string entry, object value)
            : base(changeType, section, entry, value)
        {
        }
    }
    #endregion
}
