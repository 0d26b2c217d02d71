/*
 * Shows manual orders in two read-only Syncfusion grids: pending orders with Accept and Reject
 * push buttons in the upper split panel, and completed orders in the lower one. Each grid is bound
 * through a BindingSource to a table of the typed ManualOrdersDataSet. The constructor styles both
 * grids, defines their columns and then subscribes to the controller's PendingManualOrderChanged
 * and HistoricManualOrderChanged events. Those handlers marshal onto the UI thread, convert the
 * message fields and add or remove data-set rows, which the grids show through their bindings. A
 * button click resolves the clicked PendingOrdersRow and calls the controller's Accept, or
 * collects a reason in a modal dialog before calling Reject; the remaining members expose the form
 * to the launcher as a plugin.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORROTEC.L2.FrontEnd.Modules.ManualOrders.Messages;
using L2.CommonControls;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Launcher;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using GridTableModel = Syncfusion.Windows.Forms.Grid.Grouping.GridTableModel;
using GridColumnDescriptor = Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor;
using GridVisibleColumnDescriptor = Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor;
using Size = System.Drawing.Size;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    public partial class ManualOrdersView : SnapableForm, IL2DotNetLauncherPlugin, IL2PluginConfig
    {
        /// <summary>
        /// Name under which GetBaseStyles registers the header style and under which both grids'
        /// ColumnHeaderCell appearance refers to it; the two uses must stay identical or the header
        /// style is not found.
        /// </summary>
        private const string ColumnHeaderCellBaseStyle = "ColumnHeaderCell";
        /// <summary>
        /// Name shared by the record-cell base style and both grids' AnyRecordFieldCell appearance,
        /// linked by string in the same way as the header style.
        /// </summary>
        private const string AnyRecordFieldCellBaseStyle = "AnyRecordFieldCell";

        /// <summary>
        /// Order matters here: InitializeComponent creates the grids, binding sources and
        /// controller, and the grid setup needs them. Events are subscribed last, so no order can
        /// arrive before both grids have their columns.
        /// </summary>
        public ManualOrdersView()
        {
            this.InitializeComponent();

            this.InitializePendingOrderGridGroupingControl();
            this.InitializeCompletedOrderGridGroupingControl();

            this.manualOrdersController.PendingManualOrderChanged += this.ManualOrdersControllerOnPendingManualOrderChanged;
            this.manualOrdersController.HistoricManualOrderChanged += this.ManualOrdersControllerOnHistoricManualOrderChanged;
        }

        /// <summary>
        /// Configures the pending grid: custom drawing and click handling for the button columns,
        /// blocked editing, base styles, borders, columns and an ascending sort on Timestamp.
        /// </summary>
        private void InitializePendingOrderGridGroupingControl()
        {
            // The static draw handler paints the Accept and Reject cells from images, and the
            // click handler turns a click on them into controller calls.
            this.pendingOrdersGridGroupingControl.TableControlDrawCellButton += PendingOrdersGridGroupingControlOnTableControlDrawCellButton;
            this.pendingOrdersGridGroupingControl.TableControlCellButtonClicked += this.PendingOrdersGridGroupingControlOnTableControlCellButtonClicked;

            // Every attempt to start editing or to activate a cell is cancelled, so the grid stays
            // display-only on top of the AllowEdit, AllowNew and AllowRemove flags set below.
            this.pendingOrdersGridGroupingControl.TableControl.CurrentCellStartEditing += (sender, e) => { e.Cancel = true; };
            this.pendingOrdersGridGroupingControl.TableControl.CurrentCellActivating += (sender, e) => { e.Cancel = true; };

            // Appearance is reset on the control, the table and the table descriptor before the
            // base styles, borders and column appearances are applied.
            this.pendingOrdersGridGroupingControl.ResetAppearance();
            this.pendingOrdersGridGroupingControl.Table.ResetAppearance();
            this.pendingOrdersGridGroupingControl.TableDescriptor.ResetAppearance();

            this.pendingOrdersGridGroupingControl.ThemesEnabled = false;

            // GetBaseStyles builds new style objects on each call, so this grid and the completed
            // grid do not share style instances.
            this.pendingOrdersGridGroupingControl.BaseStyles.AddRange(GetBaseStyles());
            this.pendingOrdersGridGroupingControl.TopLevelGroupOptions.ShowCaption = false;

            this.pendingOrdersGridGroupingControl.TableOptions.ShowRowHeader = false;
            this.pendingOrdersGridGroupingControl.TableOptions.AllowSortColumns = false;

            // The same thin dark-gray grid line border is set both here and on the table
            // descriptor's options below.
            this.pendingOrdersGridGroupingControl.TableOptions.GridLineBorder = new GridBorder(GridBorderStyle.Solid, Color.DarkGray, GridBorderWeight.Thin);

            this.pendingOrdersGridGroupingControl.TableDescriptor.AllowEdit = false;
            this.pendingOrdersGridGroupingControl.TableDescriptor.AllowNew = false;
            this.pendingOrdersGridGroupingControl.TableDescriptor.AllowRemove = false;
            this.pendingOrdersGridGroupingControl.TableDescriptor.TableOptions.GridLineBorder = new GridBorder(GridBorderStyle.Solid, Color.DarkGray, GridBorderWeight.Thin);
            // Points header and record cells at the base styles just added, by the names in the
            // two constants.
            this.pendingOrdersGridGroupingControl.TableDescriptor.Appearance.ColumnHeaderCell.BaseStyle = ColumnHeaderCellBaseStyle;
            this.pendingOrdersGridGroupingControl.TableDescriptor.Appearance.AnyRecordFieldCell.BaseStyle = AnyRecordFieldCellBaseStyle;

            // Must set the data source first, because visible columns descriptors adds are done on a per-column-descriptor basis
            this.pendingOrdersGridGroupingControl.DataSource = this.pendingOrdersBindingSource;

            // Column descriptors are added before the visible-column list, because each visible
            // entry names a column descriptor by string and must match one.
            this.pendingOrdersGridGroupingControl.TableDescriptor.Columns.AddRange(GetPendingOrdersGridColumnDescriptors());
            this.pendingOrdersGridGroupingControl.TableDescriptor.VisibleColumns.AddRange(GetPendingOrdersGridVisibleColumnDescriptors());

            // Ascending on Timestamp puts the oldest pending order at the top; with
            // AllowSortColumns false the user cannot change this by clicking a header.
            this.pendingOrdersGridGroupingControl.TableDescriptor.SortedColumns.Add("Timestamp", ListSortDirection.Ascending);
        }

        /// <summary>
        /// Configures the completed grid the same way as the pending one, minus the button
        /// handlers, since its columns have no push buttons.
        /// </summary>
        private void InitializeCompletedOrderGridGroupingControl()
        {
            this.completedOrdersGridGroupingControl.TableControl.CurrentCellStartEditing += (sender, e) => { e.Cancel = true; };
            this.completedOrdersGridGroupingControl.TableControl.CurrentCellActivating += (sender, e) => { e.Cancel = true; };

            this.completedOrdersGridGroupingControl.ResetAppearance();
            this.completedOrdersGridGroupingControl.Table.ResetAppearance();
            this.completedOrdersGridGroupingControl.TableDescriptor.ResetAppearance();

            this.completedOrdersGridGroupingControl.ThemesEnabled = false;

            this.completedOrdersGridGroupingControl.BaseStyles.AddRange(GetBaseStyles());
            this.completedOrdersGridGroupingControl.TopLevelGroupOptions.ShowCaption = false;

            this.completedOrdersGridGroupingControl.TableOptions.ShowRowHeader = false;
            this.completedOrdersGridGroupingControl.TableOptions.AllowSortColumns = false;
            this.completedOrdersGridGroupingControl.TableOptions.GridLineBorder = new GridBorder(GridBorderStyle.Solid, Color.DarkGray, GridBorderWeight.Thin);

            this.completedOrdersGridGroupingControl.TableDescriptor.AllowEdit = false;
            this.completedOrdersGridGroupingControl.TableDescriptor.AllowNew = false;
            this.completedOrdersGridGroupingControl.TableDescriptor.AllowRemove = false;
            this.completedOrdersGridGroupingControl.TableDescriptor.TableOptions.GridLineBorder = new GridBorder(GridBorderStyle.Solid, Color.DarkGray, GridBorderWeight.Thin);
            this.completedOrdersGridGroupingControl.TableDescriptor.Appearance.ColumnHeaderCell.BaseStyle = ColumnHeaderCellBaseStyle;
            this.completedOrdersGridGroupingControl.TableDescriptor.Appearance.AnyRecordFieldCell.BaseStyle = AnyRecordFieldCellBaseStyle;

            // Must set the data source first, because visible columns descriptors adds are done on a per-column-descriptor basis
            this.completedOrdersGridGroupingControl.DataSource = this.completedOrdersBindingSource;

            // The completed grid has its own column set with Approved, ApproverRejector and
            // RejectionReason and no button columns; visible names must match these descriptors.
            this.completedOrdersGridGroupingControl.TableDescriptor.Columns.AddRange(GetCompletedOrdersGridColumnDescriptors());
            this.completedOrdersGridGroupingControl.TableDescriptor.VisibleColumns.AddRange(GetCompletedOrdersGridVisibleColumnDescriptors());

            // Descending on Timestamp puts the newest completed order at the top, the reverse of
            // the pending grid.
            this.completedOrdersGridGroupingControl.TableDescriptor.SortedColumns.Add("Timestamp", ListSortDirection.Descending);
        }

        /// <summary>
        /// Routes pending-order changes: Added inserts a row and Removed deletes one. Any other
        /// action value matches no case and is ignored.
        /// </summary>
        private void ManualOrdersControllerOnPendingManualOrderChanged(object sender, PendingManualOrderChangedEventArgs args)
        {
            switch (args.Action)
            {
                case ManualOrderChangedAction.Added:
                    this.AddPendingManualOrder(args.PendingManualOrder);
                    break;
                case ManualOrderChangedAction.Removed:
                    this.RemovePendingManualOrder(args.PendingManualOrder);
                    break;
            }
        }

        /// <summary>
        /// Adds one pending order as a row and draws attention to the window. When called off the
        /// UI thread it re-enters itself through Invoke, which blocks the calling thread until the
        /// UI thread has run it.
        /// </summary>
        private void AddPendingManualOrder(Messages.PendingManualOrder o)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    () =>
                        {
                            this.AddPendingManualOrder(o);
                        }));
                return;
            }

            // Maps the direction code to text: "1" gives "Buy", "2" gives "Sell", and anything
            // else, null included, gives an empty string.
            var direction = o.Direction == "1"
                ? "Buy"
                : o.Direction == "2"
                    ? "Sell"
                    : string.Empty;

            // Percentages arrive as strings and are parsed with the current culture; text that
            // fails to parse, or null, becomes 0. A parsed 0.0525 later shows as "5.25%" through
            // the "#0.##%" column format, which multiplies by 100.
            double lastTradedPricePercentage;
            if (!double.TryParse(o.LastTradedPricePercentage, out lastTradedPricePercentage))
            {
                lastTradedPricePercentage = 0;
            }

            double tolerancePercentage;
            if (!double.TryParse(o.TolerancePercentage, out tolerancePercentage))
            {
                tolerancePercentage = 0;
            }

            // ClientOrderId fills the PendingOrderId column, which FindByPendingOrderId later uses
            // as the table's key. A second Added event with the same id would violate that key
            // when the row is added.
            this.manualOrdersDataSet.PendingOrders.AddPendingOrdersRow(o.ClientOrderId, o.User, o.Account, o.IsIgUser, o.Symbol, o.Price, o.Size, direction, o.LastTradedPrice, lastTradedPricePercentage, tolerancePercentage, o.BreachType, o.Timestamp);
            // Commits the table right away, so rows sit in the Unchanged state and the data set
            // holds no pending edits.
            this.manualOrdersDataSet.PendingOrders.AcceptChanges();

            // A count of exactly 1 after the add means the table was empty before, so
            // FlashWindow.Start runs only when the first pending order appears, not for each later
            // one.
            if (this.manualOrdersDataSet.PendingOrders.Count == 1)
            {
                FlashWindow.Start(this);
            }

            // ShowWindow is called only while the form is minimized.
            if (this.WindowState == FormWindowState.Minimized)
            {
                FlashWindow.ShowWindow(this);
            }
            // SetForegroundWindow and BringWindowToTop run for every added order, not only the
            // first.
            FlashWindow.SetForegroundWindow(this);
            FlashWindow.BringWindowToTop(this);
        }

        /// <summary>
        /// Removes a pending order by its client order id, on the UI thread through the same Invoke
        /// re-entry pattern as the add path.
        /// </summary>
        private void RemovePendingManualOrder(Messages.PendingManualOrder o)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    () =>
                    {
                        this.RemovePendingManualOrder(o);
                    }));
                return;
            }

            // An id with no matching row, such as a repeated remove, returns without changing
            // anything or touching FlashWindow.
            var pendingOrder = this.manualOrdersDataSet.PendingOrders.FindByPendingOrderId(o.ClientOrderId);
            if (pendingOrder == null)
            {
                return;
            }

            this.manualOrdersDataSet.PendingOrders.RemovePendingOrdersRow(pendingOrder);
            this.manualOrdersDataSet.PendingOrders.AcceptChanges();

            // Stop mirrors the Start in the add path: it runs once the last pending row is gone.
            if (this.manualOrdersDataSet.PendingOrders.Count == 0)
            {
                FlashWindow.Stop(this);
            }
        }

        /// <summary>
        /// Only Added is acted on. Removed and any unknown action fall through to default and do
        /// nothing, so completed rows are never removed by events.
        /// </summary>
        private void ManualOrdersControllerOnHistoricManualOrderChanged(object sender, HistoricManualOrderChangedEventArgs args)
        {
            switch (args.Action)
            {
                case ManualOrderChangedAction.Added:
                    this.AddHistoricManualOrder(args.HistoricManualOrder);
                    break;
                case ManualOrderChangedAction.Removed:
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds one completed order to the CompletedOrders table on the UI thread. It uses the same
        /// direction mapping and percentage parsing as the pending path, but does not flash or
        /// raise the window.
        /// </summary>
        private void AddHistoricManualOrder(Messages.HistoricManualOrder o)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    () =>
                    {
                        this.AddHistoricManualOrder(o);
                    }));
                return;
            }

            var direction = o.Direction == "1"
                ? "Buy"
                : o.Direction == "2"
                    ? "Sell"
                    : string.Empty;

            double lastTradedPricePercentage;
            if (!double.TryParse(o.LastTradedPricePercentage, out lastTradedPricePercentage))
            {
                lastTradedPricePercentage = 0;
            }

            double tolerancePercentage;
            if (!double.TryParse(o.TolerancePercentage, out tolerancePercentage))
            {
                tolerancePercentage = 0;
            }

            // Unlike the pending row, this row also carries Approved, ApproverRejector and
            // RejectionReason, which only the completed grid shows.
            this.manualOrdersDataSet.CompletedOrders.AddCompletedOrdersRow(o.ClientOrderId, o.User, o.Account, o.IsIgUser, o.Symbol, o.Price, o.Size, direction, o.LastTradedPrice, lastTradedPricePercentage, tolerancePercentage, o.BreachType, o.Approved, o.ApproverRejector, o.RejectionReason, o.Timestamp);
            this.manualOrdersDataSet.CompletedOrders.AcceptChanges();
        }

        /// <summary>
        /// Paints the Accept and Reject cells with images instead of the grid's default push
        /// button. Cells in other columns get no custom drawing.
        /// </summary>
        private static void PendingOrdersGridGroupingControlOnTableControlDrawCellButton(object sender, GridTableControlDrawCellButtonEventArgs args)
        {
            // The column descriptor at the cell decides which button is drawn; the style supplies
            // the font and text colour set on the column.
            GridTableModel model = args.TableControl.Model;
            GridStyleInfo style = args.Inner.Style;
            GridColumnDescriptor column = model.GetColumnDescriptorAt(args.Inner.RowIndex, args.Inner.ColIndex);
            Rectangle buttonBounds = args.Inner.Button.Bounds;

            if (column.Name == "Accept")
            {
                // Mouse-down is checked before hover, so a pressed button shows the depressed
                // image even while the pointer is over it.
                if (args.Inner.Button.IsMouseDown(args.Inner.RowIndex, args.Inner.ColIndex))
                {
                    DrawButton(args.Inner.Graphics, ManualOrdersResources.GreenButtonDepressed, buttonBounds, style.GdipFont, style.TextColor, "Accept");
                }
                else if (args.Inner.Button.IsHovering(args.Inner.RowIndex, args.Inner.ColIndex))
                {
                    DrawButton(args.Inner.Graphics, ManualOrdersResources.GreenButtonHighlight, buttonBounds, style.GdipFont, style.TextColor, "Accept");
                }
                else
                {
                    DrawButton(args.Inner.Graphics, ManualOrdersResources.GreenButtonNormal, buttonBounds, style.GdipFont, style.TextColor, "Accept");
                }
                // Setting Cancel stops the grid from drawing its own button over the image.
                args.Inner.Cancel = true;
            }
            else if (column.Name == "Reject")
            {
                if (args.Inner.Button.IsMouseDown(args.Inner.RowIndex, args.Inner.ColIndex))
                {
                    DrawButton(args.Inner.Graphics, ManualOrdersResources.RedButtonDepressed, buttonBounds, style.GdipFont, style.TextColor, "Reject");
                }
                else if (args.Inner.Button.IsHovering(args.Inner.RowIndex, args.Inner.ColIndex))
                {
                    DrawButton(args.Inner.Graphics, ManualOrdersResources.RedButtonHighlight, buttonBounds, style.GdipFont, style.TextColor, "Reject");
                }
                else
                {
                    DrawButton(args.Inner.Graphics, ManualOrdersResources.RedButtonNormal, buttonBounds, style.GdipFont, style.TextColor, "Reject");
                }
                args.Inner.Cancel = true;
            }
        }

        /// <summary>
        /// Stretches the whole image over the button bounds and then draws the text centered on it.
        /// For example, with bounds X=100 and Width=60 and a text 40 wide, x = 100 + (60 - 40) *
        /// 0.5 = 110.
        /// </summary>
        private static void DrawButton(Graphics graphics, Image buttonImage, Rectangle buttonBounds, Font font, Color fontColor, string text)
        {
            graphics.DrawImage(buttonImage, buttonBounds, 0, 0, buttonImage.Width, buttonImage.Height, GraphicsUnit.Pixel);

            // The brush is disposed when the method returns.
            using var buttonTextBrush = new SolidBrush(fontColor);
            SizeF buttonTextSize = graphics.MeasureString(text, font);

            float x = buttonBounds.X + (buttonBounds.Width - buttonTextSize.Width) * 0.5f;
            float y = buttonBounds.Y + (buttonBounds.Height - buttonTextSize.Height) * 0.5f;

            graphics.DrawString(text, font, buttonTextBrush, x, y);
        }

        /// <summary>
        /// Handles a push-button click in the pending grid. It finds the clicked row's
        /// PendingOrdersRow and calls Accept or Reject with that row's PendingOrderId on the
        /// controller.
        /// </summary>
        private void PendingOrdersGridGroupingControlOnTableControlCellButtonClicked(object sender, GridTableControlCellButtonClickedEventArgs args)
        {
            GridTableModel model = args.TableControl.Model;
            GridColumnDescriptor column = model.GetColumnDescriptorAt(args.Inner.RowIndex, args.Inner.ColIndex);

            // The row index is mapped to its display element and then to the underlying record.
            // With the grid bound to a BindingSource over a DataTable, the record data is a
            // DataRowView.
            Element record = model.GetDisplayElementAt(args.Inner.RowIndex).GetRecord();
            var dataRowView = record.GetData() as DataRowView;
            // Either lookup failing ends the click silently, without calling the controller.
            if (dataRowView == null)
            {
                return;
            }

            var row = dataRowView.Row as ManualOrdersDataSet.PendingOrdersRow;
            if (row == null)
            {
                return;
            }

            if (column.Name == "Accept")
            {
                this.manualOrdersController.Accept(row.PendingOrderId);
            }
            else if (column.Name == "Reject")
            {
                // Rejection reasons come from the controller and are copied into the dialog's list
                // before it is shown.
                IEnumerable<RejectionReason> rejectionReasons = this.manualOrdersController.GetRejectionReasons();

                // The dialog is modal, centered on this form and disposed when the method returns.
                using var rejectManualOrderView = new RejectManualOrderView();
                rejectManualOrderView.StartPosition = FormStartPosition.CenterParent;
                foreach (var rejectionReason in rejectionReasons)
                {
                    rejectManualOrderView.RejectionReasons.Add(rejectionReason);
                }

                // Cancelling the dialog, or closing it with OK but no Rejection chosen, sends
                // nothing to the controller.
                if (rejectManualOrderView.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                if (rejectManualOrderView.Rejection == null)
                {
                    return;
                }

                this.manualOrdersController.Reject(row.PendingOrderId, rejectManualOrderView.Rejection.RejectReason);
            }
        }

        #region Grid Configuration

        /// <summary>
        /// Builds the two named base styles. Header cells get a dark diagonal gradient, flat static
        /// cells, and right and bottom borders; record cells are read-only, flat, static and
        /// vertically centered.
        /// </summary>
        private static GridTableBaseStyle[] GetBaseStyles()
        {
            var columnHeaderCellBaseStyle = new GridTableBaseStyle(ColumnHeaderCellBaseStyle);
            columnHeaderCellBaseStyle.StyleInfo.ReadOnly = true;
            // The gradient runs between two dark grays, matching the black background the designer
            // sets on the form.
            columnHeaderCellBaseStyle.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, Color.FromArgb(34, 34, 34), Color.FromArgb(78, 78, 78));
            columnHeaderCellBaseStyle.StyleInfo.CellAppearance = GridCellAppearance.Flat;
            columnHeaderCellBaseStyle.StyleInfo.CellType = GridCellTypeName.Static;
            columnHeaderCellBaseStyle.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.Solid, Color.DarkGray, GridBorderWeight.Thin);
            columnHeaderCellBaseStyle.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.Solid, Color.DarkGray, GridBorderWeight.Thin);

            var anyRecordFieldCellBaseStyle = new GridTableBaseStyle(AnyRecordFieldCellBaseStyle);
            anyRecordFieldCellBaseStyle.StyleInfo.ReadOnly = true;
            anyRecordFieldCellBaseStyle.StyleInfo.CellAppearance = GridCellAppearance.Flat;
            anyRecordFieldCellBaseStyle.StyleInfo.CellType = GridCellTypeName.Static;
            anyRecordFieldCellBaseStyle.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;

            return new[]
                {
                    columnHeaderCellBaseStyle,
                    anyRecordFieldCellBaseStyle
                };
        }

        /// <summary>
        /// Column definitions for the pending grid; each descriptor takes a name, a mapping name,
        /// header text, a flag and a width in pixels. Most names map to PendingOrders columns; the
        /// two button columns map to nothing.
        /// </summary>
        private static GridColumnDescriptor[] GetPendingOrdersGridColumnDescriptors()
        {
            var pendingOrderIdColumnDescriptor = new GridColumnDescriptor("PendingOrderId", "PendingOrderId", "Pending Order Id", true, 120);

            var userColumnDescriptor = new GridColumnDescriptor("User", "User", "User", true, 80);
            var accountColumnDescriptor = new GridColumnDescriptor("Account", "Account", "Account", true, 80);
            // The header text shown for the IgUser column differs from its name.
            var igUserColumnDescriptor = new GridColumnDescriptor("IgUser", "IgUser", "LORROTEC User", true, 60);

            var symbolColumnDescriptor = new GridColumnDescriptor("Symbol", "Symbol", "Symbol", true, 60);

            var priceColumnDescriptor = new GridColumnDescriptor("Price", "Price", "Price", true, 60);
            var sizeColumnDescriptor = new GridColumnDescriptor("Size", "Size", "Size", true, 60);
            var directionColumnDescriptor = new GridColumnDescriptor("Direction", "Direction", "Direction", true, 60);

            var timestampColumnDescriptor = new GridColumnDescriptor("Timestamp", "Timestamp", "Order Date", true, 120);
            // Timestamp values are treated as DateTimeOffset and shown with day first, then month,
            // year and 24-hour time.
            timestampColumnDescriptor.Appearance.AnyRecordFieldCell.CellValueType = typeof(DateTimeOffset);
            timestampColumnDescriptor.Appearance.AnyRecordFieldCell.Format = "dd/MM/yyyy HH:mm:ss";

            var lastTradedPriceColumnDescriptor = new GridColumnDescriptor("LastTradedPrice", "LastTradedPrice", "LTP", true, 60);
            var lastTradedPricePercentageColumnDescriptor = new GridColumnDescriptor("LastTradedPricePercentage", "LastTradedPricePercentage", "LTP Percentage", true, 120);
            lastTradedPricePercentageColumnDescriptor.Appearance.AnyRecordFieldCell.CellValueType = typeof(double);
            lastTradedPricePercentageColumnDescriptor.Appearance.AnyRecordFieldCell.Format = "#0.##%";

            var tolerancePercentageColumnDescriptor = new GridColumnDescriptor("TolerancePercentage", "TolerancePercentage", "Tolerance Percentage", true, 140);
            tolerancePercentageColumnDescriptor.Appearance.AnyRecordFieldCell.CellValueType = typeof(double);
            tolerancePercentageColumnDescriptor.Appearance.AnyRecordFieldCell.Format = "#0.##%";

            var breachTypeColumnDescriptor = new GridColumnDescriptor("BreachType", "BreachType", "Breach Type", true, 140);

            // Accept and Reject have an empty mapping name and header, so they show no bound
            // value. Description sets the button caption, and the draw handler matches these
            // descriptor names.
            var acceptButtonColumnDescriptor = new GridColumnDescriptor("Accept", string.Empty, string.Empty, true, 60);
            acceptButtonColumnDescriptor.Appearance.AnyRecordFieldCell.CellType = GridCellTypeName.PushButton;
            acceptButtonColumnDescriptor.Appearance.AnyRecordFieldCell.Description = "Accept";
            acceptButtonColumnDescriptor.Appearance.AnyRecordFieldCell.TextColor = Color.White;

            var rejectButtonColumnDescriptor = new GridColumnDescriptor("Reject", string.Empty, string.Empty, true, 60);
            rejectButtonColumnDescriptor.Appearance.AnyRecordFieldCell.CellType = GridCellTypeName.PushButton;
            rejectButtonColumnDescriptor.Appearance.AnyRecordFieldCell.Description = "Reject";
            rejectButtonColumnDescriptor.Appearance.AnyRecordFieldCell.TextColor = Color.White;

            return new[]
                {
                    pendingOrderIdColumnDescriptor,
                    userColumnDescriptor,
                    accountColumnDescriptor,
                    igUserColumnDescriptor,
                    symbolColumnDescriptor,
                    priceColumnDescriptor,
                    sizeColumnDescriptor,
                    directionColumnDescriptor,
                    timestampColumnDescriptor,
                    lastTradedPriceColumnDescriptor,
                    lastTradedPricePercentageColumnDescriptor,
                    tolerancePercentageColumnDescriptor,
                    breachTypeColumnDescriptor,
                    acceptButtonColumnDescriptor,
                    rejectButtonColumnDescriptor
                };
        }

        /// <summary>
        /// Visible columns in display order; each string must match a descriptor name above, and
        /// leaving a name out hides that column.
        /// </summary>
        private static GridVisibleColumnDescriptor[] GetPendingOrdersGridVisibleColumnDescriptors()
        {
            return new[]
                {
                    new GridVisibleColumnDescriptor("PendingOrderId"),
                    new GridVisibleColumnDescriptor("User"),
                    new GridVisibleColumnDescriptor("Account"),
                    new GridVisibleColumnDescriptor("IgUser"),
                    new GridVisibleColumnDescriptor("Symbol"),
                    new GridVisibleColumnDescriptor("Price"),
                    new GridVisibleColumnDescriptor("Size"),
                    new GridVisibleColumnDescriptor("Direction"),
                    new GridVisibleColumnDescriptor("Timestamp"),
                    new GridVisibleColumnDescriptor("LastTradedPrice"),
                    new GridVisibleColumnDescriptor("LastTradedPricePercentage"),
                    new GridVisibleColumnDescriptor("TolerancePercentage"),
                    new GridVisibleColumnDescriptor("BreachType"),
                    new GridVisibleColumnDescriptor("Accept"),
                    new GridVisibleColumnDescriptor("Reject")
                };
        }

        /// <summary>
        /// Column definitions for the completed grid; shared columns repeat the pending grid's
        /// widths and formats, and the last three show the outcome fields.
        /// </summary>
        private static GridColumnDescriptor[] GetCompletedOrdersGridColumnDescriptors()
        {
            var completedOrderIdColumnDescriptor = new GridColumnDescriptor("CompletedOrderId", "CompletedOrderId", "Completed Order Id", true, 120);

            var userColumnDescriptor = new GridColumnDescriptor("User", "User", "User", true, 80);
            var accountColumnDescriptor = new GridColumnDescriptor("Account", "Account", "Account", true, 80);
            var igUserColumnDescriptor = new GridColumnDescriptor("IgUser", "IgUser", "LORROTEC User", true, 60);

            var symbolColumnDescriptor = new GridColumnDescriptor("Symbol", "Symbol", "Symbol", true, 60);

            var priceColumnDescriptor = new GridColumnDescriptor("Price", "Price", "Price", true, 60);
            var sizeColumnDescriptor = new GridColumnDescriptor("Size", "Size", "Size", true, 60);
            var directionColumnDescriptor = new GridColumnDescriptor("Direction", "Direction", "Direction", true, 60);

            var timestampColumnDescriptor = new GridColumnDescriptor("Timestamp", "Timestamp", "Order Date", true, 120);
            timestampColumnDescriptor.Appearance.AnyRecordFieldCell.CellValueType = typeof(DateTimeOffset);
            timestampColumnDescriptor.Appearance.AnyRecordFieldCell.Format = "dd/MM/yyyy HH:mm:ss";

            var lastTradedPriceColumnDescriptor = new GridColumnDescriptor("LastTradedPrice", "LastTradedPrice", "LTP", true, 60);
            var lastTradedPricePercentageColumnDescriptor = new GridColumnDescriptor("LastTradedPricePercentage", "LastTradedPricePercentage", "LTP Percentage", true, 120);
            lastTradedPricePercentageColumnDescriptor.Appearance.AnyRecordFieldCell.CellValueType = typeof(double);
            lastTradedPricePercentageColumnDescriptor.Appearance.AnyRecordFieldCell.Format = "#0.##%";

            var tolerancePercentageColumnDescriptor = new GridColumnDescriptor("TolerancePercentage", "TolerancePercentage", "Tolerance Percentage", true, 140);
            tolerancePercentageColumnDescriptor.Appearance.AnyRecordFieldCell.CellValueType = typeof(double);
            tolerancePercentageColumnDescriptor.Appearance.AnyRecordFieldCell.Format = "#0.##%";

            var breachTypeColumnDescriptor = new GridColumnDescriptor("BreachType", "BreachType", "Breach Type", true, 140);

            var approvedColumnDescriptor = new GridColumnDescriptor("Approved", "Approved", "Approved", true, 60);
            var approverRejectorColumnDescriptor = new GridColumnDescriptor("ApproverRejector", "ApproverRejector", "Approver/Rejector", true, 140);
            var rejectionReasonColumnDescriptor = new GridColumnDescriptor("RejectionReason", "RejectionReason", "Rejection Reason", true, 140);

            return new[]
                {
                    completedOrderIdColumnDescriptor,
                    userColumnDescriptor,
                    accountColumnDescriptor,
                    igUserColumnDescriptor,
                    symbolColumnDescriptor,
                    priceColumnDescriptor,
                    sizeColumnDescriptor,
                    directionColumnDescriptor,
                    timestampColumnDescriptor,
                    lastTradedPriceColumnDescriptor,
                    lastTradedPricePercentageColumnDescriptor,
                    tolerancePercentageColumnDescriptor,
                    breachTypeColumnDescriptor,
                    approvedColumnDescriptor,
                    approverRejectorColumnDescriptor,
                    rejectionReasonColumnDescriptor
                };
        }

        /// <summary>
        /// Visible columns of the completed grid in display order, each matching a descriptor name
        /// in GetCompletedOrdersGridColumnDescriptors.
        /// </summary>
        private static GridVisibleColumnDescriptor[] GetCompletedOrdersGridVisibleColumnDescriptors()
        {
            return new[]
                {
                    new GridVisibleColumnDescriptor("CompletedOrderId"),
                    new GridVisibleColumnDescriptor("User"),
                    new GridVisibleColumnDescriptor("Account"),
                    new GridVisibleColumnDescriptor("IgUser"),
                    new GridVisibleColumnDescriptor("Symbol"),
                    new GridVisibleColumnDescriptor("Price"),
                    new GridVisibleColumnDescriptor("Size"),
                    new GridVisibleColumnDescriptor("Direction"),
                    new GridVisibleColumnDescriptor("Timestamp"),
                    new GridVisibleColumnDescriptor("LastTradedPrice"),
                    new GridVisibleColumnDescriptor("LastTradedPricePercentage"),
                    new GridVisibleColumnDescriptor("TolerancePercentage"),
                    new GridVisibleColumnDescriptor("BreachType"),
                    new GridVisibleColumnDescriptor("Approved"),
                    new GridVisibleColumnDescriptor("ApproverRejector"),
                    new GridVisibleColumnDescriptor("RejectionReason")
                };
        }

        #endregion

        /// <summary>
        /// The request for existing orders is made only after the base load has run and the grids
        /// are configured.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.manualOrdersController.GetManualOrders();
        }

        /// <summary>
        /// The base close logic runs first, then PluginClosed is raised.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            this.OnPluginClosed();
        }

        public event EventHandler PluginClosed;

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null delegate to invoke.
        /// </summary>
        protected virtual void OnPluginClosed()
        {
            EventHandler handler = this.PluginClosed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Constant returned by DataID.
        /// </summary>
        private const string _dataId = "ManualOrders";
        /// <summary>
        /// Default identifier returned by UniqueID until a caller replaces it through the setter.
        /// </summary>
        private string _uniqueId = "AC55C018-3246-4344-A9BC-B0E5C58C4FB9";

        /// <summary>
        /// Created once per view and returned on every read of ConfigurationOptions.
        /// </summary>
        private readonly IL2LocalConfigRepositoryPluginHandle _configurationOptions = new PluginConfigOptions();

        public string UniqueID
        {
            get
            {
                return this._uniqueId;
            }
            set
            {
                this._uniqueId = value;
            }
        }

        public PluginParameters PluginParam
        {
            set { }
        }

        public string DataID
        {
            get
            {
                return _dataId;
            }
        }

        /// <summary>
        /// Always true, as is RestoreSizeAfterShutdown.
        /// </summary>
        public bool RestoreLocationAfterShutdown
        {
            get
            {
                return true;
            }
        }

        public bool RestoreSizeAfterShutdown
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Explicit interface member that exposes the form's own position to the launcher.
        /// </summary>
        Point IL2DotNetLauncherPlugin.Location
        {
            get
            {
                return base.Location;
            }
        }

        public bool RepositionAllowed
        {
            get
            {
                return true;
            }
        }

        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get
            {
                return this._configurationOptions;
            }
        }
    }
}
