// Stand-in for DevExpress (DevExpress.XtraTab, DevExpress.XtraNavBar, DevExpress.XtraTreeList): tab pages on a
// TabControl, a navigation bar of group headers and link buttons, and a tree list on a TreeView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTab
{
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>A TabControl of XtraTabPages; ShowTabHeader False hides the headers.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private DefaultBoolean _showTabHeader = DefaultBoolean.Default;

        public XtraTabControl()
        {
            Font = AppearanceObject.DefaultFont;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            AppearancePage.Header.Changed += (s, e) => { if (AppearancePage.Header.HasFont) Font = AppearancePage.Header.Font; };
        }

        public new AppearanceObject Appearance { get; }

        public PageAppearance AppearancePage { get; } = new PageAppearance();

        public DefaultBoolean ShowTabHeader
        {
            get => _showTabHeader;
            set
            {
                _showTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    // Header hiding is imitated by shrinking the tabs to flat buttons one pixel
                    // high, so a thin header strip stays; in DevExpress, False removes the header
                    // area.
                    base.Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
                else
                {
                    base.Appearance = TabAppearance.Normal;
                    SizeMode = TabSizeMode.Normal;
                }
            }
        }

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set => SelectedTab = value;
        }

        /// <summary>
        /// Does nothing in this stub, while in DevExpress a control holds back its updates from
        /// BeginInit until EndInit; here every property takes effect when it is set.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class XtraTabPage : TabPage
    {
        public XtraTabPage()
        {
            Font = AppearanceObject.DefaultFont;
            Appearance.PageClient.Changed += (s, e) => Appearance.PageClient.ApplyTo(this);
        }

        public PageAppearance Appearance { get; } = new PageAppearance();
    }
}

namespace DevExpress.XtraNavBar
{
    public enum NavBarDragDrop { Default, None, AllowDrag, AllowDrop, AllowOuterDrop }

    public enum LinkSelectionModeType { None, OneInGroup, OneInControl }

    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }

    public class NavBarAppearances
    {
        public AppearanceObject Background { get; } = new AppearanceObject();
        public AppearanceObject Button { get; } = new AppearanceObject();
        public AppearanceObject ButtonDisabled { get; } = new AppearanceObject();
        public AppearanceObject ButtonHotTracked { get; } = new AppearanceObject();
        public AppearanceObject ButtonPressed { get; } = new AppearanceObject();
        public AppearanceObject GroupBackground { get; } = new AppearanceObject();
        public AppearanceObject GroupHeader { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderActive { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderPressed { get; } = new AppearanceObject();
        public AppearanceObject Hint { get; } = new AppearanceObject();
        public AppearanceObject Item { get; } = new AppearanceObject();
        public AppearanceObject ItemActive { get; } = new AppearanceObject();
        public AppearanceObject ItemDisabled { get; } = new AppearanceObject();
        public AppearanceObject ItemHotTracked { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject();
        public AppearanceObject LinkDropTarget { get; } = new AppearanceObject();
        public AppearanceObject NavigationPaneHeader { get; } = new AppearanceObject();
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
        public bool ShowExpandButton { get; set; } = true;
        public bool ShowOverflowPanel { get; set; } = true;
        public bool ShowSplitter { get; set; } = true;
    }

    /// <summary>An entry of the bar; each NavBarItemLink made for it is in Links.</summary>
    public class NavBarItem : Component
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool CanDrag { get; set; } = true;
        public bool Visible { get; set; } = true;
        public int SmallImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public List<NavBarItemLink> Links { get; } = new List<NavBarItemLink>();
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item)
        {
            Item = item;
            item.Links.Add(this);
        }

        public NavBarItem Item { get; }
        internal NavBarGroup Group { get; set; }
    }

    public class NavBarItemLinkCollection : List<NavBarItemLink>
    {
        private readonly NavBarGroup _group;

        internal NavBarItemLinkCollection(NavBarGroup group)
        {
            _group = group;
        }

        public new void AddRange(IEnumerable<NavBarItemLink> links)
        {
            foreach (NavBarItemLink link in links)
            {
                link.Group = _group;
                Add(link);
            }
            _group.NavBar?.LayoutBar();
        }
    }

    public class NavBarGroup : Component
    {
        public NavBarGroup()
        {
            ItemLinks = new NavBarItemLinkCollection(this);
        }

        public string Caption { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }
        public object Tag { get; set; }
        public bool Expanded { get; set; }
        public int SelectedLinkIndex { get; set; } = -1;
        public int SmallImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public NavBarItemLinkCollection ItemLinks { get; }
        internal NavBarControl NavBar { get; set; }
    }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group)
        {
            Group = group;
        }

        public NavBarGroup Group { get; }
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    /// <summary>
    /// Lists each group as a header button with its links as buttons below it. Choosing a header makes
    /// its group the ActiveGroup (ActiveGroupChanged); choosing a link makes it the SelectedLink
    /// (SelectedLinkChanged).
    /// </summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        private NavBarGroup _activeGroup;
        private NavBarItemLink _selectedLink;

        public NavBarControl()
        {
            Font = AppearanceObject.DefaultFont;
            AutoScroll = true;
        }

        public NavBarAppearances Appearance { get; } = new NavBarAppearances();
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public List<NavBarGroup> Groups { get; } = new List<NavBarGroup>();
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
        public string ContentButtonHint { get; set; }
        /// <summary>
        /// DragDropFlags, LinkSelectionMode and PaintStyleKind are only stored here and LayoutBar
        /// never reads them, so every bar looks and behaves the same; in DevExpress they choose
        /// drag behaviour, how links are selected and the view style.
        /// </summary>
        public NavBarDragDrop DragDropFlags { get; set; }
        public bool HideGroupCaptions { get; set; }
        public object LargeImages { get; set; }
        public object SmallImages { get; set; }
        public LinkSelectionModeType LinkSelectionMode { get; set; }
        public int NavigationPaneMaxVisibleGroups { get; set; } = -1;
        public NavBarViewKind PaintStyleKind { get; set; }
        public bool StoreDefaultPaintStyleName { get; set; }

        public event NavBarGroupEventHandler ActiveGroupChanged;

        public event NavBarSelectedLinkChangedEventHandler SelectedLinkChanged;

        public NavBarGroup ActiveGroup
        {
            get => _activeGroup;
            set
            {
                if (_activeGroup == value)
                    return;
                _activeGroup = value;
                LayoutBar();
                ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value));
            }
        }

        public NavBarItemLink SelectedLink
        {
            get => _selectedLink;
            set
            {
                if (_selectedLink == value)
                    return;
                _selectedLink = value;
                if (value?.Group != null)
                    value.Group.SelectedLinkIndex = value.Group.ItemLinks.IndexOf(value);
                LayoutBar();
                SelectedLinkChanged?.Invoke(this, new NavBarSelectedLinkChangedEventArgs(value?.Group, value));
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnCreateControl()
        {
            foreach (NavBarGroup group in Groups)
                group.NavBar = this;
            LayoutBar();
            base.OnCreateControl();
        }

        internal void LayoutBar()
        {
            SuspendLayout();
            try
            {
                foreach (Control old in Controls.Cast<Control>().ToList())
                {
                    Controls.Remove(old);
                    old.Dispose();
                }
                int y = 0;
                foreach (NavBarGroup group in Groups)
                {
                    group.NavBar = this;
                    if (!HideGroupCaptions)
                    {
                        NavBarGroup clicked = group;
                        Button header = new Button { Text = group.Caption, Location = new Point(0, y), Width = ClientSize.Width, Height = 32, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right, Name = "group" + group.Name, FlatStyle = FlatStyle.Flat };
                        if (Appearance.GroupHeader.HasFont)
                            header.Font = Appearance.GroupHeader.Font;
                        header.Image = ImageListHelper.GetImage(SmallImages, group.SmallImageIndex);
                        header.ImageAlign = ContentAlignment.MiddleLeft;
                        header.TextImageRelation = TextImageRelation.ImageBeforeText;
                        header.Click += (s, e) => ActiveGroup = clicked;
                        ToolTipHelper.SetToolTip(header, group.Hint);
                        Controls.Add(header);
                        y += header.Height;
                    }
                    // Every visible link of every group gets a button, whatever the group's
                    // Expanded value or the ActiveGroup; in DevExpress a collapsed group's links
                    // are hidden.
                    foreach (NavBarItemLink link in group.ItemLinks)
                    {
                        if (!link.Item.Visible)
                            continue;
                        NavBarItemLink chosen = link;
                        Button button = new Button { Text = link.Item.Caption, Location = new Point(0, y), Width = ClientSize.Width, Height = 32, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right, Name = "link" + link.Item.Name, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft };
                        if (Appearance.Item.HasFont)
                            button.Font = Appearance.Item.Font;
                        button.Image = ImageListHelper.GetImage(SmallImages, link.Item.SmallImageIndex);
                        button.ImageAlign = ContentAlignment.MiddleLeft;
                        button.TextImageRelation = TextImageRelation.ImageBeforeText;
                        button.FlatAppearance.BorderSize = link == _selectedLink ? 2 : 0;
                        button.Click += (s, e) => SelectedLink = chosen;
                        Controls.Add(button);
                        y += button.Height;
                    }
                }
            }
            finally
            {
                ResumeLayout(true);
            }
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavBarSelectedLinkChangedEventArgs : EventArgs
    {
        public NavBarSelectedLinkChangedEventArgs(DevExpress.XtraNavBar.NavBarGroup group, DevExpress.XtraNavBar.NavBarItemLink link)
        {
            Group = group;
            Link = link;
        }

        public DevExpress.XtraNavBar.NavBarGroup Group { get; }
        public DevExpress.XtraNavBar.NavBarItemLink Link { get; }
    }

    public delegate void NavBarSelectedLinkChangedEventHandler(object sender, NavBarSelectedLinkChangedEventArgs e);
}

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a tree list: a TreeNode whose state image is its image.</summary>
    public class TreeListNode : TreeNode
    {
        private int _stateImageIndex = -1;

        public TreeListNode ParentNode => Parent as TreeListNode;

        public new int StateImageIndex
        {
            get => _stateImageIndex;
            set
            {
                _stateImageIndex = value;
                ImageIndex = value;
                SelectedImageIndex = value;
            }
        }

        /// <summary>Selecting a node focuses it in its tree list.</summary>
        public bool Selected
        {
            get => TreeView is TreeList tree && tree.FocusedNode == this;
            set
            {
                // Setting false does nothing in this stub, and true moves the focus, since this
                // control keeps one selected node; in DevExpress, false takes the node out of the
                // selection.
                if (value && TreeView is TreeList tree)
                    tree.FocusedNode = this;
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
    }

    public class TreeListColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public UnboundColumnType UnboundType { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
    }
}

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ResizeNodes { get; set; } = true;
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool AllowChangeBandParent { get; set; }
        public bool AllowChangeColumnParent { get; set; }
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool CustomizationFormSearchBoxVisible { get; set; }
        public bool ShowBandsInCustomizationForm { get; set; } = true;
    }

    public class TreeListOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class TreeListOptionsLayout
    {
        public string LayoutVersion { get; set; }
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool SelectNodesOnRightClick { get; set; }
    }

    public class TreeListOptionsView
    {
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            OldNode = oldNode;
            Node = node;
        }

        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>A tree of nodes on a TreeView; the focused node is the selected one.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private TreeListNode _focusedNode;
        private object _stateImageList;
        private bool _settingFocus;

        public TreeList()
        {
            Font = AppearanceObject.DefaultFont;
            HideSelection = false;
            AfterSelect += (s, e) =>
            {
                if (!_settingFocus)
                    FocusedNode = e.Node as TreeListNode;
            };
        }

        public string Caption { get; set; }
        /// <summary>
        /// Columns and the Options objects below are only stored, and the TreeView shows one text
        /// per node with no column headers; a DevExpress TreeList draws a cell for each column and
        /// follows these options.
        /// </summary>
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        /// <summary>The images of the nodes' StateImageIndex (an ImageCollection).</summary>
        public new object StateImageList
        {
            get => _stateImageList;
            set
            {
                _stateImageList = value;
                if (value is ImageCollection collection)
                {
                    collection.Changed += (s, e) => FillImageList(collection);
                    FillImageList(collection);
                }
            }
        }

        private void FillImageList(ImageCollection collection)
        {
            ImageList list = new ImageList { ImageSize = collection.ImageSize, ColorDepth = ColorDepth.Depth32Bit };
            foreach (Image image in collection.Images)
                list.Images.Add(image);
            ImageList = list;
        }

        public TreeListNode FocusedNode
        {
            get => _focusedNode;
            set
            {
                TreeListNode old = _focusedNode;
                _settingFocus = true;
                try
                {
                    SelectedNode = value;
                }
                finally
                {
                    _settingFocus = false;
                }
                if (old == value)
                    return;
                _focusedNode = value;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        public int AllNodesCount => Count(Nodes);

        private static int Count(TreeNodeCollection nodes)
        {
            int count = 0;
            foreach (TreeNode node in nodes)
                count += 1 + Count(node.Nodes);
            return count;
        }

        /// <summary>Adds a node showing the first value, under the parent (or at the root), holding the tag.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            // Only the first value of an array becomes the node's text, and the rest are dropped;
            // DevExpress fills the node's cells column by column from the array.
            object first = nodeData is object[] values ? (values.Length > 0 ? values[0] : null) : nodeData;
            TreeListNode node = new TreeListNode { Text = first?.ToString() ?? string.Empty, Tag = tag };
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            return node;
        }

        /// <summary>Removes the node; the focus moves to its neighbour or parent.</summary>
        public void DeleteNode(TreeListNode node)
        {
            if (node == null)
                return;
            TreeListNode next = (node.NextNode ?? node.PrevNode ?? node.Parent) as TreeListNode;
            bool hadFocus = IsWithin(_focusedNode, node);
            node.Remove();
            if (hadFocus)
                FocusedNode = next;
        }

        private static bool IsWithin(TreeNode node, TreeNode ancestor)
        {
            for (TreeNode n = node; n != null; n = n.Parent)
            {
                if (n == ancestor)
                    return true;
            }
            return false;
        }

        public void ClearNodes()
        {
            Nodes.Clear();
            FocusedNode = null;
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        /// <summary>
        /// Empty, so the tree is not held back during initialization as a DevExpress TreeList is;
        /// BeginUnboundLoad gives the only update suspension here.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
