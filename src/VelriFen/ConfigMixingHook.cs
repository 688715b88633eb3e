/*
 * Shows a modal dialog for three whole-millisecond mixing settings: start fade length, end fade
 * length and mix time. The constructor seeds the spin editors from its arguments. Clicking OK
 * copies the editor values back into the public fields, which the caller reads after the dialog
 * closes. Cancel leaves the fields at the values passed in.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelriFen
{
    public class ConfigMixingHook : XtraForm
    {
        public int _mixing_HookFadeInLength;
        public int _mixing_HookFadeOutLength;
        public int _mixing_HookMixTime;

        private IContainer components;

        private SimpleButton buttonCancel;

        private SimpleButton buttonOK;

        private DevExpress.XtraEditors.GroupControl groupOptions;

        private SpinEdit spinFadeInLength;

        private SpinEdit spinFadeOutLength;

        private LabelControl labelFadeInLengthMs;

        private LabelControl labelFadeInLength;

        private LabelControl labelFadeOutLengthMs;

        private LabelControl labelFadeOutLength;

        private SpinEdit spinMixTime;

        private LabelControl labelMixTimeMs;

        private LabelControl labelMixTime;

        /// <summary>
        /// InitializeComponent must run before the Value assignments, because it creates the spin
        /// editors. The 200 and 800 set before it are always replaced by the arguments.
        /// </summary>
        public ConfigMixingHook(int mixing_HookFadeInLength, int mixing_HookFadeOutLength, int mixing_HookMixTime)
        {
            this._mixing_HookFadeOutLength = 200;
            this._mixing_HookMixTime = 800;
            this.InitializeComponent();
            this._mixing_HookFadeInLength = mixing_HookFadeInLength;
            this._mixing_HookFadeOutLength = mixing_HookFadeOutLength;
            this._mixing_HookMixTime = mixing_HookMixTime;
            this.spinFadeInLength.Value = _mixing_HookFadeInLength;
            this.spinFadeOutLength.Value = _mixing_HookFadeOutLength;
            this.spinMixTime.Value = _mixing_HookMixTime;
        }

        private void ConfigMixingHook_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// IsFloatValue is false, so each spin value is a whole number and the int cast drops
        /// nothing. Because the button's DialogResult is OK, the fields are updated before the
        /// caller sees that result.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this._mixing_HookFadeInLength = (int)this.spinFadeInLength.Value;
            this._mixing_HookFadeOutLength = (int)this.spinFadeOutLength.Value;
            this._mixing_HookMixTime = (int)this.spinMixTime.Value;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then hands off to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
            ToolTipItem toolTipItem2 = new ToolTipItem();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigMixingHook));
            SuperToolTip superToolTip3 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
            ToolTipItem toolTipItem3 = new ToolTipItem();
            this.buttonCancel = new SimpleButton();
            this.buttonOK = new SimpleButton();
            this.groupOptions = new DevExpress.XtraEditors.GroupControl();
            this.spinMixTime = new SpinEdit();
            this.spinFadeInLength = new SpinEdit();
            this.labelMixTimeMs = new LabelControl();
            this.spinFadeOutLength = new SpinEdit();
            this.labelMixTime = new LabelControl();
            this.labelFadeInLengthMs = new LabelControl();
            this.labelFadeInLength = new LabelControl();
            this.labelFadeOutLengthMs = new LabelControl();
            this.labelFadeOutLength = new LabelControl();
            ((ISupportInitialize)this.groupOptions).BeginInit();
            this.groupOptions.SuspendLayout();
            ((ISupportInitialize)this.spinMixTime.Properties).BeginInit();
            ((ISupportInitialize)this.spinFadeInLength.Properties).BeginInit();
            ((ISupportInitialize)this.spinFadeOutLength.Properties).BeginInit();
            this.SuspendLayout();
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 12f);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(396, 144);
            this.buttonCancel.Margin = new Padding(4, 5, 4, 5);
            this.buttonCancel.Name = "bn_Cancel";
            this.buttonCancel.Size = new Size(112, 37);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Appearance.Font = new Font("Segoe UI", 12f);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(276, 144);
            this.buttonOK.Margin = new Padding(4, 5, 4, 5);
            this.buttonOK.Name = "bn_OK";
            this.buttonOK.Size = new Size(112, 37);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(buttonOK_Click);
            this.groupOptions.AppearanceCaption.Font = new Font("Segoe UI", 12f);
            this.groupOptions.AppearanceCaption.Options.UseFont = true;
            this.groupOptions.Controls.Add(this.spinMixTime);
            this.groupOptions.Controls.Add(this.spinFadeInLength);
            this.groupOptions.Controls.Add(this.labelMixTimeMs);
            this.groupOptions.Controls.Add(this.spinFadeOutLength);
            this.groupOptions.Controls.Add(this.labelMixTime);
            this.groupOptions.Controls.Add(this.labelFadeInLengthMs);
            this.groupOptions.Controls.Add(this.labelFadeInLength);
            this.groupOptions.Controls.Add(this.labelFadeOutLengthMs);
            this.groupOptions.Controls.Add(this.labelFadeOutLength);
            this.groupOptions.Location = new Point(13, 14);
            this.groupOptions.Margin = new Padding(4, 5, 4, 5);
            this.groupOptions.Name = "gb_Options";
            this.groupOptions.Size = new Size(495, 111);
            this.groupOptions.TabIndex = 0;
            this.groupOptions.Text = "Options";
            this.spinMixTime.EditValue = new decimal(new int[]
            {
            800,
            0,
            0,
            0
            });
            this.spinMixTime.Location = new Point(96, 69);
            this.spinMixTime.Margin = new Padding(4, 5, 4, 5);
            this.spinMixTime.Name = "ud_HSMTime";
            this.spinMixTime.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.spinMixTime.Properties.Appearance.Options.UseFont = true;
            this.spinMixTime.Properties.Buttons.AddRange(new EditorButton[]
            {
            new EditorButton()
            });
            this.spinMixTime.Properties.Increment = new decimal(new int[]
            {
            50,
            0,
            0,
            0
            });
            this.spinMixTime.Properties.IsFloatValue = false;
            this.spinMixTime.Properties.Mask.EditMask = "N00";
            this.spinMixTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinMixTime.Properties.MaxValue = new decimal(new int[]
            {
            20000,
            0,
            0,
            0
            });
            this.spinMixTime.Size = new Size(102, 28);
            this.spinMixTime.TabIndex = 7;
            this.spinFadeInLength.EditValue = new decimal(new int[]
            {
            0,
            0,
            0,
            0
            });
            this.spinFadeInLength.Location = new Point(96, 27);
            this.spinFadeInLength.Margin = new Padding(4, 5, 4, 5);
            this.spinFadeInLength.Name = "ud_FadeInLength";
            this.spinFadeInLength.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.spinFadeInLength.Properties.Appearance.Options.UseFont = true;
            this.spinFadeInLength.Properties.Buttons.AddRange(new EditorButton[]
            {
            new EditorButton()
            });
            this.spinFadeInLength.Properties.Increment = new decimal(new int[]
            {
            50,
            0,
            0,
            0
            });
            this.spinFadeInLength.Properties.IsFloatValue = false;
            this.spinFadeInLength.Properties.Mask.EditMask = "N00";
            this.spinFadeInLength.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinFadeInLength.Properties.MaxValue = new decimal(new int[]
            {
            20000,
            0,
            0,
            0
            });
            this.spinFadeInLength.Size = new Size(102, 28);
            this.spinFadeInLength.TabIndex = 1;
            this.labelMixTimeMs.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelMixTimeMs.Location = new Point(206, 72);
            this.labelMixTimeMs.Margin = new Padding(4, 5, 4, 5);
            this.labelMixTimeMs.Name = "lb_HSMTimeMS";
            this.labelMixTimeMs.Size = new Size(21, 21);
            this.labelMixTimeMs.TabIndex = 8;
            this.labelMixTimeMs.Text = "ms";
            this.spinFadeOutLength.EditValue = new decimal(new int[]
            {
            200,
            0,
            0,
            0
            });
            this.spinFadeOutLength.Location = new Point(349, 27);
            this.spinFadeOutLength.Margin = new Padding(4, 5, 4, 5);
            this.spinFadeOutLength.Name = "ud_FadeOutLength";
            this.spinFadeOutLength.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.spinFadeOutLength.Properties.Appearance.Options.UseFont = true;
            this.spinFadeOutLength.Properties.Buttons.AddRange(new EditorButton[]
            {
            new EditorButton()
            });
            this.spinFadeOutLength.Properties.Increment = new decimal(new int[]
            {
            50,
            0,
            0,
            0
            });
            this.spinFadeOutLength.Properties.IsFloatValue = false;
            this.spinFadeOutLength.Properties.Mask.EditMask = "N00";
            this.spinFadeOutLength.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinFadeOutLength.Properties.MaxValue = new decimal(new int[]
            {
            200000,
            0,
            0,
            0
            });
            this.spinFadeOutLength.Size = new Size(102, 28);
            this.spinFadeOutLength.TabIndex = 4;
            this.labelMixTime.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelMixTime.Location = new Point(22, 72);
            this.labelMixTime.Margin = new Padding(4, 5, 4, 5);
            this.labelMixTime.Name = "lb_HSMTime";
            this.labelMixTime.Size = new Size(66, 21);
            toolTipTitleItem1.Text = "Time to Mix:";
            toolTipItem1.Appearance.Options.UseImage = true;
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Time of the track, that is overlaped by Talk (works only in HSM Mode)";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.labelMixTime.SuperTip = superToolTip1;
            this.labelMixTime.TabIndex = 6;
            this.labelMixTime.Text = "Mix Time";
            this.labelFadeInLengthMs.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelFadeInLengthMs.Location = new Point(206, 30);
            this.labelFadeInLengthMs.Margin = new Padding(4, 5, 4, 5);
            this.labelFadeInLengthMs.Name = "lb_FadeInLengthMS";
            this.labelFadeInLengthMs.Size = new Size(21, 21);
            this.labelFadeInLengthMs.TabIndex = 2;
            this.labelFadeInLengthMs.Text = "ms";
            this.labelFadeInLength.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelFadeInLength.Location = new Point(33, 30);
            this.labelFadeInLength.Margin = new Padding(4, 5, 4, 5);
            this.labelFadeInLength.Name = "lb_FadeInLength";
            this.labelFadeInLength.Size = new Size(55, 21);
            toolTipTitleItem2.Text = "FI Length:";
            toolTipItem2.Appearance.Options.UseImage = true;
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.labelFadeInLength.SuperTip = superToolTip2;
            this.labelFadeInLength.TabIndex = 0;
            this.labelFadeInLength.Text = "Start Fade";
            this.labelFadeOutLengthMs.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelFadeOutLengthMs.Location = new Point(459, 30);
            this.labelFadeOutLengthMs.Margin = new Padding(4, 5, 4, 5);
            this.labelFadeOutLengthMs.Name = "lb_FadeOutLengthMS";
            this.labelFadeOutLengthMs.Size = new Size(21, 21);
            this.labelFadeOutLengthMs.TabIndex = 5;
            this.labelFadeOutLengthMs.Text = "ms";
            this.labelFadeOutLength.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelFadeOutLength.Location = new Point(273, 30);
            this.labelFadeOutLength.Margin = new Padding(4, 5, 4, 5);
            this.labelFadeOutLength.Name = "lb_FadeOutLength";
            this.labelFadeOutLength.Size = new Size(68, 21);
            toolTipTitleItem3.Text = "FO Length:";
            toolTipItem3.Appearance.Options.UseImage = true;
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "The time of the Fade in ms";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.labelFadeOutLength.SuperTip = superToolTip3;
            this.labelFadeOutLength.TabIndex = 3;
            this.labelFadeOutLength.Text = "Fade End";
            this.AcceptButton = this.buttonOK;
            this.Appearance.Options.UseFont = true;
            base.AutoScaleDimensions = new SizeF(9f, 21f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(521, 195);
            base.Controls.Add(this.groupOptions);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            this.Font = new Font("Segoe UI", 12f);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ConfigMixingHook";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mixing Hook Properties";
            this.FormClosing += new FormClosingEventHandler(ConfigMixingHook_FormClosing);
            ((ISupportInitialize)this.groupOptions).EndInit();
            this.groupOptions.ResumeLayout(false);
            this.groupOptions.PerformLayout();
            ((ISupportInitialize)this.spinMixTime.Properties).EndInit();
            ((ISupportInitialize)this.spinFadeInLength.Properties).EndInit();
            ((ISupportInitialize)this.spinFadeOutLength.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
