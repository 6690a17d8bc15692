namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormReportPurchases : Form
    {
        internal string preparedBy;

        public FormReportPurchases(Datasource datasource)
        {
        }
    }
}
