/*
 * Reads and writes sales records in the Transactionx, TransactionItem, CustCredit and CustPayment
 * tables through one Datasource, building each SQL statement as text. A sale is one Transactionx
 * header plus its TransactionItem rows. A return or exchange saves a new header and then writes
 * the new id into the replaced header's currentId, so the queries treat currentId 0 as a standing
 * sale and currentId above 0 as a returned or exchanged one. Dates are stored as strings, so most
 * date queries fetch every candidate row and delete the rows outside the wanted day or range from
 * the DataTable in memory. Daily totals add up item netAmount values: payment 0 counts as credit,
 * payment above 0 as cash, and cash also takes in CustPayment rows.
 */
using System.Data;
using System.Globalization;

namespace Si2
{
	public  class Transaction
	{
		/// <summary>
		/// Every query and update of this class goes through this one Datasource, given to the
		/// constructor.
		/// </summary>
		private Datasource datasource;
		private Utility u = new Utility();
		/// <summary>
		/// Holds the statement of the running method; each method that builds one sets it first, so
		/// nothing carries over between calls.
		/// </summary>
		private string sql=string.Empty;

		public Transaction(Datasource datasource)
		{
			this.datasource = datasource;
		}

		/// <summary>
		/// Saves one sale, return or exchange with its items. A payment of 0 marks a credit sale;
		/// returnedInv is 0 for a plain sale, otherwise the id of the transaction being replaced.
		/// Returns false when the sale or one of its items is not saved, or the new row cannot be
		/// read back.
		/// </summary>
		public bool NewTransaction(int empId, int custId, double payment, 
			System.DateTime transactionDate, DataTable item, int invPrefixId, int invoiceNumb, int returnedInv, string remStocksTransfer )
		{
			bool flag = true;

			//add in Transactionx table
			sql = "INSERT INTO Transactionx(empId, customerId, payment, transactionDate, invoiceIdPrefix, stocksTransferRemarks) VALUES(" 
				+ empId.ToString() + ", " + custId.ToString() + ", "
				+ payment.ToString(CultureInfo.InvariantCulture) + ", '" + u.MyDateTime(transactionDate) + "', " + invPrefixId.ToString() + ", '" + u.SqlString(remStocksTransfer)+"');";
			
			// If the header insert fails, nothing else runs and the method returns false.
			flag = datasource.ExecSQL(sql);
			if(flag)
			{
				//find transactionId
				sql = "SELECT id, transactionDate FROM Transactionx WHERE empId= " 
					+ empId.ToString() + " ORDER BY id DESC LIMIT 1;";

				// The new header's id is taken as the highest id among this employee's rows, which
				// holds only while no other row for the same empId is inserted between the two
				// statements.
				DataTable dtTrx = datasource.GetData(sql);
				// With no row back the method returns false even though the header insert
				// succeeded.
				if(dtTrx.Rows.Count==0)
					return false;

				int trxId = System.Convert.ToInt32(dtTrx.Rows[0][0]);

				//update the CustCredit - this is only for sales
				if(payment == 0)
				{
					// Both branches run only for a credit sale (payment exactly 0), and their
					// ExecSQL results do not change flag. A plain sale adds a CustCredit row,
					// while an exchange re-points the replaced transaction's CustCredit row at
					// trxId, so the customer keeps one credit entry.
					if(returnedInv==0) // this is a regular sales
					{
						sql = "INSERT INTO CustCredit(custId, transactionId) VALUES(" + custId.ToString() 
							+ ", " + trxId.ToString() + ");";
						datasource.ExecSQL(sql);
					}
					else // this is an exchange
					{
						// just update the current id
						sql = "UPDATE CustCredit SET transactionId=" + trxId.ToString() +
							" WHERE transactionId= " + returnedInv.ToString() + ";";
						datasource.ExecSQL(sql);
					}
				}

				//add in TransactionItem table
				if(item.Rows.Count>0)
				{
					// Each item row must hold, by position, itemId, price, qty, totalAmount,
					// discount, netAmount, unitId and cost in columns 0 to 7. Every item gets the
					// same invoiceNumb, and numbers are written with the invariant culture so the
					// SQL always uses a dot as decimal mark.
					for(int i=0; i<item.Rows.Count; i++)
					{
						sql = "INSERT INTO TransactionItem(transactionId, itemId, price, qty, totalAmount, discount, netAmount," +
							" unitId, invoiceNumb, cost) VALUES(" 
							+ trxId.ToString() + "," 
							+ System.Convert.ToInt32(item.Rows[i][0]).ToString() + ","
							+ System.Convert.ToDouble(item.Rows[i][1]).ToString(CultureInfo.InvariantCulture) + ","
							+ System.Convert.ToDouble(item.Rows[i][2]).ToString(CultureInfo.InvariantCulture) + ","
							+ System.Convert.ToDouble(item.Rows[i][3]).ToString(CultureInfo.InvariantCulture) + ","
							+ System.Convert.ToDouble(item.Rows[i][4]).ToString(CultureInfo.InvariantCulture) + ","
							+ System.Convert.ToDouble(item.Rows[i][5]).ToString(CultureInfo.InvariantCulture) + ", "
							+ System.Convert.ToInt32(item.Rows[i][6]).ToString()+", "
							+ invoiceNumb.ToString() + ", " +
							System.Convert.ToDouble(item.Rows[i][7]).ToString(CultureInfo.InvariantCulture) + ");";
						// A failed insert keeps flag false, whatever the later ones give.
						flag &= datasource.ExecSQL(sql);
					}

				}

				// Very important : when done, the ReturnedInv must be updated with the 
				// Transactionx.currentId
				if(flag & returnedInv>0)
				{
					// flag & returnedInv>0 parses as flag & (returnedInv > 0), so this runs only
					// after every insert succeeded. Setting currentId on the replaced row moves it
					// out of the currentId = 0 queries, such as the sales totals, and into the
					// return and exchange lists.
					sql = "UPDATE Transactionx SET currentId =" + trxId.ToString() +
						" WHERE id =" + returnedInv.ToString();
					flag = datasource.ExecSQL(sql);
				}
			}

			// Each statement runs on its own, so rows written before a failure stay in place when
			// false is returned.
			return flag;
		}

		/// <summary>
		/// Finds the transaction that trxId replaced by looking for the row whose currentId points
		/// at it. A DBNull or a null result both give 0, since Convert.ToInt32(null) is 0.
		/// </summary>
		public int GetReferredId(int trxId)
		{
			sql = "SELECT id FROM Transactionx WHERE currentId=" 
				+ trxId.ToString() + ";";

			object objX = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(objX))
				return 0;
			else
				return System.Convert.ToInt32(objX);
		}

		/// <summary>
		/// Lists item rows of current sales (currentId 0, customerId above 0) for one employee, or
		/// for one customer when isCustomer is true, newest first, then keeps only dates from
		/// 'from' to the end of day 'to'.
		/// </summary>
		public DataTable LoadTransaction(int personId, System.DateTime from, 
			System.DateTime to, bool isCustomer, int currentId)
		{

			string sqlPerson="Transactionx.empId = " + personId.ToString();
			if(isCustomer)
				sqlPerson="Transactionx.customerId = " + personId.ToString();


			//petition for the date will be done locally
			sql = "SELECT Transactionx.id, TransactionItem.itemId, TransactionItem.price, " +
				"TransactionItem.qty, TransactionItem.totalAmount, TransactionItem.discount, " +
				"TransactionItem.netAmount, TransactionItem.unitId, Transactionx.transactionDate" +
				" FROM Transactionx, TransactionItem WHERE " +
				sqlPerson;

			sql +=  " AND Transactionx.id = TransactionItem.transactionId" +
				" AND Transactionx.currentId =" + 0.ToString()
				+ " AND Transactionx.customerId > 0"
				+" ORDER BY Transactionx.id DESC;";

			DataTable dtTrx = datasource.GetData(sql);
			
			// whatever are there we need to remove transactions
			// that are not within the period.

			int nrow = dtTrx.Rows.Count;
			for(int i=0; i< nrow; i++)
			{
				// Keeps a row when from <= date < the midnight after 'to'; turning to.AddDays(1)
				// into a short date string and back drops its time. With from at 09:00 on day 1
				// and to at 15:00 on day 5, rows from day 1 09:00 through the end of day 5 stay,
				// and an 08:00 row on day 1 goes because from keeps its time.
				if((System.Convert.ToDateTime(dtTrx.Rows[i][8]).CompareTo(from) > 0 
					| System.Convert.ToDateTime(dtTrx.Rows[i][8]).CompareTo(from) == 0) 
					& (System.Convert.ToDateTime(dtTrx.Rows[i][8]).CompareTo(System.Convert.ToDateTime(to.AddDays(1).ToShortDateString())) < 0))
					continue;
				else
				{
					// The index and the count step back together after a delete, so position i is
					// tested again on the next pass.
					dtTrx.Rows[i].Delete();
					i--;
					nrow--;
				}

			}
			return dtTrx;
		}

		/// <summary>
		/// Header rows with ids from startId to lastId inclusive (the = OR &gt; and = OR &lt;
		/// pairs), skipping rows whose customerId is 0 or below, in ascending id order.
		/// </summary>
		public DataTable LoadTransaction(int startId, int lastId)
		{
			sql = "SELECT id, currentId, transactionDate FROM Transactionx WHERE " +
				"(id=" + startId.ToString() + " OR id>" + startId.ToString() + ")" +
				" AND (id=" + lastId.ToString() + " OR id<" + lastId.ToString() + ")" + " AND customerId > 0 " +
				"ORDER BY id ASC;";
			
			return datasource.GetData(sql);
		}


		/// <summary>
		/// Proposes the next number as the highest Transactionx id plus 1. On an empty table MAX is
		/// NULL, the outer query matches nothing, and both a DBNull and a null result end as 1.
		/// </summary>
		public int NewInvoice()
		{
			sql = "SELECT id FROM Transactionx WHERE id=" +
				"(SELECT MAX(id) FROM Transactionx);";

			object obj = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(obj))
				return 1;
			else
				return (System.Convert.ToInt32(obj)+1);
		}

		/// <summary>
		/// Prefix of the InvoiceNumber row flagged isCurrent, or an empty string when no value
		/// comes back.
		/// </summary>
		public string InvoicePrefix()
		{
			sql = "SELECT invPrefix FROM InvoiceNumber WHERE isCurrent=true;";

			object obj = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(obj))
				return string.Empty;
			else
				return System.Convert.ToString(obj);

		}

		/// <summary>
		/// Looks up a prefix by InvoiceNumber id; GetSavedInvoiceNumber uses it to turn
		/// Transactionx.invoiceIdPrefix into text.
		/// </summary>
		private string InvoicePrefix(int invId)
		{
			sql = "SELECT invPrefix FROM InvoiceNumber WHERE id=" + invId.ToString();

			object obj = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(obj))
				return string.Empty;
			else
				return System.Convert.ToString(obj);
		}

		/// <summary>
		/// Builds the printed number from the first joined row: prefix, a space, then invoiceNumb
		/// padded to five digits, so prefix P with number 42 gives P 00042. With no TransactionItem
		/// row, dt is empty and Rows[0] throws.
		/// </summary>
		public string GetSavedInvoiceNumber(int trxId)
		{
			sql = "SELECT Transactionx.invoiceIdPrefix, TransactionItem.invoiceNumb FROM Transactionx" +
				" INNER JOIN TransactionItem ON Transactionx.id = TransactionItem.transactionId " +
				"WHERE Transactionx.id =" + trxId.ToString();
			
			DataTable dt = datasource.GetData(sql);

			return InvoicePrefix(System.Convert.ToInt32(dt.Rows[0][0]))
				+ " " + System.Convert.ToString(dt.Rows[0][1]).PadLeft(5, '0');
		}

		/// <summary>
		/// Returns the date text as stored, or an empty string when no value comes back.
		/// </summary>
		public string GetTransactionDate(int trxId)
		{
			sql = "SELECT transactionDate From Transactionx WHERE id= " + trxId.ToString() + ";";
			object objX = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(objX))
				return string.Empty;
			else
				return System.Convert.ToString(objX);
			
		}

		public DataTable LoadInvoice(int invId)
		{
			sql = "SELECT customerId, payment, transactionDate FROM Transactionx WHERE id=" + invId.ToString();
			return datasource.GetData(sql);
		}

		/// <summary>
		/// One row per item of the transaction, newest item first. Only items whose itemId exists
		/// in Item appear, and every row repeats the header's currentId and payment.
		/// </summary>
		public DataTable LoadInvoiceItems(int invoiceId)
		{
			sql = "SELECT TransactionItem.unitId, TransactionItem.price, TransactionItem.qty, " +
				"TransactionItem.totalAmount, TransactionItem.discount, TransactionItem.netAmount, " +
				"Transactionx.currentId, Item.id, Transactionx.payment " +
				"FROM Item, TransactionItem, Transactionx WHERE TransactionItem.transactionId=" + invoiceId.ToString() +
				" AND Item.id = TransactionItem.itemId AND Transactionx.id = " + invoiceId.ToString() + "  ORDER BY TransactionItem.id DESC;";

			return datasource.GetData(sql);
		}

		/// <summary>
		/// Item rows whose invoiceNumb lies in startId..endId inclusive for one prefix. The bounds
		/// are widened by one because the tests are strict, so 10 to 12 becomes &gt; 9 and &lt; 13.
		/// An invoice with several items appears once per item.
		/// </summary>
		public DataTable LoadInvoice(int startId, int endId, int prefId)
		{
			sql = "SELECT TransactionItem.invoiceNumb, Transactionx.currentId, Transactionx.id, TransactionItem.id " +
				"FROM Transactionx INNER JOIN TransactionItem ON Transactionx.id = TransactionItem.transactionId WHERE " +
				"Transactionx.invoiceIdPrefix= " + prefId.ToString() + " AND TransactionItem.invoiceNumb >" + 
				(startId-1).ToString() + " AND TransactionItem.invoiceNumb <" + (endId+1).ToString() +
				" ORDER BY Transactionx.id DESC";

			return datasource.GetData(sql);
		}


		/// <summary>
		/// netAmount of a single TransactionItem row, addressed by the item row's own id, not by
		/// the transaction id.
		/// </summary>
		public double LoadInvoiceAmount(int invItemId)
		{
			sql = "SELECT netAmount FROM TransactionItem WHERE id=" + invItemId.ToString();
			object objX = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(objX))
				return 0;
			else
				return System.Convert.ToDouble(objX);
		}

		/// <summary>
		/// Adds netAmount over all item rows of the transaction, giving 0 when it has none.
		/// </summary>
		public double LoadTransactionAmount(int trxId)
		{
			sql = "SELECT netAmount FROM TransactionItem WHERE transactionId=" + trxId.ToString();
			DataTable dt = datasource.GetData(sql);
			if(dt.Rows.Count==0)
				return 0;
			else
			{
				double amt=0;
				for(int i=0; i<dt.Rows.Count; i++)
				{
					amt+=System.Convert.ToDouble(dt.Rows[i][0]);
				}
				return amt;
			}
		}

		/// <summary>
		/// Returns 0 both when no value comes back and for a credit sale.
		/// </summary>
		public double LoadTransactionPayment(int invoiceId)
		{
			sql = "SELECT payment FROM Transactionx WHERE id=" + invoiceId.ToString();

			object objX = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(objX))
				return 0;
			else
				return System.Convert.ToDouble(objX);
		}

		/// <summary>
		/// Every header row, kept when its date falls from 'from' to the end of day 'to', under the
		/// same rule as the per-person overload.
		/// </summary>
		public DataTable LoadTransaction(System.DateTime from, System.DateTime to)
		{
			// Since dates are passed and stored in the DataSource as string,
			// using the conventional date check in the sql will no longer work.
			// Therefore the filtering is done locally.
			sql = "SELECT id, currentId, transactionDate FROM Transactionx;";

			DataTable dt = datasource.GetData(sql);

			// the next task is to filter it
			int nrow = dt.Rows.Count;
			for(int i=0; i< nrow; i++)
			{
				if((System.Convert.ToDateTime(dt.Rows[i][2]).CompareTo(from) > 0 
					| System.Convert.ToDateTime(dt.Rows[i][2]).CompareTo(from) == 0) 
					& (System.Convert.ToDateTime(dt.Rows[i][2]).CompareTo(System.Convert.ToDateTime(to.AddDays(1).ToShortDateString())) < 0))
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}

			}
			return dt;

		}

		/// <summary>
		/// Returned or exchanged headers (currentId &gt; 0) with the customer's Person nickname and
		/// id, newest first, filtered to the from..to range like LoadTransaction.
		/// </summary>
		public DataTable LoadReturnedTransaction(System.DateTime from, System.DateTime to)
		{
			// Since dates are passed and stored in the DataSource as string,
			// using the conventional date check in the sql will no longer work.
			// Therefore the filtering is done locally.
			sql = "SELECT Transactionx.id, Person.nickname, Person.id, Transactionx.currentId, Transactionx.transactionDate FROM"
				+ " Transactionx, Person WHERE " 
				+ " Transactionx.currentId > 0 AND Person.id = Transactionx.customerId ORDER BY Transactionx.id DESC;";
			DataTable dt = datasource.GetData(sql);

			int nrow = dt.Rows.Count;
			for(int i=0; i< nrow; i++)
			{
				if((System.Convert.ToDateTime(dt.Rows[i][4]).CompareTo(from) > 0 
					| System.Convert.ToDateTime(dt.Rows[i][4]).CompareTo(from) == 0) 
					& (System.Convert.ToDateTime(dt.Rows[i][4]).CompareTo(System.Convert.ToDateTime(to.AddDays(1).ToShortDateString())) < 0))
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}

			}
			return dt;
		}

		/// <summary>
		/// Reads the id column ordered highest first; the result is 0 when no value comes back.
		/// </summary>
		public int LastTransactionId()
		{
			sql = "SELECT id FROM Transactionx ORDER BY id DESC;";
			object objX = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(objX))
				return 0;
			else
				return System.Convert.ToInt32(objX);
		}

		/// <summary>
		/// Same lookup as GetReferredId: the id of the transaction that id replaced, or 0.
		/// </summary>
		public int ReturnedInvoice(int id)
		{
			sql = "SELECT id FROM Transactionx WHERE currentId=" +
				id.ToString();
			
			object objX = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(objX))
				return 0;
			else
				return System.Convert.ToInt32(objX);
		}

		/// <summary>
		/// Subtracts the stored netAmount of transaction currentId from amount, so amount 500
		/// against a stored 320 gives 180. The scalar holds a single netAmount value. With no row
		/// the result is 0, not amount.
		/// </summary>
		public double ExchangedSales(int currentId, double amount)
		{
			sql = "SELECT netAmount FROM TransactionItem WHERE transactionId=" + currentId.ToString();
			
			object objX = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(objX))
				return 0;
			else
			{
				double netInv = System.Convert.ToDouble(objX);
				return amount - netInv;
			}
		}

		public DataTable ReleasedInventory(int itemId, System.DateTime d)
		{
			// This function is used by the item class to create a decent Inventory query
			// it will simply give a list of items released for the
			// above period
			sql = "SELECT TransactionItem.qty, TransactionItem.unitId, Transactionx.transactionDate FROM " +
				"Transactionx, TransactionItem WHERE Transactionx.id = TransactionItem.transactionId" +
				" AND TransactionItem.itemId =" + itemId.ToString() + " AND Transactionx.currentId =0;"; // only for the sales transaction

			DataTable dt = datasource.GetData(sql);

			// next filter it out for the date
			int nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				// Keeps rows dated at or after the start of d's day, with no upper bound.
				if((System.Convert.ToDateTime(dt.Rows[i][2]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString())) > 0) |
					System.Convert.ToDateTime(dt.Rows[i][2]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString())) == 0)
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}

			return dt;
		}

		public DataTable ReturnedInventory(int itemId, System.DateTime d)
		{
			// This function is used by the item class to create a decent Inventory query
			// it will simply give a list of items returned for the
			// above period

			sql = "SELECT TransactionItem.qty, TransactionItem.unitId, Transactionx.transactionDate FROM" +
				" Transactionx, TransactionItem WHERE TransactionItem.itemId = " + 
				itemId.ToString() + " AND Transactionx.id = TransactionItem.transactionId" + 
				" AND Transactionx.currentId > 0;"; //exchanged and return

			DataTable dt = datasource.GetData(sql);

			// filter it out
			int nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				// Unlike ReleasedInventory, d keeps its time here, so rows earlier on the same day
				// than d's time are dropped.
				if(System.Convert.ToDateTime(dt.Rows[i][2]).CompareTo(d) > 0 |
					System.Convert.ToDateTime(dt.Rows[i][2]).CompareTo(d) == 0)
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}

			return dt;
		}

		/// <summary>
		/// DISTINCT folds the item rows of one invoice into one row, because NewTransaction gives
		/// all items of a sale the same invoiceNumb.
		/// </summary>
		public DataTable LoadInvoice(System.DateTime d)
		{
			//presently this has no handling for the currentId field
			// and cannot yet differentiate the sales from the returns

			sql = "SELECT DISTINCT Transactionx.transactionDate, Transactionx.invoiceIdPrefix, TransactionItem.invoiceNumb, Transactionx.customerId, "
				+ "Transactionx.id FROM Transactionx INNER JOIN TransactionItem "
				+ "ON Transactionx.id = TransactionItem.transactionId ORDER BY Transactionx.id DESC;";

			DataTable dt = datasource.GetData(sql);

			// filter it out
			int nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				// The window runs from d itself, time included, up to the next midnight; with d at
				// 14:00, only that day's rows from 14:00 on remain.
				if((System.Convert.ToDateTime(dt.Rows[i][0]).CompareTo(d) > 0 |
					System.Convert.ToDateTime(dt.Rows[i][0]).CompareTo(d) == 0) &
					System.Convert.ToDateTime(dt.Rows[i][0]).CompareTo(System.Convert.ToDateTime(d.AddDays(1).ToShortDateString())) < 0)
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}
			return dt;
		}

		/// <summary>
		/// Current sales (currentId 0) with a customer, newest first, limited to the day of d.
		/// </summary>
		public DataTable LoadTransaction(System.DateTime d)
		{
			sql = "SELECT transactionDate, customerId, id FROM Transactionx" +
				" WHERE currentId=0 AND customerId > 0 ORDER BY id DESC;";

			DataTable dt = datasource.GetData(sql);
			
			//filter it out for the current day
			int nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				// Both bounds are strict and the lower one is the midnight that opens the day, so
				// a row stamped exactly 00:00:00 is dropped; d's time of day plays no part.
				if(System.Convert.ToDateTime(dt.Rows[i][0]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString())) > 0 &
					System.Convert.ToDateTime(dt.Rows[i][0]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString()).AddDays(1)) < 0)
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}
			return dt;
		}

		/// <summary>
		/// Same day filter as LoadTransaction(DateTime), but for headers that were returned or
		/// exchanged (currentId &gt; 0).
		/// </summary>
		public DataTable LoadReturnExchange(System.DateTime d)
		{
			sql = "SELECT transactionDate, customerId, id, currentId FROM Transactionx"+
				" WHERE currentId > 0 AND customerId > 0 ORDER BY id DESC;";

			DataTable dt = datasource.GetData(sql);
			
			//filter it out for the current day
			int nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				if(System.Convert.ToDateTime(dt.Rows[i][0]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString())) > 0 &
					System.Convert.ToDateTime(dt.Rows[i][0]).CompareTo(System.Convert.ToDateTime(d.AddDays(1).ToShortDateString())) < 0)
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}

			return dt;
		}

		/// <summary>
		/// Headers with isCheckedOut = 0, newest first, whatever their date.
		/// </summary>
		public DataTable LoadOnHoldTrx()
		{
			sql = "SELECT id, transactionDate, customerId FROM Transactionx WHERE isCheckedOut=0 ORDER BY id DESC;";
			return datasource.GetData(sql);
		}

		/// <summary>
		/// stat is stored straight into isCheckedOut (true as 1, false as 0), so passing false puts
		/// the row back into LoadOnHoldTrx's list.
		/// </summary>
		public bool SetHoldTrx(int trxId, bool stat)
		{
			int iStat = System.Convert.ToInt32(stat);
			sql = "UPDATE Transactionx SET isCheckedOut=" +iStat.ToString() + " WHERE id=" + trxId.ToString();
			return datasource.ExecSQL(sql);
		}

		public int GetTransactionEmployee(int trxId)
		{
			sql = "SELECT empId FROM Transactionx WHERE id= " + trxId.ToString() + ";";
			object objX = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(objX))
				return 0;
			else
				return System.Convert.ToInt32(objX);
		}

		public bool SetTransactionCustomer(int trxId, int custId)
		{
			sql = "UPDATE Transactionx SET customerId=" + custId.ToString() +
				" WHERE id=" + trxId.ToString()+";";
			return datasource.ExecSQL(sql);
		}

		/// <summary>
		/// A match returns the row's id, which Convert.ToBoolean turns into true when it is
		/// nonzero; a null result gives false.
		/// </summary>
		public bool IsCredit(int trxId)
		{
			sql = "SELECT id FROM Transactionx WHERE id= " + trxId.ToString() + " AND payment = 0;";
			object objX = datasource.ExecScalar(sql);
			return System.Convert.ToBoolean(objX);
		}

		/// <summary>
		/// Same CustCredit insert that NewTransaction runs for a plain credit sale.
		/// </summary>
		public bool NewCustCredit(int custId, int trxId)
		{
			sql = "INSERT INTO CustCredit(custId, transactionId) VALUES(" + custId.ToString() + ", " +
				trxId.ToString() + ");";

			return datasource.ExecSQL(sql);
		}

		/// <summary>
		/// Credit sales still standing: netAmount summed over headers with payment 0 and currentId
		/// 0. SUM over no rows is NULL, which is returned as 0.
		/// </summary>
		public double CustCredit(int custId)
		{
			sql = "SELECT sum(TransactionItem.netAmount) FROM Transactionx, TransactionItem "+
				" WHERE Transactionx.customerId=" + custId.ToString() + " AND Transactionx.id = TransactionItem.transactionId" +
				" AND Transactionx.payment=0 AND Transactionx.currentId=0;";

			object objX = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(objX))
				return 0;
			else
				return System.Convert.ToDouble(objX);
		}

		/// <summary>
		/// Total of all payments the customer has made, or 0 when there are none.
		/// </summary>
		public double CustPayment(int custId)
		{
			sql = "SELECT sum(pmtAmount) FROM CustPayment WHERE custId =" + custId.ToString()
				+ ";";
			object objX = datasource.ExecScalar(sql);
			if(System.Convert.IsDBNull(objX))
				return 0;
			else
				return System.Convert.ToDouble(objX);
		}

		/// <summary>
		/// A pmtId of 0 inserts a payment stamped with the current time in its default string form.
		/// Any other value updates that payment's employee and amount and leaves its date and
		/// customer as they were.
		/// </summary>
		public bool NewCustPayment(int empId, int custId, double amt, int pmtId)
		{
			if(pmtId == 0)
			{
				sql = "INSERT INTO CustPayment(empId, custId, pmtDate, pmtAmount) VALUES("+empId.ToString()
					+", " +custId.ToString() + ", '" + System.DateTime.Now.ToString() + "', " + amt.ToString(CultureInfo.InvariantCulture) +");";
			}
			else
			{
				sql = "UPDATE CustPayment SET empId= " + empId.ToString() + ", pmtAmount=" + amt.ToString(CultureInfo.InvariantCulture)
					+ " WHERE id= " + pmtId.ToString() + ";";
			}
			return datasource.ExecSQL(sql);
		}

		public DataTable LoadCustPayment(int custId)
		{
			sql = "SELECT pmtDate, pmtAmount, empId, id FROM CustPayment WHERE custId= " + 
				custId.ToString() + " ORDER BY id DESC;";
			return datasource.GetData(sql);
		}

		/// <summary>
		/// Cash for day d: item netAmount of paid sales (payment &gt; 0, currentId 0) plus
		/// CustPayment amounts dated that day. Items of 100 and 50 and a payment of 30 on that day
		/// give 180.
		/// </summary>
		public double GetTotalCash(System.DateTime d)
		{
			double amt = 0;

			sql = "SELECT TransactionItem.netAmount, Transactionx.transactionDate FROM" +
				" Transactionx, TransactionItem WHERE Transactionx.id = TransactionItem.transactionId" +
				" AND Transactionx.payment > 0" +
				" AND Transactionx.currentId = 0;";

			DataTable dt = datasource.GetData(sql);

			int nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				// Strict bounds: the row must be after the midnight that opens d's day and before
				// the next one.
				if((System.Convert.ToDateTime(dt.Rows[i][1]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString())) > 0) &
					System.Convert.ToDateTime(dt.Rows[i][1]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString()).AddDays(1)) < 0)
						continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}

			if(dt.Rows.Count == 0)
				amt = 0;
			else
			{
				for(int i=0; i<dt.Rows.Count; i++)
					amt += System.Convert.ToDouble(dt.Rows[i][0]);
			}

			// from cust payment
			sql = "SELECT pmtAmount, pmtDate FROM CustPayment;";
			// Customer payments count on their own payment date, whatever day the credit sale was
			// made.
			dt = datasource.GetData(sql);

			nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				if((System.Convert.ToDateTime(dt.Rows[i][1]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString())) > 0) &
					System.Convert.ToDateTime(dt.Rows[i][1]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString()).AddDays(1)) < 0)
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}

			if(dt.Rows.Count > 0)
			{
				for(int i=0; i<dt.Rows.Count; i++)
					amt += System.Convert.ToDouble(dt.Rows[i][0]);
			}

			return amt;
		}

		/// <summary>
		/// Credit given on day d: netAmount of current sales recorded with payment 0.
		/// </summary>
		public double GetTotalCredit(System.DateTime d)
		{
			double amt = 0;

			sql = "SELECT TransactionItem.netAmount, Transactionx.transactionDate FROM" +
				" Transactionx, TransactionItem WHERE Transactionx.id = TransactionItem.transactionId" +
				" AND Transactionx.payment = 0 AND Transactionx.currentId=0;";

			DataTable dt = datasource.GetData(sql);

			int nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				if(System.Convert.ToDateTime(dt.Rows[i][1]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString())) > 0 &
					System.Convert.ToDateTime(dt.Rows[i][1]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString()).AddDays(1)) < 0)
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}
			if(dt.Rows.Count == 0)
				amt = 0;
			else
			{
				for(int i=0; i<dt.Rows.Count; i++)
					amt += System.Convert.ToDouble(dt.Rows[i][0]);
			}

			return amt;
		}

		/// <summary>
		/// Covers both the payment &gt; 0 rows of GetTotalCash and the payment = 0 rows of
		/// GetTotalCredit for the same day.
		/// </summary>
		public double GetTotalSales(System.DateTime d)
		{
			double amt = 0;
			sql = "SELECT TransactionItem.netAmount,"+
				"Transactionx.transactionDate FROM" +
				" Transactionx, TransactionItem WHERE Transactionx.id = TransactionItem.transactionId" +
				" AND Transactionx.currentId=0;"; 

			DataTable dt = datasource.GetData(sql);
			
			int nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				if(System.Convert.ToDateTime(dt.Rows[i][1]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString())) > 0 &
					System.Convert.ToDateTime(dt.Rows[i][1]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString()).AddDays(1)) < 0)
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}
			if(dt.Rows.Count == 0)
				amt =0;
			else
			{
				for(int i=0; i<dt.Rows.Count; i++)
					amt += System.Convert.ToDouble(dt.Rows[i][0]);
			}
			return amt;
		}

		/// <summary>
		/// Cost of goods for day d: qty times cost summed over item rows, so 3 units at 12.5 add
		/// 37.5.
		/// </summary>
		public double GetTotalCost(System.DateTime d)
		{
			double amt = 0;
			sql = "SELECT TransactionItem.qty, TransactionItem.cost, "+
				"Transactionx.transactionDate FROM" +
				" Transactionx, TransactionItem WHERE Transactionx.id = TransactionItem.transactionId" +
				" AND Transactionx.currentId=0;"; 

			DataTable dt = datasource.GetData(sql);

			int nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				if(System.Convert.ToDateTime(dt.Rows[i][2]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString())) > 0 &
					System.Convert.ToDateTime(dt.Rows[i][2]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString()).AddDays(1)) < 0)
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}
			if(dt.Rows.Count == 0)
				amt =0;
			else
			{
				for(int i=0; i<dt.Rows.Count; i++)
					amt += System.Convert.ToDouble(dt.Rows[i][1])*System.Convert.ToDouble(dt.Rows[i][0]);
			}
			return amt;
		}
		/// <summary>
		/// The CustPayment part of GetTotalCash on its own: payments dated on d's day, with the
		/// same strict bounds.
		/// </summary>
		public double TotalCreditPayment(System.DateTime d)
		{
			double amt = 0;
			DataTable dt = datasource.GetData("SELECT pmtAmount, pmtDate FROM CustPayment;");

			int nrow = dt.Rows.Count;
			for(int i=0; i<nrow; i++)
			{
				if((System.Convert.ToDateTime(dt.Rows[i][1]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString())) > 0) &
					(System.Convert.ToDateTime(dt.Rows[i][1]).CompareTo(System.Convert.ToDateTime(d.ToShortDateString()).AddDays(1)) < 0))
					continue;
				else
				{
					dt.Rows[i].Delete();
					i--;
					nrow--;
				}
			}
			if(dt.Rows.Count == 0)
				amt = 0;
			else
			{
				for(int i=0; i<dt.Rows.Count; i++)
					amt += System.Convert.ToDouble(dt.Rows[i][0]);
			}

			return amt;
		}
	}
}
