/*
 * Drives the real main window through MainWindowHarness to check design mode and packaging of a
 * tile layout. Each test starts a window on a configuration folder, arms the helpers that answer
 * dialogs, flyouts and message boxes, and only then clicks the button that opens them, because the
 * click blocks inside the modal dialog. With "-extra" the window asks for the master password at
 * load, which AnswerPassword answers. Later windows reopen the same or the packaged folder to
 * confirm what was written.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraVerticalGrid;
using Xunit;
using static VelriFen.Tests.MainWindowHarness;

namespace VelriFen.Tests
{
    [Collection("MainWindow")]
    public class DesignerTests
    {
        /// <summary>
        /// Arms an answer for the next flyout: it types the configured master password into the
        /// flyout's first TextEdit and confirms with OK; it is passed as beforeShow so it is
        /// waiting before Load asks.
        /// </summary>
        private static void AnswerPassword()
        {
            AnswerFlyout(DialogResult.OK, flyout => Find<TextEdit>(flyout).Text = AppCore<PFConfig>("Config").MasterPassword);
        }

        /// <summary>
        /// Flattens the window's layout to one "text:title,title" string per group, for example
        /// "Gruppe:Jingle,Liste" for a group with two tiles; it casts each tile's Tag, so every
        /// tile must carry a TileItemConfig.
        /// </summary>
        private static string[] Tiles(MainForm form)
        {
            TileControl tiles = Field<TileControl>(form, "containerControl1");
            return tiles.Groups.Cast<TileGroup>().Select(g => g.Text + ":" + string.Join(",", g.Items.Cast<TileItem>().Select(i => ((TileItemConfig)i.Tag).MainTitle))).ToArray();
        }

        [Fact]
        public void DesignModeEditsTheLayoutInTheDesignerAndSavesIt()
        {
            // A new empty folder: the window starts with a layout whose first group holds the one
            // fallback tile that Design removes.
            string dir = NewFolder();
            string image = Path.Combine(dir, "icon.png");
            using (var bitmap = new System.Drawing.Bitmap(8, 8))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            // Set in the first window and compared in the second, so the saved file must reproduce
            // the same groups and titles in the same order.
            string[] shown = null;

            WithMainWindow(new[] { "-c=" + dir, "-extra" }, AnswerPassword, async form =>
            {
                Assert.True(Field<SimpleButton>(form, "simpleButtonDesign").Visible);
                Assert.True(Field<SimpleButton>(form, "simpleButtonSave").Visible);
                Assert.True(Field<SimpleButton>(form, "simpleButtonPackage").Visible);
                Assert.Equal(ContextItemVisibility.Visible, Field<TileControl>(form, "containerControl1").ContextButtons[0].Visibility);

                // OnForm is armed before the click; Design starts from its timer while the
                // designer runs modally, so a non-null task shows the designer opened.
                Task designed = null;
                OnForm<TileDesigner>(designer => designed = Design(designer, image));
                Field<SimpleButton>(form, "simpleButtonDesign").PerformClick();
                Assert.NotNull(designed);
                await designed;

                // The window shows the edited layout: the fallback tile removed, a group with the new tile.
                shown = Tiles(form);
                Assert.Equal(new[] { "Error:", "56362:Neu" }, shown);

                // Save: no file yet, so it asks for a folder (the configuration folder) and writes layout.xml there.
                AcceptCommonDialog();
                AnswerFlyout(DialogResult.OK);
                Field<SimpleButton>(form, "simpleButtonSave").PerformClick();
                Assert.True(File.Exists(Path.Combine(dir, "layout.xml")));
            });

            // A second window on the same folder, without "-extra" and with no flyout answer
            // armed, reads back the saved layout.xml.
            WithMainWindow(new[] { "-c=" + dir }, form =>
            {
                Assert.Equal(shown, Tiles(form));
                // The second group's first tile is the one added in the designer, and its image
                // keeps the absolute path chosen there.
                TileItemConfig tile = (TileItemConfig)Field<TileControl>(form, "containerControl1").Groups[1].Items[0].Tag;
                Assert.Equal(image, tile.IconImage);
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// Runs on the UI thread while the designer is modal. The finally presses Cancel even when
        /// an assertion fails; without it the Design click in the test would never return and Run
        /// would end in a timeout. The test still expects the edits in the main window after
        /// Cancel.
        /// </summary>
        private static async Task Design(TileDesigner designer, string image)
        {
            try
            {
                TreeList tree = Field<TreeList>(designer, "treeList1");
                PropertyGridControl grid = Field<PropertyGridControl>(designer, "propertyGridControl1");
                // The tree's first node is the layout; its first group's first tile is the
                // fallback tile.
                TreeListNode root = (TreeListNode)tree.Nodes[0];
                TreeListNode fallback = (TreeListNode)root.Nodes[0].Nodes[0];

                // Add a group to the layout and a tile to the group.
                tree.FocusedNode = root;
                // With the layout node focused, this button adds a group and focuses it, as the
                // assertion checks; the next button then adds a tile under that focused group.
                Field<SimpleButton>(designer, "iconButtonPlaylistEditorSave").PerformClick();
                Assert.IsType<TileGroupConfig>(tree.FocusedNode.Tag);
                Field<SimpleButton>(designer, "iconButtonAddRow").PerformClick();
                TileItemConfig added = Assert.IsType<TileItemConfig>(tree.FocusedNode.Tag);
                TreeListNode addedNode = tree.FocusedNode;

                // Edit it in the grid: a typed title, an image through ImageFileNameEditor; the preview follows.
                TypeIntoRow(grid, "MainTitle", "Neu");
                Assert.Equal("Neu", added.MainTitle);
                // Armed before EditRow because the row's editor opens a modal file dialog; the
                // image path is typed into it.
                AcceptCommonDialog(image);
                EditRow(grid, "IconImage");
                Assert.Equal(image, added.IconImage);
                TileControl preview = Field<TileControl>(designer, "tileControl1");
                // The preview tile's Tag is the very TileItemConfig being edited, not a copy.
                Assert.Same(added, preview.Groups[0].Items[0].Tag);

                // Remove the fallback tile.
                tree.FocusedNode = fallback;
                // With the fallback tile focused, this button removes it; its group stays, with an
                // empty Items list.
                Field<SimpleButton>(designer, "iconButtonMoveRight").PerformClick();
                Assert.Empty(((TileGroupConfig)root.Nodes[0].Tag).Items);

                // Copy the new tile to the clipboard.
                tree.FocusedNode = addedNode;
                // This button copies the focused tile to the clipboard and then shows a message
                // box, so the OK answer is armed first.
                AnswerMessageBox(DialogResult.OK);
                Field<SimpleButton>(designer, "iconButtonDesignerLoad").PerformClick();
                string copied = Clipboard.GetText();
                // The copied text must start with this prefix and hold the tile as XML, where
                // MainTitle is written as the MainText element.
                Assert.StartsWith("56126", copied);
                Assert.True(copied.Contains("<MainText>Neu</MainText>"), copied);
                // Yield makes the rest, including the Cancel in finally, run as a later
                // continuation instead of inside the timer's Tick.
                await Task.Yield();
            }
            finally
            {
                Field<SimpleButton>(designer, "btnCancel").PerformClick();
            }
        }

        [Fact]
        public void PackageCopiesTheLayoutWithItsMediaIntoAFolderThatOpensAsAConfiguration()
        {
            // Four folders: the media sources, the configuration, the package target, and the
            // target of the failing first attempt.
            string media = NewFolder();
            string dir = NewFolder();
            string target = NewFolder();
            string failed = NewFolder();
            string image = Path.Combine(media, "back.png");
            using (var bitmap = new System.Drawing.Bitmap(8, 8))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            string jingle = WriteWav(Path.Combine(media, "jingle.wav"), 0.2);
            Directory.CreateDirectory(Path.Combine(media, "tracks"));
            WriteWav(Path.Combine(media, "tracks", "a.wav"), 0.2);
            WriteWav(Path.Combine(media, "tracks", "b.wav"), 0.2);
            string playlist = Path.Combine(media, "list.m3u");
            // The playlist names both tracks by absolute path, so packaging has to copy them and
            // rewrite the list.
            File.WriteAllLines(playlist, new[] { Path.Combine(media, "tracks", "a.wav"), Path.Combine(media, "tracks", "b.wav") });
            Directory.CreateDirectory(Path.Combine(media, "folder"));
            WriteWav(Path.Combine(media, "folder", "c.wav"), 0.2);

            TileConfig layout = new TileConfig { TopText = "Paket", BackgroundImage = image };
            TileGroupConfig group = new TileGroupConfig { GroupText = "Gruppe" };
            group.Items.Add(new TileItemConfig { ID = 1, MainTitle = "Jingle", AudioContent = jingle, IconImage = image });
            group.Items.Add(new TileItemConfig { ID = 2, MainTitle = "Liste", AudioContent = playlist });
            group.Items.Add(new TileItemConfig { ID = 3, MainTitle = "Ordner", AudioContent = Path.Combine(media, "folder") });
            layout.Groups.Add(group);
            // The layout is written straight into the configuration folder with the same
            // serializer types used to read the package back.
            using (FileStream stream = File.Create(Path.Combine(dir, "layout.xml")))
                new XmlSerializer(typeof(TileConfig), new[] { typeof(TileGroupConfig), typeof(TileItemConfig) }).Serialize(stream, layout);

            WithMainWindow(new[] { "-c=" + dir, "-extra" }, AnswerPassword, form =>
            {
                // The playlist cannot be copied: the package fails after the first tile, the window keeps its configuration.
                File.Move(playlist, playlist + ".away");
                // The folder dialog opens on the current directory, so setting it chooses where
                // the failing package goes.
                Directory.SetCurrentDirectory(failed);
                AcceptCommonDialog();
                AnswerFlyout(DialogResult.OK);
                Field<SimpleButton>(form, "simpleButtonPackage").PerformClick();
                File.Move(playlist + ".away", playlist);
                // After the failure the window still holds the layout loaded from the
                // configuration folder.
                Assert.Equal(Path.Combine(dir, "layout.xml"), (Field<TileControl>(form, "containerControl1").Tag as TileConfig)?._FileName);

                // The folder dialog opens on the current directory: the chosen package folder.
                Directory.SetCurrentDirectory(target);
                AcceptCommonDialog();
                AnswerFlyout(DialogResult.OK);
                Field<SimpleButton>(form, "simpleButtonPackage").PerformClick();
                return Task.CompletedTask;
            });

            TileConfig packaged;
            using (FileStream stream = File.OpenRead(Path.Combine(target, "layout.xml")))
                packaged = (TileConfig)new XmlSerializer(typeof(TileConfig), new[] { typeof(TileGroupConfig), typeof(TileItemConfig) }).Deserialize(stream);
            TileItemConfig[] items = packaged.Groups[0].Items.ToArray();
            // In the package every path is relative to the package folder. The tile's icon is the
            // same file as the background, yet it is expected under the distinct name "1back.png".
            Assert.Equal("back.png", packaged.BackgroundImage);
            Assert.Equal("1back.png", items[0].IconImage);
            Assert.Equal("jingle.wav", items[0].AudioContent);
            // The playlist keeps its name, while its tracks are copied into a folder "list" named
            // after it; the "folder" tile's folder is copied with its contents.
            Assert.Equal("list.m3u", items[1].AudioContent);
            Assert.Equal("folder", items[2].AudioContent);
            Assert.True(File.Exists(Path.Combine(target, "jingle.wav")));
            Assert.True(File.Exists(Path.Combine(target, "folder", "c.wav")));
            Assert.True(File.Exists(Path.Combine(target, "list", "a.wav")));
            Assert.True(File.Exists(Path.Combine(target, "list", "b.wav")));

            // A third window opens the package folder as its configuration and shows the same
            // group and tiles.
            WithMainWindow(new[] { "-c=" + target }, form =>
            {
                Assert.Equal(new[] { "Gruppe:Jingle,Liste,Ordner" }, Tiles(form));
                // The packaged playlist names the copied tracks.
                using (MediaLibrary library = MediaLibrary.Create(Path.Combine(target, "list.m3u")))
                {
                    // Load returns true, and the tracks resolve to the copies under the package's
                    // "list" folder, not to the media folder.
                    Assert.True(library.Load(string.Empty, null));
                    Assert.Equal(new[] { Path.Combine(target, "list", "a.wav"), Path.Combine(target, "list", "b.wav") }, library.Tracks.Select(t => Path.GetFullPath(t.EffectiveFilename)));
                }
                return Task.CompletedTask;
            });
        }
    }
}
