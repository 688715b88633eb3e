/*
 * Turns the enclosing document into bytes or files. Most byte-producing methods follow one
 * pipeline: an X23 is written through a StreamWriter into a MemoryStream, and that stream goes to
 * a fresh Pp's Wc7. GetFullDocumentBytes, GetDocumentBytes and GetBytes pass true to Wc7, while
 * Wrap passes false. Save rewrites six path fields relative to the target file only for the
 * duration of the write, then puts them back.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace eK
{
    internal sealed partial class Pp
    {


        internal sealed partial class x2D
        {
            public byte[] GetFullDocumentBytes()
            {
                // Same pipeline as GetDocumentBytes, but the X23 comes from UAm(false,true) rather
                // than lAa; Save calls UAm with (false,false) instead.
                X23 obj = UAm(false,true);
                MemoryStream memoryStream = new MemoryStream();
                StreamWriter streamWriter = new StreamWriter(memoryStream);
                obj.xTh(streamWriter);
                Pp obj2 = new Pp();
                return obj2.Wc7(memoryStream, true);
            }

            public byte[] GetDocumentBytes()
            {
                X23 obj = lAa();
                MemoryStream memoryStream = new MemoryStream();
                StreamWriter streamWriter = new StreamWriter(memoryStream);
                obj.xTh(streamWriter);
                Pp obj2 = new Pp();
                return obj2.Wc7(memoryStream, true);
            }

            /// <summary>
            /// Static form of the same pipeline for a caller-supplied X23, so it does not depend on
            /// this instance's state; a null document fails at xTh.
            /// </summary>
            public static byte[] GetBytes(X23 document)
            {
                MemoryStream memoryStream = new MemoryStream();
                StreamWriter streamWriter = new StreamWriter(memoryStream);
                document.xTh(streamWriter);
                Pp obj = new Pp();
                return obj.Wc7(memoryStream, true);
            }

            public void SaveWrapped(string fileName)
            {
                byte[] array = GetDocumentBytes();
                // Only the lAa-based bytes are wrapped, not the UAm output; FileMode.Create below
                // truncates any existing file.
                array = Wrap(array);
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                    fileStream.Write(array, 0, array.Length);
            }


            /// <summary>
            /// Builds a new X23 holding one I2v element with two entries: the base64 of the input
            /// and the base64 of the rl6 field. Unlike the other pipelines, it passes false to Wc7.
            /// </summary>
            public byte[] Wrap(byte[] data)
            {
                X23 obj = new X23();
                I2v obj2 = new I2v(eK.SI.dF.GXz(103948));

                obj2.eF3(eK.SI.dF.GXz(103996), Convert.ToBase64String(data), "");
                obj2.eF3(eK.SI.dF.GXz(104026), Convert.ToBase64String(rl6), "");

                obj.JwHA2CRnV4().wFr(obj2);
                MemoryStream memoryStream = new MemoryStream();
                StreamWriter streamWriter = new StreamWriter(memoryStream);
                obj.xTh(streamWriter);
                Pp obj3 = new Pp();
                return obj3.Wc7(memoryStream,false);
            }

            public void SaveToFile(string fileName)
            {
                byte[] array = gAE();
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                    fileStream.Write(array, 0, array.Length);
            }

            public string ToRelativePath(string basePath, string path)
            {
                try
                {
                    // Two marker substrings are removed before taking the directory. Both sides
                    // are upper-cased, so the containment test ignores case.
                    string tgl = Path.GetDirectoryName(path.Replace(eK.SI.dF.GXz(43270), "").Replace(eK.SI.dF.GXz(43286), "")).ToUpper() + eK.SI.dF.GXz(8438);
                    // IndexOf >= 0 accepts the base directory anywhere in the path's directory,
                    // not only at its start.
                    if (tgl.IndexOf((Path.GetDirectoryName(basePath) + eK.SI.dF.GXz(8438)).ToUpper()) >= 0)
                    {
                        // With basePath C:\Docs\a.xml and path C:\Docs\img\b.png, this cuts the 7
                        // characters of C:\Docs from the original path and trims backslashes,
                        // giving img\b.png.
                        return path.Substring(Path.GetDirectoryName(basePath).Length).Trim('\\');
                    }
                    else
                        return path;
                }
                catch
                {
                    // Any exception, for example a null path or a path with no directory part,
                    // leaves the path unchanged.
                    return path;
                }
            }


            public string ToAbsolutePath(string basePath, string path)
            {
                try
                {
                    // A value starting with '<' is passed through untouched, except for the one
                    // excluded value, which continues to the rooted-path test.
                    if(path!=null && path.Length>0 && path[0]=='<' && path!=eK.SI.dF.GXz(104064))
                    {
                        return path;
                    }
                    else
                    
                    if (!Path.IsPathRooted(path.Replace(eK.SI.dF.GXz(43270), "").Replace(eK.SI.dF.GXz(43286), "")))
                    {
                        // The marker strings are stripped only for the rooted test; the unstripped
                        // path is appended. For example, C:\Docs\a.xml with img\b.png gives
                        // C:\Docs\img\b.png.
                        return Path.GetDirectoryName(basePath) + '\\' + path;
                    }
                    else
                    {
                        return path;
                    }
                }
                catch
                {
                    // A null path gets past the first test and throws at Replace, so it comes back
                    // here and is returned as null.
                    return path;                    
                }
            }

            public void Save(string fileName, bool binary)
            {
                string savedAr9 = ar9;
                string savedEAk = EAk;
                string savedQAZ = QAZ;
                string savedQAd = QAd;
                string savedFrX = FrX;
                // Orc is trimmed before its snapshot is taken, so the trim outlives the save,
                // unlike the other five fields.
                Orc = Orc.Trim();
                string savedOrc = Orc;
                if (ar9.Length > 0)
                {
                    ar9 = ToRelativePath(fileName, ar9);
                }
                if (EAk.Length > 0)
                {
                    EAk = ToRelativePath(fileName, EAk);
                }
                // QAZ, QAd and FrX are trimmed only in the converted copy; the restore puts back
                // their untrimmed originals.
                if (QAZ.Trim().Length > 0)
                {
                    QAZ = ToRelativePath(fileName, QAZ.Trim());
                }
                if (QAd.Trim().Length > 0)
                {
                    QAd = ToRelativePath(fileName, QAd.Trim());
                }
                if (Orc.Length > 0)
                {
                    Orc = ToRelativePath(fileName, Orc);
                }
                if (FrX.Trim().Length > 0)
                {
                    FrX = ToRelativePath(fileName, FrX.Trim());
                }

                try
                {
                    // Text mode writes the UAm(false,false) document through gTT; binary mode
                    // writes the gAE bytes directly.
                    if(binary==false)
                    {
                        UAm(false,false).gTT(fileName);
                    }
                    else
                    {
                        byte[] array = gAE();
                        using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                            fileStream.Write(array, 0, array.Length);
                    }
                }
                finally
                {
                    // The restore runs even if writing throws.
                    ar9 = savedAr9;
                    EAk = savedEAk;
                    FrX = savedFrX;
                    Orc = savedOrc;
                    QAZ = savedQAZ;
                    QAd = savedQAd;
                }
            }
        }
    }
}
