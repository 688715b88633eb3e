/*
 * Holds the application settings read from a profile file, keeping each setting in a private field
 * whose initializer is its default. The constructor only opens the profile, so LoadConfig must run
 * afterwards to replace each field with its stored value. Each read passes the field's current
 * value as the fallback, so a missing entry keeps the default. Writable properties push a new
 * value into the profile and then update the field, and two of them also switch BASS's global
 * text-handling flags. Many other properties return fixed values, and output device configurations
 * are kept as name-to-string pairs mirrored in one profile section.
 */
namespace VelriFen
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    using Un4seen.Bass;


	#region PFConfig
	/// <summary>
	/// One instance wraps one profile, and its state is the _config profile plus the fields below.
	/// Every setter calls SetValue before assigning the field, so if SetValue throws, the field
	/// keeps its old value and the two stay in step.
	/// </summary>
	public class PFConfig
    {
        // Variables
        #region Variablen

        public Profile _config = null;

        #region ...from .ini file

        /// <summary>
        /// No code here loads or sets this field, so ExcludeHiddenFiles always reports this
        /// initializer.
        /// </summary>
        private bool excludeHiddenFiles = true;             // Exclude hidden files
        private bool useBrokenLatin1 = false;               // Use the broken Latin-1 behaviour of BASS
        private bool useRiffInfoUTF8 = false;               // Read RIFF tags using UTF-8
        private bool decodeUse32Bit = true;                 // Use 32bit for decoding
        private bool saveWaveForm = false;
        /// <summary>
        /// Evaluated once when the instance is created and never read from the profile, so
        /// RemoteLib_TmpPath keeps that temp path for the instance's lifetime.
        /// </summary>
        private string remoteLibTmpPath = Path.GetTempPath();// Path for temp data
        private int maxFolderFiles = 300;                   // Max folder files
        /// <summary>
        /// The same expression is the fallback LoadConfig assigns when the stored password text
        /// cannot be decoded.
        /// </summary>
        private string masterPassword = SI.dF.GXz(1332);    // the master password
        private string tcpServerPassword = SI.dF.GXz(1332);
        private bool downmix = true;                        // Downmix?
        /// <summary>
        /// Stored and returned as a plain int, with no range check on load or on set.
        /// </summary>
        private int configFormatVerify = 65536;
        private bool noPrescan = true;
        private int networkBufferLength = 10000;            // BASS network buffer length (10s)
        private int networkPreBuffer = 66;                  // BASS network pre-buffer percentage (66%)
        private ReplayGainMode replayGainMode = ReplayGainMode.ReplayGain;    // ReplayGain Mode
        private float replayGainMaximum = 0.5f;
        private Dictionary<string, string> outputConfigs = new Dictionary< string, string >();   // Output configuration

        #endregion

        #region ...from .cfg file

        private double autoCueInDB = -36;
        private double autoCueOutDB = -36;
        private double autoNextDB = -9;
        private bool autoNextPriority = true;
        private int autoFadeOutLengthMin = 50;
        private int autoFadeOutLengthMax = 4000;
        private int autoFadeInLengthMin = 10;
        private int autoFadeInLengthMax = 50;
        private int autoMixDelayTime = 1500;
        private int manualFadeOutLength = 1500;
        private int manualFadeInLength = 50;
        private int manualMixDelayTime = 1000;
        private int noFadingTrackLength = 20;
        private int hookFadeInLength = 1000;
        private int hookFadeOutLength = 1000;
        private string hookOpener = string.Empty;
        private string hookSeperator = string.Empty;
        private string hookCloser = string.Empty;
        private int hookMixTime = 800;

        #endregion

        #endregion


		// Public properties
        #region Properties

		public PFConfig( string configFile )
		{
			// Only creates the profile object; no setting is read here, so until LoadConfig runs
			// every getter returns the field initializers.
			this._config = new ProfileConfig(configFile);
        }

		/// <summary>
		/// Reads every stored setting into its field, handing the current field value to GetValue
		/// as the default. Calling it a second time therefore falls back to the previously loaded
		/// values, not the initializers, for entries missing from the profile.
		/// </summary>
		public void LoadConfig()
        {
            #region ...from options file

            // BASS gets the loaded flag straight away, so strings BASS produces afterwards follow
            // the profile setting rather than BASS's own default.
            this.useBrokenLatin1 = _config.GetValue(SI.dF.GXz(38338), SI.dF.GXz(38356), useBrokenLatin1);            // [General] - UseBrokenLatin1
            Un4seen.Bass.BassNet.UseBrokenLatin1Behavior = useBrokenLatin1;

            this.useRiffInfoUTF8 = _config.GetValue(SI.dF.GXz(38338), SI.dF.GXz(38390), useRiffInfoUTF8);            // [General] - UseRiffInfoUTF8
            Un4seen.Bass.BassNet.UseRiffInfoUTF8 = this.useRiffInfoUTF8;

            this.decodeUse32Bit = _config.GetValue(SI.dF.GXz(38338), SI.dF.GXz(38424), decodeUse32Bit);            // [General] - Use32Bit
            this.saveWaveForm = _config.GetValue(SI.dF.GXz(38338), SI.dF.GXz(38840), saveWaveForm);            // [General] - SaveWaveForm

            // AUDIO
            this.downmix = _config.GetValue(SI.dF.GXz(38456), SI.dF.GXz(38492), downmix);            // [AUDIO] - Downmix
            this.configFormatVerify = _config.GetValue(SI.dF.GXz(38456), SI.dF.GXz(38510), configFormatVerify);            // [AUDIO] - ConfigFormatVerify
            this.noPrescan = _config.GetValue(SI.dF.GXz(38456), SI.dF.GXz(38470), noPrescan);         // [AUDIO] - NoPrescan
            this.networkBufferLength = _config.GetValue(SI.dF.GXz(38456), SI.dF.GXz(38550), networkBufferLength);      // [AUDIO] - NetworkBufferLength
            this.networkPreBuffer = _config.GetValue(SI.dF.GXz(38456), SI.dF.GXz(38592), networkPreBuffer);            // [AUDIO] - NetworkPreBuffer

            // The enum travels through the profile as its integer value, which is also how the
            // ReplayGainMode setter writes it.
            this.replayGainMode = (ReplayGainMode)_config.GetValue(SI.dF.GXz(38456), SI.dF.GXz(38628), (int)replayGainMode);    // [AUDIO] - ReplayGainMode
            this.replayGainMaximum = _config.GetValue(SI.dF.GXz(38456), SI.dF.GXz(38894), replayGainMaximum);    // [AUDIO] - ReplayGainMaximum
            // Read from the same section as the General flags above, not from the AUDIO section.
            maxFolderFiles = _config.GetValue(SI.dF.GXz(38338), SI.dF.GXz(38660), maxFolderFiles);            // [General] - MaxFolderFiles

            // Output Device Configs
            string[ ] entryNames = _config.GetEntryNames(SI.dF.GXz(38692));
            // GetEntryNames may yield null, for example when the section is absent; the loop is
            // then skipped and outputConfigs stays as it was.
            if (entryNames != null)
            {
                foreach (string entryName in entryNames)
                {
                    string entryValue = _config.GetValue(SI.dF.GXz(38692), entryName, string.Empty);
                    // Entries with an empty value are skipped. Existing dictionary keys are
                    // overwritten but never cleared, so names already in the dictionary and absent
                    // from the profile stay.
                    if (!string.IsNullOrEmpty(entryValue)) outputConfigs[entryName] = entryValue;
                }
            }

            #endregion

            #region ...from config file

            // MIXING
            autoCueInDB = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(106), autoCueInDB);
            // The mixing reads are independent of one another, so their order does not matter.
            autoNextDB = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(132), autoNextDB);
            autoNextPriority = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(156), autoNextPriority);
            autoCueOutDB = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(192), autoCueOutDB);
            autoFadeInLengthMin = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(220), autoFadeInLengthMin);
            autoFadeInLengthMax = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(262), autoFadeInLengthMax);
            autoFadeOutLengthMin = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(304), autoFadeOutLengthMin);
            autoFadeOutLengthMax = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(348), autoFadeOutLengthMax);
            autoMixDelayTime = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(392), autoMixDelayTime);
            manualFadeOutLength = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(468), manualFadeOutLength);
            manualFadeInLength = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(428), manualFadeInLength);
            manualMixDelayTime = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(510), manualMixDelayTime);
            noFadingTrackLength = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(728), noFadingTrackLength);
            hookFadeInLength = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(550), hookFadeInLength);
            hookFadeOutLength = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(586), hookFadeOutLength);
            hookOpener = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(650), hookOpener);
            hookSeperator = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(674), hookSeperator);
            hookCloser = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(704), hookCloser);
            hookMixTime = _config.GetValue(SI.dF.GXz(38720), SI.dF.GXz(624), hookMixTime);

            #endregion

            #region Passwords
            // Special
            try
            {
                // The password is stored as Base64 of its UTF-16 little-endian bytes. "ab" becomes
                // bytes 61 00 62 00 and is stored as "YQBiAA==". The fallback passed in is the
                // current password encoded the same way, so a missing entry decodes back to the
                // current value.
                masterPassword = Encoding.Unicode.GetString( Convert.FromBase64String(
                    _config.GetValue(SI.dF.GXz(38338), SI.dF.GXz(38736), Convert.ToBase64String(Encoding.Unicode.GetBytes(masterPassword)))) );
            }
            catch
            {
                // Reached when the stored text is not valid Base64 or GetValue throws; the catch
                // is unfiltered, so any exception lands here.
                masterPassword = SI.dF.GXz(1332);
            }

            // Same encoding and fallback as the master password, but read from its own section and
            // key.
            try
            {
                tcpServerPassword = Encoding.Unicode.GetString( Convert.FromBase64String(
                    _config.GetValue(SI.dF.GXz(38768), SI.dF.GXz(38784), Convert.ToBase64String(Encoding.Unicode.GetBytes(tcpServerPassword)))) );
            }
            catch
            {
                tcpServerPassword = SI.dF.GXz(1332);
            }
            #endregion
        }

        #region PFS Settings

        /// <summary>
        /// Takes the profile's Name and swaps its extension, keeping directory and base name. A
        /// name with no extension simply gains one.
        /// </summary>
        public string LayoutFile { get { return Path.ChangeExtension(_config.Name, SI.dF.GXz(38822)); } }

		public bool ExcludeHiddenFiles { get { return this.excludeHiddenFiles; } }

		/// <summary>
		/// The setter writes the profile, then the field, then BASS's global flag, keeping all
		/// three in agreement with LoadConfig's behaviour.
		/// </summary>
		public bool UseBrokenLatin1
		{
			get { return this.useBrokenLatin1; }
			set 
			{ 
				_config.SetValue(SI.dF.GXz(38338), SI.dF.GXz(38356), value);			// [General] - UseBrokenLatin1
				this.useBrokenLatin1 = value; 
				Un4seen.Bass.BassNet.UseBrokenLatin1Behavior = this.useBrokenLatin1;
			}
		}

		/// <summary>
		/// Same three-step pattern as UseBrokenLatin1, applied to BASS's RIFF tag decoding flag.
		/// </summary>
		public bool UseRiffInfoUTF8 
		{ 
			get { return this.useRiffInfoUTF8; }
			set 
			{
                _config.SetValue(SI.dF.GXz(38338), SI.dF.GXz(38390), value);             // [General] - UseRiffInfoUTF8
				this.useRiffInfoUTF8 = value; 
                Un4seen.Bass.BassNet.UseRiffInfoUTF8 = this.useRiffInfoUTF8;
			}
		}

		/// <summary>
		/// This and the similar get-only properties return constants with no field or profile entry
		/// behind them, so they cannot be changed at runtime.
		/// </summary>
		public bool ForceTAGReading { get { return false; } }

		public bool ForceTAGReadingFolderLibs { get { return false; } }

		public bool TAGReadingInBackground { get { return true; } }

		public bool IgnoreOlderMetaDataFile { get { return false; } }

		/// <summary>
		/// Combines the six flags with bitwise OR, so callers testing any one of them get a match.
		/// </summary>
		public AutoSaveMetaDataWhat AutoSaveEventDataWhat
		{
			get 
			{ 
				return
					AutoSaveMetaDataWhat.General|
					AutoSaveMetaDataWhat.CuePoints|
					AutoSaveMetaDataWhat.VolumePoints|
					AutoSaveMetaDataWhat.EventEntries|
					AutoSaveMetaDataWhat.HotStart|
					AutoSaveMetaDataWhat.LoopPoints;
			}
		}

		public bool UseFolderAsAlbumDefault { get { return true; } }

		public bool UseMetaDataFile { get { return false; } }

		public bool ForceMetaDataReading { get { return false; } }

		public bool AutoSaveMetaDataFile { get { return false; } }

		/// <summary>
		/// Only stored and returned here; nothing in this class applies it to BASS.
		/// </summary>
		public bool DecodeUse32Bit
		{
			get { return this.decodeUse32Bit; }
			set
			{
				_config.SetValue(SI.dF.GXz(38338), SI.dF.GXz(38424), value);             // [General] - Use32Bit
				this.decodeUse32Bit = value;
			}
        }

        public bool SaveWaveForm
        {
            get { return this.saveWaveForm; }
            set
            {
                _config.SetValue(SI.dF.GXz(38338), SI.dF.GXz(38840), value);
                this.saveWaveForm = value;
            }
        }

        public string UseMetaDataDatabase { get { return string.Empty; } }

		/// <summary>
		/// Returns a fixed string, not a value remembered from a previous export.
		/// </summary>
		public string EXPORT_LastFileFormat
		{
			get { return SI.dF.GXz(38868); }
		}

		public bool SongHistoryKeepPersistent { get { return false; } }

		public bool PLS_KeepPFPwithFolderLibs { get { return false; } }

		public bool PLS_RescanFolderLibsAtStartup { get { return false; } }

		public string ConfigFileSongHistory { get { return string.Empty; } }

		public string GLOBAL_SongHistoryFilePath { get { return string.Empty; } }

		public bool RemoteLib_AllowTmpDataAccess { get { return false; } }

		/// <summary>
		/// Returns the temp path captured at construction.
		/// </summary>
		public string RemoteLib_TmpPath { get { return this.remoteLibTmpPath; } }

		public int RemoteLib_TmpCacheSize { get { return 512; } }

        public bool KeepGlobalEntryStatistic { get { return false; } }

		/// <summary>
		/// Persisted under the General section, matching the key LoadConfig reads for it.
		/// </summary>
		public int MaxFolderFiles
		{
			get { return this.maxFolderFiles; }
			set
			{
				_config.SetValue(SI.dF.GXz(38338), SI.dF.GXz(38660), value);
			    this.maxFolderFiles = value;
            }
        }

		/// <summary>
		/// Encodes with Base64 over UTF-16 bytes, exactly the form LoadConfig decodes, so a
		/// password set here reads back unchanged after a reload.
		/// </summary>
		public string MasterPassword
		{
			get { return this.masterPassword; }
			set 
			{ 
				_config.SetValue(SI.dF.GXz(38338), SI.dF.GXz(38736), 
                    Convert.ToBase64String(Encoding.Unicode.GetBytes(value)));
				masterPassword = value; 
			}
		}

		/// <summary>
		/// Written to a different section and key from MasterPassword, so the two passwords are
		/// stored and changed independently.
		/// </summary>
		public string REMOTE_TCPServerPassword
		{
			get { return this.tcpServerPassword; }
			set 
			{ 
				_config.SetValue(SI.dF.GXz(38768), SI.dF.GXz(38784), 
                    Convert.ToBase64String(Encoding.Unicode.GetBytes(value)));
				tcpServerPassword = value; 
			}
		}

        // Audio Player settings
		public int AUDIO_UpdateThreads { get { return 1; } }

		/// <summary>
		/// Fixed at 500; along with the update threads and period it never comes from the profile.
		/// </summary>
		public int AUDIO_BufferLength { get { return 500; } }

		public int AUDIO_UpdatePeriod { get { return 50; } }

		/// <summary>
		/// Persisted in the AUDIO section, matching the key LoadConfig reads.
		/// </summary>
		public bool AUDIO_Downmix 
		{
			get { return this.downmix; }
			set 
			{ 
				_config.SetValue(SI.dF.GXz(38456), SI.dF.GXz(38492), value);					// [AUDIO] - Downmix
				this.downmix = value; 
			}
		}

		public int AUDIO_ConfigFormatVerify
		{
			get { return this.configFormatVerify; }
			set 
			{ 
				_config.SetValue(SI.dF.GXz(38456), SI.dF.GXz(38510), value);					// [AUDIO] - ConfigFormatVerify
				this.configFormatVerify = value; 
			}
		}

		/// <summary>
		/// Stored in the AUDIO section under its own key; the default before loading is true.
		/// </summary>
		public bool NoPrescan 
		{
			get { return this.noPrescan; }
			set 
			{ 
				_config.SetValue(SI.dF.GXz(38456), SI.dF.GXz(38470), value);				// [AUDIO] - NoPrescan
				this.noPrescan = value; 
			}
		}

		/// <summary>
		/// Stored without validation; any int passed in is written to the profile as is.
		/// </summary>
		public int AUDIO_NetworkBufferLength
		{
			get { return this.networkBufferLength; }
			set
			{
				_config.SetValue(SI.dF.GXz(38456), SI.dF.GXz(38550), value);          // [AUDIO] - NetworkBufferLength
				this.networkBufferLength = value;
			}
		}

		/// <summary>
		/// No range check is applied, so a value above 100 is stored unchanged.
		/// </summary>
		public int AUDIO_NetworkPreBuffer
		{
			get { return this.networkPreBuffer; }
			set
			{
				_config.SetValue(SI.dF.GXz(38456), SI.dF.GXz(38592), value);            // [AUDIO] - NetworkPreBuffer
				this.networkPreBuffer = value;
			}
		}

        // Player settings
		public bool PLS_CreateBackup { get { return false; } }

		public bool PLS_SaveUNCPaths { get { return false; } }

		public bool PLS_SaveAbsolutePaths { get { return false; } }

		public bool PLS_PFPLoadRecursive { get { return false; } }

		public bool PLS_PFPSaveTAGData { get { return true; } }

		public bool PLS_M3ULoadRecursive { get { return false; } }

		public bool PLS_PLSLoadRecursive { get { return false; } }

		public bool PLS_M3UForceUTF8 { get { return true; } }

		public bool PLS_M3UUseMacStyle { get { return true; } }

		public bool PLS_PLSForceUTF8 { get { return true; } }

		public bool PLS_ASXLoadRecursive { get { return false; } }

		public bool PLS_XMLLoadRecursive { get { return false; } }

		public bool PLS_SMILLoadRecursive { get { return false; } }

		public bool PLAYER_CalcBPMAfterLoading { get { return false; } }

		public bool PLAYER_AutoCalcBPM { get { return false; } }

		public bool PLAYER_AutoSaveBPM { get { return false; } }

		/// <summary>
		/// Cast to int before saving so LoadConfig's integer read and cast back recover the same
		/// enum member.
		/// </summary>
		public ReplayGainMode ReplayGainMode 
		{ 
			get { return replayGainMode; }
			set 
			{ 
				_config.SetValue(SI.dF.GXz(38456), SI.dF.GXz(38628), (int)value);		// [AUDIO] - ReplayGainMode
				replayGainMode = value; 
			}
		}

		public bool ReplayGainAutoCalc { get { return true; } }

		public bool ReplayGainWithACPD { get { return true; } }

		public double ReplayGainDefault { get { return -6;} }

		/// <summary>
		/// Only this setter clamps. A value loaded by LoadConfig is taken as stored, so a profile
		/// holding 1.5 yields 1.5 until this setter is used.
		/// </summary>
		public float ReplayGainMaximum
		{
			get { return this.replayGainMaximum; }
			set 
			{ 
				// Clamped to the range 0 to 1 before saving, so a value of 1.5 is stored as 1.0
				// and -0.2 as 0.0.
				if( value > 1.0f )
					value = 1.0f;
				else if( value < 0.0f )
					value = 0.0f;

				_config.SetValue(SI.dF.GXz(38456), SI.dF.GXz(38894), value);			// [AUDIO] - ReplayGainMaximum
				this.replayGainMaximum = value; 
			}
		}

		/// <summary>
		/// The BASS_HEAR values below are likewise fixed constants.
		/// </summary>
		public bool ExMetaTags { get { return false; } }

        public int BASS_HEAR_CoutOfFrequencies { get { return 18; } }

        public int BASS_HEAR_CoutOfFrequencies3D { get { return 20; } }

        public int BASS_HEAR_HistoryInMilliseconds { get { return 60; } }

		// Configurations
        public Dictionary<string, string> OutputConfigs { get { return outputConfigs; } }

		/// <summary>
		/// Looks the name up through the indexer. A missing name, or a null one, throws, the catch
		/// swallows it, and the method returns null, so null means no configuration is held for
		/// that mixer.
		/// </summary>
		public string GetOutputConfigString( string mixerName )
		{
			try { return outputConfigs[mixerName]; }
            catch { }
            return null;
        }

        /// <summary>
        /// ToStringConfig runs first. If it throws, neither the dictionary nor the profile changes.
        /// If only the profile write throws, the dictionary already holds the new string. Both
        /// failures are swallowed.
        /// </summary>
        public void SetOutputConfigString( OutputDeviceConfig odc )
        {
            try
            {
                string configString = odc.ToStringConfig();
                outputConfigs[odc.Name] = configString;
                _config.SetValue(SI.dF.GXz(38692), odc.Name, configString);
            }
            catch {}
        }

        /// <summary>
        /// Dictionary.Remove returns false for an unknown name without throwing, so the profile
        /// entry is still asked to be removed. Any exception from either call is swallowed.
        /// </summary>
        public void RemoveOutputConfigString( string mixerName )
        {
            try
            {
                outputConfigs.Remove(mixerName);
                _config.RemoveEntry(SI.dF.GXz(38692), mixerName);
            }
            catch { }
        }
		#endregion

		#region Mix Settings

		/// <summary>
		/// Each mixing property below follows the same pattern: write the value to the mixing
		/// section under the key LoadConfig reads, then update the field.
		/// </summary>
		public double MIXING_AutoCueInDB
		{
			get { return autoCueInDB; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(106), value);
				autoCueInDB = value; 
			}
		}

		public double MIXING_AutoCueOutDB
		{
			get { return autoCueOutDB; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(192), value);
				autoCueOutDB = value;
			}
		}

		public double MIXING_AutoNextDB
		{
			get { return autoNextDB; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(132), value);
				autoNextDB = value; 
			}
		}

		public bool MIXING_AutoNextPriority
		{
			get { return autoNextPriority; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(156), value);
				autoNextPriority = value;
			}
		}    

		public int MIXING_AutoFadeOutLengthMin
		{
			get { return autoFadeOutLengthMin; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(304), value);
				autoFadeOutLengthMin = value;
			}
		}

		public int MIXING_AutoFadeOutLengthMax
		{
			get { return autoFadeOutLengthMax; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(348), value);
				autoFadeOutLengthMax = value;
			}
		}

		public int MIXING_AutoFadeInLengthMin
		{
			get { return autoFadeInLengthMin; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(220), value);
				autoFadeInLengthMin = value;
			}
		}

		public int MIXING_AutoFadeInLengthMax
		{
			get { return autoFadeInLengthMax; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(262), value);
				autoFadeInLengthMax = value;
			}
		}

		public int MIXING_AutoMixDelayTime
		{
			get { return autoMixDelayTime; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(392), value);
				autoMixDelayTime = value;
			}
		}

		public int MIXING_ManualFadeOutLength
		{
			get { return manualFadeOutLength; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(468), value);
				manualFadeOutLength = value;
			}
		}

		public int MIXING_ManualFadeInLength
		{
			get { return manualFadeInLength; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(428), value);
				manualFadeInLength = value;
			}
		}

		public int MIXING_ManualMixDelayTime
		{
			get { return manualMixDelayTime; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(510), value);
				manualMixDelayTime = value;
			}
		}

		/// <summary>
		/// Always 0 and not backed by the profile.
		/// </summary>
		public int MIXING_AdjustmentDelay { get { return 0; } }

		/// <summary>
		/// Stored under its own key in the mixing section; the default is 20.
		/// </summary>
		public int MIXING_NoFadingTrackLength
		{
			get { return noFadingTrackLength; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(728), value);
				noFadingTrackLength = value;
			}
		}

		public int MIXING_HookFadeInLength
		{
			get { return hookFadeInLength; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(550), value);
				hookFadeInLength = value;
			}
		}

		public int MIXING_HookFadeOutLength
		{
			get { return hookFadeOutLength; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(586), value);
				hookFadeOutLength = value; 
			}
		}

		/// <summary>
		/// Strings are written as given, including empty ones. LoadConfig's fallback is the current
		/// field value, which starts as string.Empty.
		/// </summary>
		public string MIXING_HookOpener
		{
			get { return hookOpener; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(650), value);
				hookOpener = value; 
			}
		}

		/// <summary>
		/// The property and field names keep this spelling, and callers must use it as it stands.
		/// </summary>
		public string MIXING_HookSeperator
		{
			get { return hookSeperator; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(674), value);
				hookSeperator = value; 
			}
		}

		public string MIXING_HookCloser
		{
			get { return hookCloser; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(704), value);
				hookCloser = value; 
			}
		}

		/// <summary>
		/// Like the other hook timings, this is persisted in the mixing section and has no range
		/// check.
		/// </summary>
		public int MIXING_HookMixTime
		{
			get { return hookMixTime; }
			set 
			{
				_config.SetValue(SI.dF.GXz(38720), SI.dF.GXz(624), value);
				hookMixTime = value; 
			}
		}

        #endregion

        #endregion
    }
    #endregion
}
