/*
 * Stores and reads tax rows through the Datasource by building SQL text. NewTax either edits an
 * existing tax or adds a new one. The LoadTax overloads filter by id, kind and active flag, and
 * ActivateTax writes active flags row by row.
 */
using System;
using System.Data;
using System.Globalization;

namespace Si2
{
	public class Tax
	{
		private Datasource datasource;
		private string sql = "";
						
		public Tax(Datasource datasource)
		{
			this.datasource = datasource;
		}
	
		public bool NewTax(string description, double rate, int taxId, bool isPercent)
		{
			// Single quotes are doubled so the description stays a single string literal in the
			// SQL.
			string safeDescription = (description ?? string.Empty).Replace("'", "''");
			// A positive taxId updates only the description and rate, ignoring isPercent. The
			// isPercent value is written only when a new row is inserted.
			if(taxId > 0)
				this.sql = "UPDATE Tax SET description='" + safeDescription + "', rate = " + rate.ToString(CultureInfo.InvariantCulture) + " WHERE id =" + taxId.ToString();
			else
			{
				this.sql = "INSERT INTO Tax(description, rate, isPercent) VALUES('" + safeDescription + "', " + rate.ToString(CultureInfo.InvariantCulture) + ", " + isPercent.ToString() + ")";
			}
			return this.datasource.ExecSQL(this.sql);
		}

		public DataTable LoadTax(int taxId, bool isPercent)
		{
			int checkPercent = Convert.ToInt32(isPercent);
			this.sql = "SELECT * FROM Tax WHERE isPercent = " + checkPercent.ToString();
			// A taxId of zero or less returns every tax of the requested kind.
			if(taxId > 0) this.sql = this.sql + " AND id=" + taxId.ToString();
			return this.datasource.GetData(this.sql);
		}

		public DataTable LoadTax(bool isActive, bool isPercent)
		{
			int yesnoActive = Convert.ToInt32(isActive);
			int yesnoPercent = Convert.ToInt32(isPercent);
			this.sql = "SELECT description, rate FROM Tax WHERE active =" + yesnoActive.ToString() + " AND isPercent = " + yesnoPercent.ToString();	
			return this.datasource.GetData(this.sql);
		}

		public bool ActivateTax(DataTable tax)
		{
			for(int i=0; i<tax.Rows.Count; i++)
			{
				// Column 0 holds the tax id and column 1 the active flag, which is stored as 1 or
				// 0.
				this.sql = "UPDATE Tax Set Active = " + Convert.ToInt32(Convert.ToBoolean(tax.Rows[i][1])).ToString() + " WHERE id = " + Convert.ToInt32(tax.Rows[i][0]).ToString();
				// Stops at the first failed update, and the rows before it stay updated. An empty
				// table returns true.
				if(!this.datasource.ExecSQL(this.sql)) return false;
			}
			return true;
		}
							
	}
}
