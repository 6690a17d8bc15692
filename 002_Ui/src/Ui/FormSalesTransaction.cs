namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormSalesTransaction : Form
    {
        internal int empId;
        internal int trxId;
        internal bool isPrint;

        public FormSalesTransaction(Datasource datasource)
        {
        }
    }
}
