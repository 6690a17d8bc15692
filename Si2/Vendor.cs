/*
 * Saves and reads Vendor rows through a Datasource, doubling single quotes in text values before
 * they go into SQL.
 */
using System;
using System.Data;

namespace Si2
{
	public class Vendor
	{
		private Datasource datasource;
		private string sql = string.Empty;

		public Vendor(ref Datasource datasource)
		{
			this.datasource = datasource;
		}

		/// <summary>
		/// Doubles each single quote, so it's becomes it''s inside the literal; null becomes an
		/// empty string.
		/// </summary>
		private static string Quote(string s)
		{
			return s == null ? string.Empty : s.Replace("'", "''");
		}

		/// <summary>
		/// An id of 0 inserts a new vendor and any other id updates that row; the ExecSQL result is
		/// not passed on, so the method returns true either way.
		/// </summary>
		public bool NewVendor(string code, string name, string contactInfo, int id)
		{
			if(id == 0)
				sql = "INSERT INTO Vendor(code, name, contactInfo) VALUES('" + 
					Quote(code) + "','" + Quote(name) + "','" + Quote(contactInfo) + "')";
			else
				sql = "UPDATE Vendor SET Code='" + Quote(code) + "', Name='" + Quote(name) + 
					"', ContactInfo='" + Quote(contactInfo) + "' WHERE id =" + id.ToString();

			datasource.ExecSQL(sql);

			return true;
		}


		public DataTable GetVendors()
		{
			sql = "SELECT id, name, code  FROM Vendor ORDER BY name ASC;";
			return datasource.GetData(sql);
		}

		public DataTable GetVendorInfo(int id)
		{
			sql = "SELECT * FROM Vendor WHERE id=" + id.ToString();
			return datasource.GetData(sql);
		}

		/// <summary>
		/// Returns an empty string when no code comes back.
		/// </summary>
		public string GetVendorCode(int vendorId)
		{
			sql = "SELECT code FROM Vendor WHERE id=" + vendorId.ToString();

			object objX = datasource.ExecScalar(sql);
			if(Convert.IsDBNull(objX))
				return string.Empty;
			else
				return Convert.ToString(objX);
		}

		public string GetVendorName(int vendorId)
		{
			sql = "SELECT name FROM Vendor WHERE id=" + vendorId.ToString();

			object objX = datasource.ExecScalar(sql);
			if(Convert.IsDBNull(objX))
				return string.Empty;
			else
				return Convert.ToString(objX);
		}
	}
}
