/*
 * A modal text viewer whose single OK button is both AcceptButton and CancelButton, so Enter,
 * Escape and a click each close it with DialogResult.OK.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelriFen
{
    /// <summary>
    /// Shows a text in a read-only multi-line field. The caller fills memoEditMessage (and may set
    /// the caption) before ShowDialog; OK closes it.
    /// </summary>
    public class Info : XtraForm
    {
        public MemoEdit memoEditMessage;

        private SimpleButton buttonOK;

        public Info()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.memoEditMessage = new MemoEdit();
            this.buttonOK = new SimpleButton();
            ((ISupportInitialize)this.memoEditMessage.Properties).BeginInit();
            this.SuspendLayout();
            this.memoEditMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.memoEditMessage.Location = new Point(13, 14);
            this.memoEditMessage.Margin = new Padding(4, 5, 4, 5);
            this.memoEditMessage.Name = "memoEditMessage";
            this.memoEditMessage.Properties.Appearance.Font = new Font("Segoe UI", 10f);
            this.memoEditMessage.Properties.Appearance.Options.UseFont = true;
            this.memoEditMessage.Properties.ReadOnly = true;
            this.memoEditMessage.Size = new Size(574, 303);
            this.memoEditMessage.TabIndex = 0;
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Appearance.Font = new Font("Segoe UI", 12f);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(475, 330);
            this.buttonOK.Margin = new Padding(4, 5, 4, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(112, 37);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.AcceptButton = this.buttonOK;
            this.Appearance.Options.UseFont = true;
            base.AutoScaleDimensions = new SizeF(9f, 21f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            base.ClientSize = new Size(600, 380);
            base.Controls.Add(this.memoEditMessage);
            base.Controls.Add(this.buttonOK);
            this.Font = new Font("Segoe UI", 12f);
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Info";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Info";
            ((ISupportInitialize)this.memoEditMessage.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
