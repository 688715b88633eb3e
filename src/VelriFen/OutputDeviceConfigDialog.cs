/*
 * A modal dialog that copies one OutputDeviceConfig into editors and writes the edited values back
 * when OK is pressed. The constructor fills the combos and check boxes from the config. It then
 * runs the driver-model handler once, so the device list starts out enabled only for WASAPI.
 * buttonOK_Click reads the editors and, for WASAPI, has CheckWasapiFormat approve the device and
 * frequency. It then assigns every value to the config object and raises that object's notices.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelriFen
{
    /// <summary>
    /// Edits an output's OutputDeviceConfig in place: name, driver model, WASAPI output device,
    /// frequency and the config's switches. Only OK writes the values back; Cancel leaves the
    /// config as it was.
    /// </summary>
    public class OutputDeviceConfigDialog : XtraForm
    {
        /// <summary>
        /// The config being edited. Only buttonOK_Click assigns to it, so its values change only
        /// when OK is applied.
        /// </summary>
        private readonly OutputDeviceConfig _config;

        /// <summary>
        /// Has no click handler; it closes the form through its DialogResult.Cancel and as the
        /// form's CancelButton, so the config is never touched.
        /// </summary>
        private SimpleButton buttonCancel;

        private SimpleButton buttonOK;

        private LabelControl labelName;

        private TextEdit textName;

        private LabelControl labelDriverModel;

        private ComboBoxEdit comboDriverModel;

        private LabelControl labelDevice;

        private ComboBoxEdit comboDevice;

        private LabelControl labelFrequency;

        private ComboBoxEdit comboFrequency;

        private DevExpress.XtraEditors.GroupControl groupFlags;

        private CheckEdit checkMasterVolume;

        private CheckEdit checkTalkover;

        private CheckEdit check32Bit;

        private CheckEdit checkSoftwareMixing;

        private CheckEdit checkNonstop;

        private CheckEdit checkExclusive;

        private CheckEdit checkEventSystem;

        private CheckEdit checkMuteOutput;

        private CheckEdit checkMuteExternal;

        private CheckEdit checkAutoStartRecording;

        private CheckEdit checkWatchAutoPlay;

        private CheckEdit checkLockOnLock;

        public OutputDeviceConfigDialog(OutputDeviceConfig config)
        {
            this._config = config;
            // This creates the editors, so it must run before they are filled below.
            this.InitializeComponent();
            this.textName.Text = config.Name;
            // The enum values themselves are the items, which lets buttonOK_Click cast
            // SelectedItem straight back to DriverModelType.
            foreach (DriverModelType driverModel in Enum.GetValues(typeof(DriverModelType)))
            {
                this.comboDriverModel.Properties.Items.Add(driverModel);
            }
            this.comboDriverModel.SelectedItem = config.DriverModel;
            // The list holds the WASAPI output devices; the config's device index picks the entry.
            foreach (WASAPI_DEVICE device in ld.AppCore.WasapiOutputDevices)
            {
                this.comboDevice.Properties.Items.Add(device);
                // If no listed device has config.Device, nothing is selected, and buttonOK_Click
                // falls back to the stored index.
                if (device.Device == config.Device)
                {
                    this.comboDevice.SelectedItem = device;
                }
            }
            // The rates are boxed ints, so the (int) cast in buttonOK_Click works on whichever
            // entry is selected.
            this.comboFrequency.Properties.Items.AddRange(new object[] { 44100, 48000, 96000, 192000 });
            // A frequency outside the usual rates is kept as an extra entry.
            if (Array.IndexOf(new int[] { 44100, 48000, 96000, 192000 }, config.OutputFrequency) < 0)
            {
                this.comboFrequency.Properties.Items.Add(config.OutputFrequency);
            }
            // The configured rate is always in the list at this point, because it was appended
            // above if it was not one of the four; for example, 22050 becomes a fifth entry.
            this.comboFrequency.SelectedItem = config.OutputFrequency;
            this.checkMasterVolume.Checked = config.UseMasterVolume;
            this.checkTalkover.Checked = config.UseTalkover;
            this.check32Bit.Checked = config.Use32Bit;
            this.checkSoftwareMixing.Checked = config.UseSoftwareMixing;
            this.checkNonstop.Checked = config.UseNonstop;
            this.checkExclusive.Checked = config.Exclusive;
            this.checkEventSystem.Checked = config.EventSystem;
            this.checkMuteOutput.Checked = config.MuteOutput;
            this.checkMuteExternal.Checked = config.MuteExternal;
            this.checkAutoStartRecording.Checked = config.AutoStartRecording;
            this.checkWatchAutoPlay.Checked = config.WatchAutoPlay;
            this.checkLockOnLock.Checked = config.LockOnLock;
            // Run once by hand, so the device combo's enabled state matches the driver model even
            // when the selection above raised no change event.
            this.comboDriverModel_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The device list only applies to WASAPI.
        /// </summary>
        private void comboDriverModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares the boxed enum by value. When nothing is selected, SelectedItem is null and
            // the combo is disabled.
            this.comboDevice.Enabled = DriverModelType.WASAPI.Equals(this.comboDriverModel.SelectedItem);
        }

        /// <summary>
        /// For WASAPI the device must take the frequency: CheckWasapiFormat corrects it to one the
        /// device plays (in shared mode its mix rate), and a device that plays none keeps the dialog
        /// open. The name change is announced through NameChanged, every apply through Modified.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            DriverModelType driverModel = (DriverModelType)this.comboDriverModel.SelectedItem;
            // Starts from the stored index, so non-WASAPI models keep the device unchanged.
            int device = this._config.Device;
            int frequency = (int)this.comboFrequency.SelectedItem;
            if (driverModel == DriverModelType.WASAPI)
            {
                WASAPI_DEVICE wasapiDevice = this.comboDevice.SelectedItem as WASAPI_DEVICE;
                if (wasapiDevice != null)
                {
                    device = wasapiDevice.Device;
                }
                // Stereo is requested; only the frequency coming back from the check is used
                // afterwards.
                int chans = 2;
                if (!OutputDeviceConfig.CheckWasapiFormat(device, this.checkExclusive.Checked, ref frequency, ref chans))
                {
                    XtraMessageBox.Show(this, "Das Gerät unterstützt dieses Format nicht.", "Hinweis");
                    // Without this, the button's DialogResult.OK would close the form after the
                    // handler returns. Setting None keeps the dialog open with nothing written.
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            // Compared before the assignment below, since after it both sides would be equal.
            bool nameChanged = this._config.Name != this.textName.Text;
            this._config.Name = this.textName.Text;
            this._config.DriverModel = driverModel;
            this._config.Device = device;
            this._config.OutputFrequency = frequency;
            this._config.UseMasterVolume = this.checkMasterVolume.Checked;
            this._config.UseTalkover = this.checkTalkover.Checked;
            this._config.Use32Bit = this.check32Bit.Checked;
            this._config.UseSoftwareMixing = this.checkSoftwareMixing.Checked;
            this._config.UseNonstop = this.checkNonstop.Checked;
            this._config.Exclusive = this.checkExclusive.Checked;
            this._config.EventSystem = this.checkEventSystem.Checked;
            this._config.MuteOutput = this.checkMuteOutput.Checked;
            this._config.MuteExternal = this.checkMuteExternal.Checked;
            this._config.AutoStartRecording = this.checkAutoStartRecording.Checked;
            this._config.WatchAutoPlay = this.checkWatchAutoPlay.Checked;
            this._config.LockOnLock = this.checkLockOnLock.Checked;
            // OnNameChanged fires only when the text differs, and it always fires before
            // OnModified.
            if (nameChanged)
            {
                this._config.OnNameChanged();
            }
            this._config.OnModified();
        }

        private void InitializeComponent()
        {
            this.buttonCancel = new SimpleButton();
            this.buttonOK = new SimpleButton();
            this.labelName = new LabelControl();
            this.textName = new TextEdit();
            this.labelDriverModel = new LabelControl();
            this.comboDriverModel = new ComboBoxEdit();
            this.labelDevice = new LabelControl();
            this.comboDevice = new ComboBoxEdit();
            this.labelFrequency = new LabelControl();
            this.comboFrequency = new ComboBoxEdit();
            this.groupFlags = new DevExpress.XtraEditors.GroupControl();
            this.checkMasterVolume = new CheckEdit();
            this.checkTalkover = new CheckEdit();
            this.check32Bit = new CheckEdit();
            this.checkSoftwareMixing = new CheckEdit();
            this.checkNonstop = new CheckEdit();
            this.checkExclusive = new CheckEdit();
            this.checkEventSystem = new CheckEdit();
            this.checkMuteOutput = new CheckEdit();
            this.checkMuteExternal = new CheckEdit();
            this.checkAutoStartRecording = new CheckEdit();
            this.checkWatchAutoPlay = new CheckEdit();
            this.checkLockOnLock = new CheckEdit();
            ((ISupportInitialize)this.textName.Properties).BeginInit();
            ((ISupportInitialize)this.comboDriverModel.Properties).BeginInit();
            ((ISupportInitialize)this.comboDevice.Properties).BeginInit();
            ((ISupportInitialize)this.comboFrequency.Properties).BeginInit();
            ((ISupportInitialize)this.groupFlags).BeginInit();
            this.groupFlags.SuspendLayout();
            ((ISupportInitialize)this.checkMasterVolume.Properties).BeginInit();
            ((ISupportInitialize)this.checkTalkover.Properties).BeginInit();
            ((ISupportInitialize)this.check32Bit.Properties).BeginInit();
            ((ISupportInitialize)this.checkSoftwareMixing.Properties).BeginInit();
            ((ISupportInitialize)this.checkNonstop.Properties).BeginInit();
            ((ISupportInitialize)this.checkExclusive.Properties).BeginInit();
            ((ISupportInitialize)this.checkEventSystem.Properties).BeginInit();
            ((ISupportInitialize)this.checkMuteOutput.Properties).BeginInit();
            ((ISupportInitialize)this.checkMuteExternal.Properties).BeginInit();
            ((ISupportInitialize)this.checkAutoStartRecording.Properties).BeginInit();
            ((ISupportInitialize)this.checkWatchAutoPlay.Properties).BeginInit();
            ((ISupportInitialize)this.checkLockOnLock.Properties).BeginInit();
            this.SuspendLayout();
            this.labelName.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelName.Location = new Point(16, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(120, 21);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            this.textName.Location = new Point(144, 17);
            this.textName.Name = "textName";
            this.textName.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.textName.Properties.Appearance.Options.UseFont = true;
            this.textName.Size = new Size(380, 28);
            this.textName.TabIndex = 1;
            this.labelDriverModel.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelDriverModel.Location = new Point(16, 56);
            this.labelDriverModel.Name = "labelDriverModel";
            this.labelDriverModel.Size = new Size(120, 21);
            this.labelDriverModel.TabIndex = 2;
            this.labelDriverModel.Text = "Treiber:";
            this.comboDriverModel.Location = new Point(144, 53);
            this.comboDriverModel.Name = "comboDriverModel";
            this.comboDriverModel.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.comboDriverModel.Properties.Appearance.Options.UseFont = true;
            this.comboDriverModel.Properties.Buttons.AddRange(new EditorButton[]
            {
            new EditorButton()
            });
            this.comboDriverModel.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.comboDriverModel.Size = new Size(200, 28);
            this.comboDriverModel.TabIndex = 3;
            this.comboDriverModel.SelectedIndexChanged += new EventHandler(this.comboDriverModel_SelectedIndexChanged);
            this.labelDevice.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelDevice.Location = new Point(16, 92);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new Size(120, 21);
            this.labelDevice.TabIndex = 4;
            this.labelDevice.Text = "Gerät:";
            this.comboDevice.Location = new Point(144, 89);
            this.comboDevice.Name = "comboDevice";
            this.comboDevice.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.comboDevice.Properties.Appearance.Options.UseFont = true;
            this.comboDevice.Properties.Buttons.AddRange(new EditorButton[]
            {
            new EditorButton()
            });
            this.comboDevice.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.comboDevice.Size = new Size(380, 28);
            this.comboDevice.TabIndex = 5;
            this.labelFrequency.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelFrequency.Location = new Point(16, 128);
            this.labelFrequency.Name = "labelFrequency";
            this.labelFrequency.Size = new Size(120, 21);
            this.labelFrequency.TabIndex = 6;
            this.labelFrequency.Text = "Frequenz (Hz):";
            this.comboFrequency.Location = new Point(144, 125);
            this.comboFrequency.Name = "comboFrequency";
            this.comboFrequency.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.comboFrequency.Properties.Appearance.Options.UseFont = true;
            this.comboFrequency.Properties.Buttons.AddRange(new EditorButton[]
            {
            new EditorButton()
            });
            this.comboFrequency.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.comboFrequency.Size = new Size(200, 28);
            this.comboFrequency.TabIndex = 7;
            this.groupFlags.AppearanceCaption.Font = new Font("Segoe UI", 12f);
            this.groupFlags.AppearanceCaption.Options.UseFont = true;
            this.groupFlags.Controls.Add(this.checkMasterVolume);
            this.groupFlags.Controls.Add(this.checkTalkover);
            this.groupFlags.Controls.Add(this.check32Bit);
            this.groupFlags.Controls.Add(this.checkSoftwareMixing);
            this.groupFlags.Controls.Add(this.checkNonstop);
            this.groupFlags.Controls.Add(this.checkExclusive);
            this.groupFlags.Controls.Add(this.checkEventSystem);
            this.groupFlags.Controls.Add(this.checkMuteOutput);
            this.groupFlags.Controls.Add(this.checkMuteExternal);
            this.groupFlags.Controls.Add(this.checkAutoStartRecording);
            this.groupFlags.Controls.Add(this.checkWatchAutoPlay);
            this.groupFlags.Controls.Add(this.checkLockOnLock);
            this.groupFlags.Location = new Point(13, 166);
            this.groupFlags.Name = "groupFlags";
            this.groupFlags.Size = new Size(532, 228);
            this.groupFlags.TabIndex = 8;
            this.groupFlags.Text = "Optionen";
            this.checkMasterVolume.Location = new Point(16, 32);
            this.checkMasterVolume.Name = "checkMasterVolume";
            this.checkMasterVolume.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkMasterVolume.Properties.Appearance.Options.UseFont = true;
            this.checkMasterVolume.Properties.Caption = "Master-Lautstärke";
            this.checkMasterVolume.Size = new Size(250, 25);
            this.checkMasterVolume.TabIndex = 0;
            this.checkTalkover.Location = new Point(16, 64);
            this.checkTalkover.Name = "checkTalkover";
            this.checkTalkover.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkTalkover.Properties.Appearance.Options.UseFont = true;
            this.checkTalkover.Properties.Caption = "Talkover";
            this.checkTalkover.Size = new Size(250, 25);
            this.checkTalkover.TabIndex = 1;
            this.check32Bit.Location = new Point(16, 96);
            this.check32Bit.Name = "check32Bit";
            this.check32Bit.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.check32Bit.Properties.Appearance.Options.UseFont = true;
            this.check32Bit.Properties.Caption = "32Bit Mixing";
            this.check32Bit.Size = new Size(250, 25);
            this.check32Bit.TabIndex = 2;
            this.checkSoftwareMixing.Location = new Point(16, 128);
            this.checkSoftwareMixing.Name = "checkSoftwareMixing";
            this.checkSoftwareMixing.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkSoftwareMixing.Properties.Appearance.Options.UseFont = true;
            this.checkSoftwareMixing.Properties.Caption = "Software Mixing";
            this.checkSoftwareMixing.Size = new Size(250, 25);
            this.checkSoftwareMixing.TabIndex = 3;
            this.checkNonstop.Location = new Point(16, 160);
            this.checkNonstop.Name = "checkNonstop";
            this.checkNonstop.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkNonstop.Properties.Appearance.Options.UseFont = true;
            this.checkNonstop.Properties.Caption = "Nonstop";
            this.checkNonstop.Size = new Size(250, 25);
            this.checkNonstop.TabIndex = 4;
            this.checkExclusive.Location = new Point(16, 192);
            this.checkExclusive.Name = "checkExclusive";
            this.checkExclusive.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkExclusive.Properties.Appearance.Options.UseFont = true;
            this.checkExclusive.Properties.Caption = "Exklusiv-Modus";
            this.checkExclusive.Size = new Size(250, 25);
            this.checkExclusive.TabIndex = 5;
            this.checkEventSystem.Location = new Point(276, 32);
            this.checkEventSystem.Name = "checkEventSystem";
            this.checkEventSystem.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkEventSystem.Properties.Appearance.Options.UseFont = true;
            this.checkEventSystem.Properties.Caption = "Event System";
            this.checkEventSystem.Size = new Size(250, 25);
            this.checkEventSystem.TabIndex = 6;
            this.checkMuteOutput.Location = new Point(276, 64);
            this.checkMuteOutput.Name = "checkMuteOutput";
            this.checkMuteOutput.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkMuteOutput.Properties.Appearance.Options.UseFont = true;
            this.checkMuteOutput.Properties.Caption = "Ausgang stumm";
            this.checkMuteOutput.Size = new Size(250, 25);
            this.checkMuteOutput.TabIndex = 7;
            this.checkMuteExternal.Location = new Point(276, 96);
            this.checkMuteExternal.Name = "checkMuteExternal";
            this.checkMuteExternal.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkMuteExternal.Properties.Appearance.Options.UseFont = true;
            this.checkMuteExternal.Properties.Caption = "Stumm bei ext. Eingang";
            this.checkMuteExternal.Size = new Size(250, 25);
            this.checkMuteExternal.TabIndex = 8;
            this.checkAutoStartRecording.Location = new Point(276, 128);
            this.checkAutoStartRecording.Name = "checkAutoStartRecording";
            this.checkAutoStartRecording.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkAutoStartRecording.Properties.Appearance.Options.UseFont = true;
            this.checkAutoStartRecording.Properties.Caption = "Aufnahme autom. starten";
            this.checkAutoStartRecording.Size = new Size(250, 25);
            this.checkAutoStartRecording.TabIndex = 9;
            this.checkWatchAutoPlay.Location = new Point(276, 160);
            this.checkWatchAutoPlay.Name = "checkWatchAutoPlay";
            this.checkWatchAutoPlay.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkWatchAutoPlay.Properties.Appearance.Options.UseFont = true;
            this.checkWatchAutoPlay.Properties.Caption = "Autoplay überwachen";
            this.checkWatchAutoPlay.Size = new Size(250, 25);
            this.checkWatchAutoPlay.TabIndex = 10;
            this.checkLockOnLock.Location = new Point(276, 192);
            this.checkLockOnLock.Name = "checkLockOnLock";
            this.checkLockOnLock.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkLockOnLock.Properties.Appearance.Options.UseFont = true;
            this.checkLockOnLock.Properties.Caption = "Lock on Lock";
            this.checkLockOnLock.Size = new Size(250, 25);
            this.checkLockOnLock.TabIndex = 11;
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 12f);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(433, 410);
            this.buttonCancel.Margin = new Padding(4, 5, 4, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(112, 37);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Appearance.Font = new Font("Segoe UI", 12f);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(313, 410);
            this.buttonOK.Margin = new Padding(4, 5, 4, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(112, 37);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.AcceptButton = this.buttonOK;
            this.Appearance.Options.UseFont = true;
            base.AutoScaleDimensions = new SizeF(9f, 21f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(558, 460);
            base.Controls.Add(this.labelName);
            base.Controls.Add(this.textName);
            base.Controls.Add(this.labelDriverModel);
            base.Controls.Add(this.comboDriverModel);
            base.Controls.Add(this.labelDevice);
            base.Controls.Add(this.comboDevice);
            base.Controls.Add(this.labelFrequency);
            base.Controls.Add(this.comboFrequency);
            base.Controls.Add(this.groupFlags);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            this.Font = new Font("Segoe UI", 12f);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "OutputDeviceConfigDialog";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Ausgang Eigenschaften";
            ((ISupportInitialize)this.textName.Properties).EndInit();
            ((ISupportInitialize)this.comboDriverModel.Properties).EndInit();
            ((ISupportInitialize)this.comboDevice.Properties).EndInit();
            ((ISupportInitialize)this.comboFrequency.Properties).EndInit();
            ((ISupportInitialize)this.groupFlags).EndInit();
            this.groupFlags.ResumeLayout(false);
            this.groupFlags.PerformLayout();
            ((ISupportInitialize)this.checkMasterVolume.Properties).EndInit();
            ((ISupportInitialize)this.checkTalkover.Properties).EndInit();
            ((ISupportInitialize)this.check32Bit.Properties).EndInit();
            ((ISupportInitialize)this.checkSoftwareMixing.Properties).EndInit();
            ((ISupportInitialize)this.checkNonstop.Properties).EndInit();
            ((ISupportInitialize)this.checkExclusive.Properties).EndInit();
            ((ISupportInitialize)this.checkEventSystem.Properties).EndInit();
            ((ISupportInitialize)this.checkMuteOutput.Properties).EndInit();
            ((ISupportInitialize)this.checkMuteExternal.Properties).EndInit();
            ((ISupportInitialize)this.checkAutoStartRecording.Properties).EndInit();
            ((ISupportInitialize)this.checkWatchAutoPlay.Properties).EndInit();
            ((ISupportInitialize)this.checkLockOnLock.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
