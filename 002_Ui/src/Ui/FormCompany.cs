namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormCompany : Form
    {
        internal int userId;

        public FormCompany(Datasource datasource)
        {
        }
    }
}
