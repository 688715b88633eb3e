/*
 * Builds and runs the program's settings dialog, which edits audio, mixing, password and
 * output-mixer settings and previews a player tile configuration. OptionDialog_Load copies values
 * from ld.AppCore.Config into the controls, and OkButtonClicked writes them back, so a setting is
 * saved only if both methods handle it. The output-mixer buttons act directly on the main window's
 * _MixerList and keep cbDevicesList in step with it. The tile page edits a cloned TileItemConfig
 * in a property grid and rebuilds the preview tile after each change. A test tone, once started,
 * lives in a field until it is toggled off or the dialog is disposed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using Un4seen.BassWasapi;

namespace VelriFen
{
	public class OptionDialog : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Non-null exactly while a test tone is playing; btnOutputTest_Click uses it as an on/off
		/// toggle and Dispose frees it if it is still running.
		/// </summary>
		private BASS_NFX.TestToneGenerator testToneGenerator;

		/// <summary>
		/// The tile configuration shown in the property grid and the preview. It is always a clone
		/// or a new sample, so grid edits stay inside this dialog.
		/// </summary>
		private TileItemConfig TileItemConfig_;

		/// <summary>
		/// Designer container that owns the two image collections; it is disposed in Dispose.
		/// </summary>
		private IContainer components;

		private DevExpress.XtraEditors.GroupControl grpDecoder;

		private DevExpress.XtraEditors.SimpleButton btnCancel;

		private DevExpress.XtraEditors.SimpleButton btnOk;

		private DevExpress.XtraEditors.GroupControl grpMixing;

		private DevExpress.XtraEditors.SpinEdit edtAutoFadeOutMin;

		private DevExpress.XtraEditors.LabelControl lblAutoFadeOutMs;

		private DevExpress.XtraEditors.LabelControl lblAutoFadeOutLength;

		private DevExpress.XtraEditors.SpinEdit edtAutoMixNoChange;

		private DevExpress.XtraEditors.LabelControl lblAutoMixDelayMs;

		private DevExpress.XtraEditors.LabelControl lblAutoMixDelay;

		private DevExpress.XtraEditors.SpinEdit edtAutoCueFadeOut;

		private DevExpress.XtraEditors.LabelControl lblAutoCueOutDb;

		private DevExpress.XtraEditors.SpinEdit edtAutoFadeInMin;

		private DevExpress.XtraEditors.LabelControl lblAutoFadeInMs;

		private DevExpress.XtraEditors.LabelControl lblAutoFadeInLength;

		private DevExpress.XtraEditors.SpinEdit edtAutoCueFadeIn;

		private DevExpress.XtraEditors.LabelControl lblAutoCueInDb;

		private DevExpress.XtraNavBar.NavBarControl navPanel;

		private DevExpress.XtraNavBar.NavBarGroup navGroupGeneral;

		private DevExpress.Utils.ImageCollection imageListS;

		private DevExpress.Utils.ImageCollection imageListL;

		private DevExpress.XtraTab.XtraTabControl tabControl;

		private DevExpress.XtraTab.XtraTabPage tabPageGeneral;

		private DevExpress.XtraTab.XtraTabPage tabPageDevices;

		private DevExpress.XtraEditors.GroupControl grpSpecialEvents;

		private DevExpress.XtraEditors.SpinEdit edtManualMixTime;

		private DevExpress.XtraEditors.LabelControl lblManualMixTimeMs;

		private DevExpress.XtraEditors.SpinEdit edtManualFadeOutLen;

		private DevExpress.XtraEditors.LabelControl lblManualMixTime;

		private DevExpress.XtraEditors.LabelControl lblManualFadeInLength;

		private DevExpress.XtraEditors.LabelControl lblAutoCueFadeOut;

		private DevExpress.XtraEditors.LabelControl lblAutoCueFadeIn;

		private DevExpress.XtraEditors.SpinEdit edtAutoNextVolDelta;

		private DevExpress.XtraEditors.LabelControl lblAutoNextDb;

		private DevExpress.XtraEditors.LabelControl lblAutoNextVolDelta;

		private DevExpress.XtraEditors.LabelControl lblAutoFadeOutDash;

		private DevExpress.XtraEditors.LabelControl lblAutoFadeInDash;

		private DevExpress.XtraEditors.SpinEdit edtAutoFadeInMax;

		private DevExpress.XtraEditors.SpinEdit edtAutoFadeOutMax;

		private DevExpress.XtraEditors.LabelControl lblNoFadingTrackLength;

		private DevExpress.XtraEditors.SpinEdit edtLengthOfNoFadingTrack;

		private DevExpress.XtraEditors.LabelControl lblNoFadingTrackUnit;

		private DevExpress.XtraEditors.CheckEdit cb32Bit;

		private DevExpress.XtraEditors.LabelControl labelControlReplayGain;

		private DevExpress.XtraEditors.ComboBoxEdit cbReplayGain;

		private DevExpress.XtraEditors.SpinEdit edtDecoderFileVerLenMB;

		private DevExpress.XtraEditors.LabelControl labelControlMB;

		private DevExpress.XtraEditors.LabelControl lblFileVerify;

		private DevExpress.XtraEditors.SimpleButton btnOutputHelp;

		private DevExpress.XtraEditors.SpinEdit edtManualFadeInLen;

		private DevExpress.XtraEditors.LabelControl lblManualFadeInMs;

		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

		private DevExpress.XtraEditors.CheckEdit cbDownmix;

		private DevExpress.XtraNavBar.NavBarItem navItemGeneral;

		private DevExpress.XtraNavBar.NavBarItem navItemDevices;

		private DevExpress.XtraEditors.LabelControl lblManualFadeOutMs;

		private DevExpress.XtraEditors.LabelControl lblManualFadeOutLength;

		private DevExpress.XtraEditors.CheckEdit cbLoadNextHigherPriority;

		private DevExpress.XtraEditors.CheckEdit cbNoPrescan;

		private DevExpress.XtraEditors.CheckEdit cbUTF8;

		private DevExpress.XtraEditors.CheckEdit cbLatin1;

		private DevExpress.XtraEditors.GroupControl grpDevices;

		private DevExpress.XtraEditors.SimpleButton btnOutputTest;

		private DevExpress.XtraEditors.SimpleButton btnOutputInfo;

		private DevExpress.XtraEditors.SimpleButton btnOutputProperties;

		private DevExpress.XtraEditors.SimpleButton btnOutputDelete;

		private DevExpress.XtraEditors.SimpleButton btnOutputAdd;

		private DevExpress.XtraEditors.ListBoxControl cbDevicesList;

		private DevExpress.XtraEditors.TextEdit edtMasterPassword;

		private DevExpress.XtraEditors.LabelControl labelControlMasterPassword;

		private DevExpress.XtraEditors.TextEdit edtRemotePassword;

		private DevExpress.XtraEditors.LabelControl labelControlRemotePassword;

		private DevExpress.XtraEditors.LabelControl labelControlDtktVer;

		private DevExpress.XtraEditors.LabelControl lblLicence;

		private DevExpress.XtraEditors.TextEdit edtFreeVersionInfo;

		private DevExpress.XtraEditors.SimpleButton btnFreeVersionInfo;

		private DevExpress.XtraNavBar.NavBarItem navItemLicence;

		private DevExpress.XtraTab.XtraTabPage tabPageLicence;

		private DevExpress.XtraEditors.SimpleButton btnCopyLicence;

		private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl;

		private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl;

		private DevExpress.XtraEditors.TileControl tileControlPreview;

		private DevExpress.XtraEditors.TileGroup tileGroup1;

		private DevExpress.XtraEditors.TileItem tileItem1;

		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;

		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;

		private DevExpress.XtraEditors.LabelControl labelControlOutput2;

		private DevExpress.XtraEditors.ComboBoxEdit cbOutput2;

		private DevExpress.XtraEditors.SpinEdit OutputNetwPreBuffPercentage;

		private DevExpress.XtraEditors.SpinEdit OutputNetwBuffLenMS;

		private DevExpress.XtraEditors.LabelControl labelControlProz;

		private DevExpress.XtraEditors.LabelControl labelControlMS;

		private DevExpress.XtraEditors.LabelControl lblNetworkPreBuffer;

		private DevExpress.XtraEditors.LabelControl lblNetworkBuffer;

		/// <summary>
		/// Builds the controls first, then sets the licence label and text; any exception from the
		/// licence calls is swallowed, so the dialog still opens with the designer's default label
		/// text.
		/// </summary>
		public OptionDialog()
		{
			InitializeComponent();
			try
			{
				if (StandardisiertLic.LIC.Activate_UI_Edition())
				{
					btnFreeVersionInfo.Visible = false;
					labelControlDtktVer.Text = "Dtkt Version: PRO";
				}
				else
				{
					btnFreeVersionInfo.Visible = false;
					labelControlDtktVer.Text = "Dtkt Version: Free";
				}

				// The text box is read-only, so this licence summary is display only.
				edtFreeVersionInfo.Text = StandardisiertLic.LIC.BuildLicenseText(true, true, false, false);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs on the form's Load event and copies each stored setting into its control before the
		/// tile preview is set up.
		/// </summary>
		private void OptionDialog_Load(object sender, EventArgs e)
		{
			cbDownmix.Checked = ld.AppCore.Config.AUDIO_Downmix;
			// The setting is stored in units 1024 times smaller than the MB shown, and integer
			// division drops any remainder: 65536 shows as 64, and 1500 shows as 1, which OK then
			// saves back as 1024.
			edtDecoderFileVerLenMB.Value = ld.AppCore.Config.AUDIO_ConfigFormatVerify / 1024;
			// The combo box index is used as the enum value, so the order of the five combo items
			// must match the numeric values of ReplayGainMode.
			cbReplayGain.SelectedIndex = (int)ld.AppCore.Config.ReplayGainMode;
			cbNoPrescan.Checked = ld.AppCore.Config.NoPrescan;
			cb32Bit.Checked = ld.AppCore.Config.DecodeUse32Bit;
			cbLatin1.Checked = ld.AppCore.Config.UseBrokenLatin1;
			cbUTF8.Checked = ld.AppCore.Config.UseRiffInfoUTF8;
			OutputNetwBuffLenMS.Value = ld.AppCore.Config.AUDIO_NetworkBufferLength;
			OutputNetwPreBuffPercentage.Value = ld.AppCore.Config.AUDIO_NetworkPreBuffer;
			edtMasterPassword.Text = ld.AppCore.Config.MasterPassword;
			edtRemotePassword.Text = ld.AppCore.Config.REMOTE_TCPServerPassword;
			edtAutoFadeOutMin.Value = ld.AppCore.Config.MIXING_AutoFadeOutLengthMin;
			edtAutoFadeOutMax.Value = ld.AppCore.Config.MIXING_AutoFadeOutLengthMax;
			// The dB settings are doubles in the config and decimals in the spin editors, so each
			// crosses with an explicit cast both here and in OkButtonClicked.
			edtAutoCueFadeOut.Value = (decimal)ld.AppCore.Config.MIXING_AutoCueOutDB;
			edtAutoMixNoChange.Value = ld.AppCore.Config.MIXING_AutoMixDelayTime;
			edtAutoNextVolDelta.Value = (decimal)ld.AppCore.Config.MIXING_AutoNextDB;
			cbLoadNextHigherPriority.Checked = ld.AppCore.Config.MIXING_AutoNextPriority;
			edtAutoFadeInMin.Value = ld.AppCore.Config.MIXING_AutoFadeInLengthMin;
			edtAutoFadeInMax.Value = ld.AppCore.Config.MIXING_AutoFadeInLengthMax;
			edtAutoCueFadeIn.Value = (decimal)ld.AppCore.Config.MIXING_AutoCueInDB;
			edtManualFadeInLen.Value = ld.AppCore.Config.MIXING_ManualFadeInLength;
			edtManualFadeOutLen.Value = ld.AppCore.Config.MIXING_ManualFadeOutLength;
			edtManualMixTime.Value = ld.AppCore.Config.MIXING_ManualMixDelayTime;
			edtLengthOfNoFadingTrack.Value = ld.AppCore.Config.MIXING_NoFadingTrackLength;
			// Fills the output list before the tile page, whose OutputTo editor also reads the
			// mixer list.
			OutputOverview();
			ld.AppCore.MainWindow.Refresh();
			// May return null, which the fallback below handles.
			TileItemConfig config = ld.AppCore.MainWindow.GetCurrentTileItemConfig();

			if (config != null)
			{
				// The preview edits a clone, so changes in the property grid do not touch the tile
				// config held by the main window.
				TileItemConfig_ = config.Clone();
			}

			// Falls back to a fixed sample tile when the main window offers no preview item, so the
			// grid and preview always have an object to show.
			if (TileItemConfig_ == null)
			{
				TileItemConfig_ = new TileItemConfig();
				TileItemConfig_.ItemType = TileItemType.WideAnimated;
				TileItemConfig_.ID = 999;
				TileItemConfig_.MainTitle = "Vorschau DJ 1";
				TileItemConfig_.SubTitle = "Vorschau Titel";
				TileItemConfig_.SecondPageTitle = "Kein Vorschau Titel Geladen";
			}

			// The preview is built only after the grid has an object, because AddTileItem does
			// nothing while TileItemConfig_ is null.
			propertyGridControl.SelectedObject = TileItemConfig_;
			AddTileItem();
			// Offers every tile of the current layout in the preview combo; a null layout leaves
			// the combo empty.
			PlayerTilesConfigOverview(ld.AppCore.MainWindow.GetCurrentConfig());
		}

		/// <summary>
		/// Bound to btnOk, whose DialogResult is OK, so the form closes once this handler returns.
		/// Each control value is written back to the shared config.
		/// </summary>
		private void OkButtonClicked(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			ld.AppCore.Config.AUDIO_Downmix = cbDownmix.Checked;
			// The cast binds before the multiplication: a value of 64 is truncated to int and
			// saved as 65536.
			ld.AppCore.Config.AUDIO_ConfigFormatVerify = (int)edtDecoderFileVerLenMB.Value * 1024;
			// Saves the combo index as ReplayGainMode; this depends on the item order noted in
			// OptionDialog_Load.
			ld.AppCore.Config.ReplayGainMode = (ReplayGainMode)cbReplayGain.SelectedIndex;
			ld.AppCore.Config.NoPrescan = cbNoPrescan.Checked;
			ld.AppCore.Config.DecodeUse32Bit = cb32Bit.Checked;
			ld.AppCore.Config.UseBrokenLatin1 = cbLatin1.Checked;
			ld.AppCore.Config.UseRiffInfoUTF8 = cbUTF8.Checked;
			ld.AppCore.Config.AUDIO_NetworkBufferLength = (int)OutputNetwBuffLenMS.Value;
			ld.AppCore.Config.AUDIO_NetworkPreBuffer = (int)OutputNetwPreBuffPercentage.Value;
			ld.AppCore.Config.MasterPassword = edtMasterPassword.Text;
			ld.AppCore.Config.REMOTE_TCPServerPassword = edtRemotePassword.Text;
			// Spin values are truncated to int. Min and max pairs are saved as entered, with no
			// check here that min is not above max.
			ld.AppCore.Config.MIXING_AutoFadeOutLengthMin = (int)edtAutoFadeOutMin.Value;
			ld.AppCore.Config.MIXING_AutoFadeOutLengthMax = (int)edtAutoFadeOutMax.Value;
			ld.AppCore.Config.MIXING_AutoCueOutDB = (double)edtAutoCueFadeOut.Value;
			ld.AppCore.Config.MIXING_AutoMixDelayTime = (int)edtAutoMixNoChange.Value;
			ld.AppCore.Config.MIXING_AutoFadeInLengthMin = (int)edtAutoFadeInMin.Value;
			ld.AppCore.Config.MIXING_AutoFadeInLengthMax = (int)edtAutoFadeInMax.Value;
			ld.AppCore.Config.MIXING_AutoCueInDB = (double)edtAutoCueFadeIn.Value;
			ld.AppCore.Config.MIXING_AutoNextPriority = cbLoadNextHigherPriority.Checked;
			ld.AppCore.Config.MIXING_AutoNextDB = (double)edtAutoNextVolDelta.Value;
			ld.AppCore.Config.MIXING_ManualFadeInLength = (int)edtManualFadeInLen.Value;
			ld.AppCore.Config.MIXING_ManualFadeOutLength = (int)edtManualFadeOutLen.Value;
			ld.AppCore.Config.MIXING_ManualMixDelayTime = (int)edtManualMixTime.Value;
			ld.AppCore.Config.MIXING_NoFadingTrackLength = (int)edtLengthOfNoFadingTrack.Value;
			// Called after all config fields are written.
			Properties.Settings.Default.Reload();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// The only nav group, navGroupGeneral, has the Tag "devices", so activating it always
		/// selects its first link, the General page.
		/// </summary>
		private void navPanel_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
		{
			if ((string)e.Group.Tag == "devices")
			{
				navPanel.SelectedLink = navItemGeneral.Links[0];
			}
		}

		/// <summary>
		/// The tab headers are hidden, so the link's Tag string is the only way to switch pages. An
		/// unknown tag or a null link leaves the current page, and exceptions are swallowed.
		/// </summary>
		private void navPanel_SelectedLinkChanged(object sender, DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs e)
		{
			try
			{
				switch ((string)e.Link.Item.Tag)
				{
					case "general":
						tabControl.SelectedTabPage = tabPageGeneral;
						break;
					case "devices":
						tabControl.SelectedTabPage = tabPageDevices;
						break;
					case "license":
						tabControl.SelectedTabPage = tabPageLicence;
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens the separate crossfade configuration dialog modally. It is wired to btnOutputHelp.
		/// </summary>
		private void btnOldMix_Click(object sender, EventArgs e)
		{
			using ConfigMixing dlg = new ConfigMixing();
			dlg.ShowDialog(this);
		}

		/// <summary>
		/// Rebuilds the list with one entry per mixer. The handlers below expect each entry to be
		/// an OutputDeviceConfig and work with it by its Name.
		/// </summary>
		private void OutputOverview()
		{
			cbDevicesList.Items.Clear();
			foreach (OutputMixer mixer in ld.AppCore.MainWindow._MixerList.Values)
			{
				cbDevicesList.Items.Add(mixer._StreamOutput);
			}
		}

		/// <summary>
		/// Creates a WASAPI output with fixed defaults at 44100 Hz, registers it with the main
		/// window, and then opens its property dialog through btnOutputProperties.
		/// </summary>
		private void btnOutputAdd_Click(object sender, EventArgs e)
		{
			// The default name counts from the current list size, so after deletions it can repeat
			// an existing name; AddMixer decides whether a duplicate is accepted, and the
			// list changes only when it returns true.
			int outputNumber = cbDevicesList.Items.Count + 1;
			OutputDeviceConfig item = new OutputDeviceConfig("Ausgang " + outputNumber.ToString(), DriverModelType.WASAPI, 44100, true, false, true, false, false, 1, 0, string.Empty, false);

			if (ld.AppCore.MainWindow.AddMixer(item))
			{
				int index = cbDevicesList.Items.Add(item);
				cbDevicesList.SelectedIndex = index;
				cbDevicesList.MakeItemVisible(index);
				// PerformClick runs btnOutputModify_Click on the entry just selected, so a new
				// output goes straight into editing.
				btnOutputProperties.PerformClick();
			}
		}

		/// <summary>
		/// Deletes the selected output only when at least two entries remain, the selected mixer
		/// has no sources mixed, and the user confirms.
		/// </summary>
		private void btnOutputDelete_Click(object sender, EventArgs e)
		{
			// With a single entry left, control passes to the else branch, which shows a notice
			// that at least one output mixer must stay.
			if (cbDevicesList.SelectedItem != null && cbDevicesList.Items.Count > 1)
			{
				int selectedIndex = cbDevicesList.SelectedIndex;
				OutputDeviceConfig outputDeviceConfig = cbDevicesList.SelectedItem as OutputDeviceConfig;

				if (outputDeviceConfig != null)
				{
					OutputMixer outputMixer = ld.AppCore.MainWindow.GetMixerByName(outputDeviceConfig.Name);

					// A mixer that still has sources cannot be removed. The warning reports how
					// many sources it has, and nothing changes.
					if (outputMixer != null && outputMixer.MixerSources.Count > 0)
					{
						XtraMessageBox.Show(this, string.Format("Nicht möglich.{0}Auf diesem Zielausagnsmischer sind derzeit {1} Spuren gemixt.", outputMixer._StreamOutput.Name, outputMixer.MixerSources.Count), "Warnung „" + outputMixer._StreamOutput.Name + "“", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

						return;
					}
				}

				if (DialogResult.Yes == XtraMessageBox.Show(this, "Ausgabe wirklich löschen?", "Warnung „" + outputDeviceConfig.Name + "“", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
				{
					ld.AppCore.MainWindow.RemoveMixer(outputDeviceConfig.Name);
					// The list entry is removed by its saved index after the config removal,
					// keeping list and main window in step.
					cbDevicesList.Items.RemoveAt(selectedIndex);
				}
			}
			else if (cbDevicesList.SelectedItem != null)
			{
				XtraMessageBox.Show(this, "In der Konfiguration muss mindest ein Zielausgangsmischer registiert bleiben.", "Hinweis");
			}
		}

		/// <summary>
		/// Lets the user edit the selected output in place, because the dialog gets the same
		/// OutputDeviceConfig object. After a rename, the mixer is moved to the new key.
		/// </summary>
		private void btnOutputModify_Click(object sender, EventArgs e)
		{
			if (cbDevicesList.SelectedItem != null)
			{
				OutputDeviceConfig outputDeviceConfig = cbDevicesList.SelectedItem as OutputDeviceConfig;

				using OutputDeviceConfigDialog outputDeviceConfigDialog = new OutputDeviceConfigDialog(outputDeviceConfig);
				// The old name is captured before the dialog runs, because the dialog may change
				// outputDeviceConfig.Name.
				string name = outputDeviceConfig.Name;
				outputDeviceConfigDialog.ShowDialog(this);
				// The mixer is looked up under the old name, since _MixerList is still keyed by it
				// at this point.
				OutputMixer mixer = ld.AppCore.MainWindow.GetMixerByName(name);
				if (name != outputDeviceConfig.Name && mixer != null)
				{
					// Rekeys the mixer, for example from "Ausgang 2" to a new name, and removes
					// the stored config entry under the old name so no stale entry is left.
					ld.AppCore.MainWindow._MixerList.Remove(name);
					ld.AppCore.MainWindow._MixerList[outputDeviceConfig.Name] = mixer;
					ld.AppCore.Config.RemoveOutputConfigString(name);
				}
			}
		}

		/// <summary>
		/// Shows WASAPI device details for the selected output. If any step throws, the catch shows
		/// the stored config fields instead.
		/// </summary>
		private void btnOutputInfo_Click(object sender, EventArgs e)
		{
			if (cbDevicesList.SelectedItem is OutputDeviceConfig)
			{
				OutputDeviceConfig outputDeviceConfig = (OutputDeviceConfig)cbDevicesList.SelectedItem;

				using Info info = new Info();
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

				try
				{
					if (outputDeviceConfig.DriverModel == DriverModelType.WASAPI)
					{
						// The configured Device number is used as an index into the WASAPI device
						// list; an index out of range lands in the catch below.
						BASS_WASAPI_DEVICEINFO deviceInfo = ld.AppCore.WasapiDeviceInfos[outputDeviceConfig.Device];
						stringBuilder.Append($"Context information for {deviceInfo}");
						stringBuilder.Append($"Context information for {deviceInfo.id}");
						stringBuilder.Append(Environment.NewLine);
						// Drops the first 17 characters of the enum's text; a shorter string also
						// throws into the catch.
						stringBuilder.Append($" Typ: {deviceInfo.type.ToString().Substring(17)}");
						stringBuilder.Append($" IsDefault:{deviceInfo.IsDefault}");
						// The periods are given in seconds, so they are multiplied by 1000 to show
						// milliseconds.
						stringBuilder.Append($" Buffer: {deviceInfo.defperiod * 1000f}ms");
						stringBuilder.Append($" min. Buffer: {deviceInfo.minperiod * 1000f}ms");
						stringBuilder.Append($" Rate: {deviceInfo.mixfreq}Hz");
						stringBuilder.Append($" Channel: {deviceInfo.mixchans}{Environment.NewLine}");
					}
				}
				catch
				{
					stringBuilder.Append($"Device: {outputDeviceConfig.Device}");
					stringBuilder.Append($"  -  Name: {outputDeviceConfig.Name}   -   Desc.: {outputDeviceConfig.Description}   -   Treiber: {outputDeviceConfig.DriverModel}");

					// The hint is appended only when one is set.
					if (!string.IsNullOrEmpty(outputDeviceConfig.DriverHintConfig))
					{
						stringBuilder.Append("   -   Hint: " + outputDeviceConfig.DriverHintConfig);
					}

					stringBuilder.Append($"  {Environment.NewLine}");
				}

				info.memoEditMessage.Text = stringBuilder.ToString();
				info.ShowDialog(this);
			}
		}

		/// <summary>
		/// Toggles a test tone on the selected output's mixer. The first click starts it and the
		/// next click removes it from the mixer and disposes it.
		/// </summary>
		private void btnOutputTest_Click(object sender, EventArgs e)
		{
			if (cbDevicesList.SelectedItem != null && cbDevicesList.SelectedItem is OutputDeviceConfig)
			{
				OutputDeviceConfig outputDeviceConfig = (OutputDeviceConfig)cbDevicesList.SelectedItem;
				OutputMixer outputMixer = ld.AppCore.MainWindow.GetMixerByName(outputDeviceConfig.Name);

				if (outputMixer != null)
				{
					if (testToneGenerator == null)
					{
						testToneGenerator = new BASS_NFX.TestToneGenerator();
						// The tone uses the output's own frequency, so it matches the mixer's
						// rate.
						testToneGenerator.Start(outputDeviceConfig.OutputFrequency, 1000);
						outputMixer.AddMixerSource(testToneGenerator.StreamHandle, false);
						// The button's text color marks the running state; Color.Empty below
						// returns it to the skin default.
						btnOutputTest.Appearance.ForeColor = Color.CornflowerBlue;

						return;
					}

					// Removal goes to the currently selected output's mixer. If the selection
					// changed while the tone played, the tone is still disposed and the field is
					// cleared.
					outputMixer.RemoveMixerSource(testToneGenerator.StreamHandle);
					testToneGenerator.Dispose();
					testToneGenerator = null;
					btnOutputTest.Appearance.ForeColor = Color.Empty;
				}
			}
		}

		/// <summary>
		/// A double-click on the list opens the selected output's properties, the same as pressing
		/// the button.
		/// </summary>
		private void OutputDblClicks(object sender, EventArgs e)
		{
			btnOutputProperties.PerformClick();
		}

		/// <summary>
		/// Fills the preview combo with the items of every group in the layout, in group order. A
		/// null layout is ignored and exceptions are swallowed.
		/// </summary>
		private void PlayerTilesConfigOverview(TileConfig tileConfig)
		{
			if (tileConfig == null)
			{
				return;
			}

			cbOutput2.Properties.Items.BeginUpdate();
			try
			{
				cbOutput2.Properties.Items.Clear();

				foreach (TileGroupConfig group in tileConfig.Groups)
				{
					cbOutput2.Properties.Items.AddRange(group.Items);
				}
			}
			catch
			{
			}

			// Outside the try, so the BeginUpdate above is always balanced even if adding items
			// throws.
			cbOutput2.Properties.Items.EndUpdate();
		}

		/// <summary>
		/// Edits a clone of the chosen layout item, so changes in the grid never reach the main
		/// window's tile layout.
		/// </summary>
		private void cbOutput2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbOutput2.SelectedItem is TileItemConfig)
			{
				TileItemConfig_ = ((TileItemConfig)cbOutput2.SelectedItem).Clone();
				propertyGridControl.SelectedObject = TileItemConfig_;
				AddTileItem();
			}
		}

		/// <summary>
		/// Rebuilds the preview after every grid cell edit.
		/// </summary>
		private void propertyGridControl_CellValueChanged(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
		{
			AddTileItem();
		}

		/// <summary>
		/// Replaces the single preview tile with one built from TileItemConfig_. It assumes the
		/// control has at least the one group added by the designer.
		/// </summary>
		private void AddTileItem()
		{
			if (TileItemConfig_ != null)
			{
				tileControlPreview.SuspendAnimation();
				try
				{
					// Each old tile's elements and frames are cleared and the tile is disposed
					// before the group's item list is cleared, so no stale tiles stay in the
					// group.
					foreach (DevExpress.XtraEditors.TileItem item in tileControlPreview.Groups[0].Items)
					{
						item.Elements.Clear();
						item.Frames.Clear();
						item.Dispose();
					}

					tileControlPreview.Groups[0].Items.Clear();
					TileHelper.CreateTileItem(tileControlPreview, tileControlPreview.Groups[0], TileItemConfig_);
				}
				catch
				{
				}

				// Outside the try, so animation always resumes even if building the tile fails.
				tileControlPreview.ResumeAnimation();
			}
		}

		/// <summary>
		/// Picks a custom editor by row caption: a button editor for AudioContent and a combo box
		/// for OutputTo. Other rows keep the grid's default editors.
		/// </summary>
		private void propertyGridControl_CustomRecordCellEdit(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs e)
		{
			if (e.Row != null && e.Row.Properties != null && propertyGridControl.SelectedObject is TileItemConfig)
			{
				if (e.Row.Properties.Caption == "AudioContent")
				{
					e.RepositoryItem = repositoryItemButtonEdit;
				}
				else if (e.Row.Properties.Caption == "OutputTo")
				{
					e.RepositoryItem = repositoryItemComboBox;
					repositoryItemComboBox.Items.BeginUpdate();

					try
					{
						// The OutputTo choices are rebuilt each time the cell editor is requested:
						// every current mixer name plus "Remote". This keeps the list current
						// after outputs are added, renamed or deleted.
						repositoryItemComboBox.Items.Clear();
						repositoryItemComboBox.Items.AddRange(ld.AppCore.MainWindow._MixerList.Keys);
						repositoryItemComboBox.Items.Add("Remote");
					}
					catch
					{
					}

					repositoryItemComboBox.Items.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Opens the audio content editor for the grid's object and writes its result back only
		/// when the editor returns OK.
		/// </summary>
		private void repositoryItemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if (propertyGridControl.SelectedObject is TileItemConfig tileItemConfig)
			{
				// wasRemote records whether the tile pointed at the remote player before editing.
				bool wasRemote = tileItemConfig.OutputTo == "Remote";

				using AudioContentEditor audioContentEditor = new AudioContentEditor(tileItemConfig.AudioContent, wasRemote);

				if (audioContentEditor.ShowDialog(this) == DialogResult.OK)
				{
					tileItemConfig.AudioContent = audioContentEditor.AudioContent;

					// OutputTo follows the remote state of the content: remote content forces
					// "Remote", and a tile that was remote but no longer is falls back to "Output
					// 1". Otherwise OutputTo is kept.
					if (audioContentEditor.AudioContentIsRemote)
					{
						tileItemConfig.OutputTo = "Remote";
					}
					else if (wasRemote)
					{
						tileItemConfig.OutputTo = "Output 1";
					}

					// Refreshes the grid rows so the changed properties are shown.
					propertyGridControl.RetrieveFields();
				}
			}
		}

		/// <summary>
		/// Copies the edited tile as XML to the clipboard, with the root element renamed and the
		/// XML declaration left out. Any failure is swallowed without a message.
		/// </summary>
		private void btnCopyXml_Click(object sender, EventArgs e)
		{
			if (TileItemConfig_ == null)
			{
				return;
			}
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(TileItemConfig));
				using StringWriter stringWriter = new StringWriter();
				xmlSerializer.Serialize(stringWriter, TileItemConfig_);
				// RemoveEmptyEntries removes blank lines, so the indexes below count only
				// non-empty lines.
				string[] lines = stringWriter.ToString().Split(new string[1] { stringWriter.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				// XmlSerializer output starts with the XML declaration, so lines[0] is that
				// declaration and lines[1] is the root element's opening tag. The root tag is
				// replaced here and the closing tag below, and every line in between is indented
				// one tab. Rewriting by index assumes the serializer emits at least three lines
				// with the root on line 1 and its close tag last.
				lines[1] = "	<PlayerConfigItem Version=\"1.0\">";
				lines[lines.Length - 1] = "</PlayerConfigItem>";
				for (int i = 2; i < lines.Length - 1; i++)
				{
					lines[i] = "	" + lines[i];
				}

				Clipboard.SetText(string.Join(stringWriter.NewLine, lines, 1, lines.Length - 1));
				XtraMessageBox.Show(this, "Xml Konfiguration wurde in die Zwischenablage kopiert! Sie können die Konfiguration nun z.b mit Strg+V einfügen, z.b im Editor Notepad++", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens the help page in the default handler for the link. It is wired to
		/// btnFreeVersionInfo, and start failures are ignored.
		/// </summary>
		private void btnWiki_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start("https://wiki.example/wiki/index.php");
			}
			catch
			{
			}
		}

		/// <summary>
		/// Gathers the licence state, one block per active edition, and shows it in the Info
		/// dialog. It is wired to a double-click on the version label.
		/// </summary>
		private void FreeVerInfo_Click(object sender, EventArgs e)
		{
			using Info info = new Info();
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

			try
			{
				// The flag printed under "Trial" comes from Activate_UI_Edition.
				stringBuilder.AppendLine("Trial: " + StandardisiertLic.LIC.Activate_UI_Edition().ToString());
				if (StandardisiertLic.LIC.BUILD_TRIALMODE())
				{
					stringBuilder.AppendLine("Trial lic.: " + StandardisiertLic.LIC.BUILD_TRIALMODE().ToString());
					stringBuilder.AppendLine("Hardware-ID: " + StandardisiertLic.LIC.License_HardwareID);
					stringBuilder.AppendLine("Expired: " + StandardisiertLic.LIC.TrialTimeLeft());
					stringBuilder.AppendLine();
				}
				if (StandardisiertLic.LIC.Activate_CORE_Edition())
				{
					stringBuilder.AppendLine("Core Components: " + StandardisiertLic.LIC.Activate_CORE_Edition().ToString());
					stringBuilder.AppendLine("SN.: " + StandardisiertLic.LIC.License_SerialNr_CORE().ToString());
					stringBuilder.AppendLine("Vers.: " + StandardisiertLic.LIC.License_Version_CORE().ToString());
					stringBuilder.AppendLine("Lic. Zeit: " + StandardisiertLic.LIC.License_Date_CORE().ToString());
					stringBuilder.AppendLine();
				}
				if (StandardisiertLic.LIC.Activate_PRO_Edition())
				{
					stringBuilder.AppendLine("Addon PRO Edition: " + StandardisiertLic.LIC.Activate_PRO_Edition().ToString());
					stringBuilder.AppendLine("SN.: " + StandardisiertLic.LIC.License_SerialNr_PRO().ToString());
					stringBuilder.AppendLine();
				}
				if (StandardisiertLic.LIC.ActivateDTKT15_Edition())
				{
					stringBuilder.AppendLine("Addon Dtkt 15: " + StandardisiertLic.LIC.ActivateDTKT15_Edition().ToString());
					stringBuilder.AppendLine("Berechtigt ab: " + StandardisiertLic.LIC.License_Date_DTKT15().ToString());
					stringBuilder.AppendLine("Berechtigt bis: " + StandardisiertLic.LIC.License_Expiry_DTKT15().ToString());
					stringBuilder.AppendLine();
				}
				if (StandardisiertLic.LIC.ActivateBl75_Edition())
				{
					stringBuilder.AppendLine("Addon BL75: " + StandardisiertLic.LIC.ActivateBl75_Edition().ToString());
					stringBuilder.AppendLine("Berechtigt bis: " + StandardisiertLic.LIC.Tage_bl75().ToString());
					stringBuilder.AppendLine();
				}
				if (StandardisiertLic.LIC.Activate_UI_Edition())
				{
					// Lists every feature as a key=value pair by index, and only when the UI
					// edition is active.
					for (int i = 0; i < StandardisiertLic.LIC.License_Features.Count; i++)
					{
						stringBuilder.AppendLine(StandardisiertLic.LIC.License_Features.GetKey(i).ToString() + "=" + StandardisiertLic.LIC.License_Features.GetByIndex(i).ToString());
					}
				}

				info.Text = "Lizenzinformationen";
				info.memoEditMessage.Text = stringBuilder.ToString();
				info.ShowDialog(this);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Releases designer components and any test tone still playing before the base form is
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			// A test tone still running when the dialog goes is taken off the mixers and freed.
			if (disposing && testToneGenerator != null)
			{
				// The tone's mixer is not stored, so removal is requested from every mixer in the
				// list.
				foreach (OutputMixer outputMixer in ld.AppCore.MainWindow._MixerList.Values)
				{
					outputMixer.RemoveMixerSource(testToneGenerator.StreamHandle);
				}
				testToneGenerator.Dispose();
				testToneGenerator = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout. It sets the value ranges the handlers rely on, such as pre-buffer
		/// 1 to 100 %, network buffer 100 to 60000 ms, verify length 1 to 100 MB and dB fields down
		/// to -999. It also wires every event handler above and sets OK and Cancel as the form's
		/// accept and cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionDialog));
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
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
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
			DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem27 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip25 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem28 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject37 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject38 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject39 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject40 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject41 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject42 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject43 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject44 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject45 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject46 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject47 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject48 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject49 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject50 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject51 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject52 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip26 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem29 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem26 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip27 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem30 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem27 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip28 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem31 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem28 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip29 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem32 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem29 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject53 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject54 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject55 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject56 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.TileItemElement tileItemElement = new DevExpress.XtraEditors.TileItemElement();
			DevExpress.Utils.SuperToolTip superToolTip30 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem33 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem30 = new DevExpress.Utils.ToolTipItem();
			grpDecoder = new DevExpress.XtraEditors.GroupControl();
			OutputNetwPreBuffPercentage = new DevExpress.XtraEditors.SpinEdit();
			OutputNetwBuffLenMS = new DevExpress.XtraEditors.SpinEdit();
			labelControlProz = new DevExpress.XtraEditors.LabelControl();
			labelControlMS = new DevExpress.XtraEditors.LabelControl();
			lblNetworkPreBuffer = new DevExpress.XtraEditors.LabelControl();
			lblNetworkBuffer = new DevExpress.XtraEditors.LabelControl();
			cbLatin1 = new DevExpress.XtraEditors.CheckEdit();
			cbUTF8 = new DevExpress.XtraEditors.CheckEdit();
			labelControlReplayGain = new DevExpress.XtraEditors.LabelControl();
			cbNoPrescan = new DevExpress.XtraEditors.CheckEdit();
			cbReplayGain = new DevExpress.XtraEditors.ComboBoxEdit();
			cbDownmix = new DevExpress.XtraEditors.CheckEdit();
			cb32Bit = new DevExpress.XtraEditors.CheckEdit();
			edtDecoderFileVerLenMB = new DevExpress.XtraEditors.SpinEdit();
			labelControlMB = new DevExpress.XtraEditors.LabelControl();
			lblFileVerify = new DevExpress.XtraEditors.LabelControl();
			btnCancel = new DevExpress.XtraEditors.SimpleButton();
			btnOk = new DevExpress.XtraEditors.SimpleButton();
			grpMixing = new DevExpress.XtraEditors.GroupControl();
			cbLoadNextHigherPriority = new DevExpress.XtraEditors.CheckEdit();
			edtAutoFadeInMax = new DevExpress.XtraEditors.SpinEdit();
			edtAutoFadeInMin = new DevExpress.XtraEditors.SpinEdit();
			edtAutoMixNoChange = new DevExpress.XtraEditors.SpinEdit();
			edtAutoNextVolDelta = new DevExpress.XtraEditors.SpinEdit();
			edtAutoCueFadeIn = new DevExpress.XtraEditors.SpinEdit();
			edtAutoFadeOutMax = new DevExpress.XtraEditors.SpinEdit();
			edtAutoCueFadeOut = new DevExpress.XtraEditors.SpinEdit();
			edtAutoFadeOutMin = new DevExpress.XtraEditors.SpinEdit();
			lblAutoFadeOutDash = new DevExpress.XtraEditors.LabelControl();
			lblAutoFadeInDash = new DevExpress.XtraEditors.LabelControl();
			lblAutoFadeInMs = new DevExpress.XtraEditors.LabelControl();
			lblAutoMixDelayMs = new DevExpress.XtraEditors.LabelControl();
			lblAutoNextDb = new DevExpress.XtraEditors.LabelControl();
			lblAutoCueInDb = new DevExpress.XtraEditors.LabelControl();
			lblAutoFadeInLength = new DevExpress.XtraEditors.LabelControl();
			lblAutoCueOutDb = new DevExpress.XtraEditors.LabelControl();
			lblAutoMixDelay = new DevExpress.XtraEditors.LabelControl();
			lblAutoFadeOutMs = new DevExpress.XtraEditors.LabelControl();
			lblAutoCueFadeOut = new DevExpress.XtraEditors.LabelControl();
			lblAutoNextVolDelta = new DevExpress.XtraEditors.LabelControl();
			lblAutoCueFadeIn = new DevExpress.XtraEditors.LabelControl();
			lblAutoFadeOutLength = new DevExpress.XtraEditors.LabelControl();
			imageListS = new DevExpress.Utils.ImageCollection(components);
			navPanel = new DevExpress.XtraNavBar.NavBarControl();
			navGroupGeneral = new DevExpress.XtraNavBar.NavBarGroup();
			navItemGeneral = new DevExpress.XtraNavBar.NavBarItem();
			navItemDevices = new DevExpress.XtraNavBar.NavBarItem();
			navItemLicence = new DevExpress.XtraNavBar.NavBarItem();
			imageListL = new DevExpress.Utils.ImageCollection(components);
			tabControl = new DevExpress.XtraTab.XtraTabControl();
			tabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
			edtRemotePassword = new DevExpress.XtraEditors.TextEdit();
			labelControlRemotePassword = new DevExpress.XtraEditors.LabelControl();
			edtMasterPassword = new DevExpress.XtraEditors.TextEdit();
			labelControlMasterPassword = new DevExpress.XtraEditors.LabelControl();
			grpDevices = new DevExpress.XtraEditors.GroupControl();
			btnOutputTest = new DevExpress.XtraEditors.SimpleButton();
			btnOutputInfo = new DevExpress.XtraEditors.SimpleButton();
			btnOutputProperties = new DevExpress.XtraEditors.SimpleButton();
			btnOutputDelete = new DevExpress.XtraEditors.SimpleButton();
			btnOutputAdd = new DevExpress.XtraEditors.SimpleButton();
			cbDevicesList = new DevExpress.XtraEditors.ListBoxControl();
			tabPageDevices = new DevExpress.XtraTab.XtraTabPage();
			btnOutputHelp = new DevExpress.XtraEditors.SimpleButton();
			grpSpecialEvents = new DevExpress.XtraEditors.GroupControl();
			edtLengthOfNoFadingTrack = new DevExpress.XtraEditors.SpinEdit();
			edtManualMixTime = new DevExpress.XtraEditors.SpinEdit();
			edtManualFadeInLen = new DevExpress.XtraEditors.SpinEdit();
			edtManualFadeOutLen = new DevExpress.XtraEditors.SpinEdit();
			lblNoFadingTrackLength = new DevExpress.XtraEditors.LabelControl();
			lblManualMixTimeMs = new DevExpress.XtraEditors.LabelControl();
			lblNoFadingTrackUnit = new DevExpress.XtraEditors.LabelControl();
			lblManualMixTime = new DevExpress.XtraEditors.LabelControl();
			lblManualFadeOutMs = new DevExpress.XtraEditors.LabelControl();
			lblManualFadeInMs = new DevExpress.XtraEditors.LabelControl();
			lblManualFadeOutLength = new DevExpress.XtraEditors.LabelControl();
			lblManualFadeInLength = new DevExpress.XtraEditors.LabelControl();
			tabPageLicence = new DevExpress.XtraTab.XtraTabPage();
			labelControlOutput2 = new DevExpress.XtraEditors.LabelControl();
			cbOutput2 = new DevExpress.XtraEditors.ComboBoxEdit();
			tileControlPreview = new DevExpress.XtraEditors.TileControl();
			tileGroup1 = new DevExpress.XtraEditors.TileGroup();
			tileItem1 = new DevExpress.XtraEditors.TileItem();
			propertyDescriptionControl = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
			propertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			btnCopyLicence = new DevExpress.XtraEditors.SimpleButton();
			folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			labelControlDtktVer = new DevExpress.XtraEditors.LabelControl();
			lblLicence = new DevExpress.XtraEditors.LabelControl();
			edtFreeVersionInfo = new DevExpress.XtraEditors.TextEdit();
			btnFreeVersionInfo = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)grpDecoder).BeginInit();
			grpDecoder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)OutputNetwPreBuffPercentage.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)OutputNetwBuffLenMS.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbLatin1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbUTF8.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbNoPrescan.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbReplayGain.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbDownmix.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)cb32Bit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtDecoderFileVerLenMB.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)grpMixing).BeginInit();
			grpMixing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)cbLoadNextHigherPriority.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtAutoFadeInMax.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtAutoFadeInMin.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtAutoMixNoChange.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtAutoNextVolDelta.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtAutoCueFadeIn.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtAutoFadeOutMax.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtAutoCueFadeOut.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtAutoFadeOutMin.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)imageListS).BeginInit();
			((System.ComponentModel.ISupportInitialize)navPanel).BeginInit();
			((System.ComponentModel.ISupportInitialize)imageListL).BeginInit();
			((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
			tabControl.SuspendLayout();
			tabPageGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)edtRemotePassword.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtMasterPassword.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)grpDevices).BeginInit();
			grpDevices.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)cbDevicesList).BeginInit();
			tabPageDevices.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)grpSpecialEvents).BeginInit();
			grpSpecialEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)edtLengthOfNoFadingTrack.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtManualMixTime.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtManualFadeInLen.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtManualFadeOutLen.Properties).BeginInit();
			tabPageLicence.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)cbOutput2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)propertyGridControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemComboBox).BeginInit();
			((System.ComponentModel.ISupportInitialize)edtFreeVersionInfo.Properties).BeginInit();
			SuspendLayout();
			grpDecoder.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			grpDecoder.Appearance.Options.UseFont = true;
			grpDecoder.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12f);
			grpDecoder.AppearanceCaption.Options.UseFont = true;
			grpDecoder.Controls.Add(OutputNetwPreBuffPercentage);
			grpDecoder.Controls.Add(OutputNetwBuffLenMS);
			grpDecoder.Controls.Add(labelControlProz);
			grpDecoder.Controls.Add(labelControlMS);
			grpDecoder.Controls.Add(lblNetworkPreBuffer);
			grpDecoder.Controls.Add(lblNetworkBuffer);
			grpDecoder.Controls.Add(cbLatin1);
			grpDecoder.Controls.Add(cbUTF8);
			grpDecoder.Controls.Add(labelControlReplayGain);
			grpDecoder.Controls.Add(cbNoPrescan);
			grpDecoder.Controls.Add(cbReplayGain);
			grpDecoder.Controls.Add(cbDownmix);
			grpDecoder.Controls.Add(cb32Bit);
			grpDecoder.Controls.Add(edtDecoderFileVerLenMB);
			grpDecoder.Controls.Add(labelControlMB);
			grpDecoder.Controls.Add(lblFileVerify);
			grpDecoder.Location = new System.Drawing.Point(4, 5);
			grpDecoder.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			grpDecoder.Name = "grpDecoder";
			grpDecoder.Size = new System.Drawing.Size(784, 138);
			grpDecoder.TabIndex = 0;
			grpDecoder.Text = "Allgemein | Decoder";
			OutputNetwPreBuffPercentage.EditValue = new decimal(new int[4] { 66, 0, 0, 0 });
			OutputNetwPreBuffPercentage.Location = new System.Drawing.Point(374, 101);
			OutputNetwPreBuffPercentage.Name = "OutputNetwPreBuffPercentage";
			OutputNetwPreBuffPercentage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			OutputNetwPreBuffPercentage.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			OutputNetwPreBuffPercentage.Properties.Appearance.Options.UseFont = true;
			OutputNetwPreBuffPercentage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
			OutputNetwPreBuffPercentage.Properties.Increment = new decimal(new int[4] { 100, 0, 0, 0 });
			OutputNetwPreBuffPercentage.Properties.IsFloatValue = false;
			OutputNetwPreBuffPercentage.Properties.Mask.EditMask = "N00";
			OutputNetwPreBuffPercentage.Properties.Mask.UseMaskAsDisplayFormat = true;
			OutputNetwPreBuffPercentage.Properties.MaxValue = new decimal(new int[4] { 100, 0, 0, 0 });
			OutputNetwPreBuffPercentage.Properties.MinValue = new decimal(new int[4] { 1, 0, 0, 0 });
			OutputNetwPreBuffPercentage.Size = new System.Drawing.Size(42, 28);
			OutputNetwPreBuffPercentage.TabIndex = 14;
			OutputNetwBuffLenMS.EditValue = new decimal(new int[4] { 10000, 0, 0, 0 });
			OutputNetwBuffLenMS.Location = new System.Drawing.Point(136, 100);
			OutputNetwBuffLenMS.Name = "OutputNetwBuffLenMS";
			OutputNetwBuffLenMS.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			OutputNetwBuffLenMS.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			OutputNetwBuffLenMS.Properties.Appearance.Options.UseFont = true;
			OutputNetwBuffLenMS.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
			OutputNetwBuffLenMS.Properties.Increment = new decimal(new int[4] { 100, 0, 0, 0 });
			OutputNetwBuffLenMS.Properties.IsFloatValue = false;
			OutputNetwBuffLenMS.Properties.Mask.EditMask = "N00";
			OutputNetwBuffLenMS.Properties.Mask.UseMaskAsDisplayFormat = true;
			OutputNetwBuffLenMS.Properties.MaxValue = new decimal(new int[4] { 60000, 0, 0, 0 });
			OutputNetwBuffLenMS.Properties.MinValue = new decimal(new int[4] { 100, 0, 0, 0 });
			OutputNetwBuffLenMS.Size = new System.Drawing.Size(72, 28);
			OutputNetwBuffLenMS.TabIndex = 11;
			labelControlProz.Appearance.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelControlProz.Location = new System.Drawing.Point(422, 103);
			labelControlProz.Name = "labelControlProz";
			labelControlProz.Size = new System.Drawing.Size(13, 21);
			labelControlProz.TabIndex = 15;
			labelControlProz.Text = "%";
			labelControlMS.Appearance.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelControlMS.Location = new System.Drawing.Point(214, 103);
			labelControlMS.Name = "labelControlMS";
			labelControlMS.Size = new System.Drawing.Size(21, 21);
			labelControlMS.TabIndex = 12;
			labelControlMS.Text = "ms";
			lblNetworkPreBuffer.Appearance.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblNetworkPreBuffer.Location = new System.Drawing.Point(294, 103);
			lblNetworkPreBuffer.Name = "lblNetworkPreBuffer";
			lblNetworkPreBuffer.Size = new System.Drawing.Size(74, 21);
			toolTipTitleItem1.Text = "Netzwerk Pre-Buffer";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Prozent vom Netzwerk Buffer-Größe, hier beim Empfang im Rexeive Control Client (Verbunden mit Remote-Control-Server)";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			lblNetworkPreBuffer.SuperTip = superToolTip1;
			lblNetworkPreBuffer.TabIndex = 13;
			lblNetworkPreBuffer.Text = "Puffer max.";
			lblNetworkBuffer.Appearance.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblNetworkBuffer.Location = new System.Drawing.Point(25, 103);
			lblNetworkBuffer.Name = "lblNetworkBuffer";
			lblNetworkBuffer.Size = new System.Drawing.Size(103, 21);
			toolTipTitleItem2.Text = "Netwerk Puffer in Millisekunden";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			lblNetworkBuffer.SuperTip = superToolTip2;
			lblNetworkBuffer.TabIndex = 10;
			lblNetworkBuffer.Text = "Puffer (Netw.)";
			cbLatin1.Location = new System.Drawing.Point(460, 66);
			cbLatin1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			cbLatin1.Name = "cbLatin1";
			cbLatin1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			cbLatin1.Properties.Appearance.Options.UseFont = true;
			cbLatin1.Properties.AutoWidth = true;
			cbLatin1.Properties.Caption = "Broken ANSI";
			cbLatin1.Size = new System.Drawing.Size(148, 25);
			toolTipTitleItem3.Text = "Broken ANSI";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = resources.GetString("toolTipItem3.Text");
			superToolTip3.Items.Add(toolTipTitleItem3);
			superToolTip3.Items.Add(toolTipItem3);
			cbLatin1.SuperTip = superToolTip3;
			cbLatin1.TabIndex = 8;
			cbLatin1.Visible = false;
			cbUTF8.Location = new System.Drawing.Point(646, 66);
			cbUTF8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			cbUTF8.Name = "cbUTF8";
			cbUTF8.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			cbUTF8.Properties.Appearance.Options.UseFont = true;
			cbUTF8.Properties.AutoWidth = true;
			cbUTF8.Properties.Caption = "RIFF INFO UTF8";
			cbUTF8.Size = new System.Drawing.Size(117, 25);
			toolTipTitleItem4.Text = "RIFF INFO UTF8";
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = resources.GetString("toolTipItem4.Text");
			superToolTip4.Items.Add(toolTipTitleItem4);
			superToolTip4.Items.Add(toolTipItem4);
			cbUTF8.SuperTip = superToolTip4;
			cbUTF8.TabIndex = 9;
			cbUTF8.Visible = false;
			labelControlReplayGain.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			labelControlReplayGain.Location = new System.Drawing.Point(46, 68);
			labelControlReplayGain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControlReplayGain.Name = "labelControlReplayGain";
			labelControlReplayGain.Size = new System.Drawing.Size(82, 21);
			toolTipTitleItem5.Text = "Replay Gain";
			toolTipItem5.LeftIndent = 6;
			toolTipItem5.Text = resources.GetString("toolTipItem5.Text");
			superToolTip5.Items.Add(toolTipTitleItem5);
			superToolTip5.Items.Add(toolTipItem5);
			labelControlReplayGain.SuperTip = superToolTip5;
			labelControlReplayGain.TabIndex = 6;
			labelControlReplayGain.Text = "Replay Gain:";
			cbNoPrescan.Location = new System.Drawing.Point(460, 28);
			cbNoPrescan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			cbNoPrescan.Name = "cbNoPrescan";
			cbNoPrescan.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			cbNoPrescan.Properties.Appearance.Options.UseFont = true;
			cbNoPrescan.Properties.AutoWidth = true;
			cbNoPrescan.Properties.Caption = "No Prescan";
			cbNoPrescan.Size = new System.Drawing.Size(101, 25);
			toolTipTitleItem6.Text = "No Prescan";
			toolTipItem6.LeftIndent = 6;
			toolTipItem6.Text = resources.GetString("toolTipItem6.Text");
			superToolTip6.Items.Add(toolTipTitleItem6);
			superToolTip6.Items.Add(toolTipItem6);
			cbNoPrescan.SuperTip = superToolTip6;
			cbNoPrescan.TabIndex = 4;
			cbReplayGain.EditValue = "Deaktivert";
			cbReplayGain.Location = new System.Drawing.Point(136, 65);
			cbReplayGain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			cbReplayGain.Name = "cbReplayGain";
			cbReplayGain.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			cbReplayGain.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			cbReplayGain.Properties.Appearance.Options.UseFont = true;
			cbReplayGain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, true) });
			cbReplayGain.Properties.Items.AddRange(new object[5] { "Deaktivert", "Track", "Album", "Track (Automatic)", "Album (Automatic)" });
			cbReplayGain.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			cbReplayGain.Size = new System.Drawing.Size(280, 28);
			cbReplayGain.TabIndex = 7;
			cbDownmix.EditValue = true;
			cbDownmix.Location = new System.Drawing.Point(646, 28);
			cbDownmix.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			cbDownmix.Name = "cbDownmix";
			cbDownmix.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			cbDownmix.Properties.Appearance.Options.UseFont = true;
			cbDownmix.Properties.AutoWidth = true;
			cbDownmix.Properties.Caption = "Mixdown";
			cbDownmix.Size = new System.Drawing.Size(88, 25);
			toolTipTitleItem7.Text = "Downmix";
			toolTipItem7.LeftIndent = 6;
			toolTipItem7.Text = "Wiedergabe als Stereo Ton";
			superToolTip7.Items.Add(toolTipTitleItem7);
			superToolTip7.Items.Add(toolTipItem7);
			cbDownmix.SuperTip = superToolTip7;
			cbDownmix.TabIndex = 5;
			cbDownmix.Visible = false;
			cb32Bit.EditValue = true;
			cb32Bit.Location = new System.Drawing.Point(279, 28);
			cb32Bit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			cb32Bit.Name = "cb32Bit";
			cb32Bit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			cb32Bit.Properties.Appearance.Options.UseFont = true;
			cb32Bit.Properties.AutoWidth = true;
			cb32Bit.Properties.Caption = "32Bit Audio Modus";
			cb32Bit.Size = new System.Drawing.Size(137, 25);
			toolTipTitleItem8.Text = "32Bit Audio Modus";
			toolTipItem8.LeftIndent = 6;
			toolTipItem8.Text = resources.GetString("toolTipItem8.Text");
			superToolTip8.Items.Add(toolTipTitleItem8);
			superToolTip8.Items.Add(toolTipItem8);
			cb32Bit.SuperTip = superToolTip8;
			cb32Bit.TabIndex = 3;
			edtDecoderFileVerLenMB.EditValue = new decimal(new int[4] { 64, 0, 0, 0 });
			edtDecoderFileVerLenMB.Location = new System.Drawing.Point(136, 27);
			edtDecoderFileVerLenMB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtDecoderFileVerLenMB.Name = "edtDecoderFileVerLenMB";
			edtDecoderFileVerLenMB.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			edtDecoderFileVerLenMB.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtDecoderFileVerLenMB.Properties.Appearance.Options.UseFont = true;
			edtDecoderFileVerLenMB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
			edtDecoderFileVerLenMB.Properties.IsFloatValue = false;
			edtDecoderFileVerLenMB.Properties.Mask.EditMask = "N00";
			edtDecoderFileVerLenMB.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtDecoderFileVerLenMB.Properties.MaxValue = new decimal(new int[4] { 100, 0, 0, 0 });
			edtDecoderFileVerLenMB.Properties.MinValue = new decimal(new int[4] { 1, 0, 0, 0 });
			edtDecoderFileVerLenMB.Size = new System.Drawing.Size(72, 28);
			edtDecoderFileVerLenMB.TabIndex = 1;
			labelControlMB.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			labelControlMB.Location = new System.Drawing.Point(216, 30);
			labelControlMB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControlMB.Name = "labelControlMB";
			labelControlMB.Size = new System.Drawing.Size(18, 21);
			labelControlMB.TabIndex = 2;
			labelControlMB.Text = "MB";
			lblFileVerify.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblFileVerify.Location = new System.Drawing.Point(14, 30);
			lblFileVerify.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblFileVerify.Name = "lblFileVerify";
			lblFileVerify.Size = new System.Drawing.Size(114, 21);
			toolTipTitleItem9.Text = "Version-Verifizierung";
			toolTipItem9.LeftIndent = 6;
			toolTipItem9.Text = "Länge der Probenentnahme in der Audiodatei, mehr Matachtung liefert genauere Ergebnisse bei der Erzeugung der Titel Version";
			superToolTip9.Items.Add(toolTipTitleItem9);
			superToolTip9.Items.Add(toolTipItem9);
			lblFileVerify.SuperTip = superToolTip9;
			lblFileVerify.TabIndex = 0;
			lblFileVerify.Text = "Ver.-Erken. Länge:";
			btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			btnCancel.Appearance.Options.UseFont = true;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(827, 523);
			btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(112, 37);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "Schließen";
			btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnOk.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			btnOk.Appearance.Options.UseFont = true;
			btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOk.Location = new System.Drawing.Point(707, 523);
			btnOk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(112, 37);
			btnOk.TabIndex = 2;
			btnOk.Text = "Übernehmen";
			btnOk.Click += new System.EventHandler(OkButtonClicked);
			grpMixing.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			grpMixing.Appearance.Options.UseFont = true;
			grpMixing.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12f);
			grpMixing.AppearanceCaption.Options.UseFont = true;
			grpMixing.Controls.Add(cbLoadNextHigherPriority);
			grpMixing.Controls.Add(edtAutoFadeInMax);
			grpMixing.Controls.Add(edtAutoFadeInMin);
			grpMixing.Controls.Add(edtAutoMixNoChange);
			grpMixing.Controls.Add(edtAutoNextVolDelta);
			grpMixing.Controls.Add(edtAutoCueFadeIn);
			grpMixing.Controls.Add(edtAutoFadeOutMax);
			grpMixing.Controls.Add(edtAutoCueFadeOut);
			grpMixing.Controls.Add(edtAutoFadeOutMin);
			grpMixing.Controls.Add(lblAutoFadeOutDash);
			grpMixing.Controls.Add(lblAutoFadeInDash);
			grpMixing.Controls.Add(lblAutoFadeInMs);
			grpMixing.Controls.Add(lblAutoMixDelayMs);
			grpMixing.Controls.Add(lblAutoNextDb);
			grpMixing.Controls.Add(lblAutoCueInDb);
			grpMixing.Controls.Add(lblAutoFadeInLength);
			grpMixing.Controls.Add(lblAutoCueOutDb);
			grpMixing.Controls.Add(lblAutoMixDelay);
			grpMixing.Controls.Add(lblAutoFadeOutMs);
			grpMixing.Controls.Add(lblAutoCueFadeOut);
			grpMixing.Controls.Add(lblAutoNextVolDelta);
			grpMixing.Controls.Add(lblAutoCueFadeIn);
			grpMixing.Controls.Add(lblAutoFadeOutLength);
			grpMixing.Location = new System.Drawing.Point(4, 5);
			grpMixing.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			grpMixing.Name = "grpMixing";
			grpMixing.Size = new System.Drawing.Size(784, 184);
			grpMixing.TabIndex = 0;
			grpMixing.Text = "Unvollständige Wiedergabe ende";
			cbLoadNextHigherPriority.Location = new System.Drawing.Point(691, 66);
			cbLoadNextHigherPriority.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			cbLoadNextHigherPriority.Name = "cbLoadNextHigherPriority";
			cbLoadNextHigherPriority.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			cbLoadNextHigherPriority.Properties.Appearance.Options.UseFont = true;
			cbLoadNextHigherPriority.Properties.AutoWidth = true;
			cbLoadNextHigherPriority.Properties.Caption = "Prior";
			cbLoadNextHigherPriority.Size = new System.Drawing.Size(73, 25);
			toolTipTitleItem10.Text = "Priorität";
			toolTipItem10.LeftIndent = 6;
			toolTipItem10.Text = resources.GetString("toolTipItem10.Text");
			superToolTip10.Items.Add(toolTipTitleItem10);
			superToolTip10.Items.Add(toolTipItem10);
			cbLoadNextHigherPriority.SuperTip = superToolTip10;
			cbLoadNextHigherPriority.TabIndex = 14;
			edtAutoFadeInMax.EditValue = new decimal(new int[4] { 500, 0, 0, 0 });
			edtAutoFadeInMax.Location = new System.Drawing.Point(271, 27);
			edtAutoFadeInMax.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtAutoFadeInMax.Name = "edtAutoFadeInMax";
			edtAutoFadeInMax.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtAutoFadeInMax.Properties.Appearance.Options.UseFont = true;
			edtAutoFadeInMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, true) });
			edtAutoFadeInMax.Properties.Increment = new decimal(new int[4] { 50, 0, 0, 0 });
			edtAutoFadeInMax.Properties.IsFloatValue = false;
			edtAutoFadeInMax.Properties.Mask.EditMask = "N00";
			edtAutoFadeInMax.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtAutoFadeInMax.Properties.MaxValue = new decimal(new int[4] { 200000, 0, 0, 0 });
			edtAutoFadeInMax.Size = new System.Drawing.Size(111, 28);
			edtAutoFadeInMax.TabIndex = 3;
			edtAutoFadeInMin.EditValue = new decimal(new int[4] { 50, 0, 0, 0 });
			edtAutoFadeInMin.Location = new System.Drawing.Point(137, 27);
			edtAutoFadeInMin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtAutoFadeInMin.Name = "edtAutoFadeInMin";
			edtAutoFadeInMin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtAutoFadeInMin.Properties.Appearance.Options.UseFont = true;
			edtAutoFadeInMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "", null, null, true) });
			edtAutoFadeInMin.Properties.IsFloatValue = false;
			edtAutoFadeInMin.Properties.Mask.EditMask = "N00";
			edtAutoFadeInMin.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtAutoFadeInMin.Properties.MaxValue = new decimal(new int[4] { 200000, 0, 0, 0 });
			edtAutoFadeInMin.Size = new System.Drawing.Size(112, 28);
			edtAutoFadeInMin.TabIndex = 1;
			edtAutoMixNoChange.EditValue = new decimal(new int[4] { 1500, 0, 0, 0 });
			edtAutoMixNoChange.Location = new System.Drawing.Point(137, 65);
			edtAutoMixNoChange.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtAutoMixNoChange.Name = "edtAutoMixNoChange";
			edtAutoMixNoChange.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtAutoMixNoChange.Properties.Appearance.Options.UseFont = true;
			edtAutoMixNoChange.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "", null, null, true) });
			edtAutoMixNoChange.Properties.Increment = new decimal(new int[4] { 50, 0, 0, 0 });
			edtAutoMixNoChange.Properties.IsFloatValue = false;
			edtAutoMixNoChange.Properties.Mask.EditMask = "N00";
			edtAutoMixNoChange.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtAutoMixNoChange.Properties.MaxValue = new decimal(new int[4] { 200000, 0, 0, 0 });
			edtAutoMixNoChange.Properties.MinValue = new decimal(new int[4] { 100, 0, 0, 0 });
			edtAutoMixNoChange.Size = new System.Drawing.Size(112, 28);
			edtAutoMixNoChange.TabIndex = 9;
			edtAutoNextVolDelta.EditValue = new decimal(new int[4] { 9, 0, 0, int.MinValue });
			edtAutoNextVolDelta.Location = new System.Drawing.Point(530, 65);
			edtAutoNextVolDelta.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtAutoNextVolDelta.Name = "edtAutoNextVolDelta";
			edtAutoNextVolDelta.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtAutoNextVolDelta.Properties.Appearance.Options.UseFont = true;
			edtAutoNextVolDelta.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, "", null, null, true) });
			edtAutoNextVolDelta.Properties.Increment = new decimal(new int[4] { 5, 0, 0, 65536 });
			edtAutoNextVolDelta.Properties.Mask.EditMask = "N02";
			edtAutoNextVolDelta.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtAutoNextVolDelta.Properties.MinValue = new decimal(new int[4] { 999, 0, 0, int.MinValue });
			edtAutoNextVolDelta.Size = new System.Drawing.Size(111, 28);
			edtAutoNextVolDelta.TabIndex = 12;
			edtAutoCueFadeIn.EditValue = new decimal(new int[4] { 24, 0, 0, int.MinValue });
			edtAutoCueFadeIn.Location = new System.Drawing.Point(530, 27);
			edtAutoCueFadeIn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtAutoCueFadeIn.Name = "edtAutoCueFadeIn";
			edtAutoCueFadeIn.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtAutoCueFadeIn.Properties.Appearance.Options.UseFont = true;
			edtAutoCueFadeIn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject21, serializableAppearanceObject22, serializableAppearanceObject23, serializableAppearanceObject24, "", null, null, true) });
			edtAutoCueFadeIn.Properties.Increment = new decimal(new int[4] { 5, 0, 0, 65536 });
			edtAutoCueFadeIn.Properties.Mask.EditMask = "N02";
			edtAutoCueFadeIn.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtAutoCueFadeIn.Properties.MinValue = new decimal(new int[4] { 999, 0, 0, int.MinValue });
			edtAutoCueFadeIn.Size = new System.Drawing.Size(111, 28);
			edtAutoCueFadeIn.TabIndex = 6;
			edtAutoFadeOutMax.EditValue = new decimal(new int[4] { 6000, 0, 0, 0 });
			edtAutoFadeOutMax.Location = new System.Drawing.Point(271, 103);
			edtAutoFadeOutMax.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtAutoFadeOutMax.Name = "edtAutoFadeOutMax";
			edtAutoFadeOutMax.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtAutoFadeOutMax.Properties.Appearance.Options.UseFont = true;
			edtAutoFadeOutMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject25, serializableAppearanceObject26, serializableAppearanceObject27, serializableAppearanceObject28, "", null, null, true) });
			edtAutoFadeOutMax.Properties.Increment = new decimal(new int[4] { 50, 0, 0, 0 });
			edtAutoFadeOutMax.Properties.Mask.EditMask = "N00";
			edtAutoFadeOutMax.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtAutoFadeOutMax.Properties.MaxValue = new decimal(new int[4] { 200000, 0, 0, 0 });
			edtAutoFadeOutMax.Size = new System.Drawing.Size(111, 28);
			edtAutoFadeOutMax.TabIndex = 18;
			edtAutoCueFadeOut.EditValue = new decimal(new int[4] { 36, 0, 0, int.MinValue });
			edtAutoCueFadeOut.Location = new System.Drawing.Point(530, 103);
			edtAutoCueFadeOut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtAutoCueFadeOut.Name = "edtAutoCueFadeOut";
			edtAutoCueFadeOut.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtAutoCueFadeOut.Properties.Appearance.Options.UseFont = true;
			edtAutoCueFadeOut.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject29, serializableAppearanceObject30, serializableAppearanceObject31, serializableAppearanceObject32, "", null, null, true) });
			edtAutoCueFadeOut.Properties.Increment = new decimal(new int[4] { 5, 0, 0, 65536 });
			edtAutoCueFadeOut.Properties.Mask.EditMask = "N02";
			edtAutoCueFadeOut.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtAutoCueFadeOut.Properties.MinValue = new decimal(new int[4] { 999, 0, 0, int.MinValue });
			edtAutoCueFadeOut.Size = new System.Drawing.Size(111, 28);
			edtAutoCueFadeOut.TabIndex = 21;
			edtAutoFadeOutMin.EditValue = new decimal(new int[4] { 2500, 0, 0, 0 });
			edtAutoFadeOutMin.Location = new System.Drawing.Point(137, 103);
			edtAutoFadeOutMin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtAutoFadeOutMin.Name = "edtAutoFadeOutMin";
			edtAutoFadeOutMin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtAutoFadeOutMin.Properties.Appearance.Options.UseFont = true;
			edtAutoFadeOutMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject33, serializableAppearanceObject34, serializableAppearanceObject35, serializableAppearanceObject36, "", null, null, true) });
			edtAutoFadeOutMin.Properties.Increment = new decimal(new int[4] { 50, 0, 0, 0 });
			edtAutoFadeOutMin.Properties.Mask.EditMask = "N00";
			edtAutoFadeOutMin.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtAutoFadeOutMin.Properties.MaxValue = new decimal(new int[4] { 200000, 0, 0, 0 });
			edtAutoFadeOutMin.Size = new System.Drawing.Size(112, 28);
			edtAutoFadeOutMin.TabIndex = 16;
			lblAutoFadeOutDash.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoFadeOutDash.Location = new System.Drawing.Point(257, 106);
			lblAutoFadeOutDash.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoFadeOutDash.Name = "lblAutoFadeOutDash";
			lblAutoFadeOutDash.Size = new System.Drawing.Size(6, 21);
			lblAutoFadeOutDash.TabIndex = 17;
			lblAutoFadeOutDash.Text = "–";
			lblAutoFadeInDash.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoFadeInDash.Location = new System.Drawing.Point(257, 30);
			lblAutoFadeInDash.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoFadeInDash.Name = "lblAutoFadeInDash";
			lblAutoFadeInDash.Size = new System.Drawing.Size(6, 21);
			lblAutoFadeInDash.TabIndex = 2;
			lblAutoFadeInDash.Text = "–";
			lblAutoFadeInMs.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoFadeInMs.Location = new System.Drawing.Point(390, 30);
			lblAutoFadeInMs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoFadeInMs.Name = "lblAutoFadeInMs";
			lblAutoFadeInMs.Size = new System.Drawing.Size(21, 21);
			lblAutoFadeInMs.TabIndex = 4;
			lblAutoFadeInMs.Text = "ms";
			lblAutoMixDelayMs.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoMixDelayMs.Location = new System.Drawing.Point(257, 68);
			lblAutoMixDelayMs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoMixDelayMs.Name = "lblAutoMixDelayMs";
			lblAutoMixDelayMs.Size = new System.Drawing.Size(21, 21);
			lblAutoMixDelayMs.TabIndex = 10;
			lblAutoMixDelayMs.Text = "ms";
			lblAutoNextDb.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoNextDb.Location = new System.Drawing.Point(649, 68);
			lblAutoNextDb.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoNextDb.Name = "lblAutoNextDb";
			lblAutoNextDb.Size = new System.Drawing.Size(18, 21);
			lblAutoNextDb.TabIndex = 13;
			lblAutoNextDb.Text = "db";
			lblAutoCueInDb.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoCueInDb.Location = new System.Drawing.Point(649, 30);
			lblAutoCueInDb.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoCueInDb.Name = "lblAutoCueInDb";
			lblAutoCueInDb.Size = new System.Drawing.Size(18, 21);
			lblAutoCueInDb.TabIndex = 7;
			lblAutoCueInDb.Text = "db";
			lblAutoFadeInLength.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoFadeInLength.Location = new System.Drawing.Point(22, 30);
			lblAutoFadeInLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoFadeInLength.Name = "lblAutoFadeInLength";
			lblAutoFadeInLength.Size = new System.Drawing.Size(107, 21);
			toolTipTitleItem11.Text = "Einblendzeit des neuen Titels";
			toolTipItem11.Appearance.Options.UseImage = true;
			toolTipItem11.LeftIndent = 6;
			toolTipItem11.Text = resources.GetString("toolTipItem11.Text");
			toolTipTitleItem12.LeftIndent = 6;
			toolTipTitleItem12.Text = "Wichtig";
			superToolTip11.Items.Add(toolTipTitleItem11);
			superToolTip11.Items.Add(toolTipItem11);
			superToolTip11.Items.Add(toolTipTitleItem12);
			lblAutoFadeInLength.SuperTip = superToolTip11;
			lblAutoFadeInLength.TabIndex = 0;
			lblAutoFadeInLength.Text = "Einblendzeit:";
			lblAutoCueOutDb.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoCueOutDb.Location = new System.Drawing.Point(649, 106);
			lblAutoCueOutDb.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoCueOutDb.Name = "lblAutoCueOutDb";
			lblAutoCueOutDb.Size = new System.Drawing.Size(18, 21);
			lblAutoCueOutDb.TabIndex = 22;
			lblAutoCueOutDb.Text = "db";
			lblAutoMixDelay.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoMixDelay.Location = new System.Drawing.Point(18, 68);
			lblAutoMixDelay.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoMixDelay.Name = "lblAutoMixDelay";
			lblAutoMixDelay.Size = new System.Drawing.Size(111, 21);
			toolTipTitleItem13.Text = "Mischzeit";
			toolTipItem12.Appearance.Options.UseImage = true;
			toolTipItem12.LeftIndent = 6;
			toolTipItem12.Text = resources.GetString("toolTipItem12.Text");
			toolTipTitleItem14.LeftIndent = 6;
			toolTipTitleItem14.Text = "WICHTIG";
			superToolTip12.Items.Add(toolTipTitleItem13);
			superToolTip12.Items.Add(toolTipItem12);
			superToolTip12.Items.Add(toolTipTitleItem14);
			lblAutoMixDelay.SuperTip = superToolTip12;
			lblAutoMixDelay.TabIndex = 8;
			lblAutoMixDelay.Text = "Mischzeit neuer Track:";
			lblAutoFadeOutMs.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoFadeOutMs.Location = new System.Drawing.Point(390, 106);
			lblAutoFadeOutMs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoFadeOutMs.Name = "lblAutoFadeOutMs";
			lblAutoFadeOutMs.Size = new System.Drawing.Size(21, 21);
			lblAutoFadeOutMs.TabIndex = 19;
			lblAutoFadeOutMs.Text = "ms";
			lblAutoCueFadeOut.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoCueFadeOut.Location = new System.Drawing.Point(443, 106);
			lblAutoCueFadeOut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoCueFadeOut.Name = "lblAutoCueFadeOut";
			lblAutoCueFadeOut.Size = new System.Drawing.Size(79, 21);
			toolTipTitleItem15.Text = "Cue Out";
			toolTipItem13.Appearance.Options.UseImage = true;
			toolTipItem13.LeftIndent = 6;
			toolTipItem13.Text = resources.GetString("toolTipItem13.Text");
			superToolTip13.Items.Add(toolTipTitleItem15);
			superToolTip13.Items.Add(toolTipItem13);
			lblAutoCueFadeOut.SuperTip = superToolTip13;
			lblAutoCueFadeOut.TabIndex = 20;
			lblAutoCueFadeOut.Text = "Cue Out:";
			lblAutoNextVolDelta.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoNextVolDelta.Location = new System.Drawing.Point(470, 68);
			lblAutoNextVolDelta.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoNextVolDelta.Name = "lblAutoNextVolDelta";
			lblAutoNextVolDelta.Size = new System.Drawing.Size(52, 21);
			toolTipTitleItem16.Text = "Automatische Auflösung der unvollständigen Wiedergabe";
			toolTipItem14.Appearance.Options.UseImage = true;
			toolTipItem14.LeftIndent = 6;
			toolTipItem14.Text = resources.GetString("toolTipItem14.Text");
			superToolTip14.Items.Add(toolTipTitleItem16);
			superToolTip14.Items.Add(toolTipItem14);
			lblAutoNextVolDelta.SuperTip = superToolTip14;
			lblAutoNextVolDelta.TabIndex = 11;
			lblAutoNextVolDelta.Text = "± db";
			lblAutoCueFadeIn.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoCueFadeIn.Location = new System.Drawing.Point(456, 30);
			lblAutoCueFadeIn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoCueFadeIn.Name = "lblAutoCueFadeIn";
			lblAutoCueFadeIn.Size = new System.Drawing.Size(66, 21);
			toolTipTitleItem17.Text = "Fader Position für Einblendung.";
			toolTipItem15.Appearance.Options.UseImage = true;
			toolTipItem15.LeftIndent = 6;
			toolTipItem15.Text = "Pegel in db, ab dem der nächste Titel eingeblendet wird.";
			superToolTip15.Items.Add(toolTipTitleItem17);
			superToolTip15.Items.Add(toolTipItem15);
			lblAutoCueFadeIn.SuperTip = superToolTip15;
			lblAutoCueFadeIn.TabIndex = 5;
			lblAutoCueFadeIn.Text = "Cue In:";
			lblAutoFadeOutLength.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblAutoFadeOutLength.Location = new System.Drawing.Point(9, 106);
			lblAutoFadeOutLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblAutoFadeOutLength.Name = "lblAutoFadeOutLength";
			lblAutoFadeOutLength.Size = new System.Drawing.Size(120, 21);
			toolTipTitleItem18.Text = "Ausblendzeit des alten Titels";
			toolTipItem16.Appearance.Options.UseImage = true;
			toolTipItem16.LeftIndent = 6;
			toolTipItem16.Text = resources.GetString("toolTipItem16.Text");
			toolTipTitleItem19.LeftIndent = 6;
			toolTipTitleItem19.Text = "HINWEIS";
			superToolTip16.Items.Add(toolTipTitleItem18);
			superToolTip16.Items.Add(toolTipItem16);
			superToolTip16.Items.Add(toolTipTitleItem19);
			lblAutoFadeOutLength.SuperTip = superToolTip16;
			lblAutoFadeOutLength.TabIndex = 15;
			lblAutoFadeOutLength.Text = "Ausblendzeit:";
			imageListS.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageListS.ImageStream");
			imageListS.Images.SetKeyName(10, "database_query.png");
			imageListS.Images.SetKeyName(26, "networkout.png");
			imageListS.Images.SetKeyName(33, "remote_database_gear.png");
			imageListS.Images.SetKeyName(37, "house.png");
			imageListS.Images.SetKeyName(38, "server_connect.png");
			imageListS.Images.SetKeyName(39, "remote_database.png");
			imageListS.Images.SetKeyName(40, "server_edit.png");
			imageListS.Images.SetKeyName(41, "server.png");
			imageListS.Images.SetKeyName(42, "server_lightning.png");
			imageListS.Images.SetKeyName(43, "network_driver.png");
			imageListS.Images.SetKeyName(44, "application_xp.png");
			imageListS.Images.SetKeyName(45, "application_xp_terminal.png");
			imageListS.Images.SetKeyName(46, "layout_sidebar.png");
			imageListS.Images.SetKeyName(47, "material_capsule.png");
			navPanel.ActiveGroup = navGroupGeneral;
			navPanel.Appearance.Background.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.Background.Options.UseFont = true;
			navPanel.Appearance.Button.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.Button.Options.UseFont = true;
			navPanel.Appearance.ButtonDisabled.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.ButtonDisabled.Options.UseFont = true;
			navPanel.Appearance.ButtonHotTracked.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.ButtonHotTracked.Options.UseFont = true;
			navPanel.Appearance.ButtonPressed.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.ButtonPressed.Options.UseFont = true;
			navPanel.Appearance.GroupBackground.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.GroupBackground.Options.UseFont = true;
			navPanel.Appearance.GroupHeader.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.GroupHeader.Options.UseFont = true;
			navPanel.Appearance.GroupHeaderActive.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.GroupHeaderActive.Options.UseFont = true;
			navPanel.Appearance.GroupHeaderHotTracked.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.GroupHeaderHotTracked.Options.UseFont = true;
			navPanel.Appearance.GroupHeaderPressed.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.GroupHeaderPressed.Options.UseFont = true;
			navPanel.Appearance.Hint.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.Hint.Options.UseFont = true;
			navPanel.Appearance.Item.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.Item.Options.UseFont = true;
			navPanel.Appearance.ItemActive.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.ItemActive.Options.UseFont = true;
			navPanel.Appearance.ItemDisabled.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.ItemDisabled.Options.UseFont = true;
			navPanel.Appearance.ItemHotTracked.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.ItemHotTracked.Options.UseFont = true;
			navPanel.Appearance.ItemPressed.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.ItemPressed.Options.UseFont = true;
			navPanel.Appearance.LinkDropTarget.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.LinkDropTarget.Options.UseFont = true;
			navPanel.Appearance.NavigationPaneHeader.Font = new System.Drawing.Font("Tahoma", 12f);
			navPanel.Appearance.NavigationPaneHeader.Options.UseFont = true;
			navPanel.ContentButtonHint = null;
			navPanel.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
			navPanel.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[1] { navGroupGeneral });
			navPanel.HideGroupCaptions = true;
			navPanel.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[3] { navItemGeneral, navItemDevices, navItemLicence });
			navPanel.LargeImages = imageListL;
			navPanel.LinkSelectionMode = DevExpress.XtraNavBar.LinkSelectionModeType.OneInGroup;
			navPanel.Location = new System.Drawing.Point(13, 14);
			navPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			navPanel.Name = "navPanel";
			navPanel.NavigationPaneMaxVisibleGroups = 0;
			navPanel.OptionsNavPane.ExpandedWidth = 123;
			navPanel.OptionsNavPane.ShowExpandButton = false;
			navPanel.OptionsNavPane.ShowOverflowPanel = false;
			navPanel.OptionsNavPane.ShowSplitter = false;
			navPanel.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
			navPanel.Size = new System.Drawing.Size(123, 480);
			navPanel.SmallImages = imageListS;
			navPanel.StoreDefaultPaintStyleName = true;
			navPanel.TabIndex = 0;
			navPanel.Text = "Konfiguration";
			navPanel.SelectedLinkChanged += new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler(navPanel_SelectedLinkChanged);
			navPanel.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(navPanel_ActiveGroupChanged);
			navGroupGeneral.Caption = "Navigation";
			navGroupGeneral.Expanded = true;
			navGroupGeneral.Hint = "Einstellungen";
			navGroupGeneral.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[3]
			{
				new DevExpress.XtraNavBar.NavBarItemLink(navItemGeneral),
				new DevExpress.XtraNavBar.NavBarItemLink(navItemDevices),
				new DevExpress.XtraNavBar.NavBarItemLink(navItemLicence)
			});
			navGroupGeneral.LargeImageIndex = 0;
			navGroupGeneral.Name = "navGroupGeneral";
			navGroupGeneral.SelectedLinkIndex = 0;
			navGroupGeneral.SmallImageIndex = 0;
			navGroupGeneral.Tag = "devices";
			navItemGeneral.CanDrag = false;
			navItemGeneral.Caption = "Allgemein";
			navItemGeneral.LargeImageIndex = 7;
			navItemGeneral.Name = "navItemGeneral";
			navItemGeneral.SmallImageIndex = 7;
			navItemGeneral.Tag = "general";
			navItemDevices.CanDrag = false;
			navItemDevices.Caption = "Devices";
			navItemDevices.LargeImageIndex = 3;
			navItemDevices.Name = "navItemDevices";
			navItemDevices.SmallImageIndex = 3;
			navItemDevices.Tag = "devices";
			navItemDevices.Visible = false;
			navItemLicence.CanDrag = false;
			navItemLicence.Caption = "Lizenz";
			navItemLicence.LargeImageIndex = 24;
			navItemLicence.Name = "navItemLicence";
			navItemLicence.SmallImageIndex = 43;
			navItemLicence.Tag = "license";
			navItemLicence.Visible = false;
			imageListL.ImageSize = new System.Drawing.Size(32, 32);
			imageListL.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageListL.ImageStream");
			imageListL.Images.SetKeyName(10, "database_query.png");
			imageListL.Images.SetKeyName(20, "Data-Server2-icon.png");
			imageListL.Images.SetKeyName(22, "house.png");
			imageListL.Images.SetKeyName(23, "server_connect.png");
			imageListL.Images.SetKeyName(24, "network_driver.png");
			tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			tabControl.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			tabControl.Appearance.Options.UseFont = true;
			tabControl.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 12f);
			tabControl.AppearancePage.Header.Options.UseFont = true;
			tabControl.AppearancePage.HeaderActive.Font = new System.Drawing.Font("Tahoma", 12f);
			tabControl.AppearancePage.HeaderActive.Options.UseFont = true;
			tabControl.AppearancePage.HeaderDisabled.Font = new System.Drawing.Font("Tahoma", 12f);
			tabControl.AppearancePage.HeaderDisabled.Options.UseFont = true;
			tabControl.AppearancePage.HeaderHotTracked.Font = new System.Drawing.Font("Tahoma", 12f);
			tabControl.AppearancePage.HeaderHotTracked.Options.UseFont = true;
			tabControl.AppearancePage.PageClient.Font = new System.Drawing.Font("Tahoma", 12f);
			tabControl.AppearancePage.PageClient.Options.UseFont = true;
			tabControl.Location = new System.Drawing.Point(144, 14);
			tabControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			tabControl.Name = "tabControl";
			tabControl.SelectedTabPage = tabPageGeneral;
			tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
			tabControl.Size = new System.Drawing.Size(794, 481);
			tabControl.TabIndex = 1;
			tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[3] { tabPageGeneral, tabPageDevices, tabPageLicence });
			tabPageGeneral.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 12f);
			tabPageGeneral.Appearance.Header.Options.UseFont = true;
			tabPageGeneral.Appearance.HeaderActive.Font = new System.Drawing.Font("Tahoma", 12f);
			tabPageGeneral.Appearance.HeaderActive.Options.UseFont = true;
			tabPageGeneral.Appearance.HeaderDisabled.Font = new System.Drawing.Font("Tahoma", 12f);
			tabPageGeneral.Appearance.HeaderDisabled.Options.UseFont = true;
			tabPageGeneral.Appearance.HeaderHotTracked.Font = new System.Drawing.Font("Tahoma", 12f);
			tabPageGeneral.Appearance.HeaderHotTracked.Options.UseFont = true;
			tabPageGeneral.Appearance.PageClient.Font = new System.Drawing.Font("Tahoma", 12f);
			tabPageGeneral.Appearance.PageClient.Options.UseFont = true;
			tabPageGeneral.Controls.Add(edtRemotePassword);
			tabPageGeneral.Controls.Add(labelControlRemotePassword);
			tabPageGeneral.Controls.Add(edtMasterPassword);
			tabPageGeneral.Controls.Add(labelControlMasterPassword);
			tabPageGeneral.Controls.Add(grpDevices);
			tabPageGeneral.Controls.Add(grpDecoder);
			tabPageGeneral.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			tabPageGeneral.Name = "tabPageGeneral";
			tabPageGeneral.Size = new System.Drawing.Size(792, 479);
			tabPageGeneral.Text = "general";
			edtRemotePassword.EditValue = "";
			edtRemotePassword.Location = new System.Drawing.Point(575, 441);
			edtRemotePassword.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtRemotePassword.Name = "edtRemotePassword";
			edtRemotePassword.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			edtRemotePassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtRemotePassword.Properties.Appearance.Options.UseFont = true;
			edtRemotePassword.Properties.MaxLength = 128;
			edtRemotePassword.Properties.PasswordChar = '*';
			edtRemotePassword.Size = new System.Drawing.Size(213, 28);
			edtRemotePassword.TabIndex = 3;
			labelControlRemotePassword.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			labelControlRemotePassword.Location = new System.Drawing.Point(439, 444);
			labelControlRemotePassword.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControlRemotePassword.Name = "labelControlRemotePassword";
			labelControlRemotePassword.Size = new System.Drawing.Size(128, 21);
			toolTipTitleItem20.Text = "Tcp Server Zugang";
			toolTipItem17.LeftIndent = 6;
			toolTipItem17.Text = "Dieses Passwort benötigen Clients  um auf diesen Server zugreifen zu können";
			superToolTip17.Items.Add(toolTipTitleItem20);
			superToolTip17.Items.Add(toolTipItem17);
			labelControlRemotePassword.SuperTip = superToolTip17;
			labelControlRemotePassword.TabIndex = 2;
			labelControlRemotePassword.Text = "Remote Passwort:";
			edtMasterPassword.EditValue = "";
			edtMasterPassword.Location = new System.Drawing.Point(140, 441);
			edtMasterPassword.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtMasterPassword.Name = "edtMasterPassword";
			edtMasterPassword.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			edtMasterPassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtMasterPassword.Properties.Appearance.Options.UseFont = true;
			edtMasterPassword.Properties.MaxLength = 128;
			edtMasterPassword.Properties.PasswordChar = '*';
			edtMasterPassword.Size = new System.Drawing.Size(213, 28);
			edtMasterPassword.TabIndex = 1;
			labelControlMasterPassword.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			labelControlMasterPassword.Location = new System.Drawing.Point(10, 444);
			labelControlMasterPassword.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			labelControlMasterPassword.Name = "labelControlMasterPassword";
			labelControlMasterPassword.Size = new System.Drawing.Size(122, 21);
			toolTipTitleItem21.Text = "Playout Passwort";
			toolTipItem18.LeftIndent = 6;
			toolTipItem18.Text = "Dieses Passwort benötigen die lokalen Client͵ um auf diesen Ausgang zugreifen zu können";
			superToolTip18.Items.Add(toolTipTitleItem21);
			superToolTip18.Items.Add(toolTipItem18);
			labelControlMasterPassword.SuperTip = superToolTip18;
			labelControlMasterPassword.TabIndex = 0;
			labelControlMasterPassword.Text = "Playout Passwort:";
			grpDevices.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			grpDevices.Appearance.Options.UseFont = true;
			grpDevices.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12f);
			grpDevices.AppearanceCaption.Options.UseFont = true;
			grpDevices.Controls.Add(btnOutputTest);
			grpDevices.Controls.Add(btnOutputInfo);
			grpDevices.Controls.Add(btnOutputProperties);
			grpDevices.Controls.Add(btnOutputDelete);
			grpDevices.Controls.Add(btnOutputAdd);
			grpDevices.Controls.Add(cbDevicesList);
			grpDevices.Location = new System.Drawing.Point(4, 153);
			grpDevices.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			grpDevices.Name = "grpDevices";
			grpDevices.Size = new System.Drawing.Size(784, 278);
			grpDevices.TabIndex = 2;
			grpDevices.Text = "Ausgabe Konfiguration";
			btnOutputTest.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			btnOutputTest.Appearance.Options.UseFont = true;
			btnOutputTest.Location = new System.Drawing.Point(691, 239);
			btnOutputTest.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnOutputTest.Name = "btnOutputTest";
			btnOutputTest.Size = new System.Drawing.Size(87, 32);
			toolTipTitleItem22.Text = "Testsignal";
			toolTipItem19.LeftIndent = 6;
			toolTipItem19.Text = "Testsignal auf diesen Ausgang spielen.";
			superToolTip19.Items.Add(toolTipTitleItem22);
			superToolTip19.Items.Add(toolTipItem19);
			btnOutputTest.SuperTip = superToolTip19;
			btnOutputTest.TabIndex = 5;
			btnOutputTest.Text = "Testsignal";
			btnOutputTest.Click += new System.EventHandler(btnOutputTest_Click);
			btnOutputInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			btnOutputInfo.Appearance.Options.UseFont = true;
			btnOutputInfo.Location = new System.Drawing.Point(596, 239);
			btnOutputInfo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnOutputInfo.Name = "btnOutputInfo";
			btnOutputInfo.Size = new System.Drawing.Size(87, 32);
			toolTipTitleItem23.Text = "Info";
			toolTipItem20.LeftIndent = 6;
			toolTipItem20.Text = "Informationen zum gewählten Ausgabemischer";
			superToolTip20.Items.Add(toolTipTitleItem23);
			superToolTip20.Items.Add(toolTipItem20);
			btnOutputInfo.SuperTip = superToolTip20;
			btnOutputInfo.TabIndex = 4;
			btnOutputInfo.Text = "Info";
			btnOutputInfo.Click += new System.EventHandler(btnOutputInfo_Click);
			btnOutputProperties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			btnOutputProperties.Appearance.Options.UseFont = true;
			btnOutputProperties.Location = new System.Drawing.Point(198, 239);
			btnOutputProperties.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnOutputProperties.Name = "btnOutputProperties";
			btnOutputProperties.Size = new System.Drawing.Size(87, 32);
			toolTipTitleItem24.Text = "Eigenschaften";
			toolTipItem21.LeftIndent = 6;
			toolTipItem21.Text = "Programmier interner Name sowie Eigenschafte des gewählten Ausagabemischers";
			superToolTip21.Items.Add(toolTipTitleItem24);
			superToolTip21.Items.Add(toolTipItem21);
			btnOutputProperties.SuperTip = superToolTip21;
			btnOutputProperties.TabIndex = 3;
			btnOutputProperties.Text = "Eigenschaften";
			btnOutputProperties.Click += new System.EventHandler(btnOutputModify_Click);
			btnOutputDelete.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			btnOutputDelete.Appearance.Options.UseFont = true;
			btnOutputDelete.Location = new System.Drawing.Point(102, 239);
			btnOutputDelete.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnOutputDelete.Name = "btnOutputDelete";
			btnOutputDelete.Size = new System.Drawing.Size(87, 32);
			toolTipTitleItem25.Text = "Mischerausgang löschen";
			toolTipItem22.LeftIndent = 6;
			toolTipItem22.Text = "Ausgang löschen";
			superToolTip22.Items.Add(toolTipTitleItem25);
			superToolTip22.Items.Add(toolTipItem22);
			btnOutputDelete.SuperTip = superToolTip22;
			btnOutputDelete.TabIndex = 2;
			btnOutputDelete.Text = "Löschen";
			btnOutputDelete.Click += new System.EventHandler(btnOutputDelete_Click);
			btnOutputAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			btnOutputAdd.Appearance.Options.UseFont = true;
			btnOutputAdd.Location = new System.Drawing.Point(6, 239);
			btnOutputAdd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnOutputAdd.Name = "btnOutputAdd";
			btnOutputAdd.Size = new System.Drawing.Size(87, 32);
			toolTipTitleItem26.Text = "Mischer hinzu.";
			toolTipItem23.LeftIndent = 6;
			toolTipItem23.Text = "Ausgabe mischeranlegen.";
			superToolTip23.Items.Add(toolTipTitleItem26);
			superToolTip23.Items.Add(toolTipItem23);
			btnOutputAdd.SuperTip = superToolTip23;
			btnOutputAdd.TabIndex = 1;
			btnOutputAdd.Text = "Ausgang hinzu...";
			btnOutputAdd.Click += new System.EventHandler(btnOutputAdd_Click);
			cbDevicesList.Appearance.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cbDevicesList.Appearance.Options.UseFont = true;
			cbDevicesList.Location = new System.Drawing.Point(6, 27);
			cbDevicesList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			cbDevicesList.Name = "cbDevicesList";
			cbDevicesList.Size = new System.Drawing.Size(772, 202);
			toolTipTitleItem27.Text = "Mischer";
			toolTipItem24.LeftIndent = 6;
			toolTipItem24.Text = "Wird ein WAS API Ausgabemischer ohne Ausgang registiert͵ so stehen nun die ersten Wiedergabe Anwendungen zur Verfügung. Löscht man die letztem´Ausgabemischer aus der Liste͵ so wird automatisch ein virtieller Mischer erzeugt͵ um Ausgabe Anwendungen registrieren zu können͵ bis ein Echter wieder Hinzugeügt wird. Fehlt eine Wasapi Ausgabe bei den Wiedergabe Anwendungen ͵ kann hier diese Ausgabe angelegt werden. ";
			superToolTip24.Items.Add(toolTipTitleItem27);
			superToolTip24.Items.Add(toolTipItem24);
			cbDevicesList.SuperTip = superToolTip24;
			cbDevicesList.TabIndex = 0;
			cbDevicesList.DoubleClick += new System.EventHandler(OutputDblClicks);
			tabPageDevices.Controls.Add(btnOutputHelp);
			tabPageDevices.Controls.Add(grpSpecialEvents);
			tabPageDevices.Controls.Add(grpMixing);
			tabPageDevices.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			tabPageDevices.Name = "tabPageDevices";
			tabPageDevices.Size = new System.Drawing.Size(792, 479);
			tabPageDevices.Text = "devices";
			btnOutputHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			btnOutputHelp.Appearance.Options.UseFont = true;
			btnOutputHelp.ImageIndex = 1;
			btnOutputHelp.ImageList = imageListS;
			btnOutputHelp.Location = new System.Drawing.Point(497, 385);
			btnOutputHelp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnOutputHelp.Name = "btnOutputHelp";
			btnOutputHelp.Size = new System.Drawing.Size(291, 36);
			toolTipTitleItem28.Text = "Automatischer Mix";
			toolTipItem25.LeftIndent = 6;
			toolTipItem25.Text = resources.GetString("toolTipItem25.Text");
			superToolTip25.Items.Add(toolTipTitleItem28);
			superToolTip25.Items.Add(toolTipItem25);
			btnOutputHelp.SuperTip = superToolTip25;
			btnOutputHelp.TabIndex = 3;
			btnOutputHelp.Text = "Überblendung Konfig";
			btnOutputHelp.Click += new System.EventHandler(btnOldMix_Click);
			grpSpecialEvents.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			grpSpecialEvents.Appearance.Options.UseFont = true;
			grpSpecialEvents.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12f);
			grpSpecialEvents.AppearanceCaption.Options.UseFont = true;
			grpSpecialEvents.Controls.Add(edtLengthOfNoFadingTrack);
			grpSpecialEvents.Controls.Add(edtManualMixTime);
			grpSpecialEvents.Controls.Add(edtManualFadeInLen);
			grpSpecialEvents.Controls.Add(edtManualFadeOutLen);
			grpSpecialEvents.Controls.Add(lblNoFadingTrackLength);
			grpSpecialEvents.Controls.Add(lblManualMixTimeMs);
			grpSpecialEvents.Controls.Add(lblNoFadingTrackUnit);
			grpSpecialEvents.Controls.Add(lblManualMixTime);
			grpSpecialEvents.Controls.Add(lblManualFadeOutMs);
			grpSpecialEvents.Controls.Add(lblManualFadeInMs);
			grpSpecialEvents.Controls.Add(lblManualFadeOutLength);
			grpSpecialEvents.Controls.Add(lblManualFadeInLength);
			grpSpecialEvents.Location = new System.Drawing.Point(4, 199);
			grpSpecialEvents.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			grpSpecialEvents.Name = "grpSpecialEvents";
			grpSpecialEvents.Size = new System.Drawing.Size(784, 176);
			grpSpecialEvents.TabIndex = 1;
			grpSpecialEvents.Text = "Vollständige Wiedergabe ende";
			edtLengthOfNoFadingTrack.EditValue = new decimal(new int[4] { 20, 0, 0, 0 });
			edtLengthOfNoFadingTrack.Location = new System.Drawing.Point(530, 27);
			edtLengthOfNoFadingTrack.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtLengthOfNoFadingTrack.Name = "edtLengthOfNoFadingTrack";
			edtLengthOfNoFadingTrack.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtLengthOfNoFadingTrack.Properties.Appearance.Options.UseFont = true;
			edtLengthOfNoFadingTrack.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject37, serializableAppearanceObject38, serializableAppearanceObject39, serializableAppearanceObject40, "", null, null, true) });
			edtLengthOfNoFadingTrack.Properties.IsFloatValue = false;
			edtLengthOfNoFadingTrack.Properties.Mask.EditMask = "N00";
			edtLengthOfNoFadingTrack.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtLengthOfNoFadingTrack.Properties.MaxValue = new decimal(new int[4] { 300, 0, 0, 0 });
			edtLengthOfNoFadingTrack.Properties.MinValue = new decimal(new int[4] { 1, 0, 0, 0 });
			edtLengthOfNoFadingTrack.Size = new System.Drawing.Size(111, 28);
			edtLengthOfNoFadingTrack.TabIndex = 18;
			edtManualMixTime.EditValue = new decimal(new int[4] { 1500, 0, 0, 0 });
			edtManualMixTime.Location = new System.Drawing.Point(137, 27);
			edtManualMixTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtManualMixTime.Name = "edtManualMixTime";
			edtManualMixTime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtManualMixTime.Properties.Appearance.Options.UseFont = true;
			edtManualMixTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject41, serializableAppearanceObject42, serializableAppearanceObject43, serializableAppearanceObject44, "", null, null, true) });
			edtManualMixTime.Properties.Increment = new decimal(new int[4] { 50, 0, 0, 0 });
			edtManualMixTime.Properties.IsFloatValue = false;
			edtManualMixTime.Properties.Mask.EditMask = "N00";
			edtManualMixTime.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtManualMixTime.Properties.MaxValue = new decimal(new int[4] { 200000, 0, 0, 0 });
			edtManualMixTime.Properties.MinValue = new decimal(new int[4] { 100, 0, 0, 0 });
			edtManualMixTime.Size = new System.Drawing.Size(112, 28);
			edtManualMixTime.TabIndex = 1;
			edtManualFadeInLen.EditValue = new decimal(new int[4] { 1000, 0, 0, 0 });
			edtManualFadeInLen.Location = new System.Drawing.Point(137, 65);
			edtManualFadeInLen.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtManualFadeInLen.Name = "edtManualFadeInLen";
			edtManualFadeInLen.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtManualFadeInLen.Properties.Appearance.Options.UseFont = true;
			edtManualFadeInLen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject45, serializableAppearanceObject46, serializableAppearanceObject47, serializableAppearanceObject48, "", null, null, true) });
			edtManualFadeInLen.Properties.Increment = new decimal(new int[4] { 50, 0, 0, 0 });
			edtManualFadeInLen.Properties.IsFloatValue = false;
			edtManualFadeInLen.Properties.Mask.EditMask = "N00";
			edtManualFadeInLen.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtManualFadeInLen.Properties.MaxValue = new decimal(new int[4] { 20000, 0, 0, 0 });
			edtManualFadeInLen.Size = new System.Drawing.Size(112, 28);
			edtManualFadeInLen.TabIndex = 4;
			edtManualFadeOutLen.EditValue = new decimal(new int[4] { 5000, 0, 0, 0 });
			edtManualFadeOutLen.Location = new System.Drawing.Point(137, 103);
			edtManualFadeOutLen.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			edtManualFadeOutLen.Name = "edtManualFadeOutLen";
			edtManualFadeOutLen.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			edtManualFadeOutLen.Properties.Appearance.Options.UseFont = true;
			edtManualFadeOutLen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject49, serializableAppearanceObject50, serializableAppearanceObject51, serializableAppearanceObject52, "", null, null, true) });
			edtManualFadeOutLen.Properties.Increment = new decimal(new int[4] { 50, 0, 0, 0 });
			edtManualFadeOutLen.Properties.IsFloatValue = false;
			edtManualFadeOutLen.Properties.Mask.EditMask = "N00";
			edtManualFadeOutLen.Properties.Mask.UseMaskAsDisplayFormat = true;
			edtManualFadeOutLen.Properties.MaxValue = new decimal(new int[4] { 200000, 0, 0, 0 });
			edtManualFadeOutLen.Size = new System.Drawing.Size(112, 28);
			edtManualFadeOutLen.TabIndex = 5;
			lblNoFadingTrackLength.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblNoFadingTrackLength.Location = new System.Drawing.Point(442, 30);
			lblNoFadingTrackLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblNoFadingTrackLength.Name = "lblNoFadingTrackLength";
			lblNoFadingTrackLength.Size = new System.Drawing.Size(80, 21);
			toolTipTitleItem29.Text = "Blenden Lock";
			toolTipItem26.LeftIndent = 6;
			toolTipItem26.Text = "Aufblendung und Crossfade Funktionen werden für kürzere Lieder ignoriert. Diese Nicht geups σüberblendung startet sofort nach dem Untermalungswechsel. (0=Off)";
			superToolTip26.Items.Add(toolTipTitleItem29);
			superToolTip26.Items.Add(toolTipItem26);
			lblNoFadingTrackLength.SuperTip = superToolTip26;
			lblNoFadingTrackLength.TabIndex = 17;
			lblNoFadingTrackLength.Text = "Länge kurzer Titel";
			lblManualMixTimeMs.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblManualMixTimeMs.Location = new System.Drawing.Point(257, 30);
			lblManualMixTimeMs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblManualMixTimeMs.Name = "lblManualMixTimeMs";
			lblManualMixTimeMs.Size = new System.Drawing.Size(21, 21);
			lblManualMixTimeMs.TabIndex = 2;
			lblManualMixTimeMs.Text = "ms";
			lblNoFadingTrackUnit.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblNoFadingTrackUnit.Location = new System.Drawing.Point(649, 30);
			lblNoFadingTrackUnit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblNoFadingTrackUnit.Name = "lblNoFadingTrackUnit";
			lblNoFadingTrackUnit.Size = new System.Drawing.Size(25, 21);
			lblNoFadingTrackUnit.TabIndex = 19;
			lblNoFadingTrackUnit.Text = "UTop";
			lblManualMixTime.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblManualMixTime.Location = new System.Drawing.Point(18, 30);
			lblManualMixTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblManualMixTime.Name = "lblManualMixTime";
			lblManualMixTime.Size = new System.Drawing.Size(111, 21);
			toolTipTitleItem30.Text = "Mischzeit";
			toolTipItem27.Appearance.Options.UseImage = true;
			toolTipItem27.LeftIndent = 6;
			toolTipItem27.Text = resources.GetString("toolTipItem27.Text");
			superToolTip27.Items.Add(toolTipTitleItem30);
			superToolTip27.Items.Add(toolTipItem27);
			lblManualMixTime.SuperTip = superToolTip27;
			lblManualMixTime.TabIndex = 0;
			lblManualMixTime.Text = "Mischzeit neuer Track:";
			lblManualFadeOutMs.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblManualFadeOutMs.Location = new System.Drawing.Point(257, 106);
			lblManualFadeOutMs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblManualFadeOutMs.Name = "lblManualFadeOutMs";
			lblManualFadeOutMs.Size = new System.Drawing.Size(21, 21);
			lblManualFadeOutMs.TabIndex = 6;
			lblManualFadeOutMs.Text = "ms";
			lblManualFadeInMs.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblManualFadeInMs.Location = new System.Drawing.Point(257, 68);
			lblManualFadeInMs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblManualFadeInMs.Name = "lblManualFadeInMs";
			lblManualFadeInMs.Size = new System.Drawing.Size(21, 21);
			lblManualFadeInMs.TabIndex = 6;
			lblManualFadeInMs.Text = "ms";
			lblManualFadeOutLength.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblManualFadeOutLength.Location = new System.Drawing.Point(9, 106);
			lblManualFadeOutLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblManualFadeOutLength.Name = "lblManualFadeOutLength";
			lblManualFadeOutLength.Size = new System.Drawing.Size(120, 21);
			toolTipTitleItem31.Text = "Ausblendzeit";
			toolTipItem28.Appearance.Options.UseImage = true;
			toolTipItem28.LeftIndent = 6;
			toolTipItem28.Text = "Ausblendzeit des laufenden Titels bei vollständiger Wiedergabe.";
			superToolTip28.Items.Add(toolTipTitleItem31);
			superToolTip28.Items.Add(toolTipItem28);
			lblManualFadeOutLength.SuperTip = superToolTip28;
			lblManualFadeOutLength.TabIndex = 3;
			lblManualFadeOutLength.Text = "Ausblendzeit:";
			lblManualFadeInLength.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			lblManualFadeInLength.Location = new System.Drawing.Point(22, 68);
			lblManualFadeInLength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			lblManualFadeInLength.Name = "lblManualFadeInLength";
			lblManualFadeInLength.Size = new System.Drawing.Size(107, 21);
			toolTipTitleItem32.Text = "Einblendzeit";
			toolTipItem29.Appearance.Options.UseImage = true;
			toolTipItem29.LeftIndent = 6;
			toolTipItem29.Text = "Einblendzeit des nächsten Titels bei vollständiger Wiedergabe.";
			superToolTip29.Items.Add(toolTipTitleItem32);
			superToolTip29.Items.Add(toolTipItem29);
			lblManualFadeInLength.SuperTip = superToolTip29;
			lblManualFadeInLength.TabIndex = 3;
			lblManualFadeInLength.Text = "Einblendzeit:";
			tabPageLicence.Controls.Add(labelControlOutput2);
			tabPageLicence.Controls.Add(cbOutput2);
			tabPageLicence.Controls.Add(tileControlPreview);
			tabPageLicence.Controls.Add(propertyDescriptionControl);
			tabPageLicence.Controls.Add(propertyGridControl);
			tabPageLicence.Controls.Add(btnCopyLicence);
			tabPageLicence.Name = "tabPageLicence";
			tabPageLicence.Size = new System.Drawing.Size(792, 479);
			tabPageLicence.Text = "Licence";
			labelControlOutput2.Appearance.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelControlOutput2.Location = new System.Drawing.Point(367, 417);
			labelControlOutput2.Name = "labelControlOutput2";
			labelControlOutput2.Size = new System.Drawing.Size(126, 21);
			labelControlOutput2.TabIndex = 9;
			labelControlOutput2.Text = "Preview for editor";
			cbOutput2.EditValue = "";
			cbOutput2.Location = new System.Drawing.Point(367, 446);
			cbOutput2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			cbOutput2.Name = "cbOutput2";
			cbOutput2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			cbOutput2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			cbOutput2.Properties.Appearance.Options.UseFont = true;
			cbOutput2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", 24, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject53, serializableAppearanceObject54, serializableAppearanceObject55, serializableAppearanceObject56, "", null, null, true) });
			cbOutput2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			cbOutput2.Size = new System.Drawing.Size(187, 28);
			cbOutput2.TabIndex = 8;
			cbOutput2.SelectedIndexChanged += new System.EventHandler(cbOutput2_SelectedIndexChanged);
			tileControlPreview.AllowDrag = false;
			tileControlPreview.AllowDragTilesBetweenGroups = false;
			tileControlPreview.AllowDrop = true;
			tileControlPreview.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
			tileControlPreview.AllowItemHover = true;
			tileControlPreview.AllowSelectedItem = true;
			tileControlPreview.AppearanceGroupText.Font = new System.Drawing.Font("Segoe UI Light", 9f);
			tileControlPreview.AppearanceGroupText.Options.UseFont = true;
			tileControlPreview.AppearanceItem.Normal.Font = new System.Drawing.Font("Tahoma", 15f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			tileControlPreview.AppearanceItem.Normal.Options.UseFont = true;
			tileControlPreview.AppearanceText.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			tileControlPreview.AppearanceText.Options.UseFont = true;
			tileControlPreview.DragSize = new System.Drawing.Size(0, 0);
			tileControlPreview.Groups.Add(tileGroup1);
			tileControlPreview.ItemSize = 160;
			tileControlPreview.Location = new System.Drawing.Point(367, 3);
			tileControlPreview.MaxId = 15;
			tileControlPreview.Name = "Backoutput";
			tileControlPreview.Padding = new System.Windows.Forms.Padding(0);
			tileControlPreview.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.TouchScrollBar;
			tileControlPreview.Size = new System.Drawing.Size(421, 371);
			tileControlPreview.TabIndex = 2;
			tileGroup1.Items.Add(tileItem1);
			tileGroup1.Name = "tileGroup1";
			tileItemElement.Text = "Vorschau";
			tileItem1.Elements.Add(tileItemElement);
			tileItem1.Id = 1;
			tileItem1.ItemSize = DevExpress.XtraEditors.TileItemSize.Large;
			tileItem1.Name = "Vorschau";
			propertyDescriptionControl.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			propertyDescriptionControl.Appearance.Caption.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
			propertyDescriptionControl.Appearance.Caption.Options.UseFont = true;
			propertyDescriptionControl.Appearance.Description.Font = new System.Drawing.Font("Tahoma", 9f);
			propertyDescriptionControl.Appearance.Description.Options.UseFont = true;
			propertyDescriptionControl.Location = new System.Drawing.Point(3, 369);
			propertyDescriptionControl.Name = "propertyDescriptionControl";
			propertyDescriptionControl.PropertyGrid = propertyGridControl;
			propertyDescriptionControl.Size = new System.Drawing.Size(350, 105);
			propertyDescriptionControl.TabIndex = 6;
			propertyDescriptionControl.TabStop = false;
			propertyGridControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			propertyGridControl.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			propertyGridControl.Location = new System.Drawing.Point(3, 3);
			propertyGridControl.Name = "Backgroundinfo";
			propertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
			propertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[2] { repositoryItemButtonEdit, repositoryItemComboBox });
			propertyGridControl.Size = new System.Drawing.Size(350, 360);
			propertyGridControl.TabIndex = 5;
			propertyGridControl.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(propertyGridControl_CustomRecordCellEdit);
			propertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(propertyGridControl_CellValueChanged);
			repositoryItemButtonEdit.AutoHeight = false;
			repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
			repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
			repositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(repositoryItemButtonEdit_ButtonClick);
			repositoryItemComboBox.AutoHeight = false;
			repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			repositoryItemComboBox.Name = "repositoryItemComboBox";
			repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			btnCopyLicence.Appearance.Font = new System.Drawing.Font("Tahoma", 12f);
			btnCopyLicence.Appearance.Options.UseFont = true;
			btnCopyLicence.ImageIndex = 47;
			btnCopyLicence.ImageList = imageListS;
			btnCopyLicence.Location = new System.Drawing.Point(562, 382);
			btnCopyLicence.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnCopyLicence.Name = "btnCopyLicence";
			btnCopyLicence.Size = new System.Drawing.Size(226, 36);
			toolTipTitleItem33.Text = "Mischparameter Codes kopieren";
			toolTipItem30.LeftIndent = 6;
			toolTipItem30.Text = "Daten XML in das Archiv kopieren.";
			superToolTip30.Items.Add(toolTipTitleItem33);
			superToolTip30.Items.Add(toolTipItem30);
			btnCopyLicence.SuperTip = superToolTip30;
			btnCopyLicence.TabIndex = 4;
			btnCopyLicence.Text = "Codiert kopieren";
			btnCopyLicence.Click += new System.EventHandler(btnCopyXml_Click);
			folderBrowserDialog.Description = "Select Folder";
			labelControlDtktVer.Appearance.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelControlDtktVer.Appearance.ForeColor = System.Drawing.Color.OrangeRed;
			labelControlDtktVer.Location = new System.Drawing.Point(512, 532);
			labelControlDtktVer.Name = "labelControlDtktVer";
			labelControlDtktVer.Size = new System.Drawing.Size(152, 21);
			labelControlDtktVer.TabIndex = 4;
			labelControlDtktVer.Text = "Dtkt Version: Free";
			labelControlDtktVer.DoubleClick += new System.EventHandler(FreeVerInfo_Click);
			lblLicence.Appearance.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblLicence.Location = new System.Drawing.Point(155, 532);
			lblLicence.Name = "lblLicence";
			lblLicence.Size = new System.Drawing.Size(92, 21);
			lblLicence.TabIndex = 5;
			lblLicence.Text = "Leasence";
			edtFreeVersionInfo.Location = new System.Drawing.Point(257, 531);
			edtFreeVersionInfo.Name = "edtFreeVersionInfo";
			edtFreeVersionInfo.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			edtFreeVersionInfo.Properties.Appearance.Options.UseFont = true;
			edtFreeVersionInfo.Properties.ReadOnly = true;
			edtFreeVersionInfo.Properties.UseReadOnlyAppearance = false;
			edtFreeVersionInfo.Size = new System.Drawing.Size(241, 26);
			edtFreeVersionInfo.TabIndex = 6;
			btnFreeVersionInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			btnFreeVersionInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			btnFreeVersionInfo.Appearance.Options.UseFont = true;
			btnFreeVersionInfo.Location = new System.Drawing.Point(13, 523);
			btnFreeVersionInfo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnFreeVersionInfo.Name = "btnFreeVersionInfo";
			btnFreeVersionInfo.Size = new System.Drawing.Size(112, 37);
			btnFreeVersionInfo.TabIndex = 7;
			btnFreeVersionInfo.Text = "Information";
			btnFreeVersionInfo.Click += new System.EventHandler(btnWiki_Click);
			AcceptButton = btnOk;
			Appearance.Options.UseFont = true;
			AutoScaleDimensions = new System.Drawing.SizeF(9f, 21f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(952, 574);
			Controls.Add(btnFreeVersionInfo);
			Controls.Add(edtFreeVersionInfo);
			Controls.Add(lblLicence);
			Controls.Add(labelControlDtktVer);
			Controls.Add(tabControl);
			Controls.Add(navPanel);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			Font = new System.Drawing.Font("Tahoma", 12f);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			LookAndFeel.SkinName = "WXI";
			Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(808, 453);
			Name = "OptionDialog";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Konfiguration";
			Load += new System.EventHandler(OptionDialog_Load);
			((System.ComponentModel.ISupportInitialize)grpDecoder).EndInit();
			grpDecoder.ResumeLayout(false);
			grpDecoder.PerformLayout();
			((System.ComponentModel.ISupportInitialize)OutputNetwPreBuffPercentage.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)OutputNetwBuffLenMS.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbLatin1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbUTF8.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbNoPrescan.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbReplayGain.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cbDownmix.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)cb32Bit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtDecoderFileVerLenMB.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)grpMixing).EndInit();
			grpMixing.ResumeLayout(false);
			grpMixing.PerformLayout();
			((System.ComponentModel.ISupportInitialize)cbLoadNextHigherPriority.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtAutoFadeInMax.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtAutoFadeInMin.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtAutoMixNoChange.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtAutoNextVolDelta.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtAutoCueFadeIn.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtAutoFadeOutMax.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtAutoCueFadeOut.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtAutoFadeOutMin.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)imageListS).EndInit();
			((System.ComponentModel.ISupportInitialize)navPanel).EndInit();
			((System.ComponentModel.ISupportInitialize)imageListL).EndInit();
			((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
			tabControl.ResumeLayout(false);
			tabPageGeneral.ResumeLayout(false);
			tabPageGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)edtRemotePassword.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtMasterPassword.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)grpDevices).EndInit();
			grpDevices.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)cbDevicesList).EndInit();
			tabPageDevices.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)grpSpecialEvents).EndInit();
			grpSpecialEvents.ResumeLayout(false);
			grpSpecialEvents.PerformLayout();
			((System.ComponentModel.ISupportInitialize)edtLengthOfNoFadingTrack.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtManualMixTime.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtManualFadeInLen.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)edtManualFadeOutLen.Properties).EndInit();
			tabPageLicence.ResumeLayout(false);
			tabPageLicence.PerformLayout();
			((System.ComponentModel.ISupportInitialize)cbOutput2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)propertyGridControl).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemComboBox).EndInit();
			((System.ComponentModel.ISupportInitialize)edtFreeVersionInfo.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
