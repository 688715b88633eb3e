using System.IO;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using Xunit;

namespace VelriFen.Tests
{
    [Collection("MainWindow")]
    public class MainWindowTests
    {
        [Fact]
        public void ALayoutThatDoesNotParseGivesTheFallbackTile()
        {
            string dir = MainWindowHarness.NewFolder();
            File.WriteAllText(Path.Combine(dir, "layout.xml"), "<TileConfig><Groups>");

            MainWindowHarness.WithMainWindow(new[] { "-c=" + dir }, form =>
            {
                TileControl tiles = MainWindowHarness.Field<TileControl>(form, "containerControl1");
                Assert.Equal(1, tiles.Groups.Count);
                Assert.Equal("Error", tiles.Groups[0].Text);
                Assert.Equal(1, tiles.Groups[0].Items.Count);
                Assert.Equal("Hallo Welt", ((TileItemConfig)tiles.Groups[0].Items[0].Tag).MainTitle);
                return Task.CompletedTask;
            });
        }
    }
}
