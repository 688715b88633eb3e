/*
 * Starts the desktop application. It sets up Windows Forms and the DevExpress skins. Unless the
 * NoChecks argument is given, it waits up to about seven seconds for another process with the same
 * name to exit, and if one remains it asks the user whether to continue. It then sets up the BASS
 * tag reader, validates the license and runs MainForm with the parsed arguments until that form
 * closes.
 */
using System;
using System.Windows.Forms;
using DevExpress.Skins;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using DevExpress.UserSkins;
using DevExpress.Utils;
using System.Drawing;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;
using VelriFen.Properties;
using System.Diagnostics;
using System.Reflection.Emit;
using DevExpress.Data.Mask;
using System.Threading;
using System.Globalization;

namespace VelriFen
{
    [LicenseProvider(typeof(AppLicenseProvider))]
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Arguments arguments = new Arguments(args);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            AppearanceObject.DefaultFont = new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))); // this must be set here to get rid of initialization error!
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(@"DevExpress Dark Style");

            if (arguments[CommandLineConsts.NoChecks] == null)
            {
                // Allows up to seven checks with a one-second pause between them; the loop ends
                // early at the first check that finds no other instance.
                int loops = 7; // 7 seconds
                bool processRunning = false;
                while (loops > 0)
                {
                    processRunning = false;
                    try
                    {
                        // The result includes this process itself, so a length above one means
                        // another instance exists; any exception leaves processRunning false and
                        // lets startup go on.
                        Process[] myProcs = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
                        if (myProcs != null && myProcs.Length > 1)
                        {
                            processRunning = true;
                        }
                    }
                    catch { }
                    loops--;
                    if (processRunning && loops > 0) // avoid duplicate process starts, sometimes with power cycling the app gets started twice
                    {
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        loops = 0;
                    }
                }

                if (processRunning)
                {
                    // Button2 (No) is the default, so pressing Enter ends startup.
                    if (MessageBox.Show(Resources.MsgDblInst, Resources.QstDblInst, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return; // quit without error
                    }
                }
            }

            BassNet.Registration("registration@licensee.example", "YOUR_BASS_REGISTRATION_KEY");
            BassTags.ReadPictureTAGs = false;
            BassTags.EvalNativeTAGs = false;
            // Must run before any form is created; unhandled UI-thread exceptions then go to the
            // Application.ThreadException event.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            LicenseManager.Validate(typeof(Program));

            // Only the UI culture changes, and only after the duplicate-instance message has
            // already been read from the resources; CurrentCulture, used for number parsing, stays
            // the user's.
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
            Application.Run(new MainForm(arguments));
        }

    }

}
