using System.Windows.Forms;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    partial class ManualOrdersView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle gridTableBaseStyle1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle("Test");
            Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle gridTableBaseStyle2 = new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle("Test");
            this.manualOrdersDataSet = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.ManualOrdersDataSet();
            this.pendingOrdersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.completedOrdersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.manualOrdersPanel = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.ManualOrdersPanel(this.components);
            this.manualOrdersSplitContainer = new System.Windows.Forms.SplitContainer();
            this.pendingOrdersTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pendingOrdersSection = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.ManualOrdersSection(this.components);
            this.pendingOrdersGridGroupingControl = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.completedOrdersTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.completedOrdersSection = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.ManualOrdersSection(this.components);
            this.completedOrdersGridGroupingControl = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
            this.manualOrdersController = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.ManualOrdersController(this.components);
            this.rejectManualOrderController = new LORROTEC.L2.FrontEnd.Modules.ManualOrders.RejectManualOrderController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.manualOrdersDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingOrdersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.completedOrdersBindingSource)).BeginInit();
            this.manualOrdersPanel.SuspendLayout();
            this.manualOrdersSplitContainer.Panel1.SuspendLayout();
            this.manualOrdersSplitContainer.Panel2.SuspendLayout();
            this.manualOrdersSplitContainer.SuspendLayout();
            this.pendingOrdersTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pendingOrdersGridGroupingControl)).BeginInit();
            this.completedOrdersTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.completedOrdersGridGroupingControl)).BeginInit();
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
            // pendingOrdersGridGroupingControl
            // 
            this.pendingOrdersGridGroupingControl.BackColor = System.Drawing.Color.Black;
            gridTableBaseStyle1.Name = "Test";
            gridTableBaseStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.Gray, System.Drawing.Color.Black);
            this.pendingOrdersGridGroupingControl.BaseStyles.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle[] {
            gridTableBaseStyle1});
            this.pendingOrdersGridGroupingControl.DataSource = this.pendingOrdersBindingSource;
            this.pendingOrdersGridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pendingOrdersGridGroupingControl.Location = new System.Drawing.Point(4, 27);
            this.pendingOrdersGridGroupingControl.Name = "pendingOrdersGridGroupingControl";
            this.pendingOrdersGridGroupingControl.Size = new System.Drawing.Size(1570, 330);
            this.pendingOrdersGridGroupingControl.TabIndex = 2;
            this.pendingOrdersGridGroupingControl.TableDescriptor.AllowEdit = false;
            this.pendingOrdersGridGroupingControl.TableDescriptor.AllowNew = false;
            this.pendingOrdersGridGroupingControl.TableDescriptor.AllowRemove = false;
            this.pendingOrdersGridGroupingControl.TableDescriptor.ForceEmptyColumns = true;
            this.pendingOrdersGridGroupingControl.TableDescriptor.ForceEmptyRelations = true;
            this.pendingOrdersGridGroupingControl.TableDescriptor.ForceEmptyVisibleColumns = true;
            this.pendingOrdersGridGroupingControl.TableOptions.AllowSortColumns = false;
            this.pendingOrdersGridGroupingControl.TableOptions.GridLineBorder = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Gray);
            this.pendingOrdersGridGroupingControl.TableOptions.RecordRowHeight = 24;
            this.pendingOrdersGridGroupingControl.TableOptions.ShowRowHeader = false;
            this.pendingOrdersGridGroupingControl.TableOptions.TreeLineBorder = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Gray);
            this.pendingOrdersGridGroupingControl.ThemesEnabled = false;
            this.pendingOrdersGridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            this.pendingOrdersGridGroupingControl.VersionInfo = "6.102.0.34";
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
            this.completedOrdersGridGroupingControl.BackColor = System.Drawing.Color.Black;
            gridTableBaseStyle2.Name = "Test";
            gridTableBaseStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.Gray, System.Drawing.Color.Black);
            this.completedOrdersGridGroupingControl.BaseStyles.AddRange(new Syncfusion.Windows.Forms.Grid.Grouping.GridTableBaseStyle[] {
            gridTableBaseStyle2});
            this.completedOrdersGridGroupingControl.DataSource = this.completedOrdersBindingSource;
            this.completedOrdersGridGroupingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.completedOrdersGridGroupingControl.Location = new System.Drawing.Point(4, 27);
            this.completedOrdersGridGroupingControl.Name = "completedOrdersGridGroupingControl";
            this.completedOrdersGridGroupingControl.Size = new System.Drawing.Size(1570, 360);
            this.completedOrdersGridGroupingControl.TabIndex = 3;
            this.completedOrdersGridGroupingControl.TableDescriptor.AllowEdit = false;
            this.completedOrdersGridGroupingControl.TableDescriptor.AllowNew = false;
            this.completedOrdersGridGroupingControl.TableDescriptor.AllowRemove = false;
            this.completedOrdersGridGroupingControl.TableDescriptor.ForceEmptyColumns = true;
            this.completedOrdersGridGroupingControl.TableDescriptor.ForceEmptyRelations = true;
            this.completedOrdersGridGroupingControl.TableDescriptor.ForceEmptyVisibleColumns = true;
            this.completedOrdersGridGroupingControl.TableOptions.AllowSortColumns = false;
            this.completedOrdersGridGroupingControl.TableOptions.GridLineBorder = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Gray);
            this.completedOrdersGridGroupingControl.TableOptions.RecordRowHeight = 24;
            this.completedOrdersGridGroupingControl.TableOptions.ShowRowHeader = false;
            this.completedOrdersGridGroupingControl.TableOptions.TreeLineBorder = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Gray);
            this.completedOrdersGridGroupingControl.ThemesEnabled = false;
            this.completedOrdersGridGroupingControl.TopLevelGroupOptions.ShowCaption = false;
            this.completedOrdersGridGroupingControl.VersionInfo = "6.102.0.34";
            // 
            // ManualOrdersView
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1584, 762);
            this.Controls.Add(this.manualOrdersPanel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ManualOrdersView";
            this.Text = "Manual Orders";
            ((System.ComponentModel.ISupportInitialize)(this.manualOrdersDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingOrdersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.completedOrdersBindingSource)).EndInit();
            this.manualOrdersPanel.ResumeLayout(false);
            this.manualOrdersSplitContainer.Panel1.ResumeLayout(false);
            this.manualOrdersSplitContainer.Panel2.ResumeLayout(false);
            this.manualOrdersSplitContainer.ResumeLayout(false);
            this.pendingOrdersTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pendingOrdersGridGroupingControl)).EndInit();
            this.completedOrdersTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.completedOrdersGridGroupingControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ManualOrdersDataSet manualOrdersDataSet;
        private BindingSource pendingOrdersBindingSource;
        private BindingSource completedOrdersBindingSource;
        private ManualOrdersPanel manualOrdersPanel;
        private SplitContainer manualOrdersSplitContainer;
        private TableLayoutPanel pendingOrdersTableLayoutPanel;
        protected ManualOrdersSection pendingOrdersSection;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl pendingOrdersGridGroupingControl;
        private TableLayoutPanel completedOrdersTableLayoutPanel;
        protected ManualOrdersSection completedOrdersSection;
        private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl completedOrdersGridGroupingControl;
        private ManualOrdersController manualOrdersController;
        private RejectManualOrderController rejectManualOrderController;
    }
}
