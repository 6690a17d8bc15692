namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormDelivery : Form
    {
        internal int empId;
        internal bool newEntry;

        public FormDelivery(Datasource datasource)
        {
        }
    }
}
