/*
 * Shows a fixed-size license message dialog with a caption, a wrapped and centred message, a
 * Purchase button and a Close button. The MessageBoxInterface properties let a caller replace the
 * caption and message before showing the dialog. The Close button is the cancel button, so Escape
 * also closes it.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace VelriFen
{
    public class LicenseMessage : XtraForm, MessageBoxInterface
    {
        private Color _c1;

        private Color _c2;

        private IContainer components;

        private SimpleButton simpleButtonClose;

        private LabelControl labelControlCaption;

        private LabelControl labelControlMessage;

        private SimpleButton simpleButtonPurchase;

        /// <summary>
        /// Reads and writes the caption label's text directly, so a value set here is shown at
        /// once.
        /// </summary>
        public string MessageBoxCaption
        {
            get
            {
                return this.labelControlCaption.Text;
            }
            set
            {
                this.labelControlCaption.Text = value;
            }
        }

        public string MessageBoxText
        {
            get
            {
                return this.labelControlMessage.Text;
            }
            set
            {
                this.labelControlMessage.Text = value;
            }
        }

        /// <summary>
        /// The start and end gradient colours are kept only in fields and start as Color.Empty from
        /// the constructor.
        /// </summary>
        public Color MessageBoxGradientBegin
        {
            get
            {
                return this._c1;
            }
            set
            {
                this._c1 = value;
            }
        }

        public Color MessageBoxGradientEnd
        {
            get
            {
                return this._c2;
            }
            set
            {
                this._c2 = value;
            }
        }

        public LicenseMessage()
        {
            this._c1 = Color.Empty;
            this._c2 = Color.Empty;
            this.InitializeComponent();
        }

        /// <summary>
        /// Opens the purchase page with Process.Start. The empty catch means a failed launch leaves
        /// the dialog open with no error shown.
        /// </summary>
        private void simpleButtonPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.shop.example/purchase.html");
            }
            catch
            {
            }
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseMessage));
            this.simpleButtonClose = new SimpleButton();
            this.labelControlCaption = new LabelControl();
            this.labelControlMessage = new LabelControl();
            this.simpleButtonPurchase = new SimpleButton();
            base.SuspendLayout();
            this.simpleButtonClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.simpleButtonClose.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.simpleButtonClose.Appearance.Options.UseFont = true;
            this.simpleButtonClose.DialogResult = DialogResult.Cancel;
            this.simpleButtonClose.Location = new Point(433, 180);
            this.simpleButtonClose.Margin = new Padding(4, 5, 4, 5);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new Size(112, 37);
            this.simpleButtonClose.TabIndex = 0;
            this.simpleButtonClose.Text = "Close";
            this.labelControlCaption.Appearance.Font = new Font("Segoe UI", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelControlCaption.Location = new Point(12, 12);
            this.labelControlCaption.Name = "labelControlCaption";
            this.labelControlCaption.Size = new Size(145, 25);
            this.labelControlCaption.TabIndex = 2;
            this.labelControlCaption.Text = "License Warning";
            this.labelControlMessage.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.labelControlMessage.Appearance.Font = new Font("Segoe UI", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelControlMessage.Appearance.Image = (Image)resources.GetObject("labelControlMessage.Appearance.Image");
            this.labelControlMessage.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.labelControlMessage.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.labelControlMessage.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.labelControlMessage.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControlMessage.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelControlMessage.Location = new Point(12, 43);
            this.labelControlMessage.Name = "label_1";
            this.labelControlMessage.Size = new Size(534, 129);
            this.labelControlMessage.TabIndex = 3;
            this.labelControlMessage.Text = "License Warning\r\nYou are using a demo license, this will run for 5 Playout days! After that you have to aquire a real license number to continue!";
            this.simpleButtonPurchase.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.simpleButtonPurchase.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.simpleButtonPurchase.Appearance.Options.UseFont = true;
            this.simpleButtonPurchase.Location = new Point(13, 180);
            this.simpleButtonPurchase.Margin = new Padding(4, 5, 4, 5);
            this.simpleButtonPurchase.Name = "simpleButtonPurchase";
            this.simpleButtonPurchase.Size = new Size(112, 37);
            this.simpleButtonPurchase.TabIndex = 0;
            this.simpleButtonPurchase.Text = "Purchase";
            this.simpleButtonPurchase.Click += new EventHandler(simpleButtonPurchase_Click);
            this.Appearance.Options.UseFont = true;
            base.AutoScaleDimensions = new SizeF(9f, 21f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonClose;
            base.ClientSize = new Size(558, 231);
            base.Controls.Add(this.labelControlMessage);
            base.Controls.Add(this.labelControlCaption);
            base.Controls.Add(this.simpleButtonPurchase);
            base.Controls.Add(this.simpleButtonClose);
            this.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.LookAndFeel.SkinName = "Caramel";
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.MinimumSize = new Size(400, 200);
            base.Name = "LicenseMessage";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ONCAIR License Warning!";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
