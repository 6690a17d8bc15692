namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormItemListPrice : Form
    {
        internal int selectedId;
        internal int unitId;
        internal string selectedItem;

        public FormItemListPrice(Datasource datasource)
        {
        }
    }
}
