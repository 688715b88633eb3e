/*
 * A small always-on-top tool window, centred on screen, whose only control is a progress bar
 * filling it and set to 65 when built; its icon comes from the form's resources.
 */
using System.Drawing;
using System.Windows.Forms;

namespace StandardisiertLic
{
	internal class ProgressForm : Form
	{
        private System.ComponentModel.Container components;
        public ProgressBar progressBar1;

        public ProgressForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressForm));
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            this.progressBar1.Dock = DockStyle.Fill;
            this.progressBar1.Location = new Point(0, 0);
            this.progressBar1.Name = SI.dF.GXz(105872);
            this.progressBar1.Size = new Size(123, 10);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Value = 65;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(123, 10);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon)resources.GetObject(SI.dF.GXz(53904));
            this.Name = SI.dF.GXz(105900);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = SI.dF.GXz(105926);
            this.TopMost = true;
            this.ResumeLayout(false);
        }
	}
}
