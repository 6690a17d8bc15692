namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormItem : Form
    {
        internal int vendorId;

        public FormItem(ref Datasource datasource)
        {
        }
    }
}
