/*
 * Tests that the configuration dialog stores the page colour and the logging setting in the shared
 * CConfigData and its file. Each test drives real windows through Ui. Restart discards the cached
 * CConfigData so that the next GetCConfigData reads the file again, which is how a setting is
 * shown to survive a new start. Colours are compared by ToArgb, which looks only at channel
 * values, so a named colour and the same value built another way count as equal.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Mastercam.AddIn;
using Xunit;

namespace CD_Compare.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// As at a new start of the add-in: the shared configuration is read again on first use.
        /// </summary>
        private static void Restart()
        {
            // The next GetCConfigData call rebuilds the instance from the file. If the private
            // field is renamed, GetField returns null and this line throws.
            typeof(CConfigData).GetField("_theConfigData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Opens the configuration dialog from frm's Settings menu, picks colour for the page's
        /// back colour, then presses button (btnOK or btnCancel).
        /// </summary>
        private static void PickPageBackColor(frmCD_Compare frm, Color colour, string button)
        {
            int preview = 0;
            // Any modal window other than CConfig is accepted with OK, so the colour chosen in the
            // colour dialog is kept.
            Ui.Answering(() => Ui.Click(frm, "configurationToolStripMenuItem"), f =>
            {
                if (!(f is CConfig))
                {
                    f.DialogResult = DialogResult.OK;
                    return;
                }
                // Runs once this tick is over, so that the timer can answer the colour dialog.
                f.BeginInvoke((Action)(() =>
                {
                    Ui.Field<ColorDialog>(f, "colorDialog").Color = colour;
                    Ui.Click(f, "buttonPageBackColor");
                    // The preview is read after the colour button is clicked but before OK or
                    // Cancel, so it shows what the dialog itself displays.
                    preview = Ui.Field<Label>(f, "label_PageColor").BackColor.ToArgb();
                    Ui.Click(f, button);
                }));
            });
            Assert.Equal(colour.ToArgb(), preview);
        }

        /// <summary>
        /// A fresh node coloured as PAGE shows the colour the current configuration applies.
        /// </summary>
        private static Color PageNodeBackColor()
        {
            var node = new TreeNode();
            frmCD_Compare.NodeColor.SetNodeColor(node, frmCD_Compare.NodeColor.TreeNodeType.PAGE);
            return node.BackColor;
        }

        [Fact]
        public void J11_OkSavesTheColoursForNodesNowAndAfterARestart()
        {
            var frm = Ui.OpenMainWindow();
            // The file name comes from the instance already loaded; File.Delete does nothing if
            // the file is absent. With no file, the page colour after Restart is the default
            // LightSkyBlue.
            File.Delete(CConfigData.GetCConfigData().ConfigFileName);
            Restart();
            Assert.Equal(Color.LightSkyBlue.ToArgb(), PageNodeBackColor().ToArgb());

            PickPageBackColor(frm, Color.Green, "btnOK");
            // Once the modal dialog has closed, the main window must be usable again.
            Assert.True(frm.Enabled);
            Assert.True(File.Exists(CConfigData.GetCConfigData().ConfigFileName));
            Assert.Equal(Color.Green.ToArgb(), PageNodeBackColor().ToArgb());
            Restart();
            Assert.Equal(Color.Green.ToArgb(), PageNodeBackColor().ToArgb());
            // A newly built dialog must preview the stored colour, not the default.
            var again = new CConfig();
            again.Show();
            Assert.Equal(Color.Green.ToArgb(), Ui.Field<Label>(again, "label_PageColor").BackColor.ToArgb());
            again.Dispose();

            // Cancel must leave the file alone, so Orange is lost and Green is read back after the
            // restart.
            PickPageBackColor(frm, Color.Orange, "btnCancel");
            Restart();
            Assert.Equal(Color.Green.ToArgb(), PageNodeBackColor().ToArgb());
            frm.Close();
        }

        [Fact]
        public void J11_HelpAsksTheViewerForTheDialogsTopic()
        {
            // InitializeStartup runs once, through the main window, before CConfig is built on its
            // own.
            Ui.OpenMainWindow().Close();
            var cfg = new CConfig();
            cfg.Show();
            Assert.EndsWith("McCHooks.CHM topic 4011\n", Ui.StdErr(() => Ui.Click(cfg, "btnHelp")));
            cfg.Dispose();
        }
    
        [Fact]
        public void J16_ResourceLoggingInTheFileSwitchesTheNativeLogOnBeforeEachDefinitionIsWritten()
        {
            var frm = Ui.OpenMainWindow();
            string file = CConfigData.GetCConfigData().ConfigFileName, log = Path.Combine(Path.GetTempPath(), "CDC_log.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Every other setting keeps the value a new CConfigData gets when it is serialized.
            using (var writer = new StreamWriter(file))
                new XmlSerializer(typeof(CConfigData)).Serialize(writer, new CConfigData { ResourceLogging = true });
            // Deleting the log first leaves only the native calls made during this load.
            File.Delete(log);
            Restart();
            try
            {
                Assert.True(Ui.Load(frm, "Generic_Mill_B.mcam-control", "Left"));
                string[] calls = File.ReadAllLines(log);
                int enabled = Array.IndexOf(calls, "EnableLog(1)");
                // Skip keeps the EnableLog line itself, which cannot match, so a CreateXMLFile
                // call must come after logging is switched on.
                Assert.True(enabled >= 0 && calls.Skip(enabled).Any(c => c.StartsWith("CreateXMLFile(")));
            }
            finally
            {
                // The cleanup puts logging, the file and the cache back to their defaults for
                // later tests.
                MastercamInterop.EnableLog(false);
                File.Delete(file);
                Restart();
                frm.Close();
            }
        }
    }
}
