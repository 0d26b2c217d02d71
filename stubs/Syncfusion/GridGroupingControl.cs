// Stand-in for Syncfusion's WinForms grouping grid: the members ManualOrdersView calls, over a
// plain DataGridView. It shows the bound rows in the order of VisibleColumns, with the header
// texts, formats and sort set on the table descriptor, and turns the drawing and clicking of a
// push-button cell into TableControlDrawCellButton and TableControlCellButtonClicked. Grid row and
// column indexes count the header row and the row-header column, so both start at 1 for cells.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Grouping;

namespace Syncfusion.Grouping
{
    public class Element
    {
        private readonly object _data;

        public Element(object data)
        {
            _data = data;
        }

        /// <summary>
        /// This stub returns the element itself, whereas in Syncfusion GetRecord returns the record
        /// that the element belongs to.
        /// </summary>
        public Element GetRecord() => this;

        public object GetData() => _data;
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridTableBaseStyle
    {
        public GridTableBaseStyle(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }

    public class GridTableCellAppearance
    {
        public GridStyleInfo ColumnHeaderCell { get; private set; } = new GridStyleInfo();
        public GridStyleInfo AnyRecordFieldCell { get; private set; } = new GridStyleInfo();

        public void Reset()
        {
            ColumnHeaderCell = new GridStyleInfo();
            AnyRecordFieldCell = new GridStyleInfo();
        }
    }

    public class GridColumnDescriptor
    {
        public GridColumnDescriptor(string name, string mappingName, string headerText, bool readOnly, int width)
        {
            Name = name;
            MappingName = mappingName;
            HeaderText = headerText;
            ReadOnly = readOnly;
            Width = width;
        }

        public string Name { get; }
        public string MappingName { get; }
        public string HeaderText { get; }
        public bool ReadOnly { get; }
        public int Width { get; }
        public GridTableCellAppearance Appearance { get; } = new GridTableCellAppearance();
    }

    public class GridVisibleColumnDescriptor
    {
        public GridVisibleColumnDescriptor(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// A list that tells its grid when it changes.
    /// </summary>
    public class GridDescriptorCollection<T> : List<T>
    {
        private readonly Action _changed;

        internal GridDescriptorCollection(Action changed)
        {
            _changed = changed;
        }

        public new void Add(T item)
        {
            base.Add(item);
            _changed();
        }

        public new void AddRange(IEnumerable<T> items)
        {
            base.AddRange(items);
            _changed();
        }
    }

    public class GridSortColumnDescriptorCollection : List<KeyValuePair<string, ListSortDirection>>
    {
        private readonly Action _changed;

        internal GridSortColumnDescriptorCollection(Action changed)
        {
            _changed = changed;
        }

        public void Add(string name, ListSortDirection direction)
        {
            Add(new KeyValuePair<string, ListSortDirection>(name, direction));
            _changed();
        }
    }

    public class GridTableOptions
    {
        public bool ShowRowHeader { get; set; }
        public bool AllowSortColumns { get; set; }
        public GridBorder GridLineBorder { get; set; }
        public GridBorder TreeLineBorder { get; set; }
        public int RecordRowHeight { get; set; } = 22;
    }

    public class GridGroupOptions
    {
        public bool ShowCaption { get; set; }
    }

    public class GridTableDescriptor
    {
        internal GridTableDescriptor(Action changed)
        {
            Columns = new GridDescriptorCollection<GridColumnDescriptor>(changed);
            VisibleColumns = new GridDescriptorCollection<GridVisibleColumnDescriptor>(changed);
            SortedColumns = new GridSortColumnDescriptorCollection(changed);
        }

        public bool AllowEdit { get; set; }
        public bool AllowNew { get; set; }
        public bool AllowRemove { get; set; }
        public bool ForceEmptyColumns { get; set; }
        public bool ForceEmptyRelations { get; set; }
        public bool ForceEmptyVisibleColumns { get; set; }
        public GridTableOptions TableOptions { get; } = new GridTableOptions();
        public GridTableCellAppearance Appearance { get; } = new GridTableCellAppearance();
        public GridDescriptorCollection<GridColumnDescriptor> Columns { get; }
        public GridDescriptorCollection<GridVisibleColumnDescriptor> VisibleColumns { get; }
        public GridSortColumnDescriptorCollection SortedColumns { get; }

        public void ResetAppearance() => Appearance.Reset();
    }

    public class GridTable
    {
        /// <summary>
        /// The body is empty in this stub, whereas Syncfusion's ResetAppearance resets the table's
        /// appearance settings.
        /// </summary>
        public void ResetAppearance()
        {
        }
    }

    public class GridCurrentCellActivatingEventArgs : CancelEventArgs
    {
    }

    /// <summary>
    /// Maps a grid row and column to what the DataGridView shows there.
    /// </summary>
    public class GridTableModel
    {
        private readonly DataGridView _dataGridView;

        internal GridTableModel(DataGridView dataGridView)
        {
            _dataGridView = dataGridView;
        }

        public GridColumnDescriptor GetColumnDescriptorAt(int rowIndex, int colIndex) =>
            (GridColumnDescriptor)_dataGridView.Columns[colIndex - 1].Tag;

        public Element GetDisplayElementAt(int rowIndex) => new Element(_dataGridView.Rows[rowIndex - 1].DataBoundItem);
    }

    public class GridTableControl
    {
        internal GridTableControl(DataGridView dataGridView)
        {
            Model = new GridTableModel(dataGridView);
        }

        public GridTableModel Model { get; }

        /// <summary>
        /// Neither event is ever raised in this stub. Syncfusion raises them when the current cell
        /// starts editing or is activated.
        /// </summary>
        public event CancelEventHandler CurrentCellStartEditing;

        public event EventHandler<GridCurrentCellActivatingEventArgs> CurrentCellActivating;
    }

    public class GridCellButton
    {
        private readonly Func<bool> _isMouseDown;
        private readonly Func<bool> _isHovering;

        internal GridCellButton(Rectangle bounds, Func<bool> isMouseDown, Func<bool> isHovering)
        {
            Bounds = bounds;
            _isMouseDown = isMouseDown;
            _isHovering = isHovering;
        }

        public Rectangle Bounds { get; }

        public bool IsMouseDown(int rowIndex, int colIndex) => _isMouseDown();

        public bool IsHovering(int rowIndex, int colIndex) => _isHovering();
    }

    public class GridDrawCellButtonEventArgs
    {
        public GridStyleInfo Style { get; internal set; }
        public int RowIndex { get; internal set; }
        public int ColIndex { get; internal set; }
        public GridCellButton Button { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public bool Cancel { get; set; }
    }

    public class GridCellButtonClickedEventArgs
    {
        public int RowIndex { get; internal set; }
        public int ColIndex { get; internal set; }
    }

    public class GridTableControlDrawCellButtonEventArgs : EventArgs
    {
        public GridTableControl TableControl { get; internal set; }
        public GridDrawCellButtonEventArgs Inner { get; internal set; }
    }

    public class GridTableControlCellButtonClickedEventArgs : EventArgs
    {
        public GridTableControl TableControl { get; internal set; }
        public GridCellButtonClickedEventArgs Inner { get; internal set; }
    }

    public class GridGroupingControl : Control, ISupportInitialize
    {
        private readonly DataGridView _dataGridView = new DataGridView();
        private object _dataSource;
        private Point _mouseCell = new Point(-1, -1);
        private bool _mouseDown;

        /// <summary>
        /// The inner DataGridView is always read-only and hides row headers, whatever AllowEdit or
        /// ShowRowHeader say. In Syncfusion those options decide editing and the row header.
        /// </summary>
        public GridGroupingControl()
        {
            TableDescriptor = new GridTableDescriptor(Rebuild);
            TableControl = new GridTableControl(_dataGridView);
            _dataGridView.Dock = DockStyle.Fill;
            _dataGridView.AutoGenerateColumns = false;
            _dataGridView.ReadOnly = true;
            _dataGridView.AllowUserToAddRows = false;
            _dataGridView.AllowUserToDeleteRows = false;
            _dataGridView.RowHeadersVisible = false;
            _dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _dataGridView.CellPainting += DataGridViewOnCellPainting;
            _dataGridView.CellContentClick += DataGridViewOnCellContentClick;
            _dataGridView.CellMouseEnter += (sender, e) => _mouseCell = new Point(e.ColumnIndex, e.RowIndex);
            _dataGridView.CellMouseLeave += (sender, e) => _mouseCell = new Point(-1, -1);
            _dataGridView.CellMouseDown += (sender, e) => _mouseDown = true;
            _dataGridView.CellMouseUp += (sender, e) => _mouseDown = false;
            Controls.Add(_dataGridView);
        }

        public event EventHandler<GridTableControlDrawCellButtonEventArgs> TableControlDrawCellButton;
        public event EventHandler<GridTableControlCellButtonClickedEventArgs> TableControlCellButtonClicked;

        public GridTableControl TableControl { get; }
        public GridTable Table { get; } = new GridTable();
        public GridTableDescriptor TableDescriptor { get; }
        public GridTableOptions TableOptions => TableDescriptor.TableOptions;
        public GridGroupOptions TopLevelGroupOptions { get; } = new GridGroupOptions();
        public List<GridTableBaseStyle> BaseStyles { get; } = new List<GridTableBaseStyle>();
        /// <summary>
        /// ThemesEnabled and VersionInfo are only stored here, and nothing in the stub reads them.
        /// Syncfusion's ThemesEnabled changes how the grid is drawn.
        /// </summary>
        public bool ThemesEnabled { get; set; }
        public string VersionInfo { get; set; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Rebuild();
            }
        }

        /// <summary>
        /// The body is empty in this stub, unlike Syncfusion, where ResetAppearance restores the
        /// grid's default appearance.
        /// </summary>
        public void ResetAppearance()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Shows the visible columns over a view of the bound table sorted as the descriptor says.
        /// </summary>
        private void Rebuild()
        {
            var list = ListBindingHelper.GetList(_dataSource);
            var table = ((list as BindingSource)?.List as DataView ?? list as DataView)?.Table;
            // If the source's list is not a DataView, either directly or as a BindingSource's
            // list, the grid is left unchanged. Syncfusion also binds plain lists.
            if (table == null) return;
            _dataGridView.Columns.Clear();
            foreach (var visible in TableDescriptor.VisibleColumns)
            {
                var descriptor = TableDescriptor.Columns.Find(c => c.Name == visible.Name);
                if (descriptor == null) continue;
                var cell = descriptor.Appearance.AnyRecordFieldCell;
                DataGridViewColumn column = cell.CellType == GridCellTypeName.PushButton
                    ? new DataGridViewButtonColumn { Text = cell.Description, UseColumnTextForButtonValue = true }
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn { DataPropertyName = descriptor.MappingName };
                column.Name = descriptor.Name;
                column.HeaderText = descriptor.HeaderText;
                column.Width = descriptor.Width;
                column.DefaultCellStyle.Format = cell.Format;
                column.Tag = descriptor;
                _dataGridView.Columns.Add(column);
            }
            var sort = TableDescriptor.SortedColumns
                .Select(s => TableDescriptor.Columns.Find(c => c.Name == s.Key)?.MappingName + (s.Value == ListSortDirection.Ascending ? " ASC" : " DESC"));
            _dataGridView.DataSource = new DataView(table) { Sort = string.Join(", ", sort) };
        }

        private bool IsButtonCell(int columnIndex, int rowIndex) =>
            rowIndex >= 0 && columnIndex >= 0 && _dataGridView.Columns[columnIndex] is DataGridViewButtonColumn;

        private void DataGridViewOnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (!IsButtonCell(e.ColumnIndex, e.RowIndex)) return;
            var descriptor = (GridColumnDescriptor)_dataGridView.Columns[e.ColumnIndex].Tag;
            e.PaintBackground(e.ClipBounds, false);
            var bounds = Rectangle.Inflate(e.CellBounds, -2, -2);
            var hovering = _mouseCell == new Point(e.ColumnIndex, e.RowIndex);
            var args = new GridTableControlDrawCellButtonEventArgs
            {
                TableControl = TableControl,
                Inner = new GridDrawCellButtonEventArgs
                {
                    Style = descriptor.Appearance.AnyRecordFieldCell,
                    RowIndex = e.RowIndex + 1,
                    ColIndex = e.ColumnIndex + 1,
                    Button = new GridCellButton(bounds, () => hovering && _mouseDown, () => hovering),
                    Graphics = e.Graphics
                }
            };
            TableControlDrawCellButton?.Invoke(this, args);
            if (args.Inner.Cancel) e.Handled = true;
        }

        private void DataGridViewOnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!IsButtonCell(e.ColumnIndex, e.RowIndex)) return;
            TableControlCellButtonClicked?.Invoke(this, new GridTableControlCellButtonClickedEventArgs
            {
                TableControl = TableControl,
                Inner = new GridCellButtonClickedEventArgs { RowIndex = e.RowIndex + 1, ColIndex = e.ColumnIndex + 1 }
            });
        }
    }
}
