namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormConversions : Form
    {
        internal int itemId;
        internal bool unitChanged;

        public FormConversions(Datasource datasource)
        {
        }
    }
}
