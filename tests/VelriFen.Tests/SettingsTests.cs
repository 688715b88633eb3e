/*
 * Checks that PFConfig settings are written to and read back from the settings file, that values
 * which fail to parse fall back to defaults, and that the static MixerSettings store keeps each
 * named mixer's DSP values through a save and load. Each test works in its own temporary folder:
 * xUnit builds a new instance per test, so the constructor and Dispose create and remove a fresh
 * folder around every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VelriFen;
using Xunit;

namespace VelriFen.Tests
{
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps parallel or repeated runs from sharing a folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "VelriFenSettings" + Guid.NewGuid().ToString("N"));

        public SettingsTests() { Directory.CreateDirectory(_dir); }

        /// <summary>
        /// Recursive delete, since the tests leave config files behind in the folder.
        /// </summary>
        public void Dispose() { Directory.Delete(_dir, true); }

        [Fact]
        public void SettingsSurviveARestart()
        {
            string file = Path.Combine(_dir, "VelriFen.config");
            // LoadConfig runs before any setter, on a file that does not exist yet.
            var config = new PFConfig(file);
            config.LoadConfig();
            config.MasterPassword = "Kennwort 1";
            config.REMOTE_TCPServerPassword = "tcp-secret";
            config.MaxFolderFiles = 1234;
            config.SetOutputConfigString(new OutputDeviceConfig("Studio", DriverModelType.WDM, 48000, true, false, true, false, false, 0, 0, string.Empty, false));
            config.MIXING_AutoCueInDB = -30.5;

            // No save call comes between the setters and this second instance, so the test only
            // passes if each setter writes through to the file at once.
            var restarted = new PFConfig(file);
            restarted.LoadConfig();

            Assert.Equal("Kennwort 1", restarted.MasterPassword);
            Assert.Equal("tcp-secret", restarted.REMOTE_TCPServerPassword);
            Assert.Equal(1234, restarted.MaxFolderFiles);
            Assert.Equal(config.GetOutputConfigString("Studio"), restarted.GetOutputConfigString("Studio"));
            Assert.Equal(-30.5, restarted.MIXING_AutoCueInDB);
            string text = File.ReadAllText(file);
            // The passwords read back correctly, yet neither appears as plain text in the file.
            Assert.DoesNotContain("Kennwort 1", text);
            Assert.DoesNotContain("tcp-secret", text);
        }

        [Fact]
        public void ValuesThatDoNotParseFallBackToTheDefaults()
        {
            string file = Path.Combine(_dir, "VelriFen.config");
            // [General] MaxFolderFiles and the master password, as PFConfig keys them.
            File.WriteAllText(file, "[" + SI.dF.GXz(38338) + "]\n" + SI.dF.GXz(38660) + "=viele\n" + SI.dF.GXz(38736) + "=kein base64!\n");

            var config = new PFConfig(file);
            config.LoadConfig();

            // "viele" is not a number, so MaxFolderFiles ends up at its default, 300.
            Assert.Equal(300, config.MaxFolderFiles);
            // The stored password is not valid base64, so it cannot be read and the default master
            // password is used instead.
            Assert.Equal(SI.dF.GXz(1332), config.MasterPassword);
        }

        [Fact]
        public void MixerSettingsKeepEachMixersValues()
        {
            // The DSP path is built under the startup folder so the stored file name matches a
            // path of the running program.
            string dsp = Path.Combine(Application.StartupPath, "dsp1.dll");
            var first = new MixerSetting { _dsp1File = dsp, _dsp1Program = 2, _dsp1ParamChunk = new byte[] { 1, 2, 3 } };
            first._dsp1Params.AddRange(new[] { 0.25f, 0.5f });
            first._dsp1ProgramNames.AddRange(new[] { "Hall", "Raum" });
            first._dsp1ProgramParams[1] = new[] { 0.75f };
            var second = new MixerSetting { _dsp2Program = 0 };
            second._dsp2Params.Add(1f);
            // MixerSettings is static, so an empty keep list clears what earlier tests stored
            // before these two settings go in.
            MixerSettings.CleanUp(new List<string>());
            MixerSettings.SetSetting("Main", first);
            MixerSettings.SetSetting("Preview", second);

            string file = Path.Combine(_dir, "mixersettings.config");
            MixerSettings.Save(new ProfileConfig(file));
            // Clearing again before Load means the values checked below can only come from the
            // file.
            MixerSettings.CleanUp(new List<string>());
            MixerSettings.Load(new ProfileConfig(file));

            MixerSetting main = MixerSettings.GetSetting("Main");
            Assert.Equal(dsp, main._dsp1File);
            Assert.Equal(2, main._dsp1Program);
            Assert.Equal(new[] { 0.25f, 0.5f }, main._dsp1Params);
            Assert.Equal(new[] { "Hall", "Raum" }, main._dsp1ProgramNames);
            // Only program 1 was given parameters, so exactly one key may come back.
            Assert.Equal(new[] { 1 }, main._dsp1ProgramParams.Keys);
            Assert.Equal(new[] { 0.75f }, main._dsp1ProgramParams[1]);
            Assert.Equal(new byte[] { 1, 2, 3 }, main._dsp1ParamChunk);
            // A chunk that was never set comes back as null, not as an empty array.
            Assert.Null(main._dsp2ParamChunk);
            MixerSetting preview = MixerSettings.GetSetting("Preview");
            Assert.Equal(0, preview._dsp2Program);
            Assert.Equal(new[] { 1f }, preview._dsp2Params);
            // The untouched first program keeps -1 after the round trip.
            Assert.Equal(-1, preview._dsp1Program);
        }
    }
}
