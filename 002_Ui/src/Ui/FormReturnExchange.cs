namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormReturnExchange : Form
    {
        internal int empId;
        internal int trxId;
        internal int newTrxId;

        public FormReturnExchange(Datasource datasource)
        {
        }
    }
}
