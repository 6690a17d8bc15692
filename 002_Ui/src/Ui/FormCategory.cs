namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormCategory : Form
    {
        internal int cid;

        public FormCategory(Datasource datasource)
        {
        }
    }
}
