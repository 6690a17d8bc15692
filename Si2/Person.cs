/*
 * Manages rows in the Person table, where personType 1 marks employees who log in and 0 marks
 * customers, plus the Timekeeping rows for their sessions. CheckCode, GetUser and ChangeCode pass
 * codes through enc.EncryptString and match or store only the result, and NewPerson stores an
 * encrypted default code for type 1. Login inserts an open Timekeeping row (isLogin 1), LoggedIn
 * and HasLoggedin find open rows, and Logout closes one by its Timekeeping id. Scalar DBNull
 * results map to 0, false or an empty string.
 */
using System;
using System.Data;
using System.Globalization;

namespace Si2 {
	public class Person {
		private Datasource datasource;
		private string sql = string.Empty;
		/// <summary>
		/// Set in the constructor, before any method builds SQL.
		/// </summary>
		private Utility u = null;
		private Encryption101 enc = new Encryption101();
		
		public Person(Datasource datasource) {
			this.datasource = datasource;
			u = new Utility();
		}
		
		/// <summary>
		/// Returns the employee's id when the encrypted code matches the code stored for that id,
		/// otherwise 0; rows with personType 0 never match.
		/// </summary>
		public int CheckCode(string code, int empId) {
			
			string encCode = enc.EncryptString(code);
			sql = " SELECT id FROM PERSON WHERE code='" + encCode + "' AND id=" + empId.ToString() + " AND personType= 1;";
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return 0;
			else
				return Convert.ToInt32(result);
		}
		
		public bool NewPerson(int type, string lastname, string firstname, string middlename, string nickname, DateTime birthdate, string address, string email, string telephone, string mobile) {
			string code = string.Empty;
			// Only type 1 gets a code; every other type stores an empty string.
			if (type == 1) //Employee Code = abcd
				code = enc.EncryptString("abcd");
			sql = "INSERT INTO Person(personType, code, lastname, firstname, middlename, nickname, birthDate, address, email, telephone, mobile) VALUES(";
			sql += type.ToString() + ", '" + code + "', '" + u.SqlString(lastname) + "', '" + 
						u.SqlString(firstname) + "', '" + u.SqlString(middlename) + "', '"  + u.SqlString(nickname) + "', '" + u.MyDateTime(birthdate) + "', '" + u.SqlString(address) + "', '" + u.SqlString(email) + "', '" +
						u.SqlString(telephone) + "', '" + u.SqlString(mobile) + "')";
			return datasource.ExecSQL(sql);
		}
		
		public DataTable GetPerson(int id) {
			sql = "SELECT * FROM Person WHERE id=" + id.ToString() + ";";
			return datasource.GetData(sql);
		}
		
		public string GetNickname(int id) {
			sql = "SELECT nickname FROM Person WHERE id=" + id.ToString();
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return string.Empty;
			else
				return Convert.ToString(result);
		}
		
		/// <summary>
		/// Same match as CheckCode, but returns id and nickname as a table, which is empty when the
		/// code does not match.
		/// </summary>
		public DataTable GetUser(string code, int empId) {
			string encCode = enc.EncryptString(code);
			sql = "SELECT id, nickname FROM Person WHERE code='" + encCode + "' AND id=" + empId.ToString() + " AND personType=1;";
			return datasource.GetData(sql);
		}
		
		public DataTable LoadUsers() {
			sql = "SELECT id, code, nickname, isAdmin, lastname, firstname FROM Person WHERE personType=1 ORDER BY nickname;";
			return datasource.GetData(sql);
		}
		
		public DataTable LoadCustomers() {
			sql = "SELECT id, nickname, lastname, firstname FROM Person WHERE personType=0 ORDER BY nickname;";
			return datasource.GetData(sql);
		}
		
		public bool UpdatePerson(int id, string lastname, string firstname, string middlename, string nickname, DateTime birthDate, string address, string email, string telephone, string mobile) {
			sql = "UPDATE Person SET lastname='" + u.SqlString(lastname) + "', firstname='" + u.SqlString(firstname) + "', middlename='" + u.SqlString(middlename) + 
						"',nickname='" + u.SqlString(nickname) + "', birthDate='" + u.MyDateTime(birthDate) + "', address='" + 
						u.SqlString(address) + "', email='" + u.SqlString(email) + "', telephone='" + u.SqlString(telephone) + "', mobile='" + u.SqlString(mobile) + "' WHERE id=" + 
						id.ToString();
			return datasource.ExecSQL(sql);
		}
		
		/// <summary>
		/// Open sessions (isLogin 1), each with the employee's stored encrypted code.
		/// </summary>
		public DataTable LoggedIn() {
			sql = "SELECT Timekeeping.id, Timekeeping.empId, Timekeeping.login, Person.code FROM Person, Timekeeping WHERE Timekeeping.isLogin=1 AND Person.id=Timekeeping.empId;";
			return datasource.GetData(sql);
		}
		
		/// <summary>
		/// Opens a session. The new row's id, not the employee id, is what Logout needs later.
		/// </summary>
		public bool Login(int id) {
			sql = "INSERT INTO Timekeeping(empId,login,isLogin) VALUES(" + id.ToString() + ", '" + u.MyDateTime(DateTime.Now) + "', 1 );";
			return datasource.ExecSQL(sql);
		}
		
		/// <summary>
		/// id is the Timekeeping row id, as returned by LoggedIn or HasLoggedin.
		/// </summary>
		public bool Logout(int id) {
			sql = "UPDATE Timekeeping SET logout='" + u.MyDateTime(DateTime.Now) + "', isLogin= 0 WHERE id=" + id.ToString();
			return datasource.ExecSQL(sql);
		}
		
		/// <summary>
		/// Loads only closed sessions (isLogin 0), newest first, and removes in memory the rows
		/// whose login falls outside from..to.
		/// </summary>
		public DataTable LoadTimekeeping(int empId, DateTime from, DateTime to) {
			// Dropping the time part makes from start at midnight, so every session on the first
			// day passes the login >= from test.
			from = Convert.ToDateTime(from.ToShortDateString());
			//date range, for saving not for making criteria
			sql = "SELECT login, logout, id FROM Timekeeping WHERE empId=" + empId.ToString() + " AND isLogin= 0 " +
					" ORDER BY id DESC;";				
			DataTable dt = datasource.GetData(sql);
			
			int rowCount = dt.Rows.Count;
			for (int i = 0; rowCount > i; i ++) {
				// Keeps rows with from <= login < midnight after to; after a deletion, i and
				// rowCount step back so the same index is read again.
				if (Convert.ToDateTime(dt.Rows[i][0]).CompareTo(from) > 0 | Convert.ToDateTime(dt.Rows[i][0]).CompareTo(from) == 0 
				    && Convert.ToDateTime(dt.Rows[i][0]).CompareTo(Convert.ToDateTime(to.AddDays(1).ToShortDateString())) < 0) 
				    continue;
				else {
					dt.Rows[i].Delete();
					i--;rowCount--;
				}
			}
			return dt;
		}
		
		/// <summary>
		/// Returns the id of an open session, or 0 when the scalar is DBNull.
		/// </summary>
		public int HasLoggedin() {
			sql = "SELECT id FROM Timekeeping WHERE isLogin= 1;";
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return 0;
			else
				return Convert.ToInt32(result);
		}
		
		public bool SetEmployeeExtra(int personId, bool isAdmin, double creditLimit) {
			// true becomes 1 and false becomes 0 for the isAdmin column.
			int admin = Convert.ToInt32(isAdmin);
			sql = "UPDATE Person SET creditLimit= " + creditLimit.ToString(CultureInfo.InvariantCulture) + ", isAdmin=" + admin.ToString() + " WHERE id= " +
			      personId.ToString();
			return datasource.ExecSQL(sql);
		}
		
		/// <summary>
		/// dateIssued is stored as the text given, not parsed as a date.
		/// </summary>
		public bool SetCustomerExtra(int personId, bool isSenior, string cardId, string dateIssued, string placeIssued, double creditLimit) {
			int isSc = Convert.ToInt32(isSenior);
			sql = "UPDATE Person SET isSc=" + isSc.ToString() + ", cardId='" + u.SqlString(cardId) + "', dateIssued='" + u.SqlString(dateIssued) + "', issuedAt= '" +
					u.SqlString(placeIssued) + "', creditLimit=" + creditLimit.ToString(CultureInfo.InvariantCulture) + " WHERE id=" + personId.ToString();
			return datasource.ExecSQL(sql);
		}
		
		/// <summary>
		/// Convert.ToBoolean treats any nonzero isAdmin as true; a DBNull value gives false.
		/// </summary>
		public bool IsAdmin(int empId) {
			sql = "SELECT isAdmin FROM Person WHERE id=" + empId.ToString();
			object result = datasource.ExecScalar(sql);
			if (Convert.IsDBNull(result))
				return false;
			else
				return Convert.ToBoolean(result);
		}
		
		public bool ChangeCode(string code, int pId) {
			string encCode = enc.EncryptString(code);
			sql = "UPDATE Person Set code='" + encCode + "' WHERE id= " + pId.ToString();
			return datasource.ExecSQL(sql);
		}
		
		public DataTable GetPersons(int x) {
			return null;
		}
		
	}
}
