/*
 * A modal dialog for editing one audio source string and a remote flag. The constructor fills the
 * text box and check box from the given values. The two browse buttons only rewrite the text box
 * and clear the check box. The OK click handler alone copies both back into the properties. OK and
 * Cancel close the form through their DialogResult settings, so the caller tells them apart by the
 * ShowDialog result.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VelriFen
{
    /// <summary>
    /// Edits a tile's AudioContent: an audio file, a folder, a playlist, a stream URL or, for the
    /// remote player, a remote ID. The browse buttons pick a file (audio or playlist) or a folder;
    /// a URL or an ID is typed. The caller reads AudioContent and AudioContentIsRemote after OK;
    /// they keep the constructor values otherwise.
    /// </summary>
    public class AudioContentEditor : XtraForm
    {
        private LabelControl labelContent;

        private TextEdit textContent;

        private SimpleButton buttonFile;

        private SimpleButton buttonFolder;

        private CheckEdit checkRemote;

        private SimpleButton buttonCancel;

        private SimpleButton buttonOK;

        public AudioContentEditor(string content, bool isRemote)
        {
            // This creates the editors, so it must run before their values are set below.
            this.InitializeComponent();
            // The properties keep the constructor values exactly; only the OK handler trims.
            this.AudioContent = content;
            this.AudioContentIsRemote = isRemote;
            this.textContent.Text = content;
            this.checkRemote.Checked = isRemote;
        }

        public string AudioContent { get; private set; }

        public bool AudioContentIsRemote { get; private set; }

        private void buttonFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = "Audiodatei oder Playlist wählen";
                // The player's audio filter comes first when the engine has built one.
                ofd.Filter = (string.IsNullOrEmpty(ld.AppCore.AudioFileFilter) ? string.Empty : ld.AppCore.AudioFileFilter + "|")
                    + "Playlist (*.m3u;*.m3u8;*.pls)|*.m3u;*.m3u8;*.pls|Alle Dateien (*.*)|*.*";
                ofd.Multiselect = false;
                // With DereferenceLinks, picking a shortcut returns the path of its target rather
                // than the shortcut file.
                ofd.DereferenceLinks = true;
                // File.Exists is false for empty text, a folder, a URL or an ID, so the dialog
                // then opens at its default place; only an existing file seeds the start folder
                // and name.
                if (File.Exists(this.textContent.Text))
                {
                    ofd.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(this.textContent.Text));
                    ofd.FileName = Path.GetFileName(this.textContent.Text);
                }
                if (DialogResult.OK == ofd.ShowDialog(this))
                {
                    this.textContent.Text = ofd.FileName;
                    // A browsed file is a local path, so the remote flag is cleared; typed text
                    // leaves the check box as the user set it.
                    this.checkRemote.Checked = false;
                }
            }
        }

        private void buttonFolder_Click(object sender, EventArgs e)
        {
            using (VistaFolderBrowserDialog folderBrowserDialog = new VistaFolderBrowserDialog())
            {
                // Text that is not an existing folder, such as a URL or an empty box, starts the
                // browser in the process's current directory instead.
                folderBrowserDialog.SelectedPath = Directory.Exists(this.textContent.Text) ? Path.GetFullPath(this.textContent.Text) : Directory.GetCurrentDirectory();
                folderBrowserDialog.Description = "Ordner mit Audiodateien wählen";
                if (DialogResult.OK == folderBrowserDialog.ShowDialog(this))
                {
                    this.textContent.Text = folderBrowserDialog.SelectedPath;
                    this.checkRemote.Checked = false;
                }
            }
        }

        /// <summary>
        /// The edited values are copied back only here, so Cancel leaves the properties unchanged.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Text of only spaces becomes an empty string and is stored as it is; there is no
            // check for empty input.
            this.AudioContent = this.textContent.Text.Trim();
            this.AudioContentIsRemote = this.checkRemote.Checked;
        }

        /// <summary>
        /// Enter triggers buttonOK as AcceptButton and Escape triggers buttonCancel as
        /// CancelButton. The OK click handler runs before the form closes, so the values are copied
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelContent = new LabelControl();
            this.textContent = new TextEdit();
            this.buttonFile = new SimpleButton();
            this.buttonFolder = new SimpleButton();
            this.checkRemote = new CheckEdit();
            this.buttonCancel = new SimpleButton();
            this.buttonOK = new SimpleButton();
            ((ISupportInitialize)this.textContent.Properties).BeginInit();
            ((ISupportInitialize)this.checkRemote.Properties).BeginInit();
            this.SuspendLayout();
            this.labelContent.Appearance.Font = new Font("Segoe UI", 12f);
            this.labelContent.Location = new Point(16, 14);
            this.labelContent.Name = "labelContent";
            this.labelContent.Size = new Size(520, 21);
            this.labelContent.TabIndex = 0;
            this.labelContent.Text = "Datei, Ordner, Playlist, Stream-URL oder Remote-ID:";
            this.textContent.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textContent.Location = new Point(16, 42);
            this.textContent.Name = "textContent";
            this.textContent.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.textContent.Properties.Appearance.Options.UseFont = true;
            this.textContent.Size = new Size(600, 28);
            this.textContent.TabIndex = 1;
            this.buttonFile.Appearance.Font = new Font("Segoe UI", 12f);
            this.buttonFile.Appearance.Options.UseFont = true;
            this.buttonFile.Location = new Point(16, 82);
            this.buttonFile.Name = "buttonFile";
            this.buttonFile.Size = new Size(140, 37);
            this.buttonFile.TabIndex = 2;
            this.buttonFile.Text = "Datei ...";
            this.buttonFile.Click += new EventHandler(this.buttonFile_Click);
            this.buttonFolder.Appearance.Font = new Font("Segoe UI", 12f);
            this.buttonFolder.Appearance.Options.UseFont = true;
            this.buttonFolder.Location = new Point(164, 82);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new Size(140, 37);
            this.buttonFolder.TabIndex = 3;
            this.buttonFolder.Text = "Ordner ...";
            this.buttonFolder.Click += new EventHandler(this.buttonFolder_Click);
            this.checkRemote.Location = new Point(16, 130);
            this.checkRemote.Name = "checkRemote";
            this.checkRemote.Properties.Appearance.Font = new Font("Segoe UI", 12f);
            this.checkRemote.Properties.Appearance.Options.UseFont = true;
            this.checkRemote.Properties.Caption = "Remote-ID (Wiedergabe auf dem Remote-Player)";
            this.checkRemote.Size = new Size(600, 25);
            this.checkRemote.TabIndex = 4;
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 12f);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(504, 172);
            this.buttonCancel.Margin = new Padding(4, 5, 4, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(112, 37);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Appearance.Font = new Font("Segoe UI", 12f);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(384, 172);
            this.buttonOK.Margin = new Padding(4, 5, 4, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(112, 37);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.AcceptButton = this.buttonOK;
            this.Appearance.Options.UseFont = true;
            base.AutoScaleDimensions = new SizeF(9f, 21f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(632, 222);
            base.Controls.Add(this.labelContent);
            base.Controls.Add(this.textContent);
            base.Controls.Add(this.buttonFile);
            base.Controls.Add(this.buttonFolder);
            base.Controls.Add(this.checkRemote);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            this.Font = new Font("Segoe UI", 12f);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AudioContentEditor";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Audio-Inhalt";
            ((ISupportInitialize)this.textContent.Properties).EndInit();
            ((ISupportInitialize)this.checkRemote.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
