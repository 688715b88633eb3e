/*
 * A dialog for editing a tile layout held as a three-level tree: one TileConfig root, its
 * TileGroupConfig groups, and each group's TileItemConfig items. The constructor loads that model
 * into an unbound tree, and focusing a node shows its object in the property grid. When the node
 * is an item, the tile control also shows a live preview, rebuilt whenever a grid value changes.
 * Buttons add groups and items or remove the focused one, changing the model and the tree
 * together. Changes are made directly on the objects passed in, and the focused item can be
 * exported to the clipboard as reshaped XML.
 */
namespace VelriFen
{
    using SI;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Events;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class TileDesigner : XtraForm
    {
        /// <summary>
        /// The focused item, or null when the focused node is the root or a group. The preview, the
        /// export button's visibility and the export itself all depend on this being non-null.
        /// </summary>
        private TileItemConfig _itemConfig;
        private IContainer components = null;
        private SimpleButton btnCancel;
        private ImageCollection imageCollection1;
        private SimpleButton iconButtonDesignerLoad;
        private PropertyDescriptionControl propertyDescriptionControl1;
        private PropertyGridControl propertyGridControl1;
        private TileControl tileControl1;
        private TileGroup tileGroup1;
        private TileItem tileItem1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private TreeList treeList1;
        private LabelControl xtraTabPage_TubeDesign;
        private LabelControl xtraTabPage_RefreshTime;
        private TreeListColumn treeListColumn1;
        private SimpleButton iconButtonPlaylistEditorSave;
        private SimpleButton iconButtonAddRow;
        private SimpleButton iconButtonMoveRight;

        /// <summary>
        /// InitializeComponent must run first because LoadConfig fills treeList1, which is created
        /// there. The itemConfig argument only chooses which item node starts focused.
        /// </summary>
        public TileDesigner(TileConfig config, TileItemConfig itemConfig)
        {
            this.InitializeComponent();
            this.LoadConfig(config, itemConfig);
        }

        /// <summary>
        /// Node tags hold the model objects themselves, so later handlers recover the config by
        /// casting FocusedNode.Tag. StateImageIndex 0, 1 and 2 mark root, group and item and index
        /// into imageCollection1, the tree's StateImageList. With a null config the tree keeps
        /// whatever it had. If selectedItem matches no item by reference, no node is focused.
        /// </summary>
        private void LoadConfig(TileConfig tileConfig, TileItemConfig selectedItem)
        {
            if (tileConfig == null)
            {
                return;
            }
            TreeListNode focusedNode = null;
            this.treeList1.BeginUnboundLoad();
            try
            {
                this.treeList1.ClearNodes();
                TreeListNode parentNode = this.treeList1.AppendNode(new object[] { tileConfig.ToString() }, null, tileConfig);
                parentNode.StateImageIndex = 0;
                foreach (TileGroupConfig group in tileConfig.Groups)
                {
                    TreeListNode groupNode = this.treeList1.AppendNode(new object[] { group.ToString() }, parentNode, group);
                    groupNode.StateImageIndex = 1;
                    foreach (TileItemConfig item in group.Items)
                    {
                        TreeListNode itemNode = this.treeList1.AppendNode(new object[] { item.ToString() }, groupNode, item);
                        itemNode.StateImageIndex = 2;
                        if (item == selectedItem)
                        {
                            focusedNode = itemNode;
                        }
                    }
                }
                this.treeList1.ExpandAll();
            }
            catch
            {
            }
            // Focus is applied only after the unbound load ends, so the focus change, and with it
            // the property grid and preview update, happens on the finished tree.
            this.treeList1.EndUnboundLoad();
            if (focusedNode != null)
            {
                this.treeList1.FocusedNode = focusedNode;
                focusedNode.Selected = true;
            }
        }

        /// <summary>
        /// Add-group is enabled for root and group nodes. Add-item and remove are enabled for group
        /// and item nodes. The preview group's caption comes from the group itself, or from an
        /// item's parent group.
        /// </summary>
        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            object tag = e.Node.Tag;
            if (tag is TileItemConfig)
            {
                this.iconButtonPlaylistEditorSave.Enabled = false;
                this.iconButtonAddRow.Enabled = true;
                this.iconButtonMoveRight.Enabled = true;
                this.tileControl1.Groups[0].Text = ((TileGroupConfig) e.Node.ParentNode.Tag).GroupText;
            }
            else if (tag is TileGroupConfig)
            {
                this.iconButtonPlaylistEditorSave.Enabled = true;
                this.iconButtonAddRow.Enabled = true;
                this.iconButtonMoveRight.Enabled = true;
                this.tileControl1.Groups[0].Text = ((TileGroupConfig) tag).GroupText;
            }
            else if (tag is TileConfig)
            {
                this.iconButtonPlaylistEditorSave.Enabled = true;
                this.iconButtonAddRow.Enabled = false;
                this.iconButtonMoveRight.Enabled = false;
                this.tileControl1.Groups[0].Text = string.Empty;
            }
            else
            {
                this.iconButtonPlaylistEditorSave.Enabled = false;
                this.iconButtonAddRow.Enabled = false;
                this.iconButtonMoveRight.Enabled = false;
                this.tileControl1.Groups[0].Text = string.Empty;
            }
            // The property grid always shows the focused tag, whatever its type. Only an item
            // makes the export button and preview visible.
            this._itemConfig = tag as TileItemConfig;
            this.propertyGridControl1.SelectedObject = tag;
            this.propertyGridControl1.RetrieveFields();
            this.iconButtonDesignerLoad.Visible = this._itemConfig != null;
            this.tileControl1.Visible = this._itemConfig != null;
            this.OnUpdateTilePreview();
        }

        private void OnPropertyValueChanged(object sender, CellValueChangedEventArgs e)
        {
            this.OnUpdateTilePreview();
        }

        /// <summary>
        /// The preview is rebuilt from scratch rather than updated. Every existing tile in the
        /// single preview group is emptied and disposed, the group is cleared, and
        /// TileHelper.CreateTileItem is called with the current item. Animation stays suspended
        /// until the rebuild is done.
        /// </summary>
        private void OnUpdateTilePreview()
        {
            if (this._itemConfig == null)
            {
                return;
            }
            this.tileControl1.SuspendAnimation();
            try
            {
                foreach (TileItem item in this.tileControl1.Groups[0].Items)
                {
                    item.Elements.Clear();
                    item.Frames.Clear();
                    item.Dispose();
                }
                this.tileControl1.Groups[0].Items.Clear();
                TileHelper.CreateTileItem(this.tileControl1, this.tileControl1.Groups[0], this._itemConfig);
            }
            catch
            {
            }
            // Runs even when the rebuild throws, so animation is never left suspended.
            this.tileControl1.ResumeAnimation();
        }

        /// <summary>
        /// Runs for each row editor the grid requests, but only swaps editors while an item is
        /// selected. The row is matched by its caption, so a row gets the button editor (which
        /// opens OnClickEdit) or the combo box only if its caption equals the looked-up string.
        /// </summary>
        private void OnPropertyCellRowOpen(object sender, GetCustomRowCellEditEventArgs e)
        {
            if (((e.Row != null) && (e.Row.Properties != null)) && (this.propertyGridControl1.SelectedObject is TileItemConfig))
            {
                if (e.Row.Properties.Caption == StringTable.Get(56018))
                {
                    e.RepositoryItem = this.repositoryItemButtonEdit1;
                }
                else if (e.Row.Properties.Caption == StringTable.Get(56046))
                {
                    e.RepositoryItem = this.repositoryItemComboBox1;
                    this.repositoryItemComboBox1.Items.BeginUpdate();
                    try
                    {
                        // The list is rebuilt every time the row's editor opens, so it reflects
                        // the current keys of the main window's _MixerList. The remote entry is always
                        // added last.
                        this.repositoryItemComboBox1.Items.Clear();
                        this.repositoryItemComboBox1.Items.AddRange(ld.AppCore.MainWindow._MixerList.Keys);
                        this.repositoryItemComboBox1.Items.Add(StringTable.Get(56066));
                    }
                    catch
                    {
                    }
                    this.repositoryItemComboBox1.Items.EndUpdate();
                }
            }
        }

        /// <summary>
        /// The editor is seeded with the item's content and whether OutputTo currently equals the
        /// remote entry. After OK, a remote result sets OutputTo to the remote entry. A non-remote
        /// result resets OutputTo to another fixed value only if the item was remote before.
        /// Otherwise OutputTo is left as it was. RetrieveFields then refreshes the grid with the
        /// new values.
        /// </summary>
        private void OnClickEdit(object sender, ButtonPressedEventArgs e)
        {
            TileItemConfig selectedObject = this.propertyGridControl1.SelectedObject as TileItemConfig;
            if (selectedObject != null)
            {
                bool isRemote = selectedObject.OutputTo == StringTable.Get(56066);
                using (AudioContentEditor editor = new AudioContentEditor(selectedObject.AudioContent, isRemote))
                {
                    if (editor.ShowDialog(this) == DialogResult.OK)
                    {
                        selectedObject.AudioContent = editor.AudioContent;
                        if (editor.AudioContentIsRemote)
                        {
                            selectedObject.OutputTo = StringTable.Get(56066);
                        }
                        else if (isRemote)
                        {
                            selectedObject.OutputTo = StringTable.Get(56096);
                        }
                        this.propertyGridControl1.RetrieveFields();
                    }
                }
            }
        }

        private void OnExportToClipBoard(object sender, EventArgs e)
        {
            if (this._itemConfig != null)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(TileItemConfig));
                    using (StringWriter writer = new StringWriter())
                    {
                        serializer.Serialize(writer, this._itemConfig);
                        string[] lines = writer.ToString().Split(new string[] { writer.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                        lines[1] = StringTable.Get(56126);
                        lines[lines.Length - 1] = StringTable.Get(56158);
                        for (int i = 2; i < (lines.Length - 1); i++)
                        {
                            lines[i] = StringTable.Get(56192) + lines[i];
                        }
                        Clipboard.SetText(string.Join(writer.NewLine, lines, 1, lines.Length - 1));
                        XtraMessageBox.Show(this, StringTable.Get(56212), StringTable.Get(56332), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Works from the root or from a group, where the group's parent is used. For any other
        /// node, config stays null and nothing is added. The new group goes both into the model
        /// list and under the root node, and is then focused, which refreshes the grid.
        /// </summary>
        private void OnAddGroup(object sender, EventArgs e)
        {
            object tag = this.treeList1.FocusedNode.Tag;
            TileConfig config = null;
            TreeListNode parentNode = null;
            if (tag is TileConfig)
            {
                config = (TileConfig) tag;
                parentNode = this.treeList1.FocusedNode;
            }
            else if (tag is TileGroupConfig)
            {
                config = this.treeList1.FocusedNode.ParentNode.Tag as TileConfig;
                parentNode = this.treeList1.FocusedNode.ParentNode;
            }
            if (config != null)
            {
                TileGroupConfig group = new TileGroupConfig {
                    GroupText = StringTable.Get(56362)
                };
                config.Groups.Add(group);
                TreeListNode node = this.treeList1.AppendNode(new object[] { group.ToString() }, parentNode, group);
                node.StateImageIndex = 1;
                this.treeList1.FocusedNode = node;
                node.Selected = true;
            }
        }

        /// <summary>
        /// Works from a group or from an item, which uses its parent group. New items always start
        /// with the WideAnimated type.
        /// </summary>
        private void OnAddItem(object sender, EventArgs e)
        {
            object tag = this.treeList1.FocusedNode.Tag;
            TreeListNode parentNode = null;
            TileGroupConfig config = null;
            if (tag is TileGroupConfig)
            {
                config = (TileGroupConfig) tag;
                parentNode = this.treeList1.FocusedNode;
            }
            else if (tag is TileItemConfig)
            {
                config = this.treeList1.FocusedNode.ParentNode.Tag as TileGroupConfig;
                parentNode = this.treeList1.FocusedNode.ParentNode;
            }
            if ((config != null) && (parentNode != null))
            {
                // The ID is the tree's total node count at that moment. For example, a root, one
                // group and two items give 4, so the new item gets ID 4.
                TileItemConfig item = new TileItemConfig {
                    ItemType = TileItemType.WideAnimated,
                    ID = this.treeList1.AllNodesCount,
                    MainTitle = StringTable.Get(56384),
                    SubTitle = StringTable.Get(56408),
                    SecondPageTitle = StringTable.Get(56460)
                };
                config.Items.Add(item);
                TreeListNode node = this.treeList1.AppendNode(new object[] { item.ToString() }, parentNode, item);
                node.StateImageIndex = 2;
                this.treeList1.FocusedNode = node;
                node.Selected = true;
            }
        }

        /// <summary>
        /// The tree node is deleted only when the model's Remove returns true, so tree and model
        /// stay in step. The root has no branch here and cannot be removed.
        /// </summary>
        private void OnRemoveItem(object sender, EventArgs e)
        {
            object tag = this.treeList1.FocusedNode.Tag;
            if (tag is TileGroupConfig)
            {
                TileConfig config = this.treeList1.FocusedNode.ParentNode.Tag as TileConfig;
                if ((config != null) && config.Groups.Remove((TileGroupConfig)tag))
                {
                    this.treeList1.DeleteNode(this.treeList1.FocusedNode);
                }
            }
            else if (tag is TileItemConfig)
            {
                TileGroupConfig group = this.treeList1.FocusedNode.ParentNode.Tag as TileGroupConfig;
                if ((group != null) && group.Items.Remove((TileItemConfig)tag))
                {
                    this.treeList1.DeleteNode(this.treeList1.FocusedNode);
                }
            }
        }

        /// <summary>
        /// components holds container-owned parts such as imageCollection1 and is disposed only on
        /// an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the events the rest of the class relies on.
        /// FocusedNodeChanged, CellValueChanged and CustomRecordCellEdit go to their handlers. The
        /// button editor goes to OnClickEdit. The four icon buttons go to OnExportToClipBoard,
        /// OnAddGroup, OnAddItem and OnRemoveItem. btnCancel is the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TileDesigner));
            TileItemElement element = new TileItemElement();
            SuperToolTip toolTipController1 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            SuperToolTip toolTipController2 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
            ToolTipItem toolTipItem2 = new ToolTipItem();
            SuperToolTip toolTipController3 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
            ToolTipItem toolTipItem3 = new ToolTipItem();
            SuperToolTip toolTipController4 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem4 = new ToolTipTitleItem();
            ToolTipItem toolTipItem4 = new ToolTipItem();
            this.btnCancel = new SimpleButton();
            this.imageCollection1 = new ImageCollection(this.components);
            this.tileControl1 = new TileControl();
            this.tileGroup1 = new TileGroup();
            this.tileItem1 = new TileItem();
            this.propertyDescriptionControl1 = new PropertyDescriptionControl();
            this.propertyGridControl1 = new PropertyGridControl();
            this.repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            this.repositoryItemComboBox1 = new RepositoryItemComboBox();
            this.iconButtonDesignerLoad = new SimpleButton();
            this.treeList1 = new TreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.xtraTabPage_TubeDesign = new LabelControl();
            this.xtraTabPage_RefreshTime = new LabelControl();
            this.iconButtonPlaylistEditorSave = new SimpleButton();
            this.iconButtonAddRow = new SimpleButton();
            this.iconButtonMoveRight = new SimpleButton();
            ((ISupportInitialize)this.imageCollection1).BeginInit();
            ((ISupportInitialize)this.propertyGridControl1).BeginInit();
            ((ISupportInitialize)this.repositoryItemButtonEdit1).BeginInit();
            ((ISupportInitialize)this.repositoryItemComboBox1).BeginInit();
            ((ISupportInitialize)this.treeList1).BeginInit();
            base.SuspendLayout();
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Appearance.Font = new Font(StringTable.Get(44756), 12f);
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(865, 504);
            this.btnCancel.Margin = new Padding(4, 5, 4, 5);
            this.btnCancel.Name = StringTable.Get(4804);
            this.btnCancel.Size = new Size(112, 37);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = StringTable.Get(44808);
            this.imageCollection1.ImageStream = (ImageCollectionStreamer)resources.GetObject(StringTable.Get(56488));
            this.imageCollection1.Images.SetKeyName(0, StringTable.Get(56556));
            this.imageCollection1.Images.SetKeyName(1, StringTable.Get(56576));
            this.imageCollection1.Images.SetKeyName(2, StringTable.Get(56604));
            this.imageCollection1.Images.SetKeyName(3, StringTable.Get(56624));
            this.imageCollection1.Images.SetKeyName(4, StringTable.Get(56658));
            this.tileControl1.AllowDrag = false;
            this.tileControl1.AllowDragTilesBetweenGroups = false;
            this.tileControl1.AllowHtmlText = DefaultBoolean.True;
            this.tileControl1.AllowItemHover = true;
            this.tileControl1.AllowSelectedItem = true;
            this.tileControl1.AppearanceGroupText.Font = new Font(StringTable.Get(56678), 23f);
            this.tileControl1.AppearanceGroupText.Options.UseFont = true;
            this.tileControl1.AppearanceItem.Normal.Font = new Font(StringTable.Get(44756), 15f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tileControl1.AppearanceItem.Normal.Options.UseFont = true;
            this.tileControl1.AppearanceText.Font = new Font(StringTable.Get(44756), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tileControl1.AppearanceText.Options.UseFont = true;
            this.tileControl1.DragSize = new Size(0, 0);
            this.tileControl1.Groups.Add(this.tileGroup1);
            this.tileControl1.ItemSize = 160;
            this.tileControl1.Location = new Point(598, 12);
            this.tileControl1.MaxId = 15;
            this.tileControl1.Name = StringTable.Get(56710);
            this.tileControl1.Padding = new Padding(0);
            this.tileControl1.ShowGroupText = true;
            this.tileControl1.Size = new Size(0x17d, 0x1ad);
            this.tileControl1.TabIndex = 2;
            this.tileGroup1.Items.Add(this.tileItem1);
            this.tileGroup1.Name = StringTable.Get(56750);
            this.tileGroup1.Text = StringTable.Get(56772);
            element.Text = StringTable.Get(56796);
            this.tileItem1.Elements.Add(element);
            this.tileItem1.Id = 1;
            this.tileItem1.ItemSize = TileItemSize.Large;
            this.tileItem1.Name = StringTable.Get(56796);
            this.propertyDescriptionControl1.Appearance.Caption.Font = new Font(StringTable.Get(44756), 9f, FontStyle.Bold);
            this.propertyDescriptionControl1.Appearance.Caption.Options.UseFont = true;
            this.propertyDescriptionControl1.Appearance.Description.Font = new Font(StringTable.Get(44756), 9f);
            this.propertyDescriptionControl1.Appearance.Description.Options.UseFont = true;
            this.propertyDescriptionControl1.Location = new Point(242, 378);
            this.propertyDescriptionControl1.Name = StringTable.Get(56818);
            this.propertyDescriptionControl1.PropertyGrid = this.propertyGridControl1;
            this.propertyDescriptionControl1.Size = new Size(350, 0x6b);
            this.propertyDescriptionControl1.TabIndex = 6;
            this.propertyDescriptionControl1.TabStop = false;
            this.propertyGridControl1.Font = new Font(StringTable.Get(44756), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.propertyGridControl1.Location = new Point(242, 12);
            this.propertyGridControl1.Name = StringTable.Get(56874);
            this.propertyGridControl1.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.propertyGridControl1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemButtonEdit1, this.repositoryItemComboBox1 });
            this.propertyGridControl1.Size = new Size(350, 360);
            this.propertyGridControl1.TabIndex = 5;
            this.propertyGridControl1.CustomRecordCellEdit += new GetCustomRowCellEditEventHandler(this.OnPropertyCellRowOpen);
            this.propertyGridControl1.CellValueChanged += new CellValueChangedEventHandler(this.OnPropertyValueChanged);
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.repositoryItemButtonEdit1.Name = StringTable.Get(56916);
            this.repositoryItemButtonEdit1.ButtonClick += new ButtonPressedEventHandler(this.OnClickEdit);
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemComboBox1.Name = StringTable.Get(56992);
            this.repositoryItemComboBox1.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.iconButtonDesignerLoad.Appearance.Font = new Font(StringTable.Get(44756), 12f);
            this.iconButtonDesignerLoad.Appearance.Options.UseFont = true;
            this.iconButtonDesignerLoad.ImageIndex = 3;
            this.iconButtonDesignerLoad.ImageList = this.imageCollection1;
            this.iconButtonDesignerLoad.Location = new Point(598, 449);
            this.iconButtonDesignerLoad.Margin = new Padding(4, 5, 4, 5);
            this.iconButtonDesignerLoad.Name = StringTable.Get(57052);
            this.iconButtonDesignerLoad.Size = new Size(189, 36);
            toolTipTitleItem1.Text = StringTable.Get(57106);
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = StringTable.Get(57150);
            toolTipController1.Items.Add(toolTipTitleItem1);
            toolTipController1.Items.Add(toolTipItem1);
            this.iconButtonDesignerLoad.SuperTip = toolTipController1;
            this.iconButtonDesignerLoad.TabIndex = 4;
            this.iconButtonDesignerLoad.Text = StringTable.Get(57350);
            this.iconButtonDesignerLoad.Click += new EventHandler(this.OnExportToClipBoard);
            this.treeList1.Caption = StringTable.Get(57400);
            this.treeList1.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1 });
            this.treeList1.Cursor = Cursors.Default;
            this.treeList1.Font = new Font(StringTable.Get(44756), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.treeList1.Location = new Point(12, 12);
            this.treeList1.Name = StringTable.Get(57412);
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsBehavior.ResizeNodes = false;
            this.treeList1.OptionsCustomization.AllowBandMoving = false;
            this.treeList1.OptionsCustomization.AllowBandResizing = false;
            this.treeList1.OptionsCustomization.AllowChangeBandParent = true;
            this.treeList1.OptionsCustomization.AllowChangeColumnParent = true;
            this.treeList1.OptionsCustomization.AllowColumnMoving = false;
            this.treeList1.OptionsCustomization.AllowColumnResizing = false;
            this.treeList1.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeList1.OptionsCustomization.CustomizationFormSearchBoxVisible = true;
            this.treeList1.OptionsCustomization.ShowBandsInCustomizationForm = false;
            this.treeList1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.treeList1.OptionsFilter.AllowFilterEditor = false;
            this.treeList1.OptionsFilter.AllowMRUFilterList = false;
            this.treeList1.OptionsLayout.LayoutVersion = StringTable.Get(12218);
            this.treeList1.OptionsMenu.EnableColumnMenu = false;
            this.treeList1.OptionsMenu.EnableFooterMenu = false;
            this.treeList1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsSelection.SelectNodesOnRightClick = true;
            this.treeList1.OptionsView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.Size = new Size(0xdf, 0x1d9);
            this.treeList1.StateImageList = this.imageCollection1;
            this.treeList1.TabIndex = 0;
            this.treeList1.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.treeListColumn1.Caption = StringTable.Get(33242);
            this.treeListColumn1.FieldName = StringTable.Get(33242);
            this.treeListColumn1.MinWidth = 0x22;
            this.treeListColumn1.Name = StringTable.Get(57440);
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.AllowSize = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInExpressionEditor = false;
            this.treeListColumn1.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 0x5d;
            this.xtraTabPage_TubeDesign.Appearance.Font = new Font(StringTable.Get(44756), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xtraTabPage_TubeDesign.Location = new Point(242, 0x1f5);
            this.xtraTabPage_TubeDesign.Name = StringTable.Get(48996);
            this.xtraTabPage_TubeDesign.Size = new Size(0x36, 0x11);
            this.xtraTabPage_TubeDesign.TabIndex = 10;
            this.xtraTabPage_TubeDesign.Text = StringTable.Get(57480);
            this.xtraTabPage_RefreshTime.Appearance.Font = new Font(StringTable.Get(44756), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.xtraTabPage_RefreshTime.Appearance.TextOptions.Trimming = Trimming.EllipsisPath;
            this.xtraTabPage_RefreshTime.AutoSizeMode = LabelAutoSizeMode.None;
            this.xtraTabPage_RefreshTime.Location = new Point(0xf2, 0x20c);
            this.xtraTabPage_RefreshTime.Name = StringTable.Get(57502);
            this.xtraTabPage_RefreshTime.Size = new Size(0x23c, 0x11);
            this.xtraTabPage_RefreshTime.TabIndex = 11;
            this.iconButtonPlaylistEditorSave.Appearance.Font = new Font(StringTable.Get(44756), 12f);
            this.iconButtonPlaylistEditorSave.Appearance.Options.UseFont = true;
            this.iconButtonPlaylistEditorSave.ButtonStyle = BorderStyles.UltraFlat;
            this.iconButtonPlaylistEditorSave.Image = (Image)resources.GetObject(StringTable.Get(57546));
            this.iconButtonPlaylistEditorSave.Location = new Point(13, 0x1ed);
            this.iconButtonPlaylistEditorSave.Margin = new Padding(4, 5, 4, 5);
            this.iconButtonPlaylistEditorSave.Name = StringTable.Get(57602);
            this.iconButtonPlaylistEditorSave.Size = new Size(0x24, 0x24);
            toolTipTitleItem2.Text = StringTable.Get(57646);
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = StringTable.Get(57668);
            toolTipController2.Items.Add(toolTipTitleItem2);
            toolTipController2.Items.Add(toolTipItem2);
            this.iconButtonPlaylistEditorSave.SuperTip = toolTipController2;
            this.iconButtonPlaylistEditorSave.TabIndex = 12;
            this.iconButtonPlaylistEditorSave.Click += new EventHandler(this.OnAddGroup);
            this.iconButtonAddRow.Appearance.Font = new Font(StringTable.Get(44756), 12f);
            this.iconButtonAddRow.Appearance.Options.UseFont = true;
            this.iconButtonAddRow.ButtonStyle = BorderStyles.UltraFlat;
            this.iconButtonAddRow.Image = (Image)resources.GetObject(StringTable.Get(57740));
            this.iconButtonAddRow.Location = new Point(0x41, 0x1ed);
            this.iconButtonAddRow.Margin = new Padding(4, 5, 4, 5);
            this.iconButtonAddRow.Name = StringTable.Get(57794);
            this.iconButtonAddRow.Size = new Size(0x24, 0x24);
            toolTipTitleItem3.Text = StringTable.Get(57836);
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = StringTable.Get(57856);
            toolTipController3.Items.Add(toolTipTitleItem3);
            toolTipController3.Items.Add(toolTipItem3);
            this.iconButtonAddRow.SuperTip = toolTipController3;
            this.iconButtonAddRow.TabIndex = 12;
            this.iconButtonAddRow.Click += new EventHandler(this.OnAddItem);
            this.iconButtonMoveRight.Appearance.Font = new Font(StringTable.Get(44756), 12f);
            this.iconButtonMoveRight.Appearance.Options.UseFont = true;
            this.iconButtonMoveRight.ButtonStyle = BorderStyles.UltraFlat;
            this.iconButtonMoveRight.Image = (Image)resources.GetObject(StringTable.Get(57944));
            this.iconButtonMoveRight.Location = new Point(117, 0x1ed);
            this.iconButtonMoveRight.Margin = new Padding(4, 5, 4, 5);
            this.iconButtonMoveRight.Name = StringTable.Get(57996);
            this.iconButtonMoveRight.Size = new Size(0x24, 0x24);
            toolTipTitleItem4.Text = StringTable.Get(58036);
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = StringTable.Get(58052);
            toolTipController4.Items.Add(toolTipTitleItem4);
            toolTipController4.Items.Add(toolTipItem4);
            this.iconButtonMoveRight.SuperTip = toolTipController4;
            this.iconButtonMoveRight.TabIndex = 12;
            this.iconButtonMoveRight.Click += new EventHandler(this.OnRemoveItem);
            base.Appearance.Options.UseFont = true;
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(990, 0x22b);
            base.Controls.Add(this.iconButtonMoveRight);
            base.Controls.Add(this.iconButtonAddRow);
            base.Controls.Add(this.iconButtonPlaylistEditorSave);
            base.Controls.Add(this.iconButtonDesignerLoad);
            base.Controls.Add(this.propertyDescriptionControl1);
            base.Controls.Add(this.tileControl1);
            base.Controls.Add(this.propertyGridControl1);
            base.Controls.Add(this.xtraTabPage_RefreshTime);
            base.Controls.Add(this.xtraTabPage_TubeDesign);
            base.Controls.Add(this.treeList1);
            base.Controls.Add(this.btnCancel);
            this.Font = new Font(StringTable.Get(44756), 12f);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject(StringTable.Get(53904));
            base.LookAndFeel.SkinName = StringTable.Get(58126);
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringTable.Get(58146);
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringTable.Get(58174);
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.Load += new EventHandler(this.OnLoad);
            ((ISupportInitialize)this.imageCollection1).EndInit();
            ((ISupportInitialize)this.propertyGridControl1).EndInit();
            ((ISupportInitialize)this.repositoryItemButtonEdit1).EndInit();
            ((ISupportInitialize)this.repositoryItemComboBox1).EndInit();
            ((ISupportInitialize)this.treeList1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Wired to FormClosing in InitializeComponent. It has no body, so closing the dialog does
        /// not undo edits already made to the model objects.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Wired to Load in InitializeComponent. It has no body, so the tree is filled only by the
        /// constructor's LoadConfig call.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
        }
    }
}
