using System;
using System.IO;
using System.Collections;

namespace StandardisiertLic
{
	/// <summary>
	/// Static holder for the licence state. It cannot be instantiated, and every value is
	/// process-wide and settable from anywhere.
	/// </summary>
	internal class LIC
	{
        public delegate string ProductNameDelegate();
        public delegate void LicenseLoadedDelegate(byte[] license);
        public delegate bool CheckCodeDelegate(string code);
        public delegate bool ConfirmCodeDelegate(string harwareID, string confirmationCode);

        public static event ProductNameDelegate ProductNameRequested;
        public static event CheckCodeDelegate CheckCodeRequested;
        public static event ConfirmCodeDelegate ConfirmCodeRequested;
        public static event LicenseLoadedDelegate LicenseLoaded;

        public static bool License_IsRegistered { get; set; }
        public static bool License_IsEvaluation { get; set; }
        public static bool License_IsExpired { get; set; }
        public static bool License_IsDemo { get; set; }
        public static bool License_IsBlocked { get; set; }
        public static bool License_IsTimeLimited { get; set; }
        public static int License_EvaluationDays { get; set; }
        public static int License_EvaluationMinutes { get; set; }
        public static string License_UserName { get; set; }
        public static string License_HardwareID { get; set; }
        public static int License_Count { get; set; }
        public static int License_Edition { get; set; }
        public static int License_Version { get; set; }
        public static License.EvaluationType License_EvaluationType { get; set; }
        public static DateTime License_Date { get; set; }
        public static SortedList License_Features { get; set; }
        public static byte[] License_Data { get; set; }

        /// <summary>
        /// Sets the starting state: nothing registered or restricted, a licence count of one,
        /// version one, day-based evaluation, today's date and no data.
        /// </summary>
        static LIC()
        {
            License_IsRegistered = false;
            License_IsEvaluation = false;
            License_IsExpired = false;
            License_IsDemo = false;
            License_IsBlocked = false;
            License_IsTimeLimited = false;
            License_EvaluationDays = 0;
            License_EvaluationMinutes = 0;
            // The user name is set only here. Reset leaves it as it is.
            License_UserName = SI.dF.GXz(96890);
            License_HardwareID = SI.dF.GXz(96890);
            License_Count = 1;
            License_Edition = 0;
            License_Version = 1;
            License_EvaluationType = License.EvaluationType.Trial_Days;
            // License_Date is set only here, so it keeps the time the type was first used.
            License_Date = DateTime.Now;
            License_Features = new SortedList();
            License_Data = new byte[0];
        }

        private LIC()
        {
        }

        /// <summary>
        /// Puts everything back to the startup values except License_UserName and License_Date,
        /// which keep their current values.
        /// </summary>
        internal static void Reset()
        {
            License_IsRegistered = false;
            License_IsEvaluation = false;
            License_IsExpired = false;
            License_IsDemo = false;
            License_IsBlocked = false;
            License_IsTimeLimited = false;
            License_EvaluationDays = 0;
            License_EvaluationMinutes = 0;
            License_HardwareID = SI.dF.GXz(96890);
            License_Count = 1;
            License_Edition = 0;
            License_Version = 1;
            License_EvaluationType = License.EvaluationType.Trial_Days;
            // Fresh instances replace the old ones, so a caller still holding the old features
            // list or data array no longer sees the live state.
            License_Features = new SortedList();
            License_Data = new byte[0];
        }

        public static string GetProductNameString() { return c2N.R2R.Bl2(); }

        public static bool IsValidReg(string productKey, string licenseKey) { return c2N.R2R.Old(productKey, licenseKey); }

        /// <summary>
        /// Instance method, but the event is static. The handler is called synchronously on the
        /// caller's thread, and nothing happens when no handler is attached.
        /// </summary>
        internal void licLoadedCheckTime(byte[] license)
        { if (LicenseLoaded != null) { LicenseLoaded(license); } }

        /// <summary>
        /// A null or empty key is replaced by a one-byte zero array, so the loader always receives
        /// at least one byte.
        /// </summary>
        public static void LicenseKeyLoaded(byte[] licenseKey)
        {
            byte[] data = licenseKey;
            if (licenseKey == null || licenseKey.Length == 0) { data = new byte[1]; }
            new c2N.R2R().DlH(data);
        }

        public static bool ValidKeyCode(string code) { return c2N.R2R.Rl7(code); }

        /// <summary>
        /// Reads the whole file in one call and passes its bytes on. A missing file throws here.
        /// </summary>
        public static void loadLicense(string path)
        {
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] data = new byte[stream.Length];
            // The return value of Read is ignored, so a short read would leave the tail of the
            // buffer as zeros.
            stream.Read(data, 0, data.Length);
            // The stream is not closed if Read throws.
            stream.Close();
            LicenseKeyLoaded(data);
        }

        /// <summary>
        /// The options are passed in a different order from the parameter list: 2, 4, 1, 3.
        /// </summary>
        public static string BuildLicenseText(bool option1, bool option2, bool option3, bool option4)
        { return eK.Pp.lcS(option2, option4, option1, option3); }
	}
}
