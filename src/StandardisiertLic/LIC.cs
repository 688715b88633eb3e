/*
 * Keeps the licence state in static properties that any code can read and set, with defaults from
 * the static constructor and again from Reset. A licence file's bytes travel from loadLicense
 * through LicenseKeyLoaded to c2N.R2R.DlH, while the product name, key checks and licence text are
 * handed on to c2N.R2R and eK.Pp. The edition checks, expiry and time left are worked out from the
 * stored properties on every call, so they follow any change to them at once.
 */
using System;
using System.IO;
using System.Collections;

namespace StandardisiertLic
{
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
        /// Runs once, before the first use of any static member; License_Date takes the clock at
        /// that moment, and with zero evaluation days the expiry equals that instant, so
        /// TrialTimeLeft is already negative right after.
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
            License_UserName = SI.dF.GXz(96890);
            License_HardwareID = SI.dF.GXz(96890);
            License_Count = 1;
            License_Edition = 0;
            License_Version = 1;
            License_EvaluationType = License.EvaluationType.Trial_Days;
            License_Date = DateTime.Now;
            License_Features = new SortedList();
            License_Data = new byte[0];
        }

        private LIC()
        {
        }

        /// <summary>
        /// Puts the flags, counts, features and data back to their starting values but leaves
        /// License_UserName and License_Date as they were.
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
            License_Features = new SortedList();
            License_Data = new byte[0];
        }

        public static string GetProductNameString() { return c2N.R2R.Bl2(); }

        public static bool IsValidReg(string productKey, string licenseKey) { return c2N.R2R.Old(productKey, licenseKey); }

        /// <summary>
        /// Raises LicenseLoaded with the given bytes only when a handler is subscribed; with none
        /// it does nothing.
        /// </summary>
        internal void licLoadedCheckTime(byte[] license)
        { if (LicenseLoaded != null) { LicenseLoaded(license); } }

        public static void LicenseKeyLoaded(byte[] licenseKey)
        {
            byte[] data = licenseKey;
            // A null or empty key becomes a one-byte array holding zero, so DlH never receives
            // null or an empty array.
            if (licenseKey == null || licenseKey.Length == 0) { data = new byte[1]; }
            new c2N.R2R().DlH(data);
        }

        public static bool ValidKeyCode(string code) { return c2N.R2R.Rl7(code); }

        public static void loadLicense(string path)
        {
            // FileMode.Open throws if the file does not exist; the whole file goes into one array
            // sized from the stream length.
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] data = new byte[stream.Length];
            stream.Read(data, 0, data.Length);
            stream.Close();
            LicenseKeyLoaded(data);
        }

        /// <summary>
        /// The flags reach lcS in the order option2, option4, option1, option3, so the parameter
        /// order here is not the order lcS sees.
        /// </summary>
        public static string BuildLicenseText(bool option1, bool option2, bool option3, bool option4)
        { return eK.Pp.lcS(option2, option4, option1, option3); }

        /// <summary>
        /// The core edition is any licence in force: registered, or an evaluation that has neither
        /// expired nor run out of time, and not blocked. The further editions are bits of
        /// License_Edition on top of it: 1 UI, 2 PRO, 4 DTKT15, 8 BL75.
        /// </summary>
        public static bool Activate_CORE_Edition()
        { return !License_IsBlocked && (License_IsRegistered || (License_IsEvaluation && !License_IsExpired && TrialTimeLeft() > TimeSpan.Zero)); }

        /// <summary>
        /// Each further edition needs the core edition as well; for example License_Edition 6 has
        /// bits 2 and 4 set, so with the core edition active PRO and DTKT15 are on and UI and BL75
        /// are off.
        /// </summary>
        public static bool Activate_UI_Edition() { return Activate_CORE_Edition() && (License_Edition & 1) != 0; }

        public static bool Activate_PRO_Edition() { return Activate_CORE_Edition() && (License_Edition & 2) != 0; }

        public static bool ActivateDTKT15_Edition() { return Activate_CORE_Edition() && (License_Edition & 4) != 0; }

        public static bool ActivateBl75_Edition() { return Activate_CORE_Edition() && (License_Edition & 8) != 0; }

        /// <summary>
        /// Reports only the evaluation flag; it does not look at expiry, time left or blocking.
        /// </summary>
        public static bool BUILD_TRIALMODE() { return License_IsEvaluation; }

        /// <summary>
        /// The evaluation ends License_EvaluationDays days or License_EvaluationMinutes minutes after
        /// License_Date, as License_EvaluationType says.
        /// </summary>
        public static DateTime License_Expiry_DTKT15()
        {
            // Example: License_Date 10:00 with Runtime_Minutes and 30 minutes gives 10:30; any
            // other type, including Trial_Days, uses the day count.
            if (License_EvaluationType == License.EvaluationType.Runtime_Minutes) { return License_Date.AddMinutes(License_EvaluationMinutes); }
            return License_Date.AddDays(License_EvaluationDays);
        }

        /// <summary>
        /// Negative once the evaluation is over.
        /// </summary>
        public static TimeSpan TrialTimeLeft() { return License_Expiry_DTKT15() - DateTime.Now; }

        /// <summary>
        /// The cast drops the fraction toward zero: 2.9 days left gives 2, and both half a day left
        /// and half a day past expiry give 0, so the result turns negative only from a full day
        /// past expiry.
        /// </summary>
        public static int Tage_bl75() { return (int)TrialTimeLeft().TotalDays; }

        /// <summary>
        /// License_SerialNr_CORE and License_SerialNr_PRO both return License_UserName, so they are
        /// always equal.
        /// </summary>
        public static string License_SerialNr_CORE() { return License_UserName; }

        public static string License_SerialNr_PRO() { return License_UserName; }

        public static int License_Version_CORE() { return License_Version; }

        /// <summary>
        /// License_Date_CORE and License_Date_DTKT15 both return License_Date unchanged.
        /// </summary>
        public static DateTime License_Date_CORE() { return License_Date; }

        public static DateTime License_Date_DTKT15() { return License_Date; }
	}
}
