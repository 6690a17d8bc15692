namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormUnitConverter : Form
    {
        internal int itemId;

        public FormUnitConverter(Datasource datasource)
        {
        }
    }
}
