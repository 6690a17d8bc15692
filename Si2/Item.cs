/*
 * Reads and writes item records, their units, prices, unit conversions, stock resets, holds,
 * discounts and categories by building SQL text and passing it to the Datasource through ExecSQL,
 * GetData or ExecScalar. Each method rebuilds the single sql field before its call, so that field
 * holds only the latest statement. Scalar lookups turn DBNull into 0, false or an empty string.
 * Several methods chain together. ItemUnit adds a unit and calls GetUnitId and SetMaxUnit when the
 * item has no unitId yet. SetQuantity writes a ResetInventory row and then points Item.resetId at
 * it; QohSet later reads that to find the date and quantity that GetDeliveries counts from.
 */
using System;
using System.Data;
using System.Globalization;

namespace Si2 {
	public class Item {
		/// <summary>
		/// Supplied by the caller; every query in the class runs through it.
		/// </summary>
		private Datasource datasource;
		/// <summary>
		/// Scratch text for the statement being built, overwritten at the start of each method.
		/// </summary>
		private string sql = string.Empty;
		private Utility u = new Utility();
		
		public Item(Datasource datasource) {
			this.datasource = datasource;
		}
		
		/// <summary>
		/// Adds an active item. createdOn comes from DateTime.Now.ToString(), which follows the
		/// current culture. QohSet reads createdOn back as the stock start date until the item's
		/// first reset.
		/// </summary>
		public bool NewItem(int vendorId, string code, string name, int cid) {
			sql = "INSERT INTO Item(catId, vendorId, code, name, createdOn, isActive) VALUES(";
			sql += cid.ToString() + ", " + vendorId.ToString() + ",'" + u.SqlString(code) + "','" + u.SqlString(name) + "','" + DateTime.Now.ToString() + "', true)";
			return datasource.ExecSQL(sql);
		}
		
		public bool UpdateItem(int id, string code, string name, int cid) {
			sql = "UPDATE Item SET code='" + u.SqlString(code) + "',name='" + u.SqlString(name) + "',  catId=" + cid.ToString() + " WHERE id=" + id.ToString();
			return datasource.ExecSQL(sql);
		}
		
		public DataTable GetItems(int vendorId) {
			sql = "SELECT id, code, name FROM Item WHERE vendorId="+vendorId.ToString() + " ORDER BY name;";
			return datasource.GetData(sql);
		}
		
		public DataTable GetItem(int itemId) {
			sql = "SELECT * FROM Item WHERE id=" + itemId.ToString();
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// Returns one row per ItemUnitPrice entry for the item (unitId, purchase, selling); an
		/// item with no prices gives an empty table.
		/// </summary>
		public DataTable GetPrice(int itemId) {
			sql = "SELECT ItemUnitPrice.unitId, ItemUnitPrice.purchase, ItemUnitPrice.selling FROM Item, ItemUnitPrice WHERE Item.id =" + itemId.ToString() + " AND Item.id = ItemUnitPrice.itemId;";
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// isUnit picks the column to match: true looks the unit up by its own id, false by itemId,
		/// where the query can match several of the item's units.
		/// </summary>
		public string GetUnitName(int id, bool isUnit) {
			sql = "SELECT unitName FROM ItemUnit WHERE ";
			if (isUnit)
				sql += "id=" + id.ToString();
			else
				sql += "itemId= " + id.ToString();
			object result = datasource.ExecScalar(sql);
			// Convert.IsDBNull(null) is false and Convert.ToString(null) is empty, so a null
			// scalar and a DBNull scalar both end as an empty string.
			if (Convert.IsDBNull(result))
				return string.Empty;
			else
				return Convert.ToString(result);
		}
		
		/// <summary>
		/// hasPrice selects INSERT when false and UPDATE when true; IsPriced answers that same
		/// question for an item and unit.
		/// </summary>
		public bool SetPrice(int itemId, double purchase, int unitId, double selling, int personId, bool hasPrice) {
			if (!hasPrice) {
				sql = "INSERT INTO ItemUnitPrice(itemId, purchase, unitId, selling, empId, datePriced, isCurrentPrice) VALUES(";
				// Doubles are formatted with InvariantCulture, so a value such as 12.5 is written
				// with a dot rather than a culture's comma, keeping the SQL number literal valid.
				sql += itemId.ToString() + ", " + purchase.ToString(CultureInfo.InvariantCulture) + ", " + unitId.ToString() + ", " + selling.ToString(CultureInfo.InvariantCulture) + ", " + personId.ToString() + ", '" + 
							u.MyDateTime(DateTime.Now) + "', " + true.ToString() + ")";
			}
			else {
				// The update is keyed on itemId and unitId together, so only the price row for
				// that one unit changes.
				sql = "UPDATE ItemUnitPrice SET purchase=" + purchase.ToString(CultureInfo.InvariantCulture) + ", selling= " + selling.ToString(CultureInfo.InvariantCulture) + ", empId=" + personId.ToString() + ", datePriced='" + 
							u.MyDateTime(DateTime.Now) + "' WHERE itemId= " + itemId.ToString() + " AND unitId=" + unitId.ToString(); 
			}
			return datasource.ExecSQL(sql);
		}
		
		public bool IsPriced(int itemId, int unitId) {
			sql = "SELECT ItemUnit.id FROM ItemUnit,ItemUnitPrice WHERE ItemUnitPrice.itemid=" + itemId.ToString() + 
				  " AND ItemUnitPrice.unitId = ItemUnit.id AND ItemUnit.id =" + unitId.ToString();
			// True when at least one price row for this item joins to the given unit.
			if (datasource.GetData(sql).Rows.Count > 0)
					return true;
				else
					return false;
		}
		
		public double GetItemQuantity(int itemId) {
			sql = "SELECT qoh FROM Item WHERE id=" + itemId.ToString();
			object result = datasource.ExecScalar(sql);
			// A missing qoh value reads as a quantity of 0.
			if (Convert.IsDBNull(result))
				return 0;
			else
				return Convert.ToDouble(result);
		}
		
		public string GetItemName(int itemId) {
			sql = "SELECT name FROM Item WHERE id=" + itemId.ToString();
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return string.Empty;
			else
				return Convert.ToString(result);
		}
		
		public string GetItemCode(int itemId) {
			sql = "SELECT code FROM Item WHERE id=" + itemId.ToString();
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return string.Empty;
			else
				return Convert.ToString(result);
		}
		
		/// <summary>
		/// Active items of one category, with the unitId set by SetMaxUnit and the baseUid set by
		/// SetBaseUnit.
		/// </summary>
		public DataTable GetItemListMain(int catId) {
			sql = "SELECT id, code, name, unitId, baseUid FROM Item WHERE catId=" + catId.ToString() + " AND isActive = 1 ORDER BY name;";
			return datasource.GetData(sql);
		}
		
		public DataTable GetItemList(int iid) {
			sql = "SELECT Item.code, Item.name, ItemUnit.id FROM Item, ItemUnit WHERE Item.id=" + iid.ToString() +
				  " AND Item.isActive= 1 AND Item.id= ItemUnit.itemId ORDER BY Item.name;";
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// With isPriced true, returns only active items that have a price row, one row per priced
		/// unit, limited to catId when it is above 0. With isPriced false, returns every item,
		/// active or not, without the join.
		/// </summary>
		public DataTable GetItemList(bool isPriced, int catId) {
			if (isPriced) {
				sql = "SELECT Item.id, Item.code, Item.name, ItemUnitPrice.selling, Item.isActive, ItemUnitPrice.unitId FROM Item, ItemUnitPrice WHERE ItemUnitPrice.itemId= Item.id";
				if (catId > 0)
					sql += " AND Item.catId =" + catId.ToString();
				sql += " AND Item.isActive = 1 ORDER BY Item.name;";
			}
			else
				sql = "SELECT id, code, name, isActive, baseUid FROM Item;";
			
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// An itemId above 0 narrows the list to one item; 0 or less lists all items.
		/// </summary>
		public DataTable GetItemListShort(int itemId) {
			sql = "SELECT id, code, name FROM Item";
			if (itemId > 0)
				sql += " WHERE id=" + itemId.ToString();
			sql += " ORDER BY name";
			return datasource.GetData(sql);
		}
		
		public DataTable GetVendorItems() {
			sql = "SELECT id, code, name, baseUid FROM Item;";
			return datasource.GetData(sql);
		}
		
		public DataTable GetVendor(int itemId) {
			sql = "SELECT Vendor.id, Vendor.name FROM Item, Vendor WHERE Item.id=" + itemId.ToString() + " AND Item.vendorId =Vendor.id";
			return datasource.GetData(sql);			
		}
		
		public DataTable GetItemData(int unitId) {
			sql = "SELECT Item.code, Item.name, ItemUnitPrice.selling, ItemUnitPrice.unitId, ItemUnitPrice.purchase FROM Item, ItemUnitPrice WHERE ItemUnitPrice.unitId=" + unitId.ToString() +
				  " AND Item.id = ItemUnitPrice.itemId;";
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// Like GetItemData, but reads the price stored on TransactionItem rows instead of the
		/// current ItemUnitPrice.
		/// </summary>
		public DataTable GetItemSavedData(int unitId) {
			sql = "SELECT Item.code, Item.name, TransactionItem.price, TransactionItem.unitId FROM Item, TransactionItem WHERE TransactionItem.unitId=" + unitId.ToString() +
				  " AND Item.id = TransactionItem.itemId;";
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// Maps a unit id to its owning item; 0 when the scalar is DBNull.
		/// </summary>
		public int GetItemId(int unitId) {
			sql = "SELECT itemId FROM ItemUnit WHERE id=" + unitId.ToString();
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return 0;
			else
				return Convert.ToInt32(result);
		}
		
		public string GetCodeName(int unitId) {
			sql = "SELECT Item.code, Item.name FROM Item, ItemUnit WHERE ItemUnit.id=" + unitId.ToString() + " AND ItemUnit.itemId = Item.id";
			DataTable dt = datasource.GetData(sql);
			if (dt.Rows.Count == 0)
				return string.Empty;
			else {
				// Code and name are joined with one space, so code A12 and name Rice give "A12
				// Rice"; only the first matching row is used.
				return Convert.ToString(dt.Rows[0][0]) + ' ' + Convert.ToString(dt.Rows[0][1]);
			}
		}
		
		public bool NewDiscount(double amount, string description) {
			sql = "INSERT INTO Discount(description, amount) VALUES('" + u.SqlString(description) + "', " + amount.ToString(CultureInfo.InvariantCulture) + ")";
			return datasource.ExecSQL(sql);
		}
		
		public DataTable GetDiscount(int discountId) {
			sql = "SELECT * FROM Discount WHERE id=" + discountId.ToString();
			return datasource.GetData(sql);
		}
		
		public DataTable GetDiscounts() {
			sql = "SELECT * FROM Discount ORDER BY Description";
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// Loads customer sale lines for an item (currentId 0 and customerId above 0), then drops
		/// rows outside the date range in memory rather than in SQL.
		/// </summary>
		public DataTable LoadTransactionItem(int itemId, DateTime from, DateTime to) {
			sql = "SELECT Transactionx.transactionDate, TransactionItem.price, TransactionItem.qty, Transactionx.empId, TransactionItem.unitId FROM Transactionx,  TransactionItem "
				+ "WHERE TransactionItem.itemId =" + itemId.ToString() + " AND Transactionx.id = TransactionItem.transactionId AND Transactionx.currentId =0 " +
					"AND Transactionx.customerId > 0 ORDER BY Transactionx.transactionDate";
			DataTable dt = datasource.GetData(sql);
			
			int rowCount = dt.Rows.Count;
			for (int i = 0; rowCount > i; i ++) {
				// Here | binds tighter than &&, so the test reads (date >= from) && (date < start
				// of the day after to). If to is some day at 15:30,
				// to.AddDays(1).ToShortDateString() parsed back gives midnight of the next day, so
				// a row at 23:00 on the to day is kept. from is used with its time as given.
				if (Convert.ToDateTime(dt.Rows[i][0]).CompareTo(from) > 0 | Convert.ToDateTime(dt.Rows[i][0]).CompareTo(from) == 0 
				    && Convert.ToDateTime(dt.Rows[i][0]).CompareTo(Convert.ToDateTime(to.AddDays(1).ToShortDateString())) < 0)
				    continue;
				else {
					dt.Rows[i].Delete();
					// After a deletion, i and rowCount both step back, so the same index is read
					// again where the next row sits once the deleted one leaves Rows.
					i--;rowCount--;
				}
			}
			return dt;
		}
		
		/// <summary>
		/// Records a stock reset, then points the item at it. maxUnitQty becomes Item.resetQty, the
		/// starting quantity that QohSet returns afterwards.
		/// </summary>
		public bool SetQuantity(int empId, int itemId, double prevQty, double currQty, string reason, int uid, int uidPrev, double maxUnitQty) {
			DateTime d = DateTime.Now;
			bool ok = false;
			sql = "INSERT INTO ResetInventory(empId, itemId, prevQuantity, currQuantity,  reason, dateReset, unitId, prevUid) VALUES(";
			sql += empId.ToString() + ", " + itemId.ToString() + ", " + prevQty.ToString(CultureInfo.InvariantCulture) + ", " + currQty.ToString(CultureInfo.InvariantCulture) + ", '" + 
				   u.SqlString(reason) + "', '" + d.ToString() + "', " + uid.ToString() + ", " + uidPrev.ToString() + ")";
			ok = datasource.ExecSQL(sql);
			// Stops before touching Item when the history insert fails, so resetId is not pointed
			// at an unwritten row.
			if (!ok) return ok;
			
			// The newest ResetInventory row for the item, by highest id, is taken as the one just
			// inserted.
			sql = "SELECT id FROM ResetInventory WHERE itemId=" + itemId.ToString() + " ORDER BY id DESC;";
			int resetId = Convert.ToInt32(datasource.GetData(sql).Rows[0][0]);
			if (ok) {
				sql = "UPDATE Item SET resetId= " + resetId.ToString() + ", resetQty=" + maxUnitQty.ToString(CultureInfo.InvariantCulture) +
					   " WHERE id = " + itemId.ToString();
				ok = datasource.ExecSQL(sql);
			}
			return ok;
		}
		
		public bool SetStatus(int itemId, bool stat) {
			// Convert.ToInt32 turns true into 1 and false into 0 for the isActive column.
			int x = Convert.ToInt32(stat);
			sql = "UPDATE Item SET isActive= " + x.ToString() + " WHERE id=" + itemId.ToString();
			return datasource.ExecSQL(sql);
		}
		
		/// <summary>
		/// Returns the id of a unit with this name on the item, or 0 when there is none, so a
		/// duplicate name can be detected before inserting.
		/// </summary>
		public int UnitExist(string uname, int itemId) {
			sql = "SELECT id FROM ItemUnit WHERE unitName='" + u.SqlString(uname) + "' AND itemId=" + itemId.ToString();
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return 0;
			else
				return Convert.ToInt32(result);
		}
		
		/// <summary>
		/// Same check, but it skips unitId itself, so renaming a unit to its current name does not
		/// count as a clash.
		/// </summary>
		public int UnitExist(string uname, int itemId, int unitId) {
			sql = "SELECT id FROM ItemUnit WHERE unitName= '" + u.SqlString(uname) + "' AND itemId= " + itemId.ToString() + " AND id != " + unitId.ToString() + ";";
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return 0;
			else
				return Convert.ToInt32(result);
		}
		
		/// <summary>
		/// Adds a unit. If the item has no unitId yet (0 or DBNull), the new unit, found again by
		/// name through GetUnitId, becomes the item's unitId via SetMaxUnit, and that update's
		/// result is returned.
		/// </summary>
		public bool ItemUnit(int itemId, string uname) {
			bool ok = false;
			sql = "INSERT INTO ItemUnit(itemId, unitName) VALUES(" + itemId.ToString() + ", '" + u.SqlString(uname) + "')";
			ok = datasource.ExecSQL(sql);
			if (ok) {
				sql = "SELECT unitId FROM Item WHERE id=" + itemId.ToString();
				int unitId = 0;
				object result = datasource.ExecScalar(sql);
				if (!Convert.IsDBNull(result))
					unitId = Convert.ToInt32(result);
				if (unitId == 0)
					ok = SetMaxUnit(itemId, GetUnitId(uname, itemId));
			}
			return ok;
		}
		
		public bool ItemUnit(int itemId, string uname, int unitId) {
			sql = "UPDATE ItemUnit SET unitName= '"+ u.SqlString(uname) + "' WHERE id= " + unitId.ToString() + " AND itemId= " + itemId.ToString() + ";";
			return datasource.ExecSQL(sql);
		}
		
		/// <summary>
		/// Stores the unit that GetMaxUnitId returns and that GetBaseUnitId falls back to.
		/// </summary>
		public bool SetMaxUnit(int itemId, int unitId) {
			sql = "UPDATE Item SET unitId=" + unitId.ToString() + " WHERE id=" + itemId.ToString();
			return datasource.ExecSQL(sql);
		}
		
		/// <summary>
		/// Returns an empty table for an item that has never been reset, since resetId stays 0
		/// until SetQuantity runs.
		/// </summary>
		public DataTable GetResetValues(int itemId) {
			sql = "SELECT unitId, resetQty, resetId FROM Item WHERE id=" + itemId.ToString() + " AND resetId > 0;";
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// Only resetQty changes, and the item row is matched by itemId alone.
		/// </summary>
		public bool UpdateResetQty(int itemId, double qty, int resetId, int unitId) {
			sql = "UPDATE Item SET resetQty=" + qty.ToString(CultureInfo.InvariantCulture) + " WHERE id=" + itemId.ToString();
			return datasource.ExecSQL(sql);
		}
		
		public DataTable LoadUnits(int itemId) {
			sql = "SELECT id, itemId, unitName FROM ItemUnit WHERE itemId=" + itemId.ToString();
			sql += " ORDER BY unitName ASC;";
			return datasource.GetData(sql);
		}
		
		public DataTable UnitConverter(int itemId) {
			sql = "SELECT unitIdFrom, unitIdTo, equalTo FROM UnitConverter WHERE itemId=" + itemId.ToString();
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// Returns the unit id for an item's unit name, or 0 when no such name exists; ItemUnit
		/// relies on it to find the row it just inserted.
		/// </summary>
		public int GetUnitId(string uname, int itemId) {
			sql = "SELECT id FROM ItemUnit WHERE itemId=" + itemId.ToString() + " AND unitName='" + u.SqlString(uname) + "';";
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return 0;
			else
				return Convert.ToInt32(result);
				
				
		}
		/// <summary>
		/// Convert.ToBoolean on the found id gives true for any nonzero id (id 7 gives true), so
		/// this reports whether a conversion row exists for that direction.
		/// </summary>
		public bool IsConverted(int iid, int uidFrom, int uidTo) {
			sql = "SELECT id FROM UnitConverter WHERE itemId=" + iid.ToString() + " AND unitIdFrom=" + uidFrom.ToString() + " AND unitIdTo=" + uidTo.ToString();
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return false;
			else
				return Convert.ToBoolean(result);
		}
		
		/// <summary>
		/// hasConversion picks an UPDATE of the existing row for the same item and direction, or an
		/// INSERT of a new one; IsConverted supplies that flag.
		/// </summary>
		public bool SetConversion(int iid, int uidFrom, int uidTo, double val, bool hasConversion) {
			if (hasConversion) {
				sql = "UPDATE UnitConverter SET equalTo=" + val.ToString(CultureInfo.InvariantCulture) + " WHERE itemId=" + iid.ToString() + " AND unitIdFrom=" + uidFrom.ToString() + " AND unitIdTo=" + uidTo.ToString();
			}
			else {
				sql = "INSERT INTO UnitConverter(itemId, unitIdFrom, unitIdTo, equalTo) VALUES(" + iid.ToString() + ", " + uidFrom.ToString() + ", " + 
					uidTo.ToString() + ", " + val.ToString(CultureInfo.InvariantCulture) + ")"; 
			}
			return datasource.ExecSQL(sql);
		}
		
		public DataTable GetConversions(int itemId) {
			sql = "SELECT unitIdFrom, equalTo, unitIdTo FROM UnitConverter WHERE itemId=" + itemId.ToString();
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// Looks for the factor from uidFrom to uidTo. If it finds none or 0, it reads the reverse
		/// row and inverts it, so a reverse equalTo of 12 returns 1/12 ≈ 0.0833. Returns 0 when
		/// neither direction is stored.
		/// </summary>
		public double GetConversion(int itemId, int uidFrom, int uidTo) {
			double result = 0;
			sql = "SELECT equalTo FROM UnitConverter WHERE itemId= " + itemId.ToString() + " AND unitIdFrom= " + uidFrom.ToString() +
				   " AND unitIdTo= " + uidTo.ToString() + ";";
			object obj = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(obj)) result = 0;
			else result = Convert.ToDouble(obj);
			if (result == 0) {
				sql = "SELECT equalTo FROM UnitConverter WHERE itemId= " + itemId.ToString() + " AND unitIdFrom= " + uidTo.ToString() +
					  " AND unitIdTo= " + uidFrom.ToString() + ";";
				obj = datasource.ExecScalar(sql);
				if (Convert.IsDBNull(obj)) result = 0;
				else result = Convert.ToDouble(obj);
				// The > 0 guard keeps 1 / result from dividing by zero when no reverse row exists.
				if (result > 0)
					result = 1 / result;
			}			
			return result;
		}
		
		/// <summary>
		/// Returns deliveries of the item dated on or after qohSet, the start point that QohSet
		/// gives, so they can be added to the stock counted from there.
		/// </summary>
		public DataTable GetDeliveries(int itemId, DateTime qohSet) {
			DataTable dt;
			DataTable dtUse = new DataTable();
			// Three unnamed columns, which DataTable names Column1, Column2 and Column3, hold qty,
			// unitId and dateDelivered in that order.
			dtUse.Columns.Add();dtUse.Columns.Add();dtUse.Columns.Add();
			sql = "SELECT DeliveryItem.qty, DeliveryItem.unitId, Delivery.dateDelivered FROM Delivery, DeliveryItem WHERE DeliveryItem.itemId=" + itemId.ToString() +
					" AND DeliveryItem.deliveryId=Delivery.id;";
			dt = datasource.GetData(sql);
			int cnt = dt.Rows.Count;
			for (int i = 0; i < cnt; i++) {
				// Removes deliveries earlier than qohSet; the index steps back after each
				// deletion, as in LoadTransactionItem.
				if (Convert.ToDateTime(dt.Rows[i][2]).CompareTo(qohSet) < 0) {
					dt.Rows[i].Delete();
					i--;
					cnt --;
				}
			}
			// With nothing left, the filtered source table is returned instead of dtUse, so only
			// in that case does the caller see the query's own column names.
			if (dt.Rows.Count == 0)
				return dt;
			else {
				for (int i = 0; i < dt.Rows.Count; i++) {
					// Copies each remaining row dated on or after qohSet into dtUse.
					if (qohSet.CompareTo(Convert.ToDateTime(dt.Rows[i][2])) <= 0) {
						dtUse.Rows.Add();
						dtUse.Rows[dtUse.Rows.Count - 1][0] = dt.Rows[i][0];
						dtUse.Rows[dtUse.Rows.Count - 1][1] = dt.Rows[i][1];
						dtUse.Rows[dtUse.Rows.Count - 1][2] = dt.Rows[i][2];
					}
				}
				return dtUse;
			}
		}
		
		public int GetMaxUnitId(int iid) {
			sql = "SELECT unitId FROM Item WHERE id=" + iid.ToString();
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return 0;
			else
				return Convert.ToInt32(result);				
			
		}
		
		/// <summary>
		/// Prefers baseUid; when it is 0 or less, falls back to unitId, the unit set by SetMaxUnit.
		/// </summary>
		public int GetBaseUnitId(int iid) {
			sql = "SELECT baseUid, unitId FROM Item WHERE id=" + iid.ToString() + ";";
			DataTable dt = datasource.GetData(sql);
			if (dt.Rows.Count == 0)
				return 0;
			else {
				int baseUid = Convert.ToInt32(dt.Rows[0][0]);
				if (baseUid > 0)
					return baseUid;
				else
					return Convert.ToInt32(dt.Rows[0][1]);
			}
		}
		
		/// <summary>
		/// Gives the start point for stock counting. With no reset it uses the item's createdOn;
		/// after a reset it uses the dateReset of the ResetInventory row named by Item.resetId.
		/// Both cases return date, unitId and resetQty in that column order.
		/// </summary>
		public DataTable QohSet(int itemId) {
			sql = "SELECT resetId FROM Item WHERE id=" + itemId.ToString();
			int resetId = 0;
			object result = datasource.ExecScalar(sql);
			if (!Convert.IsDBNull(result))
				resetId = Convert.ToInt32(result);
			if (resetId == 0)
				sql = "SELECT createdOn, unitId, resetQty FROM Item WHERE id=" + itemId.ToString();
			else
				sql = "SELECT ResetInventory.dateReset, Item.unitId, Item.resetQty FROM ResetInventory, Item "
					+ "WHERE ResetInventory.id= " + resetId.ToString() + " AND ResetInventory.id = Item.resetId AND Item.id = " + itemId.ToString() + ";";
			return datasource.GetData(sql);
		}
		
		public DataTable LoadSetInventory(int iid) {
			sql = "SELECT dateReset, prevQuantity, currQuantity, empId, reason, unitId, prevUid FROM ResetInventory WHERE itemId =" + iid.ToString() + " ORDER BY id DESC;";
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// A cid of 0 inserts a new category; any other value renames that category.
		/// </summary>
		public bool CategoryNew(int cid, string desc) {
			if (cid == 0)
				sql = "INSERT INTO Category(description) VALUES('" + u.SqlString(desc) + "');";
			else
				sql = "UPDATE Category SET description = '" + u.SqlString(desc) + "' WHERE id=" + cid.ToString();
			return datasource.ExecSQL(sql);
		}

		/// <summary>
		/// A cid above 0 loads one category; otherwise all categories load, sorted by description.
		/// </summary>
		public DataTable CategoryLoad(int cid) {
			sql = "SELECT id, description FROM Category";
			if (cid > 0)
				sql += " WHERE id=" + cid.ToString();
			sql += " ORDER BY description ASC;";
			return datasource.GetData(sql);
		}

		/// <summary>
		/// Factor between unit uid and grid unit grdUid. It first tries a direct uid→grdUid row.
		/// Failing that, for each row X→uid it looks for grdUid→X, and at the first hit returns
		/// 1/val divided by the X→uid factor: val 2 and factor 10 give 1/2/10 = 0.05. Rows are
		/// matched by unit ids only, and the result is 0 when no path is found.
		/// </summary>
		public double ConvertToItemGridQty(int grdUid, int uid) {
			sql = "SELECT equalTo FROM UnitConverter WHERE unitIdFrom=" + uid.ToString() + " AND unitIdTo=" + grdUid.ToString();
			double retVal = 0;
			object result = datasource.ExecScalar(sql);
			if (!Convert.IsDBNull(result))
				retVal = Convert.ToDouble(result);
			if (retVal == 0) {
				sql = "SELECT unitIdFrom, equalTo FROM UnitConverter WHERE unitIdTo=" + uid.ToString();
				int to;double val = 0;
				DataTable tbl = datasource.GetData(sql);
				if (tbl.Rows.Count > 0) {
					for (int i = 0; i < tbl.Rows.Count; i++) {
						to = Convert.ToInt32(tbl.Rows[i][0]);
						sql = "SELECT equalTo FROM UnitConverter WHERE unitIdFrom=" + grdUid.ToString() + " AND unitIdTo=" + to.ToString();
						val = 0;
						result = datasource.ExecScalar(sql);
						if (!Convert.IsDBNull(result))
							val = Convert.ToDouble(result);
						if (val > 0) {
							retVal = 1 / val;
							retVal = retVal / Convert.ToDouble(tbl.Rows[i][1]);
							break;
						}
					}
				}
				else
					return retVal;
			}
			return retVal;				
		}
		public string GetUnitName(int uid) {
			sql = "SELECT unitName FROM ItemUnit WHERE id=" + uid.ToString();
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return string.Empty;
			else
				return Convert.ToString(result);
		}

		/// <summary>
		/// Writes today's short date string and the damaged quantity onto the unit row.
		/// </summary>
		public bool SetDamage(int uid, double qty) {
			sql = "UPDATE ItemUnit SET damageSetDate ='" + DateTime.Today.ToShortDateString() + "',  damageQty=" + qty.ToString(CultureInfo.InvariantCulture) + " WHERE id=" + uid.ToString();
			return datasource.ExecSQL(sql);
		}
		public DataTable LoadOnHoldItems() {
			sql = "SELECT qty, unitId, holdReason, id FROM ItemHold ORDER BY id DESC;";
			return datasource.GetData(sql);
		}
		public DataTable LoadOnHoldItems(int iid) {
			sql = "SELECT qty,unitId FROM ItemHold WHERE itemId=" + iid.ToString() + ";";
			return datasource.GetData(sql);
		}
		/// <summary>
		/// The item id is derived from the unit via GetItemId before the hold row is inserted.
		/// </summary>
		public bool SetOnHoldItem(int uid, double qty, string details) {
			int iid = GetItemId(uid);
			sql = "INSERT INTO ItemHold(unitId, qty, holdReason, itemId) VALUES(" + uid.ToString() + ", " + qty.ToString(CultureInfo.InvariantCulture) + ", '" + u.SqlString(details) + "', " + iid.ToString() + ")";
			return datasource.ExecSQL(sql);
		}
		public bool DelOnHoldItem(int id) {
			sql = "DELETE FROM ItemHold WHERE id=" + id.ToString();
			return datasource.ExecSQL(sql);
		}
		/// <summary>
		/// Sets the unit that GetBaseUnitId prefers over unitId.
		/// </summary>
		public bool SetBaseUnit(int iid, int uid) {
			sql = "UPDATE Item SET baseUid=" + uid.ToString() + " WHERE id=" + iid.ToString() + ";";
			return datasource.ExecSQL(sql);

		}
		/// <summary>
		/// Purchase cost from the unit's price row; 0 when the value is DBNull.
		/// </summary>
		public double GetItemCost(int uid) {
			sql = "SELECT purchase FROM ItemUnitPrice WHERE unitId=" + uid.ToString() + ";";
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return 0;
			else
				return Convert.ToDouble(result);
		}
		public double GetItemPrice(int uid) {
			sql = "SELECT selling FROM ItemUnitPrice WHERE unitId=" + uid.ToString() + ";";
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return 0;
			else
				return Convert.ToDouble(result);
		}
	}
}
