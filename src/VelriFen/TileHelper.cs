/*
 * Turns tile configuration into DevExpress tile groups and tiles: a caller first creates a group
 * on a TileControl, then adds items to that group one at a time, each built from one
 * TileItemConfig. Each item gets its size from the config's ItemType, keeps the config in Tag, and
 * receives two frames. The first frame holds the titles, icon and background, and its elements and
 * background are also set on the item itself. The second frame holds a title and an image. Image
 * files are read through the BASS utility loader.
 */
using System.Drawing;
using DevExpress.XtraEditors;

namespace VelriFen
{
    /// <summary>
    /// The tile sizes a TileItemConfig can take; the animated ones show their second page in turn
    /// with the first.
    /// </summary>
    public enum TileItemType
    {
        Small,
        Medium,
        Wide,
        Large,
        MediumAnimated,
        WideAnimated,
        LargeAnimated
    }

    /// <summary>
    /// Builds the tile groups and tiles of a TileControl from the tile configuration.
    /// </summary>
    public static class TileHelper
    {
        /// <summary>
        /// The group is added to the control's Groups before it is returned, so items added to it
        /// later appear in that control.
        /// </summary>
        public static TileGroup CreateTileGroup(TileControl tileControl, string text)
        {
            TileGroup group = new TileGroup();
            group.Text = text;
            tileControl.Groups.Add(group);
            return group;
        }

        public static TileItem CreateTileItem(TileControl tileControl, TileGroup group, TileItemConfig config)
        {
            TileItem item = new TileItem();
            item.Id = config.ID;
            // The config stays reachable from the finished tile through Tag.
            item.Tag = config;
            // Each animated type has the same size as its plain type, e.g. MediumAnimated gives
            // Medium; Wide, WideAnimated and any other value fall to the default and are wide.
            // Both frames are added for every type.
            switch (config.ItemType)
            {
                case TileItemType.Small: item.ItemSize = TileItemSize.Small; break;
                case TileItemType.Medium:
                case TileItemType.MediumAnimated: item.ItemSize = TileItemSize.Medium; break;
                case TileItemType.Large:
                case TileItemType.LargeAnimated: item.ItemSize = TileItemSize.Large; break;
                default: item.ItemSize = TileItemSize.Wide; break;
            }
            item.AppearanceItem.Normal.BackColor = config.BackgroundColor;

            // first page: titles, icon and background
            TileItemFrame firstPage = new TileItemFrame();
            firstPage.Elements.Add(new TileItemElement { Text = config.MainTitle, TextAlignment = TileItemContentAlignment.MiddleCenter });
            firstPage.Elements.Add(new TileItemElement { Text = config.SubTitle, TextAlignment = TileItemContentAlignment.BottomLeft });
            firstPage.Elements.Add(new TileItemElement { Image = LoadImage(config.IconImage), ImageAlignment = TileItemContentAlignment.TopLeft });
            firstPage.BackgroundImage = LoadImage(config.BackgroundImage);
            firstPage.Appearance.Normal.BackColor = config.BackgroundColor;
            // The item also takes the first page's elements and background image as its own,
            // besides holding them in the first frame.
            item.Elements.AddRange(firstPage.Elements);
            item.BackgroundImage = firstPage.BackgroundImage;
            item.Frames.Add(firstPage);

            // second page: title, inner image and background
            TileItemFrame secondPage = new TileItemFrame();
            secondPage.Elements.Add(new TileItemElement { Text = config.SecondPageTitle, TextAlignment = TileItemContentAlignment.BottomLeft });
            secondPage.Elements.Add(new TileItemElement { Image = LoadImage(config.SecondPageImage), ImageAlignment = TileItemContentAlignment.MiddleCenter });
            secondPage.BackgroundImage = LoadImage(config.SecondPageBackgroundImage);
            secondPage.Appearance.Normal.BackColor = config.BackgroundColor;
            item.Frames.Add(secondPage);

            // The item joins the group only after both frames are built.
            group.Items.Add(item);
            return item;
        }

        // A missing or unreadable image file leaves the image out.
        private static Image LoadImage(string fileName)
        {
            // A null or empty name never reaches the loader; the element or frame then gets a null
            // image.
            if (string.IsNullOrEmpty(fileName))
                return null;
            return Un4seen.Bass.Utils.GetImageFromFile(fileName);
        }
    }
}
