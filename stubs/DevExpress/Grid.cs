// Stand-in for DevExpress's WinForms grid: the members ManualOrdersViewDex calls, over a plain
// DataGridView. Binding a source fills the view's columns from the bound table (captions made from
// the field names); the DataGridView then shows the visible columns in VisibleIndex order with
// their captions, display formats and sort, and a column edited by a button edit shows its button.
// A mouse release over the grid raises the GridView's MouseUp, and CalcHitInfo, GetViewInfo and
// GetGridCellInfo tell what lies under the point. Row handles are the DataGridView's row indexes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        private object _dataSource;
        private bool _rebuildRequested;

        public GridControl()
        {
            DataGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            DataGridView.MouseUp += (sender, e) => (MainView as GridView)?.RaiseMouseUp(e);
            Controls.Add(DataGridView);
        }

        internal DataGridView DataGridView { get; }

        public BaseView MainView { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                (MainView as GridView)?.PopulateColumns(Table);
                RequestRebuild();
            }
        }

        internal DataTable Table
        {
            get
            {
                var list = ListBindingHelper.GetList(_dataSource);
                return ((list as BindingSource)?.List as DataView ?? list as DataView)?.Table;
            }
        }

        /// <summary>
        /// Both do nothing in this stub, unlike the real GridControl, which holds back updates
        /// between BeginInit and EndInit and applies them at EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Changes made together are shown together, once the control has a window.
        /// </summary>
        internal void RequestRebuild()
        {
            if (!IsHandleCreated || _rebuildRequested) return;
            _rebuildRequested = true;
            BeginInvoke((MethodInvoker)Rebuild);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        private void Rebuild()
        {
            _rebuildRequested = false;
            var view = MainView as GridView;
            var table = Table;
            if (view == null || table == null) return;
            DataGridView.Columns.Clear();
            foreach (var gridColumn in view.Columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex))
            {
                var buttonEdit = gridColumn.ColumnEdit as RepositoryItemButtonEdit;
                var column = buttonEdit != null
                    ? new DataGridViewButtonColumn { Text = buttonEdit.Buttons.FirstOrDefault()?.Caption, UseColumnTextForButtonValue = true }
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn { DataPropertyName = gridColumn.FieldName };
                column.HeaderText = gridColumn.Caption;
                // As in the real grid, a format string is applied only with a format type.
                column.DefaultCellStyle.Format = gridColumn.DisplayFormat.FormatType == FormatType.None ? null : gridColumn.DisplayFormat.FormatString;
                column.Tag = gridColumn;
                DataGridView.Columns.Add(column);
            }
            var sort = view.Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex)
                .Select(c => c.FieldName + (c.SortOrder == ColumnSortOrder.Ascending ? " ASC" : " DESC"));
            DataGridView.DataSource = new DataView(table) { Sort = string.Join(", ", sort) };
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// OptionsColumn and OptionsFilter only hold their flags in this stub, nothing reads them, and
    /// they start false; in the real grid they govern editing and filtering of the column, and
    /// AllowEdit and AllowFilter start true.
    /// </summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; }
    }

    public class OptionsFilter
    {
        public bool AllowFilter { get; set; }
    }

    public class GridColumn
    {
        private string _caption;
        private int _visibleIndex;
        private int _sortIndex = -1;
        private ColumnSortOrder _sortOrder;
        private RepositoryItem _columnEdit;

        internal GridColumn(GridView view, string fieldName, int visibleIndex)
        {
            View = view;
            FieldName = fieldName;
            _caption = Regex.Replace(fieldName, "(?<=[a-z])(?=[A-Z])", " ");
            _visibleIndex = visibleIndex;
        }

        public GridView View { get; }
        public string FieldName { get; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsFilter OptionsFilter { get; } = new OptionsFilter();

        public string Caption { get => _caption; set { _caption = value; View.Changed(); } }
        public int VisibleIndex { get => _visibleIndex; set { _visibleIndex = value; View.Changed(); } }
        public int SortIndex { get => _sortIndex; set { _sortIndex = value; View.Changed(); } }
        public ColumnSortOrder SortOrder { get => _sortOrder; set { _sortOrder = value; View.Changed(); } }
        public RepositoryItem ColumnEdit { get => _columnEdit; set { _columnEdit = value; View.Changed(); } }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly GridView _view;

        internal GridColumnCollection(GridView view)
        {
            _view = view;
        }

        public GridColumn this[string fieldName] => Find(c => c.FieldName == fieldName);

        public GridColumn AddVisible(string fieldName)
        {
            var column = new GridColumn(_view, fieldName, Count);
            Add(column);
            _view.Changed();
            return column;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        Never
    }

    public class BaseView
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using ViewInfo;

    public enum DrawFocusRectStyle
    {
        None
    }

    /// <summary>
    /// These option classes only hold their flags in this stub and nothing reads them, so the
    /// DataGridView's own behaviour applies whatever they are set to; in the real grid they change
    /// behaviour, and many of them, such as Editable and ShowGroupPanel, start true.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowSort { get; set; }
        public bool AllowQuickHideColumns { get; set; }
    }

    public class GridOptionsBehavior
    {
        public bool KeepFocusedRowOnUpdate { get; set; }
        public bool Editable { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class GridOptionsView
    {
        public bool ShowIndicator { get; set; }
        public bool ShowGroupPanel { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ColumnAutoWidth { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; }
        public bool ShowDetailTabs { get; set; }
    }

    public class GridDataController
    {
        public bool CollapseDetailRowsOnReset { get; set; }
    }

    /// <summary>
    /// The appearances are never applied to the DataGridView in this stub, so their colours have no
    /// effect, unlike the real grid, which paints rows and headers with them.
    /// </summary>
    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
    }

    public class GridView : BaseView, ISupportInitialize
    {
        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public GridColumnCollection Columns { get; }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridDataController DataController { get; } = new GridDataController();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        public event MouseEventHandler MouseUp;

        internal void RaiseMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);

        internal void Changed() => GridControl?.RequestRebuild();

        internal void PopulateColumns(DataTable table)
        {
            if (Columns.Count > 0 || table == null) return;
            foreach (DataColumn column in table.Columns) Columns.Add(new GridColumn(this, column.ColumnName, Columns.Count));
        }

        /// <summary>
        /// The DataGridView's own column widths stand in for the best fit.
        /// </summary>
        public void BestFitColumns()
        {
        }

        /// <summary>
        /// Anywhere but a data cell, a column header included, this stub gives row -1 and no
        /// column, whereas the real GridHitInfo names a header's column and uses
        /// GridControl.InvalidRowHandle where there is no row.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var hit = GridControl.DataGridView.HitTest(point.X, point.Y);
            return hit.Type == DataGridViewHitTestType.Cell
                ? new GridHitInfo(hit.RowIndex, (GridColumn)GridControl.DataGridView.Columns[hit.ColumnIndex].Tag, hit.ColumnIndex)
                : new GridHitInfo(-1, null, -1);
        }

        public BaseViewInfo GetViewInfo() => new GridViewInfo(this);

        public DataRow GetDataRow(int rowHandle) =>
            rowHandle >= 0 && rowHandle < GridControl.DataGridView.Rows.Count
                ? (GridControl.DataGridView.Rows[rowHandle].DataBoundItem as DataRowView)?.Row
                : null;

        /// <summary>
        /// Empty, like GridControl's; the real GridView defers its own changes between these two
        /// calls.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class BaseViewInfo
    {
    }

    public class GridHitInfo
    {
        internal GridHitInfo(int rowHandle, GridColumn column, int columnIndex)
        {
            RowHandle = rowHandle;
            Column = column;
            ColumnIndex = columnIndex;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        internal int ColumnIndex { get; }
    }

    public class GridCellInfo
    {
        internal GridCellInfo(GridColumn column, int rowHandle, Rectangle cellValueRect, BaseEditViewInfo viewInfo)
        {
            Column = column;
            RowHandle = rowHandle;
            CellValueRect = cellValueRect;
            ViewInfo = viewInfo;
        }

        public GridColumn Column { get; }
        public int RowHandle { get; }
        public Rectangle CellValueRect { get; }
        public BaseEditViewInfo ViewInfo { get; }
    }

    public class GridViewInfo : BaseViewInfo
    {
        private readonly GridView _view;

        internal GridViewInfo(GridView view)
        {
            _view = view;
        }

        /// <summary>
        /// The cell under a hit, with its bounds and, for a button-edit column, the view info
        /// that finds its buttons; null off the cells.
        /// </summary>
        public GridCellInfo GetGridCellInfo(GridHitInfo hitInfo)
        {
            if (hitInfo.Column == null) return null;
            var bounds = _view.GridControl.DataGridView.GetCellDisplayRectangle(hitInfo.ColumnIndex, hitInfo.RowHandle, false);
            var viewInfo = hitInfo.Column.ColumnEdit is RepositoryItemButtonEdit buttonEdit ? new ButtonEditViewInfo(buttonEdit, bounds.Size) : null;
            return new GridCellInfo(hitInfo.Column, hitInfo.RowHandle, bounds, viewInfo);
        }
    }
}
