namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormCustPayment : Form
    {
        internal int empId;
        internal int custId;

        public FormCustPayment(Datasource datasource)
        {
        }
    }
}
