using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

namespace VelriFen
{
    /// <summary>
    /// Property-grid editor for the image file names of TileConfig and TileItemConfig: the button
    /// opens a file dialog on image files and the chosen path becomes the value. Cancel keeps the
    /// old value.
    /// </summary>
    public class ImageFileNameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = "Bild wählen";
                ofd.Filter = "Bilder (*.png;*.jpg;*.jpeg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif|Alle Dateien (*.*)|*.*";
                ofd.Multiselect = false;
                string fileName = value as string;
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    ofd.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName));
                    ofd.FileName = Path.GetFileName(fileName);
                }
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    return ofd.FileName;
                }
            }
            return value;
        }
    }
}
