/*
 * Holds mixing settings for each media entry type, loads them from a profile file and writes
 * changes back to it. PFConfigMixing opens the file through ProfileConfig and, in Reload, builds
 * one MixingConfig for each MediaEntryType value, stored in a dictionary keyed by that value and
 * locked during rebuilds. Each MixingConfig reads its settings from a profile section named after
 * its entry type. When a key is absent, it falls back either to a matching value on
 * ld.AppCore.Config or to its own field initializer. Every property setter saves to the profile
 * before updating its cached field. A second, internal constructor fills a MixingConfig from plain
 * arguments without any profile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using VelriFen;
using Un4seen.Bass;
using System.Runtime.Remoting;
using DevExpress.XtraEditors.Repository;
using System.Management;
using MsgBox = VelriFen.MsgBox;
using DevExpress.XtraEditors.Controls;

namespace VelriFen
{
    /// <summary>
    /// Owns the profile for one config file and the per-entry-type MixingConfig set built from it;
    /// MixingConfigs is the only way the set is exposed.
    /// </summary>
    public class PFConfigMixing
    {
        /// <summary>
        /// Every MixingConfig built by Reload reads through and writes back into this same profile
        /// object, so changes made through any of them go to one file.
        /// </summary>
        public Profile _config;

 

        /// <summary>
        /// Also serves as the lock object for Reload and for the MixingConfigs getter; it is
        /// created once and never replaced, so the lock stays on the same instance.
        /// </summary>
        private Dictionary<MediaEntryType, MixingConfig> _mixingProfiles;


       

        

       

        /// <summary>
        /// The order here is required: the dictionary must exist before Reload locks and clears it,
        /// and _config must be set before Reload, because every MixingConfig constructor reads from
        /// it.
        /// </summary>
        public PFConfigMixing(string configFile)
        {
            _mixingProfiles = new Dictionary<MediaEntryType, MixingConfig>();



            _config = new ProfileConfig(configFile);

            Reload();

        }


        /// <summary>
        /// Rebuilds the whole set in place from the current profile contents rather than creating a
        /// new dictionary, so a reference obtained earlier from MixingConfigs sees the refreshed
        /// entries.
        /// </summary>
        public void Reload()
        {
            lock (_mixingProfiles)
            {
                // Clearing first means an entry type whose construction fails below is dropped,
                // rather than keeping its old settings.
                _mixingProfiles.Clear();
                // The enum values are walked through their integer values and cast back, one pass
                // per declared member.
                foreach (int val in Enum.GetValues(typeof(MediaEntryType)))
                {
                    try
                    {
                        MediaEntryType met = (MediaEntryType)val;
                        MixingConfig config = new MixingConfig(_config, met);
                        // Two enum members with the same underlying value give the same key; this
                        // check keeps the first member's config and discards the later one instead
                        // of letting Add throw.
                        if (!_mixingProfiles.ContainsKey(met))
                        {
                            _mixingProfiles.Add(met, config);
                        }
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy.
        /// </summary>
        public Dictionary<MediaEntryType, MixingConfig> MixingConfigs
        {
            get
            {
                // The lock covers only reading the reference; a caller enumerating the result does
                // so outside it while Reload may clear and refill this same instance.
                lock (_mixingProfiles)
                {

                    return _mixingProfiles;
                }

            }
        }
    }


    /// <summary>
    /// Settings for one media entry type. Each property getter returns a cached field. Each setter
    /// writes the value to the profile section named by the entry type, then updates the field.
    /// </summary>
    public class MixingConfig
    {
        /// <summary>
        /// Shared with PFConfigMixing._config when built by the profile constructor; the internal
        /// constructor leaves it null.
        /// </summary>
        internal Profile profile;
        private MediaEntryType _entryType;



        /// <summary>
        /// No initializer, so it starts as the enum's zero value. The profile constructor passes
        /// that zero value as its fallback.
        /// </summary>
        private ACPDMixingOption _MIXING_ACPDOptions;
        /// <summary>
        /// The initializers from here through the hook strings are replaced by both constructors,
        /// which always assign these fields.
        /// </summary>
        private double _MIXING_AutoCueInDB = -27;
        private double _MIXING_AutoCueOutDB = -36;
        private double _MIXING_AutoNextDB = -20;
        private Boolean _MIXING_AutoNextPriority = false;
        private int _MIXING_AutoFadeOutLengthMin = 2500;
        private int _MIXING_AutoFadeOutLengthMax = 6000;
        private int _MIXING_AutoFadeInLengthMin = 10;
        private int _MIXING_AutoFadeInLengthMax = 50;
        private int _MIXING_AutoMixDelayTime = 1500;
        private int _MIXING_ManualFadeInLength = 1000;
        private int _MIXING_ManualFadeOutLength = 5000;
        private int _MIXING_ManualMixDelayTime = 1500;

        private int _MIXING_HookFadeInLength = 0;
        private int _MIXING_HookFadeOutLength = 200;
        private int _MIXING_HookMixTime = 800;

        private string _MIXING_HookOpener = string.Empty;
        private string _MIXING_HookSeperator = string.Empty;
        private string _MIXING_HookCloser = string.Empty;

        /// <summary>
        /// The LimitSegue group keeps these initializers as the profile fallbacks. The internal
        /// constructor does not assign them, so they remain the final values there.
        /// </summary>
        private Boolean _MIXING_LimitSegue = false;
        private double _MIXING_LimitSegueDB = -12;
        private Boolean _MIXING_LimitSegueToRamp1 = false;
        private int _MIXING_LimitSegueLengthMin = 1000;
        private int _MIXING_LimitSegueLengthMax = 10000;
        private Boolean _MIXING_LimitForceAdjust = false;
        /// <summary>
        /// Used as the fallback when reading MixIn from the profile and as the lower bound enforced
        /// by the internal constructor and the setter.
        /// </summary>
        private MixInOption _MIXING_MixIn = MixInOption.CueIn;
        /// <summary>
        /// In the profile constructor, this stays only as the fallback for entry types other than
        /// the three music types; for example, a non-music type with no NoFadingTrackLength key
        /// gets 2.
        /// </summary>
        private int _MIXING_NoFadingTrackLength = 2;
        private int _MIXING_MaxPlayLength = 0;

        /// <summary>
        /// No initializer, so the fallback for reading it is the enum's zero value, cast to int.
        /// </summary>
        private TrackInsertTransition _MIXING_TrackInsertTransition;
        private int _MIXING_TrackInsertTransitionMaxLength = 90;
        private double _MIXING_TrackInsertTransitionAttenuation = 0.0;
        

        /// <summary>
        /// Reads every setting from the profile section whose name is entryType.ToString(), with
        /// the key named after the property. The fallback depends on the group: a value on
        /// ld.AppCore.Config, this object's field initializer, or a literal.
        /// </summary>
        public MixingConfig(Profile config, MediaEntryType entryType)
        {
            profile = config;
            _entryType = entryType;

            // Enums are stored in the profile as integers and cast back, so any stored integer
            // becomes an enum value, even one with no named member.
            _MIXING_ACPDOptions = (ACPDMixingOption)profile.GetValue(_entryType.ToString(), "ACPDOptions", (int)_MIXING_ACPDOptions);

            // The dynamic, manual and hook timings and the hook strings all fall back to the
            // matching MIXING_ value on ld.AppCore.Config, not to this class's initializers.
            _MIXING_AutoCueInDB = profile.GetValue(_entryType.ToString(), "AutoCueInDB", ld.AppCore.Config.MIXING_AutoCueInDB);
            _MIXING_AutoNextDB = profile.GetValue(_entryType.ToString(), "AutoNextDB", ld.AppCore.Config.MIXING_AutoNextDB);
            _MIXING_AutoNextPriority = profile.GetValue(_entryType.ToString(), "AutoNextPriority", ld.AppCore.Config.MIXING_AutoNextPriority);
            _MIXING_AutoCueOutDB = profile.GetValue(_entryType.ToString(), "AutoCueOutDB", ld.AppCore.Config.MIXING_AutoCueOutDB);

            _MIXING_AutoFadeInLengthMin = profile.GetValue(_entryType.ToString(), "AutoFadeInLengthMin", ld.AppCore.Config.MIXING_AutoFadeInLengthMin);
            _MIXING_AutoFadeInLengthMax = profile.GetValue(_entryType.ToString(), "AutoFadeInLengthMax", ld.AppCore.Config.MIXING_AutoFadeInLengthMax);
            _MIXING_AutoFadeOutLengthMin = profile.GetValue(_entryType.ToString(), "AutoFadeOutLengthMin", ld.AppCore.Config.MIXING_AutoFadeOutLengthMin);
            _MIXING_AutoFadeOutLengthMax = profile.GetValue(_entryType.ToString(), "AutoFadeOutLengthMax", ld.AppCore.Config.MIXING_AutoFadeOutLengthMax);
            _MIXING_AutoMixDelayTime = profile.GetValue(_entryType.ToString(), "AutoMixDelayTime", ld.AppCore.Config.MIXING_AutoMixDelayTime);

            _MIXING_ManualFadeInLength = profile.GetValue(_entryType.ToString(), "ManualFadeInLength", ld.AppCore.Config.MIXING_ManualFadeInLength);
            _MIXING_ManualFadeOutLength = profile.GetValue(_entryType.ToString(), "ManualFadeOutLength", ld.AppCore.Config.MIXING_ManualFadeOutLength);
            _MIXING_ManualMixDelayTime = profile.GetValue(_entryType.ToString(), "ManualMixDelayTime", ld.AppCore.Config.MIXING_ManualMixDelayTime);

            _MIXING_HookFadeInLength = profile.GetValue(_entryType.ToString(), "HookFadeInLength", ld.AppCore.Config.MIXING_HookFadeInLength);
            _MIXING_HookFadeOutLength = profile.GetValue(_entryType.ToString(), "HookFadeOutLength", ld.AppCore.Config.MIXING_HookFadeOutLength);
            _MIXING_HookMixTime = profile.GetValue(_entryType.ToString(), "HookMixTime", ld.AppCore.Config.MIXING_HookMixTime);

            _MIXING_HookOpener = profile.GetValue(_entryType.ToString(), "HookOpener", ld.AppCore.Config.MIXING_HookOpener);
            _MIXING_HookSeperator = profile.GetValue(_entryType.ToString(), "HookSeperator", ld.AppCore.Config.MIXING_HookSeperator);
            _MIXING_HookCloser = profile.GetValue(_entryType.ToString(), "HookCloser", ld.AppCore.Config.MIXING_HookCloser);

            // Only Music, Music2 and NewMusic take their NoFadingTrackLength fallback from
            // ld.AppCore.Config; every other type falls back to the field initializer of 2.
            if (entryType == MediaEntryType.Music || entryType == MediaEntryType.Music2 || entryType == MediaEntryType.NewMusic)
            {
                _MIXING_NoFadingTrackLength = profile.GetValue(_entryType.ToString(), "NoFadingTrackLength", ld.AppCore.Config.MIXING_NoFadingTrackLength);
            }
            else
            {
                _MIXING_NoFadingTrackLength = profile.GetValue(_entryType.ToString(), "NoFadingTrackLength", _MIXING_NoFadingTrackLength);
            }
            // Unlike the groups above, the LimitSegue settings fall back to this class's own
            // initializers, so ld.AppCore.Config has no effect on them.
            _MIXING_LimitSegue = profile.GetValue(_entryType.ToString(), "LimitSegue", _MIXING_LimitSegue);
            _MIXING_LimitSegueDB = profile.GetValue(_entryType.ToString(), "LimitSegueDB", _MIXING_LimitSegueDB);
            _MIXING_LimitSegueToRamp1 = profile.GetValue(_entryType.ToString(), "LimitSegueToRamp1", _MIXING_LimitSegueToRamp1);
            _MIXING_LimitSegueLengthMin = profile.GetValue(_entryType.ToString(), "LimitSegueLengthMin", _MIXING_LimitSegueLengthMin);
            _MIXING_LimitSegueLengthMax = profile.GetValue(_entryType.ToString(), "LimitSegueLengthMax", _MIXING_LimitSegueLengthMax);
            _MIXING_LimitForceAdjust = profile.GetValue(_entryType.ToString(), "LimitForceAdjust", _MIXING_LimitForceAdjust);

            // MixIn is cast back without the CueIn clamp that the setter and the internal
            // constructor apply, so a stored value below CueIn is kept as read.
            _MIXING_MixIn = (MixInOption)profile.GetValue(_entryType.ToString(), "MixIn", (int)_MIXING_MixIn);

            // The fallback is a literal 0 rather than the field, though the field also starts at
            // 0.
            _MIXING_MaxPlayLength = profile.GetValue(_entryType.ToString(), "MaxPlayLength", 0);

            // Read as int and narrowed to short before the enum cast, which mirrors the setter's
            // enum to short to int conversion. In unchecked code, a stored value outside the short
            // range wraps, so 65537 becomes 1.
            _MIXING_TrackInsertTransition = (TrackInsertTransition)((short)profile.GetValue(_entryType.ToString(), "TrackInsertTransition", (int)_MIXING_TrackInsertTransition));

            // The transition length and attenuation fall back to their field initializers, 90 and
            // 0.0.
            _MIXING_TrackInsertTransitionMaxLength = profile.GetValue(_entryType.ToString(), "TrackInsertTransitionMaxLength", _MIXING_TrackInsertTransitionMaxLength);
            _MIXING_TrackInsertTransitionAttenuation = profile.GetValue(_entryType.ToString(), "TrackInsertTransitionAttenuation", _MIXING_TrackInsertTransitionAttenuation);
        }

        /// <summary>
        /// Builds a config from explicit values without a profile. profile stays null and
        /// _entryType stays at the enum's zero value, so the setters, which write through profile,
        /// need an instance from the other constructor. The LimitSegue and TrackInsertTransition
        /// fields are not parameters and keep their initializers.
        /// </summary>
        internal MixingConfig(double mixing_AutoCueInDB, double mixing_AutoCueOutDB, double mixing_AutoNextDB, Boolean mixing_AutoNextPriority,
            int mixing_AutoFadeInLengthMin, int mixing_AutoFadeInLengthMax, int mixing_AutoFadeOutLengthMin, int mixing_AutoFadeOutLengthMax,
            int mixing_AutoMixDelayTime, int mixing_ManualFadeInLength, int mixing_ManualFadeOutLength,
            int mixing_ManualMixDelayTime, int mixing_HookFadeInLength,int mixing_HookFadeOutLength, int mixing_HookMixTime,
            string mixing_HookOpener, string mixing_HookSeperator, string mixing_HookCloser,
            int mixing_NoFadingTrackLength, int mixing_MaxPlayLength,
            ACPDMixingOption mixing_ACPDOptions,            
            MixInOption mixing_MixIn)
        {

            _MIXING_ACPDOptions = mixing_ACPDOptions;

            _MIXING_AutoCueInDB = mixing_AutoCueInDB;
            _MIXING_AutoCueOutDB = mixing_AutoCueOutDB;
            _MIXING_AutoNextDB = mixing_AutoNextDB;
            _MIXING_AutoNextPriority = mixing_AutoNextPriority;
            _MIXING_AutoFadeInLengthMin = mixing_AutoFadeInLengthMin;
            _MIXING_AutoFadeInLengthMax = mixing_AutoFadeInLengthMax;
            _MIXING_AutoFadeOutLengthMin = mixing_AutoFadeOutLengthMin;
            _MIXING_AutoFadeOutLengthMax = mixing_AutoFadeOutLengthMax;
            _MIXING_AutoMixDelayTime = mixing_AutoMixDelayTime;

            _MIXING_ManualFadeInLength = mixing_ManualFadeInLength;
            _MIXING_ManualFadeOutLength = mixing_ManualFadeOutLength;
            _MIXING_ManualMixDelayTime = mixing_ManualMixDelayTime;

            _MIXING_HookFadeInLength = mixing_HookFadeInLength;
            _MIXING_HookFadeOutLength = mixing_HookFadeOutLength;
            _MIXING_HookMixTime = mixing_HookMixTime;

            _MIXING_HookOpener = mixing_HookOpener;
            _MIXING_HookSeperator = mixing_HookSeperator;
            _MIXING_HookCloser = mixing_HookCloser;

            _MIXING_NoFadingTrackLength = mixing_NoFadingTrackLength;
            _MIXING_MaxPlayLength = mixing_MaxPlayLength;
            // Any MixIn not greater than CueIn, including CueIn itself, ends up as CueIn, so the
            // stored value is never below CueIn here.
            if (mixing_MixIn > MixInOption.CueIn)
            {
                _MIXING_MixIn = mixing_MixIn;         
            }
            else
            {
                _MIXING_MixIn = MixInOption.CueIn;                
            }
        }

        /// <summary>
        /// Track Ending Options.
        /// </summary>
        public ACPDMixingOption MIXING_ACPDOptions
        {
            get { return _MIXING_ACPDOptions; }
            // As in every setter below, the profile write comes first; if it throws, the cached
            // field keeps its old value.
            set { profile.SetValue(_entryType.ToString(), "ACPDOptions", (int)value); _MIXING_ACPDOptions = value; }
        }

        /// <summary>
        /// Dynamic Cue In Level: Tracks starting under this threshold are checked for a soft passage to cue the beginning of dB
        /// </summary>
        public double MIXING_AutoCueInDB
        {
            get { return _MIXING_AutoCueInDB; }
            set { profile.SetValue(_entryType.ToString(), "AutoCueInDB", value); _MIXING_AutoCueInDB = value; }
        }

        /// <summary>		
        /// Dynamic Cue Out Level: Tracks above the set level while ending should be faded out where it passes below this treshold.
        /// </summary>
        public double MIXING_AutoCueOutDB
        {
            get { return _MIXING_AutoCueOutDB; }
            set { profile.SetValue(_entryType.ToString(), "AutoCueOutDB", value); _MIXING_AutoCueOutDB = value; }
        }

        /// <summary>
        ///Dynamic Auto Next: Tracks with an ending under this will be prepared for its segue as the next to fade in as soon as the currently running track starts to fade out.        
        /// </summary>
        public double MIXING_AutoNextDB
        {
            get { return _MIXING_AutoNextDB; }
            set { profile.SetValue(_entryType.ToString(), "AutoNextDB", value); _MIXING_AutoNextDB = value; }
        }

        /// <summary>
        /// Dynamic Auto Next Priority: When the next track is high priority and the last one was as well, this option gives the next track more weight: Level check distance is increased and a track starting over the priority threshold and above Dynamic Audio Next level will be The next choice then.
        /// </summary>
        public Boolean MIXING_AutoNextPriority
        {
            get { return _MIXING_AutoNextPriority; }
            set { profile.SetValue(_entryType.ToString(), "AutoNextPriority", value); _MIXING_AutoNextPriority = value; }
        }

        /// <summary>
        /// Dynamic Fade Out Length Min.
        /// </summary>
        public int MIXING_AutoFadeOutLengthMin
        {
            get { return _MIXING_AutoFadeOutLengthMin; }
            set { profile.SetValue(_entryType.ToString(), "AutoFadeOutLengthMin", value); _MIXING_AutoFadeOutLengthMin = value; }
        }

        /// <summary>		
        /// Dynamic Fade Out Length Max.
        /// </summary>
        public int MIXING_AutoFadeOutLengthMax
        {
            get { return _MIXING_AutoFadeOutLengthMax; }
            set { profile.SetValue(_entryType.ToString(), "AutoFadeOutLengthMax", value); _MIXING_AutoFadeOutLengthMax = value; }
        }

        /// <summary>
        /// Dynamic Fade In Length Min.
        /// </summary>
        public int MIXING_AutoFadeInLengthMin
        {
            get { return _MIXING_AutoFadeInLengthMin; }
            set { profile.SetValue(_entryType.ToString(), "AutoFadeInLengthMin", value); _MIXING_AutoFadeInLengthMin = value; }
        }

        /// <summary>
        /// Dynamic Fade In Length Max.
        /// </summary>
        public int MIXING_AutoFadeInLengthMax
        {
            get { return _MIXING_AutoFadeInLengthMax; }
            set { profile.SetValue(_entryType.ToString(), "AutoFadeInLengthMax", value); _MIXING_AutoFadeInLengthMax = value; }
        }

        /// <summary>
        /// Dynamic Mix Delay Length.
        /// </summary>
        public int MIXING_AutoMixDelayTime
        {
            get { return _MIXING_AutoMixDelayTime; }
            set { profile.SetValue(_entryType.ToString(), "AutoMixDelayTime", value); _MIXING_AutoMixDelayTime = value; }
        }

        /// <summary>
        /// Manual Fade In Length.
        /// </summary>
        public int MIXING_ManualFadeInLength
        {
            get { return _MIXING_ManualFadeInLength; }
            set { profile.SetValue(_entryType.ToString(), "ManualFadeInLength", value); _MIXING_ManualFadeInLength = value; }
        }

        /// <summary>		
        /// Manual Fade Out Length.
        /// </summary>
        public int MIXING_ManualFadeOutLength
        {
            get { return _MIXING_ManualFadeOutLength; }
            set { profile.SetValue(_entryType.ToString(), "ManualFadeOutLength", value); _MIXING_ManualFadeOutLength = value; }
        }

        /// <summary>
        /// Manual Mix Delay Length.
        /// </summary>
        public int MIXING_ManualMixDelayTime
        {
            get { return _MIXING_ManualMixDelayTime; }
            set { profile.SetValue(_entryType.ToString(), "ManualMixDelayTime", value); _MIXING_ManualMixDelayTime = value; }
        }

        /// <summary>
        ///Hook Fade In Length.
        /// </summary>
        public int MIXING_HookFadeInLength
        {
            get { return _MIXING_HookFadeInLength; }
            set { profile.SetValue(_entryType.ToString(), "HookFadeInLength", value); _MIXING_HookFadeInLength = value; }
        }

        /// <summary>
        /// Hook Fade Out Length.
        /// </summary>
        public int MIXING_HookFadeOutLength
        {
            get { return _MIXING_HookFadeOutLength; }
            set { profile.SetValue(_entryType.ToString(), "HookFadeOutLength", value); _MIXING_HookFadeOutLength = value; }
        }


        /// <summary>
        ///Hook Mix Length.
        /// </summary>
        public int MIXING_HookMixTime
        {
            get { return _MIXING_HookMixTime; }
            set { profile.SetValue(_entryType.ToString(), "HookMixTime", value); _MIXING_HookMixTime = value; }
        }

        public string MIXING_HookOpener
        {
            get { return _MIXING_HookOpener; }
            set { profile.SetValue(_entryType.ToString(), "HookOpener", value); _MIXING_HookOpener = value; }
        }

        public string MIXING_HookSeperator
        {
            get { return _MIXING_HookSeperator; }
            set { profile.SetValue(_entryType.ToString(), "HookSeperator", value); _MIXING_HookSeperator = value; }
        }

        public string MIXING_HookCloser
        {
            get { return _MIXING_HookCloser; }
            set { profile.SetValue(_entryType.ToString(), "HookCloser", value); _MIXING_HookCloser = value; }
        }

        /// <summary>		
        /// Use static Fade Out levels
        /// </summary>
        public Boolean MIXING_LimitSegue
        {
            get { return _MIXING_LimitSegue; }
            set { profile.SetValue(_entryType.ToString(), "LimitSegue", value); _MIXING_LimitSegue = value; }
        }

        /// <summary>		
        /// Set fixed Fade Out defaults
        /// </summary>
        public double MIXING_LimitSegueDB
        {
            get { return _MIXING_LimitSegueDB; }
            set { profile.SetValue(_entryType.ToString(), "LimitSegueDB", value); _MIXING_LimitSegueDB = value; }
        }

        /// <summary>
        /// Set fixed Fade Out defaults
        /// </summary>
        public Boolean MIXING_LimitSegueToRamp1
        {
            get { return _MIXING_LimitSegueToRamp1; }
            set { profile.SetValue(_entryType.ToString(), "LimitSegueToRamp1", value); _MIXING_LimitSegueToRamp1 = value; }
        }

        /// <summary>
        /// Set static Fade Out Length Min
        /// </summary>
        public int MIXING_LimitSegueLengthMin
        {
            get { return _MIXING_LimitSegueLengthMin; }
            set { profile.SetValue(_entryType.ToString(), "LimitSegueLengthMin", value); _MIXING_LimitSegueLengthMin = value; }
        }

        /// <summary>
        /// Set static Fade Out Length Max
        /// </summary>
        public int MIXING_LimitSegueLengthMax
        {
            get { return _MIXING_LimitSegueLengthMax; }
            set { profile.SetValue(_entryType.ToString(), "LimitSegueLengthMax", value); _MIXING_LimitSegueLengthMax = value; }
        }

        /// <summary>
        /// Always use Fade Out default length regardless of track length
        /// </summary>
        public Boolean MIXING_LimitForceAdjust
        {
            get { return _MIXING_LimitForceAdjust; }
            set { profile.SetValue(_entryType.ToString(), "LimitForceAdjust", value); _MIXING_LimitForceAdjust = value; }
        }

        /// <summary>
        /// Mix In Mode
        /// </summary>
        public MixInOption MIXING_MixIn
        {
            get { return _MIXING_MixIn; }
            // A value below CueIn is raised to CueIn before it is saved, so the profile and the
            // field both hold the clamped value.
            set { if (value < MixInOption.CueIn) { value = MixInOption.CueIn; } profile.SetValue(_entryType.ToString(), "MixIn", (int)value); _MIXING_MixIn = value; }
        }

        /// <summary>
        /// Track Length constituting a track to play from start to end
        /// </summary>
        public int MIXING_NoFadingTrackLength
        {
            get { return _MIXING_NoFadingTrackLength; }
            set { profile.SetValue(_entryType.ToString(), "NoFadingTrackLength", value); _MIXING_NoFadingTrackLength = value; }
        }

        public int MIXING_MaxPlayLength
        {
            get { return _MIXING_MaxPlayLength; }
            set { profile.SetValue(_entryType.ToString(), "MaxPlayLength", value); _MIXING_MaxPlayLength = value; }
        }

        public TrackInsertTransition MIXING_TrackInsertTransition
        {
            get { return _MIXING_TrackInsertTransition; }
            // Narrowed to short, then widened to int for storage, which the profile constructor
            // reverses when reading.
            set { profile.SetValue(_entryType.ToString(), "TrackInsertTransition", (int)(short)value); _MIXING_TrackInsertTransition = value; }
            
        }

        public int MIXING_TrackInsertTransitionMaxLength
        {
            get { return _MIXING_TrackInsertTransitionMaxLength; }
            set { profile.SetValue(_entryType.ToString(), "TrackInsertTransitionMaxLength", value); _MIXING_TrackInsertTransitionMaxLength = value; }
        }

        public double MIXING_TrackInsertTransitionAttenuation
        {
            get { return _MIXING_TrackInsertTransitionAttenuation; }
            set { profile.SetValue(_entryType.ToString(), "TrackInsertTransitionAttenuation", value); _MIXING_TrackInsertTransitionAttenuation = value; }
        }
    }
}
