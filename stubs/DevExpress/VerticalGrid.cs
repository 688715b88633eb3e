// Stand-in for DevExpress (DevExpress.XtraVerticalGrid): a property grid on the WinForms PropertyGrid that shows
// SelectedObject's browsable properties, raises CellValueChanged after an edit and lets CustomRecordCellEdit
// hand a button or combo repository item to a row, and a control that describes the focused row.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public RowProperties(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public string FieldName { get; }
        public string Caption { get; }
    }

    /// <summary>A row of the grid: one property of the selected object.</summary>
    public class BaseRow
    {
        public BaseRow(RowProperties properties)
        {
            Properties = properties;
        }

        public RowProperties Properties { get; }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, object value)
        {
            Row = row;
            Value = value;
        }

        public BaseRow Row { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class GetCustomRowCellEditEventArgs : EventArgs
    {
        public GetCustomRowCellEditEventArgs(BaseRow row)
        {
            Row = row;
        }

        public BaseRow Row { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    public enum PropertySort { NoSort, Alphabetical, Categorized }

    public class PGridOptionsBehavior
    {
        private readonly PropertyGridControl _owner;
        private PropertySort _propertySort = PropertySort.Categorized;

        internal PGridOptionsBehavior(PropertyGridControl owner)
        {
            _owner = owner;
        }

        public PropertySort PropertySort
        {
            get => _propertySort;
            set
            {
                _propertySort = value;
                _owner.ApplySort();
            }
        }
    }

    /// <summary>
    /// A WinForms PropertyGrid for SelectedObject. Each row asks CustomRecordCellEdit for its editor when the
    /// grid wants one: a RepositoryItemButtonEdit gives the row a "..." button that raises its ButtonClick,
    /// a RepositoryItemComboBox a drop-down list of its Items.
    /// </summary>
    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        private object _selectedObject;

        public PropertyGridControl()
        {
            Font = AppearanceObject.DefaultFont;
            ToolbarVisible = false;
            HelpVisible = false;
            OptionsBehavior = new PGridOptionsBehavior(this);
            // Each event carries a newly built BaseRow, so unlike DevExpress, where e.Row is the
            // grid's own row object, it never equals by reference a row kept from an earlier
            // event; only Properties.FieldName and Caption identify it, and Row is null when the
            // edited item has no property descriptor.
            PropertyValueChanged += (s, e) =>
            {
                PropertyDescriptor descriptor = e.ChangedItem?.PropertyDescriptor;
                BaseRow row = descriptor == null ? null : RowFor(descriptor);
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, e.ChangedItem?.Value));
            };
        }

        public PGridOptionsBehavior OptionsBehavior { get; }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public event CellValueChangedEventHandler CellValueChanged;

        public event GetCustomRowCellEditEventHandler CustomRecordCellEdit;

        public new object SelectedObject
        {
            get => _selectedObject;
            set
            {
                _selectedObject = value;
                base.SelectedObject = value == null ? null : new GridObject(value, this);
            }
        }

        /// <summary>Builds the rows again from SelectedObject's current values.</summary>
        public void RetrieveFields()
        {
            SelectedObject = _selectedObject;
        }

        internal void ApplySort()
        {
            base.PropertySort = OptionsBehavior.PropertySort == DevExpress.XtraVerticalGrid.PropertySort.NoSort ? System.Windows.Forms.PropertySort.NoSort
                : OptionsBehavior.PropertySort == DevExpress.XtraVerticalGrid.PropertySort.Alphabetical ? System.Windows.Forms.PropertySort.Alphabetical
                : System.Windows.Forms.PropertySort.Categorized;
        }

        internal static BaseRow RowFor(PropertyDescriptor descriptor)
        {
            return new BaseRow(new RowProperties(descriptor.Name, descriptor.DisplayName));
        }

        internal RepositoryItem EditorFor(PropertyDescriptor descriptor)
        {
            GetCustomRowCellEditEventArgs e = new GetCustomRowCellEditEventArgs(RowFor(descriptor));
            CustomRecordCellEdit?.Invoke(this, e);
            return e.RepositoryItem;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The selected object as the grid sees it: its properties, each able to ask for an editor.</summary>
        private sealed class GridObject : CustomTypeDescriptor
        {
            private readonly object _target;
            private readonly PropertyGridControl _grid;

            public GridObject(object target, PropertyGridControl grid) : base(TypeDescriptor.GetProvider(target).GetTypeDescriptor(target))
            {
                _target = target;
                _grid = grid;
            }

            public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                PropertyDescriptorCollection inner = attributes == null ? TypeDescriptor.GetProperties(_target) : TypeDescriptor.GetProperties(_target, attributes);
                return new PropertyDescriptorCollection(inner.Cast<PropertyDescriptor>().Where(p => p.IsBrowsable).Select(p => (PropertyDescriptor)new RowDescriptor(p, _target, _grid)).ToArray());
            }

            public override object GetPropertyOwner(PropertyDescriptor pd) => _target;
        }

        private sealed class RowDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor _inner;
            private readonly object _target;
            private readonly PropertyGridControl _grid;

            public RowDescriptor(PropertyDescriptor inner, object target, PropertyGridControl grid) : base(inner)
            {
                _inner = inner;
                _target = target;
                _grid = grid;
            }

            private object Owner(object component) => component is GridObject ? _target : component ?? _target;

            public override Type ComponentType => _inner.ComponentType;
            public override bool IsReadOnly => _inner.IsReadOnly;
            public override Type PropertyType => _inner.PropertyType;
            public override TypeConverter Converter => _inner.Converter;
            public override bool CanResetValue(object component) => _inner.CanResetValue(Owner(component));
            public override object GetValue(object component) => _inner.GetValue(Owner(component));
            public override void ResetValue(object component) => _inner.ResetValue(Owner(component));
            public override void SetValue(object component, object value) => _inner.SetValue(Owner(component), value);
            public override bool ShouldSerializeValue(object component) => _inner.ShouldSerializeValue(Owner(component));

            /// <summary>
            /// Unlike DevExpress, which raises CustomRecordCellEdit to choose each cell's editor,
            /// this stub raises it only when the WinForms grid asks a row for a UITypeEditor, with
            /// new event args each time.
            /// </summary>
            public override object GetEditor(Type editorBaseType)
            {
                if (editorBaseType == typeof(UITypeEditor))
                {
                    RepositoryItem item = _grid.EditorFor(_inner);
                    // Only combo and button-edit items change the row here; any other repository
                    // item a handler sets is ignored and the property's own editor is used,
                    // whereas DevExpress shows whatever repository item the handler assigns.
                    if (item is RepositoryItemComboBox combo)
                        return new ComboRowEditor(combo);
                    if (item is RepositoryItemButtonEdit button)
                        return new ButtonRowEditor(button, _grid, this, _target);
                }
                return _inner.GetEditor(editorBaseType);
            }
        }

        /// <summary>A "..." button on the row: pressing it raises the repository item's ButtonClick.</summary>
        private sealed class ButtonRowEditor : UITypeEditor
        {
            private readonly RepositoryItemButtonEdit _item;
            private readonly PropertyGridControl _grid;
            private readonly PropertyDescriptor _descriptor;
            private readonly object _target;

            public ButtonRowEditor(RepositoryItemButtonEdit item, PropertyGridControl grid, PropertyDescriptor descriptor, object target)
            {
                _item = item;
                _grid = grid;
                _descriptor = descriptor;
                _target = target;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Every press raises ButtonClick with the item's first button, or a new
                // EditorButton when it has none, so unlike a DevExpress ButtonEdit, where each
                // button is shown and reported on its own, handlers cannot tell buttons apart.
                _item.RaiseButtonClick(_grid, _item.Buttons.FirstOrDefault() ?? new EditorButton());
                // The handler edits the object itself; the row takes the value it now has.
                return _descriptor.GetValue(_target);
            }
        }

        /// <summary>A drop-down list of the combo item's Items.</summary>
        private sealed class ComboRowEditor : UITypeEditor
        {
            private readonly RepositoryItemComboBox _item;

            public ComboRowEditor(RepositoryItemComboBox item)
            {
                _item = item;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.DropDown;

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (service == null)
                    return value;
                ListBox list = new ListBox { BorderStyle = BorderStyle.None, IntegralHeight = true };
                foreach (object entry in _item.Items)
                    list.Items.Add(entry);
                list.SelectedItem = value;
                list.Height = Math.Min(list.Items.Count, Math.Max(1, _item.DropDownRows)) * list.ItemHeight + 4;
                list.Click += (s, e) => service.CloseDropDown();
                service.DropDownControl(list);
                object chosen = list.SelectedItem ?? value;
                // Unlike a DevExpress combo, whose edit value is the chosen item itself, a chosen
                // item that is not a string comes back as its ToString() text.
                return chosen is string || chosen == null ? chosen : chosen.ToString();
            }
        }
    }

    public class PropertyDescriptionAppearances
    {
        public AppearanceObject Caption { get; } = new AppearanceObject();
        public AppearanceObject Description { get; } = new AppearanceObject();
    }

    /// <summary>Shows the caption and description of the property grid's focused row.</summary>
    public class PropertyDescriptionControl : Panel
    {
        private readonly Label _caption;
        private readonly Label _description;
        private PropertyGridControl _propertyGrid;

        public PropertyDescriptionControl()
        {
            Font = AppearanceObject.DefaultFont;
            _description = new Label { Dock = DockStyle.Fill };
            _caption = new Label { Dock = DockStyle.Top, AutoSize = true };
            Controls.Add(_description);
            Controls.Add(_caption);
            Appearance.Caption.Changed += (s, e) => Appearance.Caption.ApplyTo(_caption);
            Appearance.Description.Changed += (s, e) => Appearance.Description.ApplyTo(_description);
        }

        public PropertyDescriptionAppearances Appearance { get; } = new PropertyDescriptionAppearances();

        public PropertyGridControl PropertyGrid
        {
            get => _propertyGrid;
            set
            {
                if (_propertyGrid != null)
                    _propertyGrid.SelectedGridItemChanged -= OnSelectedGridItemChanged;
                _propertyGrid = value;
                if (value != null)
                    value.SelectedGridItemChanged += OnSelectedGridItemChanged;
            }
        }

        private void OnSelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            PropertyDescriptor descriptor = e.NewSelection?.PropertyDescriptor;
            _caption.Text = descriptor?.DisplayName ?? e.NewSelection?.Label ?? string.Empty;
            _description.Text = descriptor?.Description ?? string.Empty;
        }
    }
}
