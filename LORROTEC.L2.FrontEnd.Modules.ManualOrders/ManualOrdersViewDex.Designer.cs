using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;

using Button = DevExpress.XtraEditors.SimpleButton;
using Panel = System.Windows.Forms.Panel;
using TableLayoutPanel = System.Windows.Forms.TableLayoutPanel;
using Orientation = System.Windows.Forms.Orientation;
using SplitContainer = System.Windows.Forms.SplitContainer;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    public class ManualOrdersViewDex : global::L2.CommonControls.SnapableForm
        , global::L2.GeneralFunctionLibrary.Launcher.IL2DotNetLauncherPlugin
        , global::L2.GeneralFunctionLibrary.Launcher.IL2PluginConfig
    {
        /// <summary>
        /// Handle local options passed off from the Launcher.
        /// </summary>
        private readonly global::L2.GeneralFunctionLibrary.Launcher.IL2LocalConfigRepositoryPluginHandle _configurationOptions
           = new global::L2.GeneralFunctionLibrary.Launcher.PluginConfigOptions();

        private const string ColumnHeaderCellBaseStyle = "ColumnHeaderCell";
        private const string AnyRecordFieldCellBaseStyle = "AnyRecordFieldCell";

        private DevExpress.XtraEditors.Controls.EditorButton acceptButton;
        private DevExpress.XtraEditors.Controls.EditorButton rejectButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ManualOrdersPanel manualOrdersPanel;
        private System.Windows.Forms.SplitContainer manualOrdersSplitContainer;
        private System.Windows.Forms.TableLayoutPanel pendingOrdersTableLayoutPanel;
        protected ManualOrdersSection pendingOrdersSection;
        private System.Windows.Forms.TableLayoutPanel completedOrdersTableLayoutPanel;
        protected ManualOrdersSection completedOrdersSection;
        private System.Windows.Forms.BindingSource pendingOrdersBindingSource;
        private ManualOrdersDataSet manualOrdersDataSet;
        private System.Windows.Forms.BindingSource completedOrdersBindingSource;
        private ManualOrdersController manualOrdersController;
        private RejectManualOrderController rejectManualOrderController;
        private DevExpress.XtraGrid.GridControl completedOrdersGridGroupingControl;
        private DevExpress.XtraGrid.Views.Grid.GridView completedGridView;
        private DevExpress.XtraGrid.GridControl pendingOrdersGridGroupingControl;
        private DevExpress.XtraGrid.Views.Grid.GridView pendingGridView;

        private string _uniqueId = "AC55C018-3246-4344-A9BC-B0E5C58C4FB9";

        public ManualOrdersViewDex()
        {
            InitializeComponent();

            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(@"Metropolis Dark");

            var theme = new global::L2.CommonControls.ThemeFactory.ThemeFactory().GetTheme(global::L2.CommonControls.ThemeFactory.ThemeType.Dark);

            InitializePendingOrderGridGroupingControl(theme);
            InitializeCompletedOrderGridGroupingControl(theme);

            manualOrdersController.PendingManualOrderChanged += ManualOrdersControllerOnPendingManualOrderChanged;
            manualOrdersController.HistoricManualOrderChanged += ManualOrdersControllerOnHistoricManualOrderChanged;
        }

        private void InitializePendingOrderGridGroupingControl(global::L2.CommonControls.ThemeFactory.ITheme theme)
        {
            SetStyle(pendingGridView, theme);

            pendingOrdersGridGroupingControl.DataSource = this.pendingOrdersBindingSource;

            pendingGridView.Columns["LastTradedPricePercentage"].Caption = "LTP Percentage";
            pendingGridView.Columns["LastTradedPricePercentage"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            pendingGridView.Columns["LastTradedPricePercentage"].DisplayFormat.FormatString = "#0.##%";

            pendingGridView.Columns["TolerancePercentage"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            pendingGridView.Columns["TolerancePercentage"].DisplayFormat.FormatString = "#0.##%";

            pendingGridView.Columns["LastTradedPrice"].Caption = "LTP";

            pendingGridView.Columns["Timestamp"].Caption = "Order Date";
            pendingGridView.Columns["Timestamp"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            pendingGridView.Columns["Timestamp"].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
            pendingGridView.Columns["Timestamp"].SortIndex = 0;
            pendingGridView.Columns["Timestamp"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
        }

        private void InitializeCompletedOrderGridGroupingControl(global::L2.CommonControls.ThemeFactory.ITheme theme)
        {
            SetStyle(completedGridView, theme);

            completedOrdersGridGroupingControl.DataSource = this.completedOrdersBindingSource;

            completedGridView.Columns["LastTradedPricePercentage"].Caption = "LTP Percentage";
            completedGridView.Columns["LastTradedPricePercentage"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            completedGridView.Columns["LastTradedPricePercentage"].DisplayFormat.FormatString = "#0.##%";

            completedGridView.Columns["TolerancePercentage"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            completedGridView.Columns["TolerancePercentage"].DisplayFormat.FormatString = "#0.##%";

            completedGridView.Columns["LastTradedPrice"].Caption = "LTP";

            completedGridView.Columns["ApproverRejector"].Caption = "Approver/Rejector";

            completedGridView.Columns["Timestamp"].Caption = "Order Date";
            completedGridView.Columns["Timestamp"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            completedGridView.Columns["Timestamp"].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
            completedGridView.Columns["Timestamp"].SortIndex = 0;
            completedGridView.Columns["Timestamp"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
        }

        private void SetStyle(DevExpress.XtraGrid.Views.Grid.GridView view, global::L2.CommonControls.ThemeFactory.ITheme theme)
        {
            view.OptionsCustomization.AllowSort = false;
            view.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            view.OptionsSelection.EnableAppearanceFocusedRow = true;
            view.OptionsSelection.MultiSelect = true;

            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowIndicator = false;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;

            view.OptionsSelection.EnableAppearanceHideSelection = false;
            view.OptionsSelection.EnableAppearanceFocusedCell = false;

            view.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;

            view.OptionsView.EnableAppearanceEvenRow = true;
            view.OptionsView.EnableAppearanceOddRow = true;
            view.OptionsView.ColumnAutoWidth = false;
            view.OptionsDetail.EnableMasterViewMode = false;
            view.DataController.CollapseDetailRowsOnReset = false;

            view.OptionsCustomization.AllowQuickHideColumns = true;

            view.OptionsDetail.ShowDetailTabs = false;

            view.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;

            view.Appearance.Row.BackColor = Color.Black;
            view.Appearance.Row.BorderColor = Color.Black;
            view.Appearance.Row.ForeColor = Color.White;

            view.Appearance.HeaderPanel.BackColor = Color.Black;
            view.Appearance.HeaderPanel.ForeColor = Color.White;

            view.Appearance.Empty.BackColor = Color.Black;

            view.Appearance.Row.BorderColor = Color.Black;
            view.Appearance.FocusedRow.BackColor = Color.FromArgb(60, 35, 65, 94);
            view.Appearance.SelectedRow.BackColor = Color.FromArgb(60, 35, 65, 94);
            view.Appearance.EvenRow.BackColor = theme.RowBack;
            view.Appearance.EvenRow.ForeColor = theme.RowText;
            view.Appearance.OddRow.BackColor = theme.RowBackAlternating;
            view.Appearance.OddRow.ForeColor = theme.RowTextAlternating;
            view.Appearance.GroupRow.BackColor = theme.RowBackAlternating;

            view.Appearance.HeaderPanel.ForeColor = theme.HeaderTextNonFilterable;
        }

        private void AddUnboundColumns(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            var acceptColumn = view.Columns.AddVisible("");
            acceptColumn.VisibleIndex = view.Columns.Count;
            acceptColumn.OptionsColumn.AllowEdit = true;
            acceptColumn.OptionsFilter.AllowFilter = false;

            var rejectColumn = view.Columns.AddVisible("");
            rejectColumn.VisibleIndex = view.Columns.Count;
            rejectColumn.OptionsColumn.AllowEdit = false;
            rejectColumn.OptionsFilter.AllowFilter = false;

            var appearance1 = new DevExpress.Utils.SerializableAppearanceObject();
            var appearance2 = new DevExpress.Utils.SerializableAppearanceObject();

            var repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            pendingOrdersGridGroupingControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemButtonEdit1});
            acceptColumn.ColumnEdit = repositoryItemButtonEdit1;

            var repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            pendingOrdersGridGroupingControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemButtonEdit2});
            rejectColumn.ColumnEdit = repositoryItemButtonEdit2;

            repositoryItemButtonEdit1.Click += RepositoryItemButtonEdit1_Click;
            repositoryItemButtonEdit1.CustomDrawButton += RepositoryItemButtonEdit1_CustomDrawButton;

            acceptButton = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Accept", -1,
                    true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None),
                    appearance1, "", null, null, true);
            acceptButton.Image = ManualOrdersResources.GreenButtonDepressedDex;

            rejectButton = new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Reject", -1,
                    true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None),
                    appearance2, "", null, null, true);
            rejectButton.Image = ManualOrdersResources.RedButtonDepressedDex;

            repositoryItemButtonEdit1.Buttons.Clear();
            repositoryItemButtonEdit2.Buttons.Clear();

            repositoryItemButtonEdit1.Buttons.Add(acceptButton);
            repositoryItemButtonEdit2.Buttons.Add(rejectButton);

            repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

            repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            repositoryItemButtonEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

            repositoryItemButtonEdit1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            repositoryItemButtonEdit2.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            view.MouseUp += PendingGridView_MouseUp;
        }

        private void PendingGridView_MouseDown(object sender, MouseEventArgs e)
        {
            var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            var viewInfo = gridView.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo;
            var hitInfo = gridView.CalcHitInfo(e.Location);
            var cellInfo = viewInfo.GetGridCellInfo(hitInfo);

            if (cellInfo == null || cellInfo.Column == null || cellInfo.Column.View == null)
                return;

            var cellPoint = GetCellPoint(cellInfo, e.Location);

            var buttonInfoArg = (cellInfo.ViewInfo as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo).ButtonInfoByPoint(cellPoint);

            if (null != buttonInfoArg && buttonInfoArg.Button == rejectButton)
                buttonInfoArg.Button.Image = ManualOrdersResources.RedButtonNormal;
        }

        private void PendingGridView_MouseUp(object sender, MouseEventArgs e)
        {
            var gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            var viewInfo = gridView.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo;
            var hitInfo = gridView.CalcHitInfo(e.Location);
            var cellInfo = viewInfo.GetGridCellInfo(hitInfo);

            if (cellInfo == null || cellInfo.Column == null || cellInfo.Column.View == null)
                return;

            var cellPoint = GetCellPoint(cellInfo, e.Location);

            var viewInfoEditor = (cellInfo.ViewInfo as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo);

            if (viewInfoEditor == null)
            {
                return;
            }
           
            var buttonInfoArg = viewInfoEditor.ButtonInfoByPoint(cellPoint);

            if (null != buttonInfoArg)
            {
                var dataRow = pendingGridView.GetDataRow(cellInfo.RowHandle);

                if (dataRow == null)
                {
                    return;
                }

                var pendingOrderRow = dataRow as ManualOrdersDataSet.PendingOrdersRow;

                if (pendingOrderRow == null)
                {
                    return;
                }

                if (buttonInfoArg.Button == acceptButton)
                {
                    Accept(pendingOrderRow);
                }
                else if (buttonInfoArg.Button == rejectButton)
                {
                    Reject(pendingOrderRow);
                }
            }
        }

        protected System.Drawing.Point GetCellPoint(object cellInfo, System.Drawing.Point point)
        {
            var info = cellInfo as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo;

            if (info != null)
                point.Offset(-info.CellValueRect.X, -info.CellValueRect.Y);
            return point;
        }

        private void Accept(ManualOrdersDataSet.PendingOrdersRow pendingOrdersRow)
        {
            this.manualOrdersController.Accept(pendingOrdersRow.PendingOrderId);
        }

        private void Reject(ManualOrdersDataSet.PendingOrdersRow pendingOrdersRow)
        {
            var rejectionReasons = this.manualOrdersController.GetRejectionReasons();

            using var rejectView = new RejectManualOrderView();

            rejectView.StartPosition = FormStartPosition.CenterParent;

            foreach (var rejectionReason in rejectionReasons)
            {
                rejectView.RejectionReasons.Add(rejectionReason);
            }

            if (rejectView.ShowDialog(this) != DialogResult.OK)
                return;

            if (rejectView.Rejection == null)
                return;

            this.manualOrdersController.Reject(pendingOrdersRow.PendingOrderId, rejectView.Rejection.RejectReason);
        }

        private void RepositoryItemButtonEdit1_Click(object sender, System.EventArgs e)
        {
        }

        private void RepositoryItemButtonEdit1_CustomDrawButton(object sender, DevExpress.XtraEditors.Controls.CustomDrawButtonEventArgs e)
        {
        }

        private void RejectButton_Click(object sender, System.EventArgs e)
        {
           
        }

        private void AcceptButton_Click(object sender, System.EventArgs e)
        {
            
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
        }

        private void repositoryItemButtonEdit2_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
        }

        private void ManualOrdersControllerOnPendingManualOrderChanged(object sender, PendingManualOrderChangedEventArgs args)
        {
            switch (args.Action)
            {
                case ManualOrderChangedAction.Added:
                    AddPendingManualOrder(args.PendingManualOrder);
                    break;

                case ManualOrderChangedAction.Removed:
                    RemovePendingManualOrder(args.PendingManualOrder);
                    break;
            }
        }

        private void AddPendingManualOrder(PendingManualOrder pendingManualOrder)
        {
            if (this.InvokeRequired)
            {
                Invoke( (MethodInvoker) (() => AddPendingManualOrder(pendingManualOrder)));
                return;
            }

            var direction = pendingManualOrder.Direction == "1"
                ? "Buy"
                : pendingManualOrder.Direction == "2"
                    ? "Sell"
                    : string.Empty;

            if (!double.TryParse(pendingManualOrder.LastTradedPricePercentage, out var lastTradedPricePercentage))
                lastTradedPricePercentage = 0;

            if (!double.TryParse(pendingManualOrder.TolerancePercentage, out var tolerancePercentage))
                tolerancePercentage = 0;

            manualOrdersDataSet.PendingOrders.AddPendingOrdersRow(
            pendingManualOrder.ClientOrderId,
                pendingManualOrder.User,
                pendingManualOrder.Account,
                pendingManualOrder.IsIgUser,
                pendingManualOrder.Symbol,
                pendingManualOrder.Price,
                pendingManualOrder.Size,
                direction,
                pendingManualOrder.LastTradedPrice,
                lastTradedPricePercentage,
                tolerancePercentage,
                pendingManualOrder.BreachType,
                pendingManualOrder.Timestamp);

            manualOrdersDataSet.PendingOrders.AcceptChanges();

            if(manualOrdersDataSet.PendingOrders.Count == 1)
                FlashWindow.Start(this);

            if (WindowState == FormWindowState.Minimized)
                FlashWindow.ShowWindow(this);

            FlashWindow.SetForegroundWindow(this);
            FlashWindow.BringWindowToTop(this);
        }

        private void RemovePendingManualOrder(PendingManualOrder pendingManualOrder)
        {
            if (this.InvokeRequired)
            {
                Invoke((MethodInvoker)(() => RemovePendingManualOrder(pendingManualOrder)));
                return;
            }

            var pendingOrderRow = manualOrdersDataSet.PendingOrders.FindByPendingOrderId(pendingManualOrder.ClientOrderId);

            if (pendingOrderRow == null)
                return;

            manualOrdersDataSet.PendingOrders.RemovePendingOrdersRow(pendingOrderRow);

            manualOrdersDataSet.PendingOrders.AcceptChanges();

            if (manualOrdersDataSet.PendingOrders.Count == 0)
                FlashWindow.Stop(this);
        }

        private void ManualOrdersControllerOnHistoricManualOrderChanged(object sender, HistoricManualOrderChangedEventArgs args)
        {
            switch (args.Action)
            {
                case ManualOrderChangedAction.Added:
                    AddHistoricManualOrder(args.HistoricManualOrder);
                    break;

                case ManualOrderChangedAction.Removed:
                    break;
            }
        }

        private void AddHistoricManualOrder(HistoricManualOrder historicManualOrder)
        {
            if (this.InvokeRequired)
            {
                Invoke((MethodInvoker)(() => AddHistoricManualOrder(historicManualOrder)));
                return;
            }

            var direction = historicManualOrder.Direction == "1"
                    ? "Buy"
                    : historicManualOrder.Direction == "2"
                        ? "Sell"
                        : string.Empty;

            if (!double.TryParse(historicManualOrder.LastTradedPricePercentage, out var lastTradedPricePercentage))
                lastTradedPricePercentage = 0;

            if (!double.TryParse(historicManualOrder.TolerancePercentage, out var tolerancePercentage))
                tolerancePercentage = 0;

            manualOrdersDataSet.CompletedOrders.AddCompletedOrdersRow(
                historicManualOrder.ClientOrderId,
                historicManualOrder.User,
                historicManualOrder.Account,
                historicManualOrder.IsIgUser,
                historicManualOrder.Symbol,
                historicManualOrder.Price,
                historicManualOrder.Size,
                direction,
                historicManualOrder.LastTradedPrice,
                lastTradedPricePercentage,
                tolerancePercentage,
                historicManualOrder.BreachType,
                historicManualOrder.Approved,
                historicManualOrder.ApproverRejector,
                historicManualOrder.RejectionReason,
                historicManualOrder.Timestamp);

            manualOrdersDataSet.CompletedOrders.AcceptChanges();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            this.manualOrdersController.GetManualOrders();

            AddUnboundColumns(pendingGridView);

            this.pendingGridView.BestFitColumns();
            this.completedGridView.BestFitColumns();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            OnPluginClosed();
        }

        /// <summary>
        /// Must implement events from <see cref="IL2DotNetLauncherPlugin"/>
        /// </summary>
        public event System.EventHandler PluginClosed;

        protected virtual void OnPluginClosed()
        {
            if (PluginClosed != null)
            {
                PluginClosed(this, System.EventArgs.Empty);
            }
        }

        #region IL2Plugin Properties

        /// <summary>
        /// Must implement properties from <see cref="IL2DotNetLauncherPlugin"/>.
        /// </summary>
        public string UniqueID
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        public global::L2.GeneralFunctionLibrary.PluginParameters PluginParam
        {
            set { }
        }

        /// <summary>
        /// Pass the View's DataID.
        /// </summary>
        public string DataID
        {
            get
            {
                return "ManualOrders";
            }
        }

        /// <summary>
        /// Identify for the Launcher whether to Restore the GUI's X and Y position.
        /// </summary>
        public bool RestoreLocationAfterShutdown
        {
            get { return true; }
        }

        /// <summary>
        /// Identify for the Launcher whether to Restore the GUI's size.
        /// </summary>
        public bool RestoreSizeAfterShutdown
        {
            get { return true; }
        }

        /// <summary>
        /// Allow the GUI's position to be reset by the Launcher.
        /// </summary>
        public bool RepositionAllowed
        {
            get { return true; }
        }

        /// <summary>
        /// Access the IL2PluginConfigOption.
        /// </summary>
        public global::L2.GeneralFunctionLibrary.Launcher.IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get { return _configurationOptions; }
        }

        System.Drawing.Point global::L2.GeneralFunctionLibrary.Launcher.IL2DotNetLauncherPlugin.Location
        {
            get { return base.Location; }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.manualOrdersDataSet = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.ManualOrdersDataSet();
            this.pendingOrdersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.completedOrdersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.manualOrdersPanel = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.ManualOrdersPanel(this.components);
            this.manualOrdersSplitContainer = new System.Windows.Forms.SplitContainer();
            this.pendingOrdersTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pendingOrdersSection = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.ManualOrdersSection(this.components);
            this.completedOrdersTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.completedOrdersSection = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.ManualOrdersSection(this.components);
            this.manualOrdersController = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.ManualOrdersController(this.components);
            this.rejectManualOrderController = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.RejectManualOrderController(this.components);
            this.completedOrdersGridGroupingControl = new DevExpress.XtraGrid.GridControl();
            this.completedGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pendingOrdersGridGroupingControl = new DevExpress.XtraGrid.GridControl();
            this.pendingGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.manualOrdersDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingOrdersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.completedOrdersBindingSource)).BeginInit();
            this.manualOrdersPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.manualOrdersSplitContainer)).BeginInit();
            this.manualOrdersSplitContainer.Panel1.SuspendLayout();
            this.manualOrdersSplitContainer.Panel2.SuspendLayout();
            this.manualOrdersSplitContainer.SuspendLayout();
            this.pendingOrdersTableLayoutPanel.SuspendLayout();
            this.completedOrdersTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.completedOrdersGridGroupingControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.completedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingOrdersGridGroupingControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // manualOrdersDataSet
            // 
            this.manualOrdersDataSet.DataSetName = "ManualOrdersDataSet";
            this.manualOrdersDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pendingOrdersBindingSource
            // 
            this.pendingOrdersBindingSource.AllowNew = false;
            this.pendingOrdersBindingSource.DataMember = "PendingOrders";
            this.pendingOrdersBindingSource.DataSource = this.manualOrdersDataSet;
            // 
            // completedOrdersBindingSource
            // 
            this.completedOrdersBindingSource.AllowNew = false;
            this.completedOrdersBindingSource.DataMember = "CompletedOrders";
            this.completedOrdersBindingSource.DataSource = this.manualOrdersDataSet;
            // 
            // manualOrdersPanel
            // 
            this.manualOrdersPanel.BackColor = System.Drawing.Color.Black;
            this.manualOrdersPanel.Controls.Add(this.manualOrdersSplitContainer);
            this.manualOrdersPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manualOrdersPanel.Location = new System.Drawing.Point(0, 0);
            this.manualOrdersPanel.Margin = new System.Windows.Forms.Padding(0);
            this.manualOrdersPanel.Name = "manualOrdersPanel";
            this.manualOrdersPanel.Size = new System.Drawing.Size(1584, 762);
            this.manualOrdersPanel.TabIndex = 0;
            // 
            // manualOrdersSplitContainer
            // 
            this.manualOrdersSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.manualOrdersSplitContainer.Location = new System.Drawing.Point(3, 3);
            this.manualOrdersSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.manualOrdersSplitContainer.Name = "manualOrdersSplitContainer";
            this.manualOrdersSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // manualOrdersSplitContainer.Panel1
            // 
            this.manualOrdersSplitContainer.Panel1.Controls.Add(this.pendingOrdersTableLayoutPanel);
            // 
            // manualOrdersSplitContainer.Panel2
            // 
            this.manualOrdersSplitContainer.Panel2.Controls.Add(this.completedOrdersTableLayoutPanel);
            this.manualOrdersSplitContainer.Size = new System.Drawing.Size(1578, 756);
            this.manualOrdersSplitContainer.SplitterDistance = 361;
            this.manualOrdersSplitContainer.TabIndex = 2;
            // 
            // pendingOrdersTableLayoutPanel
            // 
            this.pendingOrdersTableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.pendingOrdersTableLayoutPanel.ColumnCount = 1;
            this.pendingOrdersTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pendingOrdersTableLayoutPanel.Controls.Add(this.pendingOrdersSection, 0, 0);
            this.pendingOrdersTableLayoutPanel.Controls.Add(this.pendingOrdersGridGroupingControl, 0, 1);
            this.pendingOrdersTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pendingOrdersTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.pendingOrdersTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.pendingOrdersTableLayoutPanel.Name = "pendingOrdersTableLayoutPanel";
            this.pendingOrdersTableLayoutPanel.RowCount = 2;
            this.pendingOrdersTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pendingOrdersTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pendingOrdersTableLayoutPanel.Size = new System.Drawing.Size(1578, 361);
            this.pendingOrdersTableLayoutPanel.TabIndex = 2;
            // 
            // pendingOrdersSection
            // 
            this.pendingOrdersSection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pendingOrdersSection.BackColor = System.Drawing.Color.Black;
            this.pendingOrdersSection.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pendingOrdersSection.ForeColor = System.Drawing.Color.White;
            this.pendingOrdersSection.Location = new System.Drawing.Point(1, 1);
            this.pendingOrdersSection.Margin = new System.Windows.Forms.Padding(0);
            this.pendingOrdersSection.Name = "pendingOrdersSection";
            this.pendingOrdersSection.Size = new System.Drawing.Size(1576, 22);
            this.pendingOrdersSection.TabIndex = 1;
            this.pendingOrdersSection.Title = "Pending Orders";
            // 
            // completedOrdersTableLayoutPanel
            // 
            this.completedOrdersTableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.completedOrdersTableLayoutPanel.ColumnCount = 1;
            this.completedOrdersTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.completedOrdersTableLayoutPanel.Controls.Add(this.completedOrdersSection, 0, 0);
            this.completedOrdersTableLayoutPanel.Controls.Add(this.completedOrdersGridGroupingControl, 0, 1);
            this.completedOrdersTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.completedOrdersTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.completedOrdersTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.completedOrdersTableLayoutPanel.Name = "completedOrdersTableLayoutPanel";
            this.completedOrdersTableLayoutPanel.RowCount = 2;
            this.completedOrdersTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.completedOrdersTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.completedOrdersTableLayoutPanel.Size = new System.Drawing.Size(1578, 391);
            this.completedOrdersTableLayoutPanel.TabIndex = 3;
            // 
            // completedOrdersSection
            // 
            this.completedOrdersSection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.completedOrdersSection.BackColor = System.Drawing.Color.Black;
            this.completedOrdersSection.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.completedOrdersSection.ForeColor = System.Drawing.Color.White;
            this.completedOrdersSection.Location = new System.Drawing.Point(1, 1);
            this.completedOrdersSection.Margin = new System.Windows.Forms.Padding(0);
            this.completedOrdersSection.Name = "completedOrdersSection";
            this.completedOrdersSection.Size = new System.Drawing.Size(1576, 22);
            this.completedOrdersSection.TabIndex = 1;
            this.completedOrdersSection.Title = "Completed";
            // 
            // completedOrdersGridGroupingControl
            // 
            this.completedOrdersGridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.completedOrdersGridGroupingControl.Location = new System.Drawing.Point(4, 27);
            this.completedOrdersGridGroupingControl.MainView = this.completedGridView;
            this.completedOrdersGridGroupingControl.Name = "gridControl1";
            this.completedOrdersGridGroupingControl.Size = new System.Drawing.Size(1570, 360);
            this.completedOrdersGridGroupingControl.TabIndex = 2;
            this.completedOrdersGridGroupingControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.completedGridView});
            // 
            // completedGridView
            // 
            this.completedGridView.GridControl = this.completedOrdersGridGroupingControl;
            this.completedGridView.Name = "gridView1";
            // 
            // pendingOrdersGridGroupingControl
            // 
            this.pendingOrdersGridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pendingOrdersGridGroupingControl.Location = new System.Drawing.Point(4, 27);
            this.pendingOrdersGridGroupingControl.MainView = this.pendingGridView;
            this.pendingOrdersGridGroupingControl.Name = "gridControl2";
            this.pendingOrdersGridGroupingControl.Size = new System.Drawing.Size(1570, 330);
            this.pendingOrdersGridGroupingControl.TabIndex = 2;
            this.pendingOrdersGridGroupingControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.pendingGridView});
            // 
            // pendingGridView
            // 
            this.pendingGridView.GridControl = this.pendingOrdersGridGroupingControl;
            this.pendingGridView.Name = "pendingGridView";
            // 
            // ManualOrdersViewDex
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1584, 762);
            this.Controls.Add(this.manualOrdersPanel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ManualOrdersViewDex";
            this.Text = "Manual Orders";
            ((System.ComponentModel.ISupportInitialize)(this.manualOrdersDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingOrdersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.completedOrdersBindingSource)).EndInit();
            this.manualOrdersPanel.ResumeLayout(false);
            this.manualOrdersSplitContainer.Panel1.ResumeLayout(false);
            this.manualOrdersSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.manualOrdersSplitContainer)).EndInit();
            this.manualOrdersSplitContainer.ResumeLayout(false);
            this.pendingOrdersTableLayoutPanel.ResumeLayout(false);
            this.completedOrdersTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.completedOrdersGridGroupingControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.completedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingOrdersGridGroupingControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
