namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormPayment : Form
    {
        internal int returnedInv;
        internal int transactionType;
        internal int empId;
        internal int custId;
        internal int prefixId;
        internal double sales;
        internal double changeValue;
        internal double paymentValue;
        internal DataTable items;
        internal bool paid;

        public FormPayment(Datasource datasource)
        {
        }
    }
}
