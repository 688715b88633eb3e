/*
 * Holds the tile layout configuration that is read and written with XmlSerializer and edited in a
 * property grid. A TileConfig root holds groups of TileGroupConfig, and each group holds
 * TileItemConfig tiles. The Xml attributes fix the element names in the file, while the Category,
 * Description and Browsable attributes shape the grid view. Colors are stored as HTML strings
 * through companion properties, and tiles are looked up by their numeric ID.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using VelriFen.Properties;
using System.Xml;
using System.Drawing.Design;
using System.Drawing.Imaging;

namespace VelriFen
{
    /// <summary>
    /// Root of the configuration; groups keep the order in which they appear in the XML file.
    /// </summary>
    [XmlType("Tiles")]
    [XmlInclude(typeof(TileGroupConfig))]
    public class TileConfig
    {
        /// <summary>
        /// The list is created here so a file with no GroupList element still loads with an empty
        /// list, and the serializer can add the groups it reads into it.
        /// </summary>
        public TileConfig()
        {
            Groups = new List<TileGroupConfig>();
        }

        #region public Properties

        /// <summary>
        /// Both drag flags are plain switches stored as XML booleans; a missing element loads as
        /// false.
        /// </summary>
        [XmlElement("AllowDrag")]        
        [Category("General")]
        [Browsable(true)]
        [Description(@"Is dragging of tile items within groups allowed. In Design mode you can always re-arrange the items and groups.")]
        public bool AllowDrag { get; set; }

        [XmlElement("AllowDragBetweenGroups")]
        [Category("General")]
        [Browsable(true)]
        [Description(@"Is dragging of tile items between groups allowed. In Design mode you can always re-arrange the items and groups.")]
        public bool AllowDragBetweenGroups { get; set; }

        [XmlElement("AllowUpdate")]
        [Category("General")]
        [Browsable(true)]
        [Description(@"Should the update button be visible and available.")]
        public bool AllowUpdate { get; set; }

        [XmlElement("UpdateCheckURL")]
        [Category("General")]
        [Browsable(true)]
        [Description(@"The Url or local path to the update.xml file containing the latest version and effective content zip location.")]
        public string UpdateCheckURL { get; set; }

        [XmlElement("CurrentVersion")]
        [Category("General")]
        [Browsable(true)]
        [Description(@"The version number of this design configuration (a higher number denotes a new verison).")]
        public int CurrentVersion { get; set; }

        /// <summary>
        /// Hidden from the grid but still saved to and loaded from the file.
        /// </summary>
        [XmlElement("Option")]
        [Browsable(false)]
        public string Option { get; set; }

        /// <summary>
        /// XmlSerializer writes public fields as well as properties, so this list is persisted like
        /// the properties around it.
        /// </summary>
        [XmlArray("GroupList")]
        [XmlArrayItem("Group")]
        public List<TileGroupConfig> Groups;

        /// <summary>
        /// This value is not saved to or loaded from the XML.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public string _FileName { get; set; }

        #endregion public Properties

        #region Appearance

        [XmlElement("BackgroundImage")]
        [Category("Design")]
        [Browsable(true)]
        [Description(@"The relative or absolute path to a background image to display on the main window.")]
        [Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        public string BackgroundImage { get; set; }

        /// <summary>
        /// XmlIgnore keeps the Color struct out of the XML; BackgroundColorHtml below stores it
        /// instead, while the grid edits this property.
        /// </summary>
        [XmlIgnore]
        [Category("Design")]
        [Browsable(true)]
        [Description(@"The background color of the main window.")]
        public System.Drawing.Color BackgroundColor { get; set; }

        /// <summary>
        /// Converts through ColorTranslator: a known color is written by name, such as "Red", and
        /// other colors as "#RRGGBB". The alpha channel is therefore not stored, and a
        /// half-transparent color reloads opaque. An empty element reloads as Color.Empty.
        /// </summary>
        [XmlElement("BackgroundColor")]
        [Browsable(false)]
        public string BackgroundColorHtml
        {
            get
            {
                return System.Drawing.ColorTranslator.ToHtml(this.BackgroundColor);
            }
            set
            {
                this.BackgroundColor = System.Drawing.ColorTranslator.FromHtml(value);
            }
        }

        [XmlElement("ToplineText")]
        [Category("Design")]
        [Browsable(true)]
        [Description(@"The big top window bar text to display.")]
        public string TopText { get; set; }

        [XmlElement("SublineText")]
        [Category("Design")]
        [Browsable(true)]
        [Description(@"The smaller main tile window text to display.")]
        public string SublineText { get; set; }

        #endregion Appearance

        #region public methods

        /// <summary>
        /// Scans every group's items for the ID and returns null when none matches. The break
        /// leaves only the inner loop, so later groups are still searched; with duplicate IDs in
        /// different groups, the last group's match is returned. Any exception, for example from a
        /// null Items list, is swallowed and the item found so far is returned.
        /// </summary>
        public TileItemConfig GetItemByID(int id)
        {
            TileItemConfig item = null;
            try
            {
                foreach (TileGroupConfig gc in Groups)
                {
                    foreach (TileItemConfig tc in gc.Items)
                    {
                        if (tc.ID == id)
                        {
                            item = tc;
                            break;
                        }
                    }
                }
            }
            catch { }
            return item;
        }

        #endregion public methods

        #region Overrides
        /// <summary>
        /// The display text is the top text; it is null when TopText is unset.
        /// </summary>
        public override string ToString()
        {
            return this.TopText;
        }
        #endregion Overrides

    }

    /// <summary>
    /// Groups tiles under a caption; items keep the order of the ItemList element.
    /// </summary>
    [XmlType("TileGroup")]
    [XmlInclude(typeof(TileItemConfig))]
    public class TileGroupConfig
    {
        /// <summary>
        /// As with the root, the list is created up front so a group without an ItemList element
        /// loads as empty.
        /// </summary>
        public TileGroupConfig()
        {
            Items = new List<TileItemConfig>();
        }

        #region public Properties
        [XmlElement("GroupText")]
        [Category("Design")]
        [Browsable(true)]
        [Description(@"The tile group top text to display.")]
        public string GroupText { get; set; }

        [XmlArray("ItemList")]
        [XmlArrayItem("Item")]
        public List<TileItemConfig> Items;
        #endregion public Properties

        #region Overrides
        public override string ToString()
        {
            return this.GroupText;
        }
        #endregion Overrides
    }

    /// <summary>
    /// Describes one tile's content, output target and the look of its two pages; its ID is what
    /// GetItemByID matches.
    /// </summary>
    [XmlType("TileItem")]
    public class TileItemConfig
    {
        #region public Properties
        /// <summary>
        /// Nothing here enforces uniqueness, though GetItemByID relies on it.
        /// </summary>
        [XmlElement("ID")]
        [Category("General")]
        [Browsable(true)]
        [Description(@"Number to uniquely identify the item.")]
        public int ID { get; set; }        
       
        [XmlElement("AudioContent")]
        [Category("General")]
        [Browsable(true)]
        [Description(@"Reference to the content to be played (can be a StreamUrl, a FolderPath, a PlaylistFile or a remote ID). Use relative paths for folders and playlists whenever possible.")]
        public string AudioContent { get; set; }

        [XmlElement("OutputTo")]
        [Category("General")]
        [Browsable(true)]
        [Description(@"Name of Output Mixer to use (or REMOTE_SERVER).")]
        public string OutputTo { get; set; }

        /// <summary>
        /// Stored as the enum member name in the XML; a name not in TileItemType makes
        /// deserialization fail.
        /// </summary>
        [XmlElement("ItemType")]
        [Category("Design")]
        [Browsable(true)]
        [Description(@"Defines the size and behavior of the tile.")]
        public TileItemType ItemType { get; set; }

        [XmlIgnore]
        [Category("First Page")]
        [Browsable(true)]
        [Description(@"The background color of the tile.")]
        public System.Drawing.Color BackgroundColor { get; set; }

        /// <summary>
        /// Same HTML color round trip as the root's BackgroundColorHtml, with the same loss of
        /// alpha.
        /// </summary>
        [XmlElement("BackgroundColor")]
        [Browsable(false)]
        public string BackgroundColorHtml
        {
            get
            {
                return System.Drawing.ColorTranslator.ToHtml(this.BackgroundColor);
            }
            set
            {
                this.BackgroundColor = System.Drawing.ColorTranslator.FromHtml(value);
            }
        }

        [XmlElement("MainText")]
        [Category("First Page")]
        [Browsable(true)]
        [Description(@"The main title to display on the first page.")]
        public string MainTitle { get; set; }

        [XmlElement("SubTitle")]
        [Category("First Page")]
        [Browsable(true)]
        [Description(@"The subline text to display underneath the main title on the first page.")]
        public string SubTitle { get; set; }
    
        [XmlElement("IconImage")]
        [Category("First Page")]
        [Browsable(true)]
        [Description(@"The relative or absolute path to an 64x64 image to display on the main page in the upper left corner.")]
        [Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        public string IconImage { get; set; }

        [XmlElement("BackgroundImage")]
        [Category("First Page")]
        [Browsable(true)]
        [Description(@"The relative or absolute path to a background image to display on the main page (e.g. Medium=160x160, Wide=328x160, Large=328x328).")]
        [Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        public string BackgroundImage { get; set; }

        [XmlElement("SecondPageTitle")]
        [Category("Second Page")]
        [Browsable(true)]
        [Description(@"The title to display on the second page.")]
        public string SecondPageTitle { get; set; }

        [XmlElement("SecondPageImage")]
        [Category("Second Page")]
        [Browsable(true)]
        [Description(@"The relative or absolute path to an inner image to display on the second page (e.g. Medium=160x160, Wide=328x160, Large=328x328).")]
        [Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        public string SecondPageImage { get; set; }

        [XmlElement("SecondPageBackgroundImage")]
        [Category("Second Page")]
        [Browsable(true)]
        [Description(@"The relative or absolute path to a background image to display on the second page (e.g. Medium=160x160, Wide=328x160, Large=328x328).")]
        [Editor(typeof(ImageFileNameEditor), typeof(UITypeEditor))]
        public string SecondPageBackgroundImage { get; set; }

        #endregion public Properties

        #region public Methods
        /// <summary>
        /// Copies every property into a new instance; strings and Color are immutable, so the copy
        /// shares no changeable state with the original. The ID is copied too, so adding the clone
        /// unchanged gives two tiles with the same ID.
        /// </summary>
        public TileItemConfig Clone()
        {
            return new TileItemConfig()
            {
                ID = ID,
                AudioContent = AudioContent,
                OutputTo = OutputTo,
                ItemType = ItemType,
                BackgroundColor = BackgroundColor,
                MainTitle = MainTitle,
                SubTitle = SubTitle,
                IconImage = IconImage,
                BackgroundImage = BackgroundImage,
                SecondPageTitle = SecondPageTitle,
                SecondPageImage = SecondPageImage,
                SecondPageBackgroundImage = SecondPageBackgroundImage
            };
        }
        #endregion public Methods

        #region Overrides

        /// <summary>
        /// For ID 5 with title "News" this gives "ID=5: News".
        /// </summary>
        public override string ToString()
        {
            return $"ID={ID}: {MainTitle}";
        }

        #endregion Overrides
    }
}
