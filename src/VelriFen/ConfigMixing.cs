/*
 * Provides a dialog that edits the mixing parameters stored for each media entry type and previews
 * their effect on the waveform of a chosen audio file. Choosing an entry type loads that type's
 * MixingConfig from ld.AppCore.MixingConfig.MixingConfigs into the editors. Any edit sets
 * _Modified, and the user is asked to save before the type changes or the dialog closes. A chosen
 * file is rendered in the background by WaveForm, and OnWaveformAvailable then calls
 * DisplayMixingParameter. That method runs cue point detection with a MixingConfig built from the
 * unsaved editor values, places markers, and has ImagingSetup draw one bitmap of the track start
 * and one of the track end. The file name is static, so a reopened dialog renders the same file
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using Un4seen.Bass.Misc;
using Un4seen.Bass;
using System.IO;

namespace VelriFen
{
    public class ConfigMixing : XtraForm
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Wired to cancelButton_Click, so it reloads _Config and throws away unsaved edits without
        /// closing the dialog.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton bt_Discard;
        /// <summary>
        /// The stored config shown in the editors, and the one SaveConfig writes to. Only
        /// cb_EntryType_SelectedIndexChanged assigns it; while it is null, LoadConfig and
        /// SaveConfig only clear _Modified.
        /// </summary>
        private MixingConfig _Config;
        /// <summary>
        /// Set by parameter_EditValueChanged and after the hook dialog returns OK; cleared by
        /// LoadConfig and SaveConfig. While it is true, changing the entry type or pressing OK
        /// prompts to save.
        /// </summary>
        private bool _Modified = false;

        /// <summary>
        /// Static, so the last chosen file outlives the form and the constructor of the next
        /// instance renders it again.
        /// </summary>
        private static string _AudioFileName = string.Empty;
        /// <summary>
        /// The three hook values have no editor on this form. They live in these fields between
        /// LoadConfig, the hook dialog, SaveConfig and the preview, and keep these defaults until a
        /// config is loaded.
        /// </summary>
        private int _mixing_HookFadeInLength = 0;
        private int _mixing_HookFadeOutLength = 200;
        private int _mixing_HookMixTime = 800;

        /// <summary>
        /// Null whenever no file has rendered successfully; every preview path checks it before
        /// touching the waveform.
        /// </summary>
        private WaveForm _Waveform = null;
        private ImageCollection imageCollection1;
        private ImageComboBoxEdit cb_EntryType;
        private LabelControl lb_EntryType;
        private GroupControl gb_Others;
        private SpinEdit tx_ManualMixDelay;
        private SpinEdit tx_ManualFadeOutLength;
        private LabelControl lb_ms4;
        private LabelControl lb_ms3;
        private LabelControl lb_ms6;
        private LabelControl lb_ManualFadeOut;
        private GroupControl gb_Fading;
        private SpinEdit tx_AutoFadeInLengthMax;
        private SpinEdit tx_AutoFadeInLengthMin;
        private SpinEdit tx_AutoMixDelay;
        private SpinEdit tx_AutoNextDB;
        private SpinEdit tx_AutoCueInDB;
        private SpinEdit tx_AutoFadeOutLengthMax;
        private SpinEdit tx_AutoCueOutDB;
        private SpinEdit tx_AutoFadeOutLengthMin;
        private LabelControl lb_ms1;
        private LabelControl lb_AutoFadeOutLengthMax;
        private LabelControl lb_DB4;
        private LabelControl lb_DB3;
        private LabelControl lb_AutoFadeOutLengthMin;
        private LabelControl lb_AutoFadeInLengthMax;
        private LabelControl label11;
        private LabelControl lb_ms2;
        private LabelControl lb_DB2;
        private LabelControl lb_ms7;
        private LabelControl lb_AutoCueOutDB;
        private LabelControl lb_AutoNextDB;
        private LabelControl lb_AutoCueInDB;
        private LabelControl lb_AutoFadeOut;
        private GroupControl gb_Preview;
        private SimpleButton btLoadALS;
        private SimpleButton btRefresh;
        private LabelControl lbWaveform;
        private PictureBox pb_Preview;
        private PictureBox pb_Info;
        private LabelControl lbPreview;
        private LabelControl lbInfo;
        private TrackBarControl tb_ViewOffset;
        private SpinEdit tx_NoFadingTrackLength;
        private LabelControl lb_ms5;
        private LabelControl label7;
        private SpinEdit tx_ManualFadeInLength;
        private LabelControl lb_ManualFadeInLength;
        private LabelControl lb_ManualFadeOutLength;
        private DevExpress.XtraEditors.SimpleButton ok;
        private SimpleButton btHookConfig;
        private CheckEdit tx_AutoNextPriority;
        private CheckedComboBoxEdit ckb_ACPDingOptions;
        private LabelControl lb_ACPDingOptions;

        public ConfigMixing()
        {
            InitializeComponent();

            tb_ViewOffset.Width = this.ok.Width;
            // Any stored config is loaded through cb_EntryType_SelectedIndexChanged, not here.
            cb_EntryType.EditValue = 0;
            // Cleared after the assignments above, in case they raised parameter_EditValueChanged.
            _Modified = false;

            // Fills the checked combo with the members of the ACPDMixingOption flags enum, so its
            // EditValue can be cast back to that enum in SaveConfig and DisplayMixingParameter.
            ckb_ACPDingOptions.Properties.SetFlags(typeof(ACPDMixingOption));

            if (!string.IsNullOrEmpty(_AudioFileName))
            {
                lbWaveform.Text = _AudioFileName;
                // Only starts rendering; the markers appear later, when OnWaveformAvailable
                // reports the render as finished.
                RefreshWaveform();
            }
        }

        #region protected methods

        /// <summary>
        /// The form sets ok as both AcceptButton and CancelButton, so Enter, Esc and a click all
        /// end here. The dialog closes with OK either way; answering No drops the edits.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (_Modified)
            {
                if (XtraMessageBox.Show(this, Lanuage.取LNG(43676), Lanuage.取LNG(43842), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveConfig(_Config);
                }
            }
        }

        private void cb_EntryType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This runs before _Config is reassigned, so pending edits go to the previously
            // selected type and not to the new one.
            if (_Modified)
            {
                if (XtraMessageBox.Show(this, Lanuage.取LNG(43676), Lanuage.取LNG(43842), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveConfig(_Config);
                }
            }

            MediaEntryType mediaEntryType = (MediaEntryType)cb_EntryType.EditValue;
            _Config = ld.AppCore.MixingConfig.MixingConfigs[mediaEntryType];
            LoadConfig(_Config);
        }

        /// <summary>
        /// Each editor assignment can raise parameter_EditValueChanged and redraw the preview. For
        /// that reason _Modified is reset only at the very end, after all values are in place.
        /// </summary>
        private void LoadConfig(MixingConfig config)
        {
            if (config != null)
            {
                tx_AutoFadeOutLengthMin.Value = config.MIXING_AutoFadeOutLengthMin;
                tx_AutoFadeOutLengthMax.Value = config.MIXING_AutoFadeOutLengthMax;
                tx_AutoCueOutDB.Value = (decimal)config.MIXING_AutoCueOutDB;
                tx_AutoMixDelay.Value = config.MIXING_AutoMixDelayTime;
                tx_AutoNextDB.Value = (decimal)config.MIXING_AutoNextDB;
                tx_AutoNextPriority.Checked = config.MIXING_AutoNextPriority;

                tx_AutoFadeInLengthMin.Value = config.MIXING_AutoFadeInLengthMin;
                tx_AutoFadeInLengthMax.Value = config.MIXING_AutoFadeInLengthMax;
                tx_AutoCueInDB.Value = (decimal)config.MIXING_AutoCueInDB;

                tx_ManualFadeInLength.Value = config.MIXING_ManualFadeInLength;
                tx_ManualFadeOutLength.Value = config.MIXING_ManualFadeOutLength;
                tx_ManualMixDelay.Value = config.MIXING_ManualMixDelayTime;
                tx_NoFadingTrackLength.Value = config.MIXING_NoFadingTrackLength;
                ckb_ACPDingOptions.SetEditValue(config.MIXING_ACPDOptions);

                // The hook values go to fields rather than editors; btnHookConfig_Click and
                // SaveConfig read them from there.
                _mixing_HookFadeInLength = config.MIXING_HookFadeInLength;
                _mixing_HookFadeOutLength = config.MIXING_HookFadeOutLength;
                _mixing_HookMixTime = config.MIXING_HookMixTime;

                pb_Info.BackgroundImage = null;
                pb_Preview.BackgroundImage = null;
                lbInfo.Text = Lanuage.取LNG(43870);
                lbPreview.Text = Lanuage.取LNG(43892);

                // Redraws once with the freshly loaded values when a waveform is available.
                if (_Waveform != null)
                {
                    DisplayMixingParameter();
                }
            }

            _Modified = false;
        }

        /// <summary>
        /// The writes are bracketed by BeginSave and EndSave on the config's profile. An exception
        /// from any assignment skips the assignments after it, is caught, and EndSave still runs.
        /// </summary>
        private void SaveConfig(MixingConfig config)
        {
            if (config != null)
            {
                config.profile.BeginSave();
                try
                {
                    // The spin editors hold decimals: lengths and delays are cast to int
                    // milliseconds, and the dB thresholds to double.
                    config.MIXING_AutoFadeOutLengthMin = (int)tx_AutoFadeOutLengthMin.Value;
                    config.MIXING_AutoFadeOutLengthMax = (int)tx_AutoFadeOutLengthMax.Value;
                    config.MIXING_AutoCueOutDB = (double)tx_AutoCueOutDB.Value;
                    config.MIXING_AutoMixDelayTime = (int)tx_AutoMixDelay.Value;
                    config.MIXING_AutoFadeInLengthMin = (int)tx_AutoFadeInLengthMin.Value;
                    config.MIXING_AutoFadeInLengthMax = (int)tx_AutoFadeInLengthMax.Value;
                    config.MIXING_AutoCueInDB = (double)tx_AutoCueInDB.Value;
                    config.MIXING_AutoNextDB = (double)tx_AutoNextDB.Value;
                    config.MIXING_AutoNextPriority = tx_AutoNextPriority.Checked;
                    config.MIXING_ManualFadeInLength = (int)tx_ManualFadeInLength.Value;
                    config.MIXING_ManualFadeOutLength = (int)tx_ManualFadeOutLength.Value;
                    config.MIXING_ManualMixDelayTime = (int)tx_ManualMixDelay.Value;
                    config.MIXING_NoFadingTrackLength = (int)tx_NoFadingTrackLength.Value;
                    config.MIXING_ACPDOptions = (ACPDMixingOption)ckb_ACPDingOptions.EditValue;
                    config.MIXING_HookFadeInLength = _mixing_HookFadeInLength;
                    config.MIXING_HookFadeOutLength = _mixing_HookFadeOutLength;
                    config.MIXING_HookMixTime = _mixing_HookMixTime;
                }
                catch { }
                config.profile.EndSave();
            }

            _Modified = false;
        }

        /// <summary>
        /// Shared handler for every spin editor, the priority check box, the ACPD option combo and
        /// the hook dialog. It makes the preview follow each edit before anything is saved.
        /// </summary>
        private void parameter_EditValueChanged(object sender, System.EventArgs e)
        {
            _Modified = true;
            if (_Waveform != null)
            {
                DisplayMixingParameter();
            }
            else
            {
                // Without a waveform, stale bitmaps are removed instead of being redrawn.
                pb_Info.BackgroundImage = null;
                pb_Preview.BackgroundImage = null;
            }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            LoadConfig(_Config);
        }

        /// <summary>
        /// The file dialog opens in the folder of the previous file. After a new choice the preview
        /// is cleared, and a render still running on the old waveform is stopped before the
        /// reference is dropped.
        /// </summary>
        private void btOpenALS_Click(object sender, System.EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = Lanuage.取LNG(43902);
                ofd.DefaultExt = Lanuage.取LNG(27604);
                ofd.Filter = ld.AppCore.AudioFileFilter;
                ofd.Multiselect = false;
                ofd.FileName = _AudioFileName;
                ofd.AddExtension = false;
                ofd.DereferenceLinks = true;
                ofd.SupportMultiDottedExtensions = true;
                if (!string.IsNullOrEmpty(_AudioFileName))
                {
                    ofd.InitialDirectory = Path.GetDirectoryName(_AudioFileName);
                }
                if (DialogResult.OK == ofd.ShowDialog(this))
                {
                    _AudioFileName = ofd.FileName;
                    lbWaveform.Text = _AudioFileName;

                    pb_Info.BackgroundImage = null;
                    pb_Preview.BackgroundImage = null;
                    lbInfo.Text = Lanuage.取LNG(43870);
                    lbPreview.Text = Lanuage.取LNG(43892);

                    if (_Waveform != null)
                    {
                        if (_Waveform.IsRenderingInProgress)
                        {
                            _Waveform.RenderStop();
                        }
                    }
                    _Waveform = null;
                    // The wait cursor is set back to the default in OnWaveformAvailable, or in
                    // RefreshWaveform when rendering fails to start.
                    this.Cursor = Cursors.WaitCursor;
                    RefreshWaveform();
                }
            }
        }

        /// <summary>
        /// Values are copied back only when the hook dialog returns OK. Calling
        /// parameter_EditValueChanged then marks the form as modified and redraws the preview with
        /// the new hook values.
        /// </summary>
        private void btnHookConfig_Click(object sender, EventArgs e)
        {
            using (ConfigMixingHook cmh = new ConfigMixingHook(_mixing_HookFadeInLength, _mixing_HookFadeOutLength, _mixing_HookMixTime))
            {
                if (cmh.ShowDialog(this) == DialogResult.OK)
                {
                    _mixing_HookFadeInLength = cmh._mixing_HookFadeInLength;
                    _mixing_HookFadeOutLength = cmh._mixing_HookFadeOutLength;
                    _mixing_HookMixTime = cmh._mixing_HookMixTime;
                    parameter_EditValueChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// The button starts disabled and is enabled only once a render has finished. The
        /// empty-name check still reports an error if no file is set.
        /// </summary>
        private void btRefresh_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_AudioFileName))
            {
                XtraMessageBox.Show(this, Lanuage.取LNG(43952), Lanuage.取LNG(44116), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            DisplayMixingParameter();
        }

        /// <summary>
        /// Sets up a new WaveForm for _AudioFileName and starts rendering it. The form does nothing
        /// with an empty name.
        /// </summary>
        private void RefreshWaveform()
        {
            if (string.IsNullOrEmpty(_AudioFileName)) return;

            _Waveform = new WaveForm(_AudioFileName,
                new WAVEFORMPROC(OnWaveformAvailable), this);
            _Waveform.PreScan = !ld.AppCore.Config.NoPrescan;
            // 0.003 seconds per frame, so one second of audio is about 333 frames; the frame
            // limits in ImagingSetup rest on this scale.
            _Waveform.FrameResolution = 0.003f;
            _Waveform.UseSimpleScan = false;

            _Waveform.CallbackFrequency = 0;
            _Waveform.DetectBeats = false;
            _Waveform.ColorBackground = Color.FromArgb(30, 30, 30);
            _Waveform.ColorLeft = Color.DimGray;
            _Waveform.ColorLeft2 = Color.DarkGray;
            _Waveform.ColorLeftEnvelope = Color.DarkGray;
            _Waveform.ColorRight = Color.DimGray;
            _Waveform.ColorRight2 = Color.DarkGray;
            _Waveform.ColorRightEnvelope = Color.DarkGray;
            _Waveform.ColorMarker = Color.Gold;
            _Waveform.ColorBeat = Color.LightSkyBlue;
            _Waveform.ColorVolume = Color.White;
            _Waveform.DrawWaveForm = WaveForm.WAVEFORMDRAWTYPE.HalfMono;
            _Waveform.DrawGradient = true;
            _Waveform.DrawEnvelope = false;
            _Waveform.DrawCenterLine = false;
            _Waveform.DrawMarker = WaveForm.MARKERDRAWTYPE.Line | WaveForm.MARKERDRAWTYPE.Name | WaveForm.MARKERDRAWTYPE.NameBoxFillInverted;
            _Waveform.MarkerLength = 0.75f;
            _Waveform.DrawBeat = WaveForm.BEATDRAWTYPE.TopBottom;
            _Waveform.BeatLength = 0.15f;
            _Waveform.BeatWidth = 2;
            _Waveform.DrawVolume = WaveForm.VOLUMEDRAWTYPE.Solid;
            _Waveform.CalcReplayGain = false;

            // Rendering runs in the background, so a successful start returns at once. If the
            // start fails, the waveform is reset and dropped, the caption and cursor are restored,
            // and the preview stays empty.
            if (!_Waveform.RenderStart(true, BASSFlag.BASS_DEFAULT))
            {
                XtraMessageBox.Show(this, Lanuage.取LNG(44162), Lanuage.取LNG(44258), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                _Waveform.Reset();
                _Waveform = null;
                gb_Preview.Text = Lanuage.取LNG(44306);
                this.Cursor = Cursors.Default;
                return;
            }
            gb_Preview.Text = Lanuage.取LNG(44334);
        }

        /// <summary>
        /// Completion callback of the render. Only a finished render with a live waveform draws
        /// markers and enables btRefresh; any other call just resets the group caption.
        /// </summary>
        private void OnWaveformAvailable(int framesDone, int framesTotal, TimeSpan elapsedTime, bool finished)
        {
            if (finished && _Waveform != null)
            {
                DisplayMixingParameter();
                btRefresh.Enabled = true;
            }
            else
            {
                gb_Preview.Text = Lanuage.取LNG(44306);
            }
            // Restores the wait cursor set before RefreshWaveform was started.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Works on throwaway objects: a MediaEntry for the current file and entry type, and a
        /// MixingConfig built from the current editor values and hook fields. Saved settings are
        /// never touched, so a preview shows unsaved edits.
        /// </summary>
        private void DisplayMixingParameter()
        {
            if (_Waveform == null) return;

            MediaEntry entry = new MediaEntry(_AudioFileName, Lanuage.取LNG(44436), TimeSpan.Zero);
            entry.EntryType = (MediaEntryType)cb_EntryType.EditValue;

            MixingConfig mixingConfig = new MixingConfig((double)tx_AutoCueInDB.Value, (double)tx_AutoCueOutDB.Value, (double)tx_AutoNextDB.Value, tx_AutoNextPriority.Checked, (int)tx_AutoFadeInLengthMin.Value, (int)tx_AutoFadeInLengthMax.Value, (int)tx_AutoFadeOutLengthMin.Value, (int)tx_AutoFadeOutLengthMax.Value, (int)tx_AutoMixDelay.Value, (int)tx_ManualFadeInLength.Value, (int)tx_ManualFadeOutLength.Value, (int)tx_ManualMixDelay.Value, _mixing_HookFadeInLength, _mixing_HookFadeOutLength, _mixing_HookMixTime, string.Empty, string.Empty, string.Empty, (int)tx_NoFadingTrackLength.Value, 0, (ACPDMixingOption)ckb_ACPDingOptions.EditValue, MixInOption.CueIn);
            // Detection writes the found cue points into entry. Old markers and volume points are
            // then cleared so each redraw starts from an empty waveform.
            PlayerHelper.AutomaticCuePointDetection(entry, _Waveform, 0, mixingConfig);
            _Waveform.ClearAllMarker();
            _Waveform.ClearAllVolumePoints();

            // The entry uses -1 to mean not found for CueIn and FullLevel, and double.MaxValue for
            // FadeOut, Next and CueOut.
            if (entry.CueIn != -1d)
            {
                _Waveform.AddMarker(Lanuage.取LNG(44458), entry.CueIn);
                // Applies only when FullLevel lies before CueIn. FullLevel is then moved to CueIn
                // plus the minimum auto fade-in, for example CueIn 2.0 s with 50 ms gives 2.05 s.
                // The point is dropped when that minimum is 0 or the track is shorter than the
                // no-fading length, which is compared in seconds.
                if (!entry.ShouldSuppressACPD && !entry.ShouldSuppressFading && entry.FullLevel != -1d && entry.CueIn > entry.FullLevel)
                {
                    if (entry.Duration.TotalSeconds >= mixingConfig.MIXING_NoFadingTrackLength)
                    {
                        if (mixingConfig.MIXING_AutoFadeInLengthMin > 0)
                            entry.FullLevel = entry.CueIn + mixingConfig.MIXING_AutoFadeInLengthMin / 1000d;
                        else
                            entry.FullLevel = -1;
                    }
                    else
                    {
                        entry.FullLevel = -1;
                    }
                }
            }

            if (entry.FullLevel != -1d)
                _Waveform.AddMarker(Lanuage.取LNG(44466), entry.FullLevel);
            if (entry.FadeOut != double.MaxValue)
                _Waveform.AddMarker(Lanuage.取LNG(44478), entry.FadeOut);
            if (entry.Next != double.MaxValue)
                _Waveform.AddMarker(Lanuage.取LNG(44490), entry.Next);
            if (entry.CueOut != double.MaxValue)
            {
                _Waveform.AddMarker(Lanuage.取LNG(44502), entry.CueOut);
                // Applies when CueOut comes before the detected fade-out or next point, fading is
                // allowed and the track is long enough. FadeOut is pulled back to CueOut minus the
                // manual fade-out length, for example 180 s with 5000 ms gives 175 s.
                if (!entry.ShouldSuppressACPD && !entry.ShouldSuppressFading && entry.Duration.TotalSeconds >= mixingConfig.MIXING_NoFadingTrackLength)
                {
                    if (entry.FadeOut != double.MaxValue && entry.CueOut < entry.FadeOut)
                    {
                        entry.FadeOut = entry.CueOut - mixingConfig.MIXING_ManualFadeOutLength / 1000d;
                        _Waveform.AddMarker(Lanuage.取LNG(44478), entry.FadeOut);
                    }
                    if (entry.Next != double.MaxValue && entry.CueOut < entry.Next)
                    {
                        double fadeOutComplete = entry.FadeOut + mixingConfig.MIXING_ManualMixDelayTime / 1000d;
                        double nextToCueOut = entry.CueOut - entry.Next;
                        // When this test holds, Next becomes CueOut minus half the auto mix delay.
                        // For example, CueOut 180 s with 1500 ms gives 179.25 s.
                        if ((entry.Next >= entry.CueOut) || (nextToCueOut < mixingConfig.MIXING_AutoMixDelayTime / 2d))
                        {
                            fadeOutComplete = entry.CueOut - mixingConfig.MIXING_AutoMixDelayTime / 2000d;
                        }
                        entry.Next = fadeOutComplete;
                        _Waveform.AddMarker(Lanuage.取LNG(44490), entry.Next);
                    }
                }
            }

            ImagingSetup(entry);
        }

        /// <summary>
        /// Draws two windows, widened on both sides by tb_ViewOffset.Value seconds (0 to 5). The
        /// left window runs from the cue-in to the later of cue-in and full level. For example,
        /// CueIn 2.0 s, FullLevel 2.05 s and offset 1 give 1.0 to 3.05 s, or about frames 333 to
        /// 1016.
        /// </summary>
        private void ImagingSetup(MediaEntry info)
        {
            int fromInfo = _Waveform.Position2Frames(Math.Max(info.CueIn, 0d) - tb_ViewOffset.Value);
            if (fromInfo < 0)
            {
                fromInfo = 0;
            }
            // The end is kept within the rendered frames. It is also raised to at least 250
            // frames, about 0.75 s, so a missing cue-in (-1) still gives a visible window.
            int toInfo = _Waveform.Position2Frames(Math.Max(info.CueIn, info.FullLevel) + tb_ViewOffset.Value);
            if (toInfo > _Waveform.FramesRendered)
            {
                toInfo = _Waveform.FramesRendered;
            }
            else if (toInfo < 250)
            {
                toInfo = 250;
            }
            pb_Info.BackgroundImage = _Waveform.CreateBitmap(pb_Info.Width, pb_Info.Height, fromInfo, toInfo, true);

            // The right window starts at the earlier of Next and FadeOut. A start beyond the
            // rendered frames is placed offset seconds before the end, or 0.5 s before it when the
            // offset is 0.
            int fromPreview = _Waveform.Position2Frames(Math.Min(info.Next, info.FadeOut) - tb_ViewOffset.Value);
            if (fromPreview < 0)
            {
                fromPreview = 0;
            }
            else if (fromPreview > _Waveform.FramesRendered)
            {
                fromPreview = _Waveform.FramesRendered - _Waveform.Position2Frames(tb_ViewOffset.Value == 0 ? 500.0d / 1000.0d : tb_ViewOffset.Value);
            }
            // The end is the earlier of CueOut and the duration plus the offset, capped at the
            // rendered frames.
            int toPreview = _Waveform.Position2Frames(Math.Min(info.CueOut, info.Duration.TotalSeconds) + tb_ViewOffset.Value);
            if (toPreview > _Waveform.FramesRendered)
            {
                toPreview = _Waveform.FramesRendered;
            }

            pb_Preview.BackgroundImage = _Waveform.CreateBitmap(pb_Preview.Width, pb_Preview.Height, fromPreview, toPreview, true);

            // Points that were not found are formatted as NaN instead of as their sentinel values.
            lbInfo.Text = string.Format(Lanuage.取LNG(44512), info.CueIn == -1d ? double.NaN : info.CueIn, info.FullLevel == -1d ? double.NaN : info.FullLevel);
            lbPreview.Text = string.Format(Lanuage.取LNG(44580), info.FadeOut == double.MaxValue ? double.NaN : info.FadeOut, info.Next == double.MaxValue ? double.NaN : info.Next, info.CueOut == double.MaxValue ? double.NaN : info.CueOut);
            gb_Preview.Text = string.Format(Lanuage.取LNG(44686), info.Duration.TotalSeconds);
        }

        /// <summary>
        /// Moving the slider reruns the whole detection, not just the drawing, because ImagingSetup
        /// needs the entry that DisplayMixingParameter builds.
        /// </summary>
        private void tb_ViewOffset_ValueChanged(object sender, EventArgs e)
        {
            if (_Waveform != null)
            {
                DisplayMixingParameter();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Designer layout. The spin editors' EditValueChanged, the ACPD combo's EditValueChanged
        /// and the priority check box's CheckedChanged all go to parameter_EditValueChanged. Editor
        /// defaults include dB thresholds of -24, -9 and -36 with a minimum of -999 and steps of
        /// 0.5, and delays of 100 to 200000 ms in steps of 50. btRefresh starts disabled, and the
        /// view offset slider runs from 0 to 5, starting at 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigMixing));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject21 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject22 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject23 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject24 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject25 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject26 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject27 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject28 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject29 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject30 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject31 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject32 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject33 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject34 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject35 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject36 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject37 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject38 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject39 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject40 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            this.ok = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection();
            this.cb_EntryType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.lb_EntryType = new DevExpress.XtraEditors.LabelControl();
            this.gb_Others = new DevExpress.XtraEditors.GroupControl();
            this.btHookConfig = new DevExpress.XtraEditors.SimpleButton();
            this.tx_NoFadingTrackLength = new DevExpress.XtraEditors.SpinEdit();
            this.lb_ms5 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.tx_ManualMixDelay = new DevExpress.XtraEditors.SpinEdit();
            this.tx_ManualFadeInLength = new DevExpress.XtraEditors.SpinEdit();
            this.tx_ManualFadeOutLength = new DevExpress.XtraEditors.SpinEdit();
            this.lb_ms4 = new DevExpress.XtraEditors.LabelControl();
            this.lb_ms3 = new DevExpress.XtraEditors.LabelControl();
            this.lb_ManualFadeInLength = new DevExpress.XtraEditors.LabelControl();
            this.lb_ManualFadeOutLength = new DevExpress.XtraEditors.LabelControl();
            this.lb_ms6 = new DevExpress.XtraEditors.LabelControl();
            this.lb_ManualFadeOut = new DevExpress.XtraEditors.LabelControl();
            this.gb_Fading = new DevExpress.XtraEditors.GroupControl();
            this.ckb_ACPDingOptions = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lb_ACPDingOptions = new DevExpress.XtraEditors.LabelControl();
            this.tx_AutoNextPriority = new DevExpress.XtraEditors.CheckEdit();
            this.tx_AutoFadeInLengthMax = new DevExpress.XtraEditors.SpinEdit();
            this.tx_AutoFadeInLengthMin = new DevExpress.XtraEditors.SpinEdit();
            this.tx_AutoMixDelay = new DevExpress.XtraEditors.SpinEdit();
            this.tx_AutoNextDB = new DevExpress.XtraEditors.SpinEdit();
            this.tx_AutoCueInDB = new DevExpress.XtraEditors.SpinEdit();
            this.tx_AutoFadeOutLengthMax = new DevExpress.XtraEditors.SpinEdit();
            this.tx_AutoCueOutDB = new DevExpress.XtraEditors.SpinEdit();
            this.tx_AutoFadeOutLengthMin = new DevExpress.XtraEditors.SpinEdit();
            this.lb_ms1 = new DevExpress.XtraEditors.LabelControl();
            this.lb_AutoFadeOutLengthMax = new DevExpress.XtraEditors.LabelControl();
            this.lb_DB4 = new DevExpress.XtraEditors.LabelControl();
            this.lb_DB3 = new DevExpress.XtraEditors.LabelControl();
            this.lb_AutoFadeOutLengthMin = new DevExpress.XtraEditors.LabelControl();
            this.lb_AutoFadeInLengthMax = new DevExpress.XtraEditors.LabelControl();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.lb_ms2 = new DevExpress.XtraEditors.LabelControl();
            this.lb_DB2 = new DevExpress.XtraEditors.LabelControl();
            this.lb_ms7 = new DevExpress.XtraEditors.LabelControl();
            this.lb_AutoCueOutDB = new DevExpress.XtraEditors.LabelControl();
            this.lb_AutoNextDB = new DevExpress.XtraEditors.LabelControl();
            this.lb_AutoCueInDB = new DevExpress.XtraEditors.LabelControl();
            this.lb_AutoFadeOut = new DevExpress.XtraEditors.LabelControl();
            this.bt_Discard = new DevExpress.XtraEditors.SimpleButton();
            this.gb_Preview = new DevExpress.XtraEditors.GroupControl();
            this.lbWaveform = new DevExpress.XtraEditors.LabelControl();
            this.btLoadALS = new DevExpress.XtraEditors.SimpleButton();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.lbPreview = new DevExpress.XtraEditors.LabelControl();
            this.pb_Preview = new System.Windows.Forms.PictureBox();
            this.pb_Info = new System.Windows.Forms.PictureBox();
            this.lbInfo = new DevExpress.XtraEditors.LabelControl();
            this.tb_ViewOffset = new DevExpress.XtraEditors.TrackBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EntryType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Others)).BeginInit();
            this.gb_Others.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_NoFadingTrackLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_ManualMixDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_ManualFadeInLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_ManualFadeOutLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Fading)).BeginInit();
            this.gb_Fading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckb_ACPDingOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoNextPriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoFadeInLengthMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoFadeInLengthMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoMixDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoNextDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoCueInDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoFadeOutLengthMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoCueOutDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoFadeOutLengthMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Preview)).BeginInit();
            this.gb_Preview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Preview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Info)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ViewOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ViewOffset.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ok
            // 
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ok.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.ok.Appearance.Options.UseFont = true;
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(711, 566);
            this.ok.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ok.Name = Lanuage.取LNG(44776);
            this.ok.Size = new System.Drawing.Size(112, 37);
            this.ok.TabIndex = 7;
            this.ok.Text = Lanuage.取LNG(44808);
            this.ok.Click += new System.EventHandler(this.okButton_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(Lanuage.取LNG(44824))));
            this.imageCollection1.Images.SetKeyName(27, Lanuage.取LNG(44882));
            this.imageCollection1.Images.SetKeyName(43, Lanuage.取LNG(44946));
            this.imageCollection1.Images.SetKeyName(44, Lanuage.取LNG(44980));
            this.imageCollection1.Images.SetKeyName(45, Lanuage.取LNG(45020));
            this.imageCollection1.Images.SetKeyName(46, Lanuage.取LNG(45046));
            this.imageCollection1.Images.SetKeyName(47, Lanuage.取LNG(45076));
            this.imageCollection1.Images.SetKeyName(48, Lanuage.取LNG(45106));
            this.imageCollection1.Images.SetKeyName(49, Lanuage.取LNG(45146));
            this.imageCollection1.Images.SetKeyName(50, Lanuage.取LNG(45180));
            this.imageCollection1.Images.SetKeyName(51, Lanuage.取LNG(45212));
            this.imageCollection1.Images.SetKeyName(52, Lanuage.取LNG(45246));
            this.imageCollection1.Images.SetKeyName(53, Lanuage.取LNG(45284));
            this.imageCollection1.Images.SetKeyName(54, Lanuage.取LNG(45316));
            this.imageCollection1.Images.SetKeyName(55, Lanuage.取LNG(45346));
            this.imageCollection1.Images.SetKeyName(56, Lanuage.取LNG(45376));
            this.imageCollection1.Images.SetKeyName(57, Lanuage.取LNG(45406));
            this.imageCollection1.Images.SetKeyName(58, Lanuage.取LNG(45434));
            this.imageCollection1.Images.SetKeyName(59, Lanuage.取LNG(45472));
            this.imageCollection1.Images.SetKeyName(60, Lanuage.取LNG(45518));
            this.imageCollection1.Images.SetKeyName(61, Lanuage.取LNG(45548));
            this.imageCollection1.Images.SetKeyName(62, Lanuage.取LNG(45578));
            this.imageCollection1.Images.SetKeyName(63, Lanuage.取LNG(45612));
            this.imageCollection1.Images.SetKeyName(64, Lanuage.取LNG(45650));
            this.imageCollection1.Images.SetKeyName(65, Lanuage.取LNG(45680));
            this.imageCollection1.Images.SetKeyName(66, Lanuage.取LNG(45710));
            this.imageCollection1.Images.SetKeyName(67, Lanuage.取LNG(45740));
            this.imageCollection1.Images.SetKeyName(68, Lanuage.取LNG(45778));
            this.imageCollection1.Images.SetKeyName(69, Lanuage.取LNG(45820));
            this.imageCollection1.Images.SetKeyName(70, Lanuage.取LNG(45848));
            this.imageCollection1.Images.SetKeyName(71, Lanuage.取LNG(45878));
            this.imageCollection1.Images.SetKeyName(72, Lanuage.取LNG(45910));
            this.imageCollection1.Images.SetKeyName(73, Lanuage.取LNG(45948));
            this.imageCollection1.Images.SetKeyName(74, Lanuage.取LNG(45982));
            this.imageCollection1.Images.SetKeyName(75, Lanuage.取LNG(46010));
            this.imageCollection1.Images.SetKeyName(76, Lanuage.取LNG(46048));
            this.imageCollection1.Images.SetKeyName(77, Lanuage.取LNG(46084));
            this.imageCollection1.Images.SetKeyName(78, Lanuage.取LNG(46114));
            this.imageCollection1.Images.SetKeyName(79, Lanuage.取LNG(46144));
            this.imageCollection1.Images.SetKeyName(80, Lanuage.取LNG(46174));
            this.imageCollection1.Images.SetKeyName(81, Lanuage.取LNG(46204));
            this.imageCollection1.Images.SetKeyName(82, Lanuage.取LNG(46234));
            this.imageCollection1.Images.SetKeyName(83, Lanuage.取LNG(46264));
            this.imageCollection1.Images.SetKeyName(84, Lanuage.取LNG(46294));
            this.imageCollection1.Images.SetKeyName(85, Lanuage.取LNG(46324));
            this.imageCollection1.Images.SetKeyName(86, Lanuage.取LNG(46354));
            this.imageCollection1.Images.SetKeyName(87, Lanuage.取LNG(46384));
            // 
            // cb_EntryType
            // 
            this.cb_EntryType.Location = new System.Drawing.Point(144, 14);
            this.cb_EntryType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cb_EntryType.Name = Lanuage.取LNG(46404);
            this.cb_EntryType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_EntryType.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.cb_EntryType.Properties.Appearance.Options.UseFont = true;
            this.cb_EntryType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, true)});
            this.cb_EntryType.Properties.DropDownRows = 9;
            this.cb_EntryType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46464), 4, 14),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46490), 5, 15),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46518), 49, 43),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46536), 52, 44),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46560), 21, 45),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46570), 20, 29),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46582), 53, 46),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46596), 55, 47),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46610), 23, 48),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46634), 24, 49),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46652), 42, 50),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46668), 43, 51),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46686), 25, 52),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46708), 27, 53),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46724), 17, 31),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46738), 13, 23),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46750), 14, 24),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46760), 11, 21),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46794), 29, 54),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46808), 3, 13),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46824), 30, 55),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46838), 51, 56),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46852), 31, 57),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46864), 32, 58),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46886), 46, 59),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46916), 0, 10),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46930), 1, 11),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46950), 2, 12),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46972), 6, 16),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(27450), 45, 60),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46984), 44, 61),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(46998), 41, 62),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47016), 47, 63),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47038), 54, 64),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47052), 33, 65),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47066), 19, 30),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47076), 10, 20),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47092), 34, 66),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(37018), 12, 22),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47106), 22, 67),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47126), 26, 68),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47152), 7, 17),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47166), 35, 69),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47178), 37, 70),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47192), 36, 71),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47208), 28, 72),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47230), 38, 73),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47248), 48, 74),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47260), 40, 75),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47282), 39, 76),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47302), 9, 19),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47320), 56, 77),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47334), 57, 78),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47348), 58, 79),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47362), 59, 80),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47376), 60, 81),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47390), 61, 82),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47404), 62, 83),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47418), 63, 84),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47432), 64, 85),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47446), 16, 26),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47464), 15, 25),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47478), 8, 18),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47496), 50, 86),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanuage.取LNG(47510), 18, 28)});
            this.cb_EntryType.Properties.SmallImages = this.imageCollection1;
            this.cb_EntryType.Properties.Sorted = true;
            this.cb_EntryType.Size = new System.Drawing.Size(517, 28);
            this.cb_EntryType.TabIndex = 1;
            this.cb_EntryType.SelectedIndexChanged += new System.EventHandler(this.cb_EntryType_SelectedIndexChanged);
            // 
            // lb_EntryType
            // 
            this.lb_EntryType.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_EntryType.Location = new System.Drawing.Point(53, 17);
            this.lb_EntryType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_EntryType.Name = Lanuage.取LNG(47526);
            this.lb_EntryType.Size = new System.Drawing.Size(83, 21);
            toolTipTitleItem1.Text = Lanuage.取LNG(47572);
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = Lanuage.取LNG(47608);
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.lb_EntryType.SuperTip = superToolTip1;
            this.lb_EntryType.TabIndex = 0;
            this.lb_EntryType.Text = Lanuage.取LNG(47872);
            // 
            // gb_Others
            // 
            this.gb_Others.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_Others.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.gb_Others.Appearance.Options.UseFont = true;
            this.gb_Others.AppearanceCaption.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.gb_Others.AppearanceCaption.Options.UseFont = true;
            this.gb_Others.Controls.Add(this.btHookConfig);
            this.gb_Others.Controls.Add(this.tx_NoFadingTrackLength);
            this.gb_Others.Controls.Add(this.lb_ms5);
            this.gb_Others.Controls.Add(this.label7);
            this.gb_Others.Controls.Add(this.tx_ManualMixDelay);
            this.gb_Others.Controls.Add(this.tx_ManualFadeInLength);
            this.gb_Others.Controls.Add(this.tx_ManualFadeOutLength);
            this.gb_Others.Controls.Add(this.lb_ms4);
            this.gb_Others.Controls.Add(this.lb_ms3);
            this.gb_Others.Controls.Add(this.lb_ManualFadeInLength);
            this.gb_Others.Controls.Add(this.lb_ManualFadeOutLength);
            this.gb_Others.Controls.Add(this.lb_ms6);
            this.gb_Others.Controls.Add(this.lb_ManualFadeOut);
            this.gb_Others.Location = new System.Drawing.Point(13, 245);
            this.gb_Others.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gb_Others.Name = Lanuage.取LNG(47898);
            this.gb_Others.Size = new System.Drawing.Size(810, 108);
            this.gb_Others.TabIndex = 3;
            this.gb_Others.Text = Lanuage.取LNG(47950);
            // 
            // btHookConfig
            // 
            this.btHookConfig.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.btHookConfig.Appearance.Options.UseFont = true;
            this.btHookConfig.ImageIndex = 87;
            this.btHookConfig.ImageList = this.imageCollection1;
            this.btHookConfig.Location = new System.Drawing.Point(706, 62);
            this.btHookConfig.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btHookConfig.Name = Lanuage.取LNG(48026);
            this.btHookConfig.Size = new System.Drawing.Size(98, 32);
            toolTipTitleItem2.Text = Lanuage.取LNG(48062);
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = resources.GetString(Lanuage.取LNG(48088));
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btHookConfig.SuperTip = superToolTip2;
            this.btHookConfig.TabIndex = 12;
            this.btHookConfig.Text = Lanuage.取LNG(48126);
            this.btHookConfig.Click += new System.EventHandler(this.btnHookConfig_Click);
            // 
            // tx_NoFadingTrackLength
            // 
            this.tx_NoFadingTrackLength.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.tx_NoFadingTrackLength.Location = new System.Drawing.Point(537, 65);
            this.tx_NoFadingTrackLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_NoFadingTrackLength.Name = Lanuage.取LNG(48144);
            this.tx_NoFadingTrackLength.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_NoFadingTrackLength.Properties.Appearance.Options.UseFont = true;
            this.tx_NoFadingTrackLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tx_NoFadingTrackLength.Properties.IsFloatValue = false;
            this.tx_NoFadingTrackLength.Properties.Mask.EditMask = Lanuage.取LNG(48192);
            this.tx_NoFadingTrackLength.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_NoFadingTrackLength.Properties.MaxValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.tx_NoFadingTrackLength.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tx_NoFadingTrackLength.Size = new System.Drawing.Size(111, 28);
            this.tx_NoFadingTrackLength.TabIndex = 10;
            this.tx_NoFadingTrackLength.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // lb_ms5
            // 
            this.lb_ms5.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ms5.Location = new System.Drawing.Point(397, 68);
            this.lb_ms5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ms5.Name = Lanuage.取LNG(48200);
            this.lb_ms5.Size = new System.Drawing.Size(132, 21);
            toolTipTitleItem3.Text = Lanuage.取LNG(48266);
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = Lanuage.取LNG(48304);
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.lb_ms5.SuperTip = superToolTip3;
            this.lb_ms5.TabIndex = 9;
            this.lb_ms5.Text = Lanuage.取LNG(48492);
            // 
            // label7
            // 
            this.label7.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.label7.Location = new System.Drawing.Point(656, 68);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.label7.Name = Lanuage.取LNG(48532);
            this.label7.Size = new System.Drawing.Size(25, 21);
            this.label7.TabIndex = 11;
            this.label7.Text = Lanuage.取LNG(48564);
            // 
            // tx_ManualMixDelay
            // 
            this.tx_ManualMixDelay.EditValue = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.tx_ManualMixDelay.Location = new System.Drawing.Point(537, 27);
            this.tx_ManualMixDelay.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_ManualMixDelay.Name = Lanuage.取LNG(48576);
            this.tx_ManualMixDelay.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_ManualMixDelay.Properties.Appearance.Options.UseFont = true;
            this.tx_ManualMixDelay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tx_ManualMixDelay.Properties.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tx_ManualMixDelay.Properties.IsFloatValue = false;
            this.tx_ManualMixDelay.Properties.Mask.EditMask = Lanuage.取LNG(48192);
            this.tx_ManualMixDelay.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_ManualMixDelay.Properties.MaxValue = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.tx_ManualMixDelay.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.tx_ManualMixDelay.Size = new System.Drawing.Size(111, 28);
            this.tx_ManualMixDelay.TabIndex = 7;
            this.tx_ManualMixDelay.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // tx_ManualFadeInLength
            // 
            this.tx_ManualFadeInLength.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tx_ManualFadeInLength.Location = new System.Drawing.Point(131, 27);
            this.tx_ManualFadeInLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_ManualFadeInLength.Name = Lanuage.取LNG(48624);
            this.tx_ManualFadeInLength.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_ManualFadeInLength.Properties.Appearance.Options.UseFont = true;
            this.tx_ManualFadeInLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tx_ManualFadeInLength.Properties.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tx_ManualFadeInLength.Properties.IsFloatValue = false;
            this.tx_ManualFadeInLength.Properties.Mask.EditMask = Lanuage.取LNG(48192);
            this.tx_ManualFadeInLength.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_ManualFadeInLength.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.tx_ManualFadeInLength.Size = new System.Drawing.Size(112, 28);
            this.tx_ManualFadeInLength.TabIndex = 1;
            this.tx_ManualFadeInLength.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // tx_ManualFadeOutLength
            // 
            this.tx_ManualFadeOutLength.EditValue = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.tx_ManualFadeOutLength.Location = new System.Drawing.Point(131, 65);
            this.tx_ManualFadeOutLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_ManualFadeOutLength.Name = Lanuage.取LNG(48674);
            this.tx_ManualFadeOutLength.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_ManualFadeOutLength.Properties.Appearance.Options.UseFont = true;
            this.tx_ManualFadeOutLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tx_ManualFadeOutLength.Properties.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tx_ManualFadeOutLength.Properties.IsFloatValue = false;
            this.tx_ManualFadeOutLength.Properties.Mask.EditMask = Lanuage.取LNG(48192);
            this.tx_ManualFadeOutLength.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_ManualFadeOutLength.Properties.MaxValue = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.tx_ManualFadeOutLength.Size = new System.Drawing.Size(112, 28);
            this.tx_ManualFadeOutLength.TabIndex = 4;
            this.tx_ManualFadeOutLength.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // lb_ms4
            // 
            this.lb_ms4.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ms4.Location = new System.Drawing.Point(656, 30);
            this.lb_ms4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ms4.Name = Lanuage.取LNG(48726);
            this.lb_ms4.Size = new System.Drawing.Size(21, 21);
            this.lb_ms4.TabIndex = 8;
            this.lb_ms4.Text = Lanuage.取LNG(32976);
            // 
            // lb_ms3
            // 
            this.lb_ms3.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ms3.Location = new System.Drawing.Point(418, 30);
            this.lb_ms3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ms3.Name = Lanuage.取LNG(48758);
            this.lb_ms3.Size = new System.Drawing.Size(111, 21);
            toolTipTitleItem4.Text = Lanuage.取LNG(48790);
            toolTipItem4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(48822))));
            toolTipItem4.Appearance.Options.UseImage = true;
            toolTipItem4.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(48854))));
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = resources.GetString(Lanuage.取LNG(48894));
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.lb_ms3.SuperTip = superToolTip4;
            this.lb_ms3.TabIndex = 6;
            this.lb_ms3.Text = Lanuage.取LNG(48932);
            // 
            // lb_ManualFadeInLength
            // 
            this.lb_ManualFadeInLength.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ManualFadeInLength.Location = new System.Drawing.Point(251, 30);
            this.lb_ManualFadeInLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ManualFadeInLength.Name = Lanuage.取LNG(48966);
            this.lb_ManualFadeInLength.Size = new System.Drawing.Size(21, 21);
            this.lb_ManualFadeInLength.TabIndex = 2;
            this.lb_ManualFadeInLength.Text = Lanuage.取LNG(32976);
            // 
            // lb_ManualFadeOutLength
            // 
            this.lb_ManualFadeOutLength.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ManualFadeOutLength.Location = new System.Drawing.Point(16, 30);
            this.lb_ManualFadeOutLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ManualFadeOutLength.Name = Lanuage.取LNG(48996);
            this.lb_ManualFadeOutLength.Size = new System.Drawing.Size(107, 21);
            toolTipTitleItem5.Text = Lanuage.取LNG(49026);
            toolTipItem5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(49058))));
            toolTipItem5.Appearance.Options.UseImage = true;
            toolTipItem5.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(49092))));
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = Lanuage.取LNG(49132);
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.lb_ManualFadeOutLength.SuperTip = superToolTip5;
            this.lb_ManualFadeOutLength.TabIndex = 0;
            this.lb_ManualFadeOutLength.Text = Lanuage.取LNG(49516);
            // 
            // lb_ms6
            // 
            this.lb_ms6.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ms6.Location = new System.Drawing.Point(251, 68);
            this.lb_ms6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ms6.Name = Lanuage.取LNG(49550);
            this.lb_ms6.Size = new System.Drawing.Size(21, 21);
            this.lb_ms6.TabIndex = 5;
            this.lb_ms6.Text = Lanuage.取LNG(32976);
            // 
            // lb_ManualFadeOut
            // 
            this.lb_ManualFadeOut.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ManualFadeOut.Location = new System.Drawing.Point(3, 68);
            this.lb_ManualFadeOut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ManualFadeOut.Name = Lanuage.取LNG(49582);
            this.lb_ManualFadeOut.Size = new System.Drawing.Size(120, 21);
            toolTipTitleItem6.Text = Lanuage.取LNG(49614);
            toolTipItem6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(49648))));
            toolTipItem6.Appearance.Options.UseImage = true;
            toolTipItem6.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(49682))));
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = Lanuage.取LNG(49722);
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.lb_ManualFadeOut.SuperTip = superToolTip6;
            this.lb_ManualFadeOut.TabIndex = 3;
            this.lb_ManualFadeOut.Text = Lanuage.取LNG(49998);
            // 
            // gb_Fading
            // 
            this.gb_Fading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_Fading.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.gb_Fading.Appearance.Options.UseFont = true;
            this.gb_Fading.AppearanceCaption.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.gb_Fading.AppearanceCaption.Options.UseFont = true;
            this.gb_Fading.Controls.Add(this.ckb_ACPDingOptions);
            this.gb_Fading.Controls.Add(this.lb_ACPDingOptions);
            this.gb_Fading.Controls.Add(this.tx_AutoNextPriority);
            this.gb_Fading.Controls.Add(this.tx_AutoFadeInLengthMax);
            this.gb_Fading.Controls.Add(this.tx_AutoFadeInLengthMin);
            this.gb_Fading.Controls.Add(this.tx_AutoMixDelay);
            this.gb_Fading.Controls.Add(this.tx_AutoNextDB);
            this.gb_Fading.Controls.Add(this.tx_AutoCueInDB);
            this.gb_Fading.Controls.Add(this.tx_AutoFadeOutLengthMax);
            this.gb_Fading.Controls.Add(this.tx_AutoCueOutDB);
            this.gb_Fading.Controls.Add(this.tx_AutoFadeOutLengthMin);
            this.gb_Fading.Controls.Add(this.lb_ms1);
            this.gb_Fading.Controls.Add(this.lb_AutoFadeOutLengthMax);
            this.gb_Fading.Controls.Add(this.lb_DB4);
            this.gb_Fading.Controls.Add(this.lb_DB3);
            this.gb_Fading.Controls.Add(this.lb_AutoFadeOutLengthMin);
            this.gb_Fading.Controls.Add(this.lb_AutoFadeInLengthMax);
            this.gb_Fading.Controls.Add(this.label11);
            this.gb_Fading.Controls.Add(this.lb_ms2);
            this.gb_Fading.Controls.Add(this.lb_DB2);
            this.gb_Fading.Controls.Add(this.lb_ms7);
            this.gb_Fading.Controls.Add(this.lb_AutoCueOutDB);
            this.gb_Fading.Controls.Add(this.lb_AutoNextDB);
            this.gb_Fading.Controls.Add(this.lb_AutoCueInDB);
            this.gb_Fading.Controls.Add(this.lb_AutoFadeOut);
            this.gb_Fading.Location = new System.Drawing.Point(13, 52);
            this.gb_Fading.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gb_Fading.Name = Lanuage.取LNG(50034);
            this.gb_Fading.Size = new System.Drawing.Size(810, 183);
            this.gb_Fading.TabIndex = 2;
            this.gb_Fading.Text = Lanuage.取LNG(50082);
            // 
            // ckb_ACPDingOptions
            // 
            this.ckb_ACPDingOptions.Location = new System.Drawing.Point(131, 141);
            this.ckb_ACPDingOptions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ckb_ACPDingOptions.Name = Lanuage.取LNG(50158);
            this.ckb_ACPDingOptions.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.ckb_ACPDingOptions.Properties.Appearance.Options.UseFont = true;
            this.ckb_ACPDingOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, true)});
            this.ckb_ACPDingOptions.Properties.DropDownRows = 10;
            this.ckb_ACPDingOptions.Size = new System.Drawing.Size(517, 28);
            this.ckb_ACPDingOptions.TabIndex = 37;
            this.ckb_ACPDingOptions.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // lb_ACPDingOptions
            // 
            this.lb_ACPDingOptions.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ACPDingOptions.Location = new System.Drawing.Point(65, 144);
            this.lb_ACPDingOptions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ACPDingOptions.Name = Lanuage.取LNG(50222);
            this.lb_ACPDingOptions.Size = new System.Drawing.Size(58, 21);
            toolTipTitleItem7.Text = Lanuage.取LNG(50254);
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = resources.GetString(Lanuage.取LNG(50282));
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.lb_ACPDingOptions.SuperTip = superToolTip7;
            this.lb_ACPDingOptions.TabIndex = 36;
            this.lb_ACPDingOptions.Text = Lanuage.取LNG(50320);
            // 
            // tx_AutoNextPriority
            // 
            this.tx_AutoNextPriority.Location = new System.Drawing.Point(694, 66);
            this.tx_AutoNextPriority.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_AutoNextPriority.Name = Lanuage.取LNG(50340);
            this.tx_AutoNextPriority.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_AutoNextPriority.Properties.Appearance.Options.UseFont = true;
            this.tx_AutoNextPriority.Properties.AutoWidth = true;
            this.tx_AutoNextPriority.Properties.Caption = Lanuage.取LNG(50392);
            this.tx_AutoNextPriority.Size = new System.Drawing.Size(73, 25);
            toolTipTitleItem8.Text = Lanuage.取LNG(50412);
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = resources.GetString(Lanuage.取LNG(50442));
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.tx_AutoNextPriority.SuperTip = superToolTip8;
            this.tx_AutoNextPriority.TabIndex = 14;
            this.tx_AutoNextPriority.CheckedChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // tx_AutoFadeInLengthMax
            // 
            this.tx_AutoFadeInLengthMax.EditValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.tx_AutoFadeInLengthMax.Location = new System.Drawing.Point(265, 27);
            this.tx_AutoFadeInLengthMax.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_AutoFadeInLengthMax.Name = Lanuage.取LNG(50480);
            this.tx_AutoFadeInLengthMax.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_AutoFadeInLengthMax.Properties.Appearance.Options.UseFont = true;
            this.tx_AutoFadeInLengthMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "", null, null, true)});
            this.tx_AutoFadeInLengthMax.Properties.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tx_AutoFadeInLengthMax.Properties.IsFloatValue = false;
            this.tx_AutoFadeInLengthMax.Properties.Mask.EditMask = Lanuage.取LNG(48192);
            this.tx_AutoFadeInLengthMax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_AutoFadeInLengthMax.Properties.MaxValue = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.tx_AutoFadeInLengthMax.Size = new System.Drawing.Size(111, 28);
            this.tx_AutoFadeInLengthMax.TabIndex = 3;
            this.tx_AutoFadeInLengthMax.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // tx_AutoFadeInLengthMin
            // 
            this.tx_AutoFadeInLengthMin.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tx_AutoFadeInLengthMin.Location = new System.Drawing.Point(131, 27);
            this.tx_AutoFadeInLengthMin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_AutoFadeInLengthMin.Name = Lanuage.取LNG(50532);
            this.tx_AutoFadeInLengthMin.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_AutoFadeInLengthMin.Properties.Appearance.Options.UseFont = true;
            this.tx_AutoFadeInLengthMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "", null, null, true)});
            this.tx_AutoFadeInLengthMin.Properties.IsFloatValue = false;
            this.tx_AutoFadeInLengthMin.Properties.Mask.EditMask = Lanuage.取LNG(48192);
            this.tx_AutoFadeInLengthMin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_AutoFadeInLengthMin.Properties.MaxValue = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.tx_AutoFadeInLengthMin.Size = new System.Drawing.Size(112, 28);
            this.tx_AutoFadeInLengthMin.TabIndex = 1;
            this.tx_AutoFadeInLengthMin.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // tx_AutoMixDelay
            // 
            this.tx_AutoMixDelay.EditValue = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.tx_AutoMixDelay.Location = new System.Drawing.Point(131, 65);
            this.tx_AutoMixDelay.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_AutoMixDelay.Name = Lanuage.取LNG(50584);
            this.tx_AutoMixDelay.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_AutoMixDelay.Properties.Appearance.Options.UseFont = true;
            this.tx_AutoMixDelay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, "", null, null, true)});
            this.tx_AutoMixDelay.Properties.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tx_AutoMixDelay.Properties.IsFloatValue = false;
            this.tx_AutoMixDelay.Properties.Mask.EditMask = Lanuage.取LNG(48192);
            this.tx_AutoMixDelay.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_AutoMixDelay.Properties.MaxValue = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.tx_AutoMixDelay.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.tx_AutoMixDelay.Size = new System.Drawing.Size(112, 28);
            this.tx_AutoMixDelay.TabIndex = 9;
            this.tx_AutoMixDelay.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // tx_AutoNextDB
            // 
            this.tx_AutoNextDB.EditValue = new decimal(new int[] {
            9,
            0,
            0,
            -2147483648});
            this.tx_AutoNextDB.Location = new System.Drawing.Point(537, 65);
            this.tx_AutoNextDB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_AutoNextDB.Name = Lanuage.取LNG(50628);
            this.tx_AutoNextDB.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_AutoNextDB.Properties.Appearance.Options.UseFont = true;
            this.tx_AutoNextDB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject21, serializableAppearanceObject22, serializableAppearanceObject23, serializableAppearanceObject24, "", null, null, true)});
            this.tx_AutoNextDB.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.tx_AutoNextDB.Properties.Mask.EditMask = Lanuage.取LNG(35432);
            this.tx_AutoNextDB.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_AutoNextDB.Properties.MinValue = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.tx_AutoNextDB.Size = new System.Drawing.Size(111, 28);
            this.tx_AutoNextDB.TabIndex = 12;
            this.tx_AutoNextDB.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // tx_AutoCueInDB
            // 
            this.tx_AutoCueInDB.EditValue = new decimal(new int[] {
            24,
            0,
            0,
            -2147483648});
            this.tx_AutoCueInDB.Location = new System.Drawing.Point(537, 27);
            this.tx_AutoCueInDB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_AutoCueInDB.Name = Lanuage.取LNG(50674);
            this.tx_AutoCueInDB.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_AutoCueInDB.Properties.Appearance.Options.UseFont = true;
            this.tx_AutoCueInDB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject25, serializableAppearanceObject26, serializableAppearanceObject27, serializableAppearanceObject28, "", null, null, true)});
            this.tx_AutoCueInDB.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.tx_AutoCueInDB.Properties.Mask.EditMask = Lanuage.取LNG(35432);
            this.tx_AutoCueInDB.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_AutoCueInDB.Properties.MinValue = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.tx_AutoCueInDB.Size = new System.Drawing.Size(111, 28);
            this.tx_AutoCueInDB.TabIndex = 6;
            this.tx_AutoCueInDB.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // tx_AutoFadeOutLengthMax
            // 
            this.tx_AutoFadeOutLengthMax.EditValue = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.tx_AutoFadeOutLengthMax.Location = new System.Drawing.Point(265, 103);
            this.tx_AutoFadeOutLengthMax.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_AutoFadeOutLengthMax.Name = Lanuage.取LNG(50716);
            this.tx_AutoFadeOutLengthMax.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_AutoFadeOutLengthMax.Properties.Appearance.Options.UseFont = true;
            this.tx_AutoFadeOutLengthMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject29, serializableAppearanceObject30, serializableAppearanceObject31, serializableAppearanceObject32, "", null, null, true)});
            this.tx_AutoFadeOutLengthMax.Properties.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tx_AutoFadeOutLengthMax.Properties.Mask.EditMask = Lanuage.取LNG(48192);
            this.tx_AutoFadeOutLengthMax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_AutoFadeOutLengthMax.Properties.MaxValue = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.tx_AutoFadeOutLengthMax.Size = new System.Drawing.Size(111, 28);
            this.tx_AutoFadeOutLengthMax.TabIndex = 18;
            this.tx_AutoFadeOutLengthMax.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // tx_AutoCueOutDB
            // 
            this.tx_AutoCueOutDB.EditValue = new decimal(new int[] {
            36,
            0,
            0,
            -2147483648});
            this.tx_AutoCueOutDB.Location = new System.Drawing.Point(537, 103);
            this.tx_AutoCueOutDB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_AutoCueOutDB.Name = Lanuage.取LNG(50770);
            this.tx_AutoCueOutDB.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_AutoCueOutDB.Properties.Appearance.Options.UseFont = true;
            this.tx_AutoCueOutDB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject33, serializableAppearanceObject34, serializableAppearanceObject35, serializableAppearanceObject36, "", null, null, true)});
            this.tx_AutoCueOutDB.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.tx_AutoCueOutDB.Properties.Mask.EditMask = Lanuage.取LNG(35432);
            this.tx_AutoCueOutDB.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_AutoCueOutDB.Properties.MinValue = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.tx_AutoCueOutDB.Size = new System.Drawing.Size(111, 28);
            this.tx_AutoCueOutDB.TabIndex = 21;
            this.tx_AutoCueOutDB.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // tx_AutoFadeOutLengthMin
            // 
            this.tx_AutoFadeOutLengthMin.EditValue = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.tx_AutoFadeOutLengthMin.Location = new System.Drawing.Point(131, 103);
            this.tx_AutoFadeOutLengthMin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tx_AutoFadeOutLengthMin.Name = Lanuage.取LNG(50814);
            this.tx_AutoFadeOutLengthMin.Properties.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.tx_AutoFadeOutLengthMin.Properties.Appearance.Options.UseFont = true;
            this.tx_AutoFadeOutLengthMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject37, serializableAppearanceObject38, serializableAppearanceObject39, serializableAppearanceObject40, "", null, null, true)});
            this.tx_AutoFadeOutLengthMin.Properties.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tx_AutoFadeOutLengthMin.Properties.Mask.EditMask = Lanuage.取LNG(48192);
            this.tx_AutoFadeOutLengthMin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_AutoFadeOutLengthMin.Properties.MaxValue = new decimal(new int[] {
            200000,
            0,
            0,
            0});
            this.tx_AutoFadeOutLengthMin.Size = new System.Drawing.Size(112, 28);
            this.tx_AutoFadeOutLengthMin.TabIndex = 16;
            this.tx_AutoFadeOutLengthMin.EditValueChanged += new System.EventHandler(this.parameter_EditValueChanged);
            // 
            // lb_ms1
            // 
            this.lb_ms1.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ms1.Location = new System.Drawing.Point(251, 106);
            this.lb_ms1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ms1.Name = Lanuage.取LNG(50868);
            this.lb_ms1.Size = new System.Drawing.Size(6, 21);
            this.lb_ms1.TabIndex = 17;
            this.lb_ms1.Text = Lanuage.取LNG(37642);
            // 
            // lb_AutoFadeOutLengthMax
            // 
            this.lb_AutoFadeOutLengthMax.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_AutoFadeOutLengthMax.Location = new System.Drawing.Point(251, 30);
            this.lb_AutoFadeOutLengthMax.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_AutoFadeOutLengthMax.Name = Lanuage.取LNG(50900);
            this.lb_AutoFadeOutLengthMax.Size = new System.Drawing.Size(6, 21);
            this.lb_AutoFadeOutLengthMax.TabIndex = 2;
            this.lb_AutoFadeOutLengthMax.Text = Lanuage.取LNG(37642);
            // 
            // lb_DB4
            // 
            this.lb_DB4.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_DB4.Location = new System.Drawing.Point(384, 30);
            this.lb_DB4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_DB4.Name = Lanuage.取LNG(50932);
            this.lb_DB4.Size = new System.Drawing.Size(21, 21);
            this.lb_DB4.TabIndex = 4;
            this.lb_DB4.Text = Lanuage.取LNG(32976);
            // 
            // lb_DB3
            // 
            this.lb_DB3.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_DB3.Location = new System.Drawing.Point(251, 68);
            this.lb_DB3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_DB3.Name = Lanuage.取LNG(50964);
            this.lb_DB3.Size = new System.Drawing.Size(21, 21);
            this.lb_DB3.TabIndex = 10;
            this.lb_DB3.Text = Lanuage.取LNG(32976);
            // 
            // lb_AutoFadeOutLengthMin
            // 
            this.lb_AutoFadeOutLengthMin.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_AutoFadeOutLengthMin.Location = new System.Drawing.Point(656, 68);
            this.lb_AutoFadeOutLengthMin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_AutoFadeOutLengthMin.Name = Lanuage.取LNG(50996);
            this.lb_AutoFadeOutLengthMin.Size = new System.Drawing.Size(18, 21);
            this.lb_AutoFadeOutLengthMin.TabIndex = 13;
            this.lb_AutoFadeOutLengthMin.Text = Lanuage.取LNG(51028);
            // 
            // lb_AutoFadeInLengthMax
            // 
            this.lb_AutoFadeInLengthMax.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_AutoFadeInLengthMax.Location = new System.Drawing.Point(656, 30);
            this.lb_AutoFadeInLengthMax.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_AutoFadeInLengthMax.Name = Lanuage.取LNG(51036);
            this.lb_AutoFadeInLengthMax.Size = new System.Drawing.Size(18, 21);
            this.lb_AutoFadeInLengthMax.TabIndex = 7;
            this.lb_AutoFadeInLengthMax.Text = Lanuage.取LNG(51028);
            // 
            // label11
            // 
            this.label11.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.label11.Location = new System.Drawing.Point(16, 30);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.label11.Name = Lanuage.取LNG(51068);
            this.label11.Size = new System.Drawing.Size(107, 21);
            toolTipTitleItem9.Text = Lanuage.取LNG(51114);
            toolTipItem9.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(51182))));
            toolTipItem9.Appearance.Options.UseImage = true;
            toolTipItem9.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(51216))));
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = resources.GetString(Lanuage.取LNG(51256));
            toolTipTitleItem10.LeftIndent = 6;
            toolTipTitleItem10.Text = Lanuage.取LNG(51294);
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            superToolTip9.Items.Add(toolTipTitleItem10);
            this.label11.SuperTip = superToolTip9;
            this.label11.TabIndex = 0;
            this.label11.Text = Lanuage.取LNG(49516);
            // 
            // lb_ms2
            // 
            this.lb_ms2.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ms2.Location = new System.Drawing.Point(656, 106);
            this.lb_ms2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ms2.Name = Lanuage.取LNG(51364);
            this.lb_ms2.Size = new System.Drawing.Size(18, 21);
            this.lb_ms2.TabIndex = 22;
            this.lb_ms2.Text = Lanuage.取LNG(51028);
            // 
            // lb_DB2
            // 
            this.lb_DB2.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_DB2.Location = new System.Drawing.Point(12, 68);
            this.lb_DB2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_DB2.Name = Lanuage.取LNG(51394);
            this.lb_DB2.Size = new System.Drawing.Size(111, 21);
            toolTipTitleItem11.Text = Lanuage.取LNG(48790);
            toolTipItem10.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(51438))));
            toolTipItem10.Appearance.Options.UseImage = true;
            toolTipItem10.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(51472))));
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = resources.GetString(Lanuage.取LNG(51514));
            toolTipTitleItem12.LeftIndent = 6;
            toolTipTitleItem12.Text = Lanuage.取LNG(51554);
            superToolTip10.Items.Add(toolTipTitleItem11);
            superToolTip10.Items.Add(toolTipItem10);
            superToolTip10.Items.Add(toolTipTitleItem12);
            this.lb_DB2.SuperTip = superToolTip10;
            this.lb_DB2.TabIndex = 8;
            this.lb_DB2.Text = Lanuage.取LNG(48932);
            // 
            // lb_ms7
            // 
            this.lb_ms7.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_ms7.Location = new System.Drawing.Point(384, 106);
            this.lb_ms7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_ms7.Name = Lanuage.取LNG(51618);
            this.lb_ms7.Size = new System.Drawing.Size(21, 21);
            this.lb_ms7.TabIndex = 19;
            this.lb_ms7.Text = Lanuage.取LNG(32976);
            // 
            // lb_AutoCueOutDB
            // 
            this.lb_AutoCueOutDB.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_AutoCueOutDB.Location = new System.Drawing.Point(450, 106);
            this.lb_AutoCueOutDB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_AutoCueOutDB.Name = Lanuage.取LNG(51648);
            this.lb_AutoCueOutDB.Size = new System.Drawing.Size(79, 21);
            toolTipTitleItem13.Text = Lanuage.取LNG(51700);
            toolTipItem11.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(51724))));
            toolTipItem11.Appearance.Options.UseImage = true;
            toolTipItem11.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(51758))));
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = resources.GetString(Lanuage.取LNG(51800));
            superToolTip11.Items.Add(toolTipTitleItem13);
            superToolTip11.Items.Add(toolTipItem11);
            this.lb_AutoCueOutDB.SuperTip = superToolTip11;
            this.lb_AutoCueOutDB.TabIndex = 20;
            this.lb_AutoCueOutDB.Text = Lanuage.取LNG(51840);
            // 
            // lb_AutoNextDB
            // 
            this.lb_AutoNextDB.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_AutoNextDB.Location = new System.Drawing.Point(477, 68);
            this.lb_AutoNextDB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_AutoNextDB.Name = Lanuage.取LNG(51866);
            this.lb_AutoNextDB.Size = new System.Drawing.Size(52, 21);
            toolTipTitleItem14.Text = Lanuage.取LNG(51914);
            toolTipItem12.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(51932))));
            toolTipItem12.Appearance.Options.UseImage = true;
            toolTipItem12.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(51966))));
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = resources.GetString(Lanuage.取LNG(52008));
            superToolTip12.Items.Add(toolTipTitleItem14);
            superToolTip12.Items.Add(toolTipItem12);
            this.lb_AutoNextDB.SuperTip = superToolTip12;
            this.lb_AutoNextDB.TabIndex = 11;
            this.lb_AutoNextDB.Text = Lanuage.取LNG(52048);
            // 
            // lb_AutoCueInDB
            // 
            this.lb_AutoCueInDB.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_AutoCueInDB.Location = new System.Drawing.Point(463, 30);
            this.lb_AutoCueInDB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_AutoCueInDB.Name = Lanuage.取LNG(52068);
            this.lb_AutoCueInDB.Size = new System.Drawing.Size(66, 21);
            toolTipTitleItem15.Text = Lanuage.取LNG(52118);
            toolTipItem13.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(52140))));
            toolTipItem13.Appearance.Options.UseImage = true;
            toolTipItem13.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(52174))));
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = Lanuage.取LNG(52216);
            superToolTip13.Items.Add(toolTipTitleItem15);
            superToolTip13.Items.Add(toolTipItem13);
            this.lb_AutoCueInDB.SuperTip = superToolTip13;
            this.lb_AutoCueInDB.TabIndex = 5;
            this.lb_AutoCueInDB.Text = Lanuage.取LNG(52618);
            // 
            // lb_AutoFadeOut
            // 
            this.lb_AutoFadeOut.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.lb_AutoFadeOut.Location = new System.Drawing.Point(3, 106);
            this.lb_AutoFadeOut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lb_AutoFadeOut.Name = Lanuage.取LNG(52642);
            this.lb_AutoFadeOut.Size = new System.Drawing.Size(120, 21);
            toolTipTitleItem16.Text = Lanuage.取LNG(52690);
            toolTipItem14.Appearance.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(52760))));
            toolTipItem14.Appearance.Options.UseImage = true;
            toolTipItem14.Image = ((System.Drawing.Image)(resources.GetObject(Lanuage.取LNG(52794))));
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = resources.GetString(Lanuage.取LNG(52836));
            toolTipTitleItem17.LeftIndent = 6;
            toolTipTitleItem17.Text = Lanuage.取LNG(52876);
            superToolTip14.Items.Add(toolTipTitleItem16);
            superToolTip14.Items.Add(toolTipItem14);
            superToolTip14.Items.Add(toolTipTitleItem17);
            this.lb_AutoFadeOut.SuperTip = superToolTip14;
            this.lb_AutoFadeOut.TabIndex = 15;
            this.lb_AutoFadeOut.Text = Lanuage.取LNG(49998);
            // 
            // bt_Discard
            // 
            this.bt_Discard.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.bt_Discard.Appearance.Options.UseFont = true;
            this.bt_Discard.Location = new System.Drawing.Point(711, 14);
            this.bt_Discard.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.bt_Discard.Name = Lanuage.取LNG(52946);
            this.bt_Discard.Size = new System.Drawing.Size(112, 36);
            this.bt_Discard.TabIndex = 6;
            this.bt_Discard.Text = Lanuage.取LNG(52982);
            this.bt_Discard.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // gb_Preview
            // 
            this.gb_Preview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_Preview.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.gb_Preview.Appearance.Options.UseFont = true;
            this.gb_Preview.AppearanceCaption.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.gb_Preview.AppearanceCaption.Options.UseFont = true;
            this.gb_Preview.Controls.Add(this.lbWaveform);
            this.gb_Preview.Controls.Add(this.btLoadALS);
            this.gb_Preview.Controls.Add(this.btRefresh);
            this.gb_Preview.Controls.Add(this.lbPreview);
            this.gb_Preview.Controls.Add(this.pb_Preview);
            this.gb_Preview.Controls.Add(this.pb_Info);
            this.gb_Preview.Controls.Add(this.lbInfo);
            this.gb_Preview.Controls.Add(this.tb_ViewOffset);
            this.gb_Preview.Location = new System.Drawing.Point(13, 363);
            this.gb_Preview.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gb_Preview.Name = Lanuage.取LNG(52996);
            this.gb_Preview.Size = new System.Drawing.Size(810, 191);
            this.gb_Preview.TabIndex = 5;
            this.gb_Preview.Text = Lanuage.取LNG(44306);
            // 
            // lbWaveform
            // 
            this.lbWaveform.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 10F);
            this.lbWaveform.AutoEllipsis = true;
            this.lbWaveform.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbWaveform.Location = new System.Drawing.Point(112, 33);
            this.lbWaveform.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lbWaveform.Name = Lanuage.取LNG(53032);
            this.lbWaveform.Size = new System.Drawing.Size(457, 21);
            this.lbWaveform.TabIndex = 104;
            this.lbWaveform.Text = Lanuage.取LNG(53076);
            // 
            // btLoadALS
            // 
            this.btLoadALS.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.btLoadALS.Appearance.Options.UseFont = true;
            this.btLoadALS.Location = new System.Drawing.Point(6, 27);
            this.btLoadALS.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btLoadALS.Name = Lanuage.取LNG(53092);
            this.btLoadALS.Size = new System.Drawing.Size(98, 32);
            toolTipTitleItem18.Text = Lanuage.取LNG(44436);
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = Lanuage.取LNG(53140);
            superToolTip15.Items.Add(toolTipTitleItem18);
            superToolTip15.Items.Add(toolTipItem15);
            this.btLoadALS.SuperTip = superToolTip15;
            this.btLoadALS.TabIndex = 103;
            this.btLoadALS.Text = Lanuage.取LNG(53248);
            this.btLoadALS.Click += new System.EventHandler(this.btOpenALS_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.btRefresh.Appearance.Options.UseFont = true;
            this.btRefresh.Enabled = false;
            this.btRefresh.ImageIndex = 4;
            this.btRefresh.ImageList = this.imageCollection1;
            this.btRefresh.Location = new System.Drawing.Point(706, 27);
            this.btRefresh.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btRefresh.Name = Lanuage.取LNG(53272);
            this.btRefresh.Size = new System.Drawing.Size(98, 32);
            toolTipTitleItem19.Text = Lanuage.取LNG(53306);
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = Lanuage.取LNG(53316);
            superToolTip16.Items.Add(toolTipTitleItem19);
            superToolTip16.Items.Add(toolTipItem16);
            this.btRefresh.SuperTip = superToolTip16;
            this.btRefresh.TabIndex = 103;
            this.btRefresh.Text = Lanuage.取LNG(53466);
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // lbPreview
            // 
            this.lbPreview.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 10F);
            this.lbPreview.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbPreview.Location = new System.Drawing.Point(407, 160);
            this.lbPreview.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lbPreview.Name = Lanuage.取LNG(53478);
            this.lbPreview.Size = new System.Drawing.Size(397, 21);
            this.lbPreview.TabIndex = 102;
            this.lbPreview.Text = Lanuage.取LNG(43892);
            // 
            // pb_Preview
            // 
            this.pb_Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.pb_Preview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Preview.ErrorImage = null;
            this.pb_Preview.InitialImage = null;
            this.pb_Preview.Location = new System.Drawing.Point(407, 64);
            this.pb_Preview.Margin = new System.Windows.Forms.Padding(0);
            this.pb_Preview.Name = Lanuage.取LNG(53512);
            this.pb_Preview.Size = new System.Drawing.Size(397, 91);
            this.pb_Preview.TabIndex = 101;
            this.pb_Preview.TabStop = false;
            // 
            // pb_Info
            // 
            this.pb_Info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.pb_Info.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pb_Info.ErrorImage = null;
            this.pb_Info.InitialImage = null;
            this.pb_Info.Location = new System.Drawing.Point(6, 64);
            this.pb_Info.Margin = new System.Windows.Forms.Padding(0);
            this.pb_Info.Name = Lanuage.取LNG(53560);
            this.pb_Info.Size = new System.Drawing.Size(397, 91);
            this.pb_Info.TabIndex = 101;
            this.pb_Info.TabStop = false;
            // 
            // lbInfo
            // 
            this.lbInfo.Appearance.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 10F);
            this.lbInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbInfo.Location = new System.Drawing.Point(6, 160);
            this.lbInfo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lbInfo.Name = Lanuage.取LNG(53612);
            this.lbInfo.Size = new System.Drawing.Size(397, 21);
            this.lbInfo.TabIndex = 102;
            this.lbInfo.Text = Lanuage.取LNG(43870);
            // 
            // tb_ViewOffset
            // 
            this.tb_ViewOffset.EditValue = 1;
            this.tb_ViewOffset.Location = new System.Drawing.Point(582, 27);
            this.tb_ViewOffset.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tb_ViewOffset.Name = Lanuage.取LNG(53650);
            this.tb_ViewOffset.Properties.AllowFocused = false;
            this.tb_ViewOffset.Properties.AutoSize = false;
            this.tb_ViewOffset.Properties.LargeChange = 1;
            this.tb_ViewOffset.Properties.Maximum = 5;
            this.tb_ViewOffset.Size = new System.Drawing.Size(116, 32);
            toolTipTitleItem20.Text = Lanuage.取LNG(53692);
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = Lanuage.取LNG(53718);
            superToolTip17.Items.Add(toolTipTitleItem20);
            superToolTip17.Items.Add(toolTipItem17);
            this.tb_ViewOffset.SuperTip = superToolTip17;
            this.tb_ViewOffset.TabIndex = 105;
            this.tb_ViewOffset.Value = 1;
            this.tb_ViewOffset.ValueChanged += new System.EventHandler(this.tb_ViewOffset_ValueChanged);
            // 
            // ConfigMixing
            // 
            this.AcceptButton = this.ok;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ok;
            this.ClientSize = new System.Drawing.Size(836, 617);
            this.Controls.Add(this.gb_Preview);
            this.Controls.Add(this.bt_Discard);
            this.Controls.Add(this.gb_Others);
            this.Controls.Add(this.gb_Fading);
            this.Controls.Add(this.cb_EntryType);
            this.Controls.Add(this.lb_EntryType);
            this.Controls.Add(this.ok);
            this.Font = new System.Drawing.Font(Lanuage.取LNG(44756), 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Lanuage.取LNG(53904))));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Lanuage.取LNG(53928);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Lanuage.取LNG(53956);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EntryType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Others)).EndInit();
            this.gb_Others.ResumeLayout(false);
            this.gb_Others.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_NoFadingTrackLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_ManualMixDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_ManualFadeInLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_ManualFadeOutLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Fading)).EndInit();
            this.gb_Fading.ResumeLayout(false);
            this.gb_Fading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckb_ACPDingOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoNextPriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoFadeInLengthMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoFadeInLengthMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoMixDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoNextDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoCueInDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoFadeOutLengthMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoCueOutDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_AutoFadeOutLengthMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Preview)).EndInit();
            this.gb_Preview.ResumeLayout(false);
            this.gb_Preview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Preview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Info)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ViewOffset.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ViewOffset)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
