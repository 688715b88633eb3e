/*
 * Contracts for profiles of section and entry settings, with IProfileReadOnly for reading and
 * IProfile adding writes, a settable name and change events, plus a player element with PFL
 * support and a message box's caption, text and gradient colours.
 */
using System;
using System.Data;
using System.Drawing;

namespace VelriFen
{
    public interface IPFLEnabled
    {
        bool UseVolumeCurve { get; }
        void ReassignTrackData(bool isPFL);
        void TakeoverPFLSettings(bool closePFL, bool isPFL);
        Un4seen.Bass.Misc.WaveForm WaveForm { get; }
    }

    public interface IProfile : IProfileReadOnly, ICloneable
    {
        /// <summary>
        /// new hides the read-only Name, so through an IProfile reference Name can also be set.
        /// </summary>
        new string Name { get; set; }
        string DefaultName { get; }
        bool ReadOnly { get; set; }
        void SetValue(string pSection, string pEntry, object pValue);
        void RemoveEntry(string pSection, string pEntry);
        void RemoveSection(string pSection);
        void SetDataSet(DataSet pDS);
        IProfileReadOnly CloneReadOnly();
        event ProfileChangingHandler Changing;
        event ProfileChangedHandler Changed;
    }

    public interface IProfileReadOnly : ICloneable
    {
        bool IgnoreCase { get; set; }
        string Name { get; }
        void ClearCache();
        object GetValue(string pSection, string pEntry);
        /// <summary>
        /// The type of the default picks the overload: 0 gets the int one, 0.0 the double one, and
        /// a null default the string one, since the others take value types.
        /// </summary>
        string GetValue(string pSection, string pEntry, string pDefaultValue);
        int GetValue(string pSection, string pEntry, int pDefaultValue);
        double GetValue(string pSection, string pEntry, double pDefaultValue);
        DateTime GetValue(string pSection, string pEntry, DateTime pDefaultValue);
        decimal GetValue(string pSection, string pEntry, decimal pDefaultValue);
        bool GetValue(string pSection, string pEntry, bool pDefaultValue);
        bool HasEntry(string pSection, string pEntry);
        bool HasSection(string pSection);
        string[] GetEntryNames(string pSection);
        string[] GetSectionNames();
        DataSet GetDataSet();
    }

    public interface MessageBoxInterface
    {
        string MessageBoxCaption { get; set; }
        string MessageBoxText { get; set; }
        Color MessageBoxGradientBegin { get; set; }
        Color MessageBoxGradientEnd { get; set; }
    }
}
