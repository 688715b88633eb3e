using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System.Drawing;
using System.Windows.Forms;

namespace VelriFen
{
    /// <summary>
    /// The wait form SplashScreenManager shows during long work. SetWaitFormCaption and
    /// SetWaitFormDescription reach it through SetCaption and SetDescription.
    /// </summary>
    public class WaitForm1 : WaitForm
    {
        private LabelControl labelCaption;

        private LabelControl labelDescription;

        public WaitForm1()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both overrides keep the base call first and then copy the text into the visible label.
        /// </summary>
        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            this.labelCaption.Text = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            this.labelDescription.Text = description;
        }

        /// <summary>
        /// The label texts set here show until the first SetCaption or SetDescription call replaces
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCaption = new LabelControl();
            this.labelDescription = new LabelControl();
            this.SuspendLayout();
            this.labelCaption.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            this.labelCaption.Appearance.Options.UseFont = true;
            this.labelCaption.Location = new Point(16, 14);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new Size(220, 21);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "Bitte warten";
            this.labelDescription.Appearance.Font = new Font("Segoe UI", 10f);
            this.labelDescription.Appearance.Options.UseFont = true;
            this.labelDescription.Location = new Point(16, 42);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new Size(220, 17);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "Laden ...";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(260, 74);
            base.Controls.Add(this.labelCaption);
            base.Controls.Add(this.labelDescription);
            base.Name = "WaitForm1";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WaitForm1";
            this.ResumeLayout(false);
        }
    }
}
