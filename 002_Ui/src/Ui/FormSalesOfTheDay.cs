namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormSalesOfTheDay : Form
    {
        internal bool isAdmin;

        public FormSalesOfTheDay(Datasource datasource)
        {
        }
    }
}
