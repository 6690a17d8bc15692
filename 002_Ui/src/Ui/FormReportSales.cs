namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormReportSales : Form
    {

        public FormReportSales(Datasource datasource)
        {
        }
    }
}
