namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormReserve : Form
    {
        internal int itemId;

        public FormReserve(Datasource datasource)
        {
        }
    }
}
