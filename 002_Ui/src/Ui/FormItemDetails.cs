namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormItemDetails : Form
    {
        internal int empId;
        internal int itemId;

        public FormItemDetails(Datasource datasource)
        {
        }
    }
}
