/*
 * Builds SQL text for purchase orders, their items and deliveries, runs it through the Datasource,
 * and returns either a success flag or the DataTable read back. NewPO writes an order header and
 * then its item rows under the header's id. Delivered later marks an order so that GetUndelivered
 * and OnOrder no longer return it. The date-range methods read every matching row and then delete,
 * in memory, the rows that fall outside the window.
 */
using System;
using System.Data;
using System.Globalization;

namespace Si2
{
	public class PurchaseOrder
	{
		/// <summary>
		/// Every query goes through this Datasource. Each method rewrites the sql field before it
		/// uses it, so no call depends on SQL text left by an earlier call.
		/// </summary>
		private Datasource datasource;
		private Utility u = new Utility();
		private string sql = string.Empty;
		private DataTable t = null;

		public PurchaseOrder(Datasource datasource)
		{
			this.datasource = datasource;
		}

		public bool NewPO(int empId, int vendorId, DateTime poDate, DataTable orderedItems)
		{
			bool success = false;
			// A new order always starts as undelivered.
			this.sql = "INSERT INTO PurchaseOrder(empId, vendorId, poDate, isDelivered) VALUES(" + empId.ToString() + ", " + vendorId.ToString() + ", '" + u.MyDateTime(poDate) + "', false)";
		
			if (this.datasource.ExecSQL(this.sql))
			{
				// The newest order for this vendor, highest id first, is read back and taken as
				// the row just inserted, because the item rows need its id.
				this.sql = "SELECT id FROM PurchaseOrder WHERE vendorId=" + vendorId.ToString() + " ORDER BY id DESC";
				this.t = this.datasource.GetData(sql);
		
				if (this.t.Rows.Count>0){
					// Columns read by position: 0 is item id, 2 is quantity, 3 is unit id. Any
					// failed item insert makes the result false.
					success = true;
					for(int i=0; i<orderedItems.Rows.Count; i++){
						// The quantity is written with a decimal point whatever the current culture.
						this.sql = "INSERT INTO PurchaseOrderItem(poId, itemId, unitId, qty) VALUES(" + Convert.ToInt32(this.t.Rows[0][0]).ToString() + ", " + Convert.ToInt32(orderedItems.Rows[i][0]).ToString() + ", " + Convert.ToInt32(orderedItems.Rows[i][3]).ToString() +",  " + Convert.ToDouble(orderedItems.Rows[i][2]).ToString(CultureInfo.InvariantCulture) + ")";
						success &= this.datasource.ExecSQL(this.sql);
					}
				}
			}
			// Returns false when the header insert fails or no id comes back. Once the header is
			// saved, an empty orderedItems table gives true.
			return success;
		}

		public DataTable GetUndelivered()
		{
			this.sql = "SELECT * FROM PurchaseOrder WHERE isDelivered= 0;";
			return this.datasource.GetData(this.sql);
		}

		public DataTable GetPOItems(int poId)
		{
			// Rows come back as code, name, qty, itemId, poId and unitId, in ascending order of
			// item row id.
			this.sql = "SELECT Item.code, Item.name,PurchaseOrderItem.qty, PurchaseOrderItem.itemId, PurchaseOrderItem.poId, PurchaseOrderItem.unitId FROM Item, PurchaseOrderItem WHERE PurchaseOrderItem.poId =" + poId.ToString() + " AND PurchaseOrderItem.itemId=Item.id ORDER BY PurchaseOrderItem.id;";
			return this.datasource.GetData(this.sql);
		}

		public bool Delivered(int poId)
		{
			// Once this flag is set, the order drops out of GetUndelivered and OnOrder.
			this.sql = "UPDATE PurchaseOrder SET isDelivered= true WHERE id=" + poId.ToString();
			return this.datasource.ExecSQL(this.sql);
		}

		public DataTable LoadPurchaseOrder(DateTime from, DateTime to)
		{
			this.sql = "SELECT id, vendorId, poDate FROM PurchaseOrder ORDER BY id DESC;";
			DataTable thisTable = this.datasource.GetData(this.sql);
			// Delete removes a row that GetData added at once, so the index and this count step
			// back to look at the row that moved into its place.
			int iTerminate = thisTable.Rows.Count;
		
			for(int i=0; i<iTerminate; i++){
				// Keeps orders dated from `from`, including its time part, up to but not including
				// midnight after `to`. For example, to = 5 March 18:00 gives a bound of 6 March
				// 00:00, so an order at 5 March 23:30 stays and one at 6 March 00:10 is deleted.
				if (((Convert.ToDateTime(thisTable.Rows[i][2]).CompareTo(from) > 0) || Convert.ToDateTime(thisTable.Rows[i][2]).CompareTo(from) == 0) && (Convert.ToDateTime(thisTable.Rows[i][2]).CompareTo(Convert.ToDateTime(to.AddDays(1.0).ToShortDateString())) < 0)){
					continue;
				}
				thisTable.Rows[i].Delete();
				i--;
				iTerminate--;
			}
			return thisTable;
		}

		public DataTable LoadPurchaseOrder(int poId)
		{
			this.sql = "SELECT empId, vendorId, poDate FROM PurchaseOrder WHERE id=" + poId.ToString();
			return this.datasource.GetData(sql);
		}

		public DataTable LoadPurchaseOrderItems(int poId)
		{
			this.sql = "SELECT Item.code, Item.name, PurchaseOrderItem.qty FROM Item, PurchaseOrderItem WHERE PurchaseOrderItem.poId= " + poId.ToString() + " AND Item.id = PurchaseOrderItem.itemId";
			return datasource.GetData(this.sql);
		}

		public DataTable PurchasesByVendor(int vid, DateTime from, DateTime to)
		{
			// Returns only deliveries tied to an order from this vendor, as delivery date and
			// delivery id.
			this.sql = "SELECT Delivery.dateDelivered, Delivery.id FROM Delivery, PurchaseOrder WHERE PurchaseOrder.vendorId=" + vid.ToString() + " AND PurchaseOrder.id = Delivery.poId;";
			DataTable thisTable = this.datasource.GetData(this.sql);
			int iTerminate = thisTable.Rows.Count;
		
			for(int i=0; i<iTerminate; i++){
				// The upper bound is midnight after to, as for orders.
				if((Convert.ToDateTime(thisTable.Rows[i][0]).CompareTo(from) < 0) || (Convert.ToDateTime(thisTable.Rows[i][0]).CompareTo(to.Date.AddDays(1.0)) >= 0)){
					thisTable.Rows[i].Delete();
					i--;
					iTerminate--;
				}
			}
			return thisTable;
		}
	
		public DataTable PurchasesByItem(int iid, DateTime from, DateTime to)
		{
			// The poId > 0 test keeps only deliveries that came from a purchase order.
			this.sql = "SELECT Delivery.dateDelivered, Delivery.id FROM Delivery, DeliveryItem WHERE Delivery.id = DeliveryItem.deliveryId AND DeliveryItem.itemId=" + iid.ToString() + " AND Delivery.poId > 0;";
			DataTable thisTable = this.datasource.GetData(this.sql);
			int iTerminate = thisTable.Rows.Count;
		
			for(int i=0; i<iTerminate; i++){
				if((Convert.ToDateTime(thisTable.Rows[i][0]).CompareTo(from) < 0) || (Convert.ToDateTime(thisTable.Rows[i][0]).CompareTo(to.Date.AddDays(1.0)) >= 0)){
					thisTable.Rows[i].Delete();
					i--;
					iTerminate--;
				}
			}
			return thisTable;
		}
	
		public string VendorOnDelivery(int deliveryId)
		{
			this.sql = "SELECT PurchaseOrder.vendorId FROM PurchaseOrder, Delivery WHERE Delivery.id=" + deliveryId.ToString() + " AND PurchaseOrder.id = Delivery.poId;";
			object thisData = this.datasource.ExecScalar(this.sql);

			// A DBNull result leaves 0 here, and a null object also converts to 0. Either way the
			// method returns an empty string, as it also does when the vendor has no name.
			int vendorId = 0;
			if(!Convert.IsDBNull(thisData)) vendorId = Convert.ToInt32(thisData);
		
			if(vendorId == 0) return String.Empty;

			else{
				this.sql = "SELECT name FROM Vendor WHERE id=" + vendorId.ToString();
				thisData = this.datasource.ExecScalar(this.sql);

				if(Convert.IsDBNull(thisData)) return String.Empty;
				else return Convert.ToString(thisData);
			}
		}
	
		public DataTable OnOrder(int iid)
		{
			// Lists the quantity and unit of this item on every order not yet delivered. Each row
			// keeps its own unit, and nothing is summed here.
			this.sql = "SELECT PurchaseOrderItem.qty, PurchaseOrderItem.unitId FROM PurchaseOrder, PurchaseOrderItem WHERE PurchaseOrder.id = PurchaseOrderItem.poId AND PurchaseOrderItem.itemId=" + iid.ToString() + " AND NOT PurchaseOrder.isDelivered;";
			return this.datasource.GetData(this.sql);
		}
	
	
	}
}
