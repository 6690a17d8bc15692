namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormStocksTransfer : Form
    {
        internal int empId;

        public FormStocksTransfer(Datasource datasource)
        {
        }
    }
}
