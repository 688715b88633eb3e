using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Xunit;
using static VelriFen.Tests.MainWindowHarness;

namespace VelriFen.Tests
{
    [Collection("MainWindow")]
    public class SettingsDialogTests
    {
        [Fact]
        public void AWrongMasterPasswordIsRefusedAndOpensNothing()
        {
            WithMainWindow(new[] { "-c=" + NewFolder() }, form =>
            {
                string refusal = null;
                bool optionsOpened = false;
                AnswerFlyout(DialogResult.OK, flyout => Find<TextEdit>(flyout).Text = AppCore<PFConfig>("Config").MasterPassword + "x");
                OnForm<FlyoutDialogForm>(flyout => { refusal = flyout.CaptionLabel.Text; flyout.Answer(DialogResult.OK); }, f => f.Text == "Passwort ungültig");
                OnForm<OptionDialog>(dialog => { optionsOpened = true; dialog.Close(); });

                Field<SimpleButton>(form, "simpleButtonSettings").PerformClick();

                Assert.Equal("Passwort ungültig", refusal);
                Assert.False(optionsOpened);
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void TheMasterPasswordOpensTheSettingsWhichWriteValuesAndManageOutputs()
        {
            // An output stored by an earlier start: the window opens it, Delete removes it for good.
            AppCore<PFConfig>("Config").SetOutputConfigString(new OutputDeviceConfig("Alt", DriverModelType.WASAPI, 44100, true, false, true, false, false, 1, 0, string.Empty, false));
            WithMainWindow(new[] { "-c=" + NewFolder() }, async form =>
            {
                PFConfig config = AppCore<PFConfig>("Config");
                int oldMixTime = config.MIXING_ManualMixDelayTime;
                Task<OutputMixer> driven = null;
                AnswerFlyout(DialogResult.OK, flyout => Find<TextEdit>(flyout).Text = config.MasterPassword);
                OnForm<OptionDialog>(dialog => driven = Drive(dialog, config, oldMixTime));
                try
                {
                    Field<SimpleButton>(form, "simpleButtonSettings").PerformClick();

                    Assert.NotNull(driven);
                    // A test tone left running when the dialog closed is gone from its mixer.
                    Assert.Empty((await driven).MixerSources);
                    // OK wrote the new value to the settings file: a new PFConfig on it reads it back.
                    PFConfig reread = new PFConfig(MainForm.AppConfigFileNameAndPath);
                    reread.LoadConfig();
                    Assert.Equal(oldMixTime + 10, reread.MIXING_ManualMixDelayTime);
                    // A deleted output is gone from the settings, so it does not come back at the next start.
                    Assert.DoesNotContain("Alt", reread.OutputConfigs.Keys);
                }
                finally
                {
                    config.MIXING_ManualMixDelayTime = oldMixTime;
                }
            });
            // The window stored its outputs on closing: the renamed one, deleted, is not among them.
            PFConfig stored = new PFConfig(MainForm.AppConfigFileNameAndPath);
            stored.LoadConfig();
            Assert.DoesNotContain(Renamed, stored.OutputConfigs.Keys);
        }

        private const string Renamed = "Studio";

        private static OutputMixer Mixer(MainForm window, string name)
        {
            Field<System.Collections.Generic.Dictionary<string, OutputMixer>>(window, "_MixerList").TryGetValue(name, out OutputMixer mixer);
            return mixer;
        }

        private static async Task<OutputMixer> Drive(OptionDialog dialog, PFConfig config, int oldMixTime)
        {
            try
            {
                // General: the current settings are shown.
                Assert.Equal(config.MasterPassword, Field<TextEdit>(dialog, "edtMasterPassword").Text);
                Assert.Equal(oldMixTime, (int)Field<SpinEdit>(dialog, "edtManualMixTime").Value);
                Assert.Equal(config.NoPrescan, Field<CheckEdit>(dialog, "cbNoPrescan").Checked);
                Field<SpinEdit>(dialog, "edtManualMixTime").Value = oldMixTime + 10;

                // Mixing: Discard puts the stored values back into the editors and stores nothing.
                decimal stored = -1, discarded = -1, kept = -1;
                OnForm<ConfigMixing>(d =>
                {
                    SpinEdit delay = Field<SpinEdit>(d, "tx_ManualMixDelay");
                    stored = delay.Value;
                    delay.Value = stored + 100;
                    Field<SimpleButton>(d, "bt_Discard").PerformClick();
                    discarded = delay.Value;
                    kept = AppCore<PFConfigMixing>("MixingConfig").MixingConfigs[(MediaEntryType)0].MIXING_ManualMixDelayTime;
                    d.Close();
                });
                Field<SimpleButton>(dialog, "btnOutputHelp").PerformClick();
                Assert.Equal(stored, discarded);
                Assert.Equal(stored, kept);

                Field<XtraTabControl>(dialog, "tabControl").SelectedTabPage = Field<XtraTabPage>(dialog, "tabPageDevices");
                ListBoxControl outputs = Field<ListBoxControl>(dialog, "cbDevicesList");
                MainForm window = AppCore<MainForm>("MainWindow");
                int before = outputs.Items.Count;

                // Add: a new output on the device, then its properties, where it is renamed.
                string name = "Ausgang " + (before + 1);
                string shownName = null;
                OnForm<OutputDeviceConfigDialog>(d => { shownName = Field<TextEdit>(d, "textName").Text; Field<TextEdit>(d, "textName").Text = Renamed; Field<SimpleButton>(d, "buttonOK").PerformClick(); });
                Field<SimpleButton>(dialog, "btnOutputAdd").PerformClick();
                Assert.Equal(name, shownName);
                Assert.Equal(before + 1, outputs.Items.Count);
                OutputDeviceConfig added = (OutputDeviceConfig)outputs.SelectedItem;
                Assert.Equal(Renamed, added.Name);
                OutputMixer mixer = Mixer(window, Renamed);
                Assert.NotNull(mixer);
                Assert.Null(Mixer(window, name));

                // Info: the device's details.
                string info = null;
                OnForm<Info>(d => { info = d.memoEditMessage.Text; d.Close(); });
                Field<SimpleButton>(dialog, "btnOutputInfo").PerformClick();
                Assert.Contains("Rate: 48000Hz", info);

                // Test: the tone plays on that output; an output that plays is not deleted.
                Field<SimpleButton>(dialog, "btnOutputTest").PerformClick();
                Assert.Single(mixer.MixerSources);
                string busy = null;
                AnswerMessageBox(DialogResult.OK, text => busy = text);
                Field<SimpleButton>(dialog, "btnOutputDelete").PerformClick();
                Assert.StartsWith("Nicht möglich.", busy);
                Assert.Equal(before + 1, outputs.Items.Count);
                Field<SimpleButton>(dialog, "btnOutputTest").PerformClick();
                Assert.Empty(mixer.MixerSources);

                // Delete: the idle output goes, the last one stays.
                AnswerMessageBox(DialogResult.Yes);
                Field<SimpleButton>(dialog, "btnOutputDelete").PerformClick();
                Assert.Null(Mixer(window, Renamed));
                Assert.Equal(before, outputs.Items.Count);
                // The stored output goes too (with any left by earlier runs), down to the last one.
                Assert.Contains(outputs.Items.Cast<OutputDeviceConfig>(), o => o.Name == "Alt");
                while (outputs.Items.Count > 1)
                {
                    outputs.SelectedIndex = outputs.Items.Count - 1;
                    AnswerMessageBox(DialogResult.Yes);
                    Field<SimpleButton>(dialog, "btnOutputDelete").PerformClick();
                }
                outputs.SelectedIndex = 0;
                string last = null;
                AnswerMessageBox(DialogResult.OK, text => last = text);
                Field<SimpleButton>(dialog, "btnOutputDelete").PerformClick();
                Assert.Contains("mindest ein", last);
                Assert.Single(outputs.Items);
                // The tone started on the last output is still running when OK closes the dialog.
                Field<SimpleButton>(dialog, "btnOutputTest").PerformClick();
                OutputMixer toned = Mixer(window, ((OutputDeviceConfig)outputs.Items[0]).Name);
                Assert.Single(toned.MixerSources);

                // The edition label: Free edition, nothing licensed.
                Assert.Equal("Dtkt Version: Free", Field<LabelControl>(dialog, "labelControlDtktVer").Text);
                string licence = null;
                OnForm<Info>(d => { licence = d.Text + "|" + d.memoEditMessage.Text; d.Close(); });
                Raise(Field<LabelControl>(dialog, "labelControlDtktVer"), "OnDoubleClick");
                Assert.Equal("Lizenzinformationen|Trial: False" + Environment.NewLine, licence);
                await Task.Yield();
                return toned;
            }
            finally
            {
                Field<SimpleButton>(dialog, "btnOk").PerformClick();
            }
        }
    }
}
