/*
 * Delivery records incoming stock as a Delivery header with DeliveryItem lines, and reads
 * deliveries and stock transfers back for display. Stock transfers are stored as deliveries whose
 * poId is 0 and as transactions whose customerId is 0. The date-range loaders fetch every
 * candidate row, then delete those outside the range in memory. NewDelivery depends on insert
 * order: it writes the header, reads back the newest matching id, and only then writes the item
 * lines. All SQL goes through the Datasource given to the constructor, with the shared sql field
 * rebuilt on each call.
 */
using System;
using System.Linq;
using System.Data;
using System.Globalization;

namespace Si2
{
    public class Delivery
    {

        private Datasource datasource;
        private Utility u = new Utility();
        private string sql = string.Empty;

        //Constructor
        public Delivery(Datasource datasource)
        {

            this.datasource = datasource;
        }

        /// <summary>
        /// itemId, qty, uids and cost are parallel arrays indexed together, and itemId's length
        /// sets how many lines are written, so the others must be at least as long.
        /// </summary>
        public bool NewDelivery(int empId, int poId, int[] itemId, double[] qty, int[] uids, double[] cost, string remStocksTransfer)
        {

            bool isSuccess = false;
            sql = "INSERT INTO Delivery(empId, poId, dateDelivered, stocksTransferRemarks) VALUES(" + empId.ToString() + ", " + poId.ToString() + ", '" + u.MyDateTime(DateTime.Now) + "', '" + u.SqlString(remStocksTransfer) + "');";
            isSuccess = datasource.ExecSQL(sql);

            if (isSuccess)
            {
                // Takes the highest id for this purchase order, which is the header just inserted.
                int deliveryId = GetDeliveryId(poId);

                // Non-empty remarks mark a stock transfer, and the newest delivery overall is used
                // instead.
                if(remStocksTransfer.Length > 0)
                { deliveryId = GetLastId(); }

                if (deliveryId == 0) { return false; } //delivery id is generated through auto increment, returns 0 if error occurs
                for (int i = 0; i < itemId.Length; i++)
                {
                    // Invariant culture keeps the decimal point as '.', so 2.5 is not written as
                    // "2,5", which would split into two values in the list.
                    sql = "INSERT INTO DeliveryItem(deliveryId, itemId, qty, unitId, cost) VALUES(" + deliveryId.ToString() + ", " + itemId[i].ToString() + ", " + qty[i].ToString(CultureInfo.InvariantCulture) + ", " + uids[i].ToString() + ", " + cost[i].ToString(CultureInfo.InvariantCulture) + ")";
                    // A failed line makes the result false, but the remaining lines are still
                    // inserted and the header stays.
                    isSuccess &= datasource.ExecSQL(sql);
                }
            }


            return isSuccess;
        }
        private int GetDeliveryId(int poId)
        {
            // Descending order makes the scalar return the newest delivery for the order.
            sql = "SELECT id FROM Delivery WHERE poId=" + poId.ToString() + " ORDER BY id DESC";
            object obj = datasource.ExecScalar(sql);
            if (Convert.IsDBNull(obj)) { return 0; } else { return Convert.ToInt32(obj); }
        }

        private int GetLastId()
        {
            sql = "SELECT id FROM Delivery ORDER BY id DESC;";
            DataTable table = datasource.GetData(sql);

            if (table.Rows.Count == 0) { return 0; } else { return Convert.ToInt32(table.Rows[0][0]); }
        }

        /// <summary>
        /// Keeps rows dated from 'from' up to, but not including, midnight at the start of the day
        /// after 'to'. For example, a 'to' of any time on day 5 becomes midnight starting day 6, so
        /// all of day 5 is kept. 'from' keeps its time part, so a noon 'from' drops that morning.
        /// </summary>
        public DataTable LoadDelivery(DateTime from, DateTime to)
        {
            sql = "SELECT Delivery.id, Delivery.poId, Vendor.name, Delivery.dateDelivered FROM Delivery, Vendor, PurchaseOrder WHERE PurchaseOrder.id = Delivery.poId AND PurchaseOrder.vendorId = Vendor.id ORDER BY Delivery.id DESC;";
            DataTable table = datasource.GetData(sql);

            int rows = table.Rows.Count;

            int c = 0;
            while (c < rows)
            {
                // The non-short-circuit | and & combine into date >= from and date < the next day
                // after 'to'.
                if (((Convert.ToDateTime(table.Rows[c][3])).CompareTo(from) > 0 | (Convert.ToDateTime(table.Rows[c][3])).CompareTo(from) == 0) & (Convert.ToDateTime(table.Rows[c][3])).CompareTo(Convert.ToDateTime(to.AddDays(1).ToShortDateString())) < 0)
                {

                }
                else
                {
                    // The rows were added in memory, so Delete removes them from the collection
                    // outright; stepping c back and shrinking rows makes the loop revisit the same
                    // index.
                    table.Rows[c].Delete();
                    c--;
                    rows--;
                }
                c++;
            }

            return table;
        }

        /// <summary>
        /// With hasVendor the query lists every line of the delivery with the item code first.
        /// Otherwise it lists only the line for itemId, with the item's vendorId first.
        /// </summary>
        public DataTable LoadDeliveryItems(int deliveryId, bool hasVendor, int itemId)
        {
            if (hasVendor)
            {
                sql = "SELECT Item.code, Item.name, DeliveryItem.qty, DeliveryItem.unitId, DeliveryItem.cost FROM Item, Delivery, DeliveryItem WHERE Delivery.id=" + deliveryId.ToString() + " AND DeliveryItem.itemId=Item.id AND DeliveryItem.deliveryId = Delivery.id;";
            }
            else
            {
                sql = "SELECT Item.vendorId, Item.name, DeliveryItem.qty, DeliveryItem.unitId, DeliveryItem.cost FROM Item, Delivery, DeliveryItem WHERE Delivery.id=" + deliveryId.ToString() + " AND DeliveryItem.itemId=Item.id AND DeliveryItem.deliveryId = Delivery.id AND Item.id= " + itemId.ToString() + ";";
            }

            return datasource.GetData(sql);


        }

        public DataTable LoadStocksTransferDelivery(DateTime from, DateTime to)
        {
            // Deliveries with poid 0 are stock transfers and are filtered by date the same way as
            // LoadDelivery.
            sql = "SELECT dateDelivered, stocksTransferRemarks, id, empId FROM Delivery WHERE poid =0;";
            DataTable table = datasource.GetData(sql);

            int rows = table.Rows.Count;

            int c = 0;
            while (c < rows)
            {
                if (((Convert.ToDateTime(table.Rows[c][0])).CompareTo(from) > 0 | (Convert.ToDateTime(table.Rows[c][0])).CompareTo(from) == 0) & (Convert.ToDateTime(table.Rows[c][0])).CompareTo(Convert.ToDateTime(to.AddDays(1).ToShortDateString())) < 0)
                {

                }
                else
                {
                    table.Rows[c].Delete();
                    c--;
                    rows--;
                }
                c++;
            }

            return table;
        }

        public DataTable LoadStocksTransferTransaction(DateTime from, DateTime to)
        {
            // Transactions with customerId 0 are outgoing stock transfers, filtered by the same
            // date window.
            sql = "SELECT transactionDate, stocksTransferRemarks, id, empId FROM Transactionx WHERE customerId = 0;";
            DataTable table = datasource.GetData(sql);

            int rows = table.Rows.Count;

            int c = 0;
            while (c < rows)
            {
                if (((Convert.ToDateTime(table.Rows[c][0])).CompareTo(from) > 0 | (Convert.ToDateTime(table.Rows[c][0])).CompareTo(from) == 0) & (Convert.ToDateTime(table.Rows[c][0])).CompareTo(Convert.ToDateTime(to.AddDays(1).ToShortDateString())) < 0)
                {

                }
                else
                {
                    table.Rows[c].Delete();
                    c--;
                    rows--;
                }
                c++;
            }

            return table;
        }

        /// <summary>
        /// Joins a transfer's header with its lines, repeating date, remarks and employee on each
        /// line row; isDelivery chooses between the delivery tables and the transaction tables.
        /// </summary>
        public DataTable LoadStocksTransferItems(int id, bool isDelivery)
        {
            DataTable table = null;

            if(isDelivery)
            {
                sql = "SELECT Delivery.dateDelivered, DeliveryItem.qty, DeliveryItem.unitId, Delivery.stocksTransferRemarks, Delivery.empId FROM Delivery, DeliveryItem WHERE Delivery.id =" + id.ToString() + " AND Delivery.id = DeliveryItem.deliveryId;";
                table = datasource.GetData(sql);
            }
            else
            {
                sql = "SELECT Transactionx.transactionDate, TransactionItem.qty, TransactionItem.unitId, Transactionx.stocksTransferRemarks,Transactionx.empId FROM Transactionx, TransactionItem WHERE Transactionx.id =" + id.ToString() + " AND Transactionx.id = TransactionItem.transactionId;";
                table = datasource.GetData(sql);
            }

            
            return table;
        }
    













    }
}
