using System;
using System.IO;
using System.Text;
using StandardisiertLic;

namespace eK
{
    internal sealed partial class Pp
    {
        /// <summary>
        /// Hands back the bytes written to the stream; with close the stream is closed afterwards.
        /// </summary>
        internal byte[] Wc7(MemoryStream stream, bool close)
        {
            byte[] data = stream.ToArray();
            if (close)
            {
                stream.Close();
            }
            return data;
        }

        /// <summary>
        /// The licence text, one line for each part of LIC's state the options pick: the user name,
        /// the hardware ID, the licence date and version, the features.
        /// </summary>
        internal static string lcS(bool userName, bool hardwareID, bool dateAndVersion, bool features)
        {
            StringBuilder text = new StringBuilder();
            if (userName)
            {
                text.AppendLine("User: " + LIC.License_UserName);
            }
            if (hardwareID)
            {
                text.AppendLine("Hardware-ID: " + LIC.License_HardwareID);
            }
            if (dateAndVersion)
            {
                text.AppendLine("Lic. Zeit: " + LIC.License_Date.ToString());
                text.AppendLine("Vers.: " + LIC.License_Version.ToString());
            }
            if (features)
            {
                for (int i = 0; i < LIC.License_Features.Count; i++)
                {
                    text.AppendLine(LIC.License_Features.GetKey(i).ToString() + "=" + LIC.License_Features.GetByIndex(i).ToString());
                }
            }
            return text.ToString();
        }

        internal sealed partial class x2D
        {
            // Link paths; Save writes them relative to the saved file.
            internal string ar9 = string.Empty;
            internal string EAk = string.Empty;
            internal string QAZ = string.Empty;
            internal string QAd = string.Empty;
            internal string FrX = string.Empty;
            internal string Orc = string.Empty;
            // Data carried with the document, as Base64 text.
            internal byte[] rl6 = new byte[0];

            /// <summary>
            /// The document: one element holding the six link paths, unless withoutPaths, and rl6
            /// when withData.
            /// </summary>
            internal X23 UAm(bool withoutPaths, bool withData)
            {
                X23 document = new X23();
                I2v element = new I2v(nameof(x2D));
                if (!withoutPaths)
                {
                    element.eF3(nameof(ar9), ar9, "");
                    element.eF3(nameof(EAk), EAk, "");
                    element.eF3(nameof(QAZ), QAZ, "");
                    element.eF3(nameof(QAd), QAd, "");
                    element.eF3(nameof(FrX), FrX, "");
                    element.eF3(nameof(Orc), Orc, "");
                }
                if (withData)
                {
                    element.eF3(nameof(rl6), Convert.ToBase64String(rl6), "");
                }
                document.JwHA2CRnV4().wFr(element);
                return document;
            }

            /// <summary>
            /// The document with the link paths and without the data.
            /// </summary>
            internal X23 lAa() { return UAm(false, false); }

            /// <summary>
            /// The binary form that SaveToFile and Save write: the full document with the data.
            /// </summary>
            internal byte[] gAE() { return GetFullDocumentBytes(); }
        }
    }
}
