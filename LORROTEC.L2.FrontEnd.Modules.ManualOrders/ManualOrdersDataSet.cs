/*
 * Builds a DataSet in code with two tables of the same shape, PendingOrders and CompletedOrders.
 * Both get their columns from AddOrderColumns, and each table's own id column is its primary key.
 * The pending table creates typed PendingOrdersRow rows and offers add, find by id and remove. The
 * completed table adds rows by position and returns plain DataRows. Most columns hold strings, the
 * two percentage columns hold doubles, and Timestamp holds a DateTimeOffset.
 */
using System;
using System.Data;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders
{
    /// <summary>
    /// The rows behind the two grids: pending orders keyed by PendingOrderId and completed orders
    /// keyed by CompletedOrderId, with the columns that the views fill and display.
    /// </summary>
    public class ManualOrdersDataSet : DataSet
    {
        /// <summary>
        /// Each DataSet creates its own table instances, because a DataTable can belong to only one
        /// DataSet.
        /// </summary>
        private readonly PendingOrdersDataTable _pendingOrders = new PendingOrdersDataTable();
        private readonly CompletedOrdersDataTable _completedOrders = new CompletedOrdersDataTable();

        public ManualOrdersDataSet()
        {
            DataSetName = "ManualOrdersDataSet";
            // Tables are added pending first, so Tables[0] is PendingOrders and Tables[1] is
            // CompletedOrders.
            Tables.Add(_pendingOrders);
            Tables.Add(_completedOrders);
        }

        public PendingOrdersDataTable PendingOrders => _pendingOrders;

        public CompletedOrdersDataTable CompletedOrders => _completedOrders;

        /// <summary>
        /// The columns both tables share, after each table's own id column.
        /// </summary>
        private static void AddOrderColumns(DataTable table, string idColumn, params string[] extraTextColumns)
        {
            // The order of the columns added here is the order the add methods rely on. ItemArray
            // and Rows.Add fill values by position.
            table.Columns.Add(idColumn, typeof(string));
            foreach (var name in new[] { "User", "Account", "IgUser", "Symbol", "Price", "Size", "Direction", "LastTradedPrice" })
                table.Columns.Add(name, typeof(string));
            table.Columns.Add("LastTradedPricePercentage", typeof(double));
            table.Columns.Add("TolerancePercentage", typeof(double));
            table.Columns.Add("BreachType", typeof(string));
            // The extra columns go between BreachType and Timestamp. The pending table has 13
            // columns: id, 8 text, 2 double, BreachType and Timestamp. The completed table has 3
            // more, 16 in all.
            foreach (var name in extraTextColumns)
                table.Columns.Add(name, typeof(string));
            // Timestamp is always the last column, whatever extra columns a table adds.
            table.Columns.Add("Timestamp", typeof(DateTimeOffset));
            // Setting the key makes the id column unique and not nullable. Adding a duplicate id
            // throws ConstraintException, adding a null id throws NoNullAllowedException, and
            // Rows.Find searches on this column.
            table.PrimaryKey = new[] { table.Columns[idColumn] };
        }

        public class PendingOrdersDataTable : DataTable
        {
            public PendingOrdersDataTable() : base("PendingOrders")
            {
                AddOrderColumns(this, "PendingOrderId");
            }

            public int Count => Rows.Count;

            /// <summary>
            /// This override and NewRowFromBuilder make NewRow create PendingOrdersRow instances,
            /// which the casts in AddPendingOrdersRow and FindByPendingOrderId depend on.
            /// </summary>
            protected override Type GetRowType() => typeof(PendingOrdersRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PendingOrdersRow(builder);

            public PendingOrdersRow AddPendingOrdersRow(string pendingOrderId, string user, string account, string igUser, string symbol,
                string price, string size, string direction, string lastTradedPrice, double lastTradedPricePercentage,
                double tolerancePercentage, string breachType, DateTimeOffset timestamp)
            {
                var row = (PendingOrdersRow)NewRow();
                // The 13 values follow the column order of AddOrderColumns with no extra columns.
                row.ItemArray = new object[] { pendingOrderId, user, account, igUser, symbol, price, size, direction, lastTradedPrice,
                    lastTradedPricePercentage, tolerancePercentage, breachType, timestamp };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Rows.Find gives null when no row has the id, and casting null gives null, so callers
            /// must check the result.
            /// </summary>
            public PendingOrdersRow FindByPendingOrderId(string pendingOrderId) => (PendingOrdersRow)Rows.Find(pendingOrderId);

            public void RemovePendingOrdersRow(PendingOrdersRow row) => Rows.Remove(row);
        }

        public class PendingOrdersRow : DataRow
        {
            internal PendingOrdersRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Once the row is in the table, the key forbids null, so this cast always gets a
            /// string. On a detached row from NewRow it would meet DBNull.
            /// </summary>
            public string PendingOrderId => (string)this["PendingOrderId"];
        }

        /// <summary>
        /// This table has no row-type overrides, so its rows are plain DataRows. That is why
        /// AddCompletedOrdersRow returns DataRow.
        /// </summary>
        public class CompletedOrdersDataTable : DataTable
        {
            public CompletedOrdersDataTable() : base("CompletedOrders")
            {
                AddOrderColumns(this, "CompletedOrderId", "Approved", "ApproverRejector", "RejectionReason");
            }

            public int Count => Rows.Count;

            public DataRow AddCompletedOrdersRow(string completedOrderId, string user, string account, string igUser, string symbol,
                string price, string size, string direction, string lastTradedPrice, double lastTradedPricePercentage,
                double tolerancePercentage, string breachType, string approved, string approverRejector, string rejectionReason,
                DateTimeOffset timestamp)
            {
                // The 16 values are matched to the columns by position. A CompletedOrderId already
                // in the table makes Rows.Add throw.
                return Rows.Add(completedOrderId, user, account, igUser, symbol, price, size, direction, lastTradedPrice,
                    lastTradedPricePercentage, tolerancePercentage, breachType, approved, approverRejector, rejectionReason, timestamp);
            }
        }
    }
}
