/*
 * Company builds SQL text and runs it through the Datasource it is given to manage invoice
 * numbering series in the InvoiceNumber table, count transactions per series, log store opening
 * and closing in StoreActivity, and return fixed receipt header lines. Every method rebuilds the
 * shared sql field before running it, so the field only holds the last statement sent. Lookups go
 * through GetInvoicePrefixId: ResetInvoice, InvoiceNumberCount and StartingInvoice first turn a
 * prefix into a row id, and an unknown prefix gives 0. Because Datasource swallows errors,
 * failures show up here as false, 0 or empty results rather than exceptions.
 */
using System;
using System.Linq;

namespace Si2
{
    public class Company
    {
        private Datasource datasource;
        private string sql = string.Empty;

        //Constructor
        public Company(Datasource ds)
        {
            datasource = ds;
        }//constructor

        public string[] CompanyDetails()
        {
            // Nine fixed lines in print order, with indices 0 to 8.
            string[] str = new string[9];

            str[0] = "Sample Store"; //title
            str[1] = "Sample City"; //address
            str[2] = "Operator: Alex Sample";//owner
            str[3] = "Email: owner@shop.example";
            str[4] = "Tin: 1234"; //pan
            str[5] = "Permit No.: 4321 ";//permit
            str[6] = "- o - ";//-o-
            str[7] = "This is not an official receipt. ";//receipt
            str[8] = "- o - ";//-o-

            return str;
        }






        public bool ResetInvoice(int uid, string invPrefix, int invStart)
        {

            // A prefix that is already registered makes the reset fail, so this method never adds
            // a second row for an existing prefix.
            if (GetInvoicePrefixId(invPrefix) > 0) { return false; }


            // Clears the current flag on the old series first, so the row inserted below is the
            // only current one.
            sql = "UPDATE InvoiceNumber SET isCurrent= false WHERE isCurrent= true;";
            // With no current numbering the update changes no row, and the new one is still added.
            if (datasource.ExecSQL(sql) || datasource.ExecScalar("SELECT id FROM InvoiceNumber WHERE isCurrent= true;") == null)
            {
                // Single quotes are doubled so a prefix such as O'B stays inside its literal, and
                // a null prefix is stored as empty; the date text follows the current culture.
                sql = "INSERT INTO InvoiceNumber(dateSet, userId, invPrefix, startingInvoice, isCurrent) VALUES('" + DateTime.Now.ToString() + "', " + uid.ToString() + ", '" + (invPrefix ?? string.Empty).Replace("'", "''") + "'," + invStart.ToString() + ", true)";
                return datasource.ExecSQL(sql);
            }
            else
            {
                return false;
            }

        }

        public int GetInvoicePrefixId(string invPrefix)
        {
            sql = "SELECT id FROM InvoiceNumber WHERE invPrefix='" + (invPrefix ?? string.Empty).Replace("'", "''") + "';";
            object obj = datasource.ExecScalar(sql);
            // A missing row comes back as DBNull or null, and both give 0, since Convert.ToInt32
            // of null is 0.
            if (Convert.IsDBNull(obj)) { return 0; } else { return Convert.ToInt32(obj); }
        }

        /// <summary>
        /// Finds which registered prefix occurs inside a full invoice string and returns its id and
        /// prefix as text, defaulting to "0" and "x". When several prefixes match, such as "A" and
        /// "AB" in "AB-12", the last matching row in table order wins.
        /// </summary>
        public string[] GetInvoicePrefixId(string inv, bool isAll)
        {
            string[] str = new string[2] { "0", "x" };
            sql = "SELECT count(*) FROM InvoiceNumber";
            // The row count from this query bounds the loop over the second query's rows.
            int rows = Convert.ToInt32(datasource.GetData(sql).Rows[0][0]);
            if (rows > 0)
            {
                sql = "SELECT id, invPrefix FROM InvoiceNumber";
                System.Data.DataTable ipTable = datasource.GetData(sql);

                for (int j = 0; j < rows; j++)
                {
                    if (inv.Contains(Convert.ToString(ipTable.Rows[j][1])))
                    {
                        str[0] = Convert.ToString(ipTable.Rows[j][0]);
                        str[1] = Convert.ToString(ipTable.Rows[j][1]);
                    }
                }
            }

            return str;
        }


        /// <summary>
        /// Counts transactions tagged with the prefix's row id, giving 0 for an unknown prefix.
        /// </summary>
        public int InvoiceNumberCount(string invPrefix)
        {
            int count = 0;
            int id = GetInvoicePrefixId(invPrefix);
            if (id > 0)
            {
                sql = "SELECT id FROM Transactionx WHERE invoiceIdPrefix=" + id.ToString();
                count = datasource.GetData(sql).Rows.Count;
            }
            return count;
        }

        public int StartingInvoice(string invPrefix)
        {
            int startingInvoice = 0;
            int id = GetInvoicePrefixId(invPrefix);
            if (id > 0)
            {
                sql = "SELECT startingInvoice FROM InvoiceNumber WHERE id=" + id.ToString();
                // Convert.ToInt32 turns a null scalar into 0.
                startingInvoice = Convert.ToInt32(datasource.ExecScalar(sql));
            }
            return startingInvoice;
        }
        public string GetInvoicePrefix(int invId)
        {
            sql = "SELECT invPrefix FROM InvoiceNumber WHERE id=" + invId.ToString();
            // An unknown id gives null from ExecScalar, which Convert.ToString turns into an empty
            // string.
            return Convert.ToString(datasource.ExecScalar(sql));
        }
















        public bool OpenStore()
        {
            // Only openTime is written here, and CloseStore later closes the row by its isOpen
            // flag.
            sql = "INSERT INTO StoreActivity(openTime) VALUES('" + DateTime.Now.ToString() + "');";
            return datasource.ExecSQL(sql);
        }
        public bool CloseStore()
        {
            // Closes every row still flagged open with the same close time, and returns false when
            // none were open because zero affected rows reads as false.
            sql = "UPDATE StoreActivity SET isOpen= false, closeTime='" + DateTime.Now.ToString() + "' WHERE isOpen= true;";
            return datasource.ExecSQL(sql);
        }
    }
}
