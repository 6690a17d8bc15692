namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormItemList : Form
    {
        internal int empId;
        internal Button btnActivate = new Button();
        internal bool isReport;

        public FormItemList(Datasource datasource)
        {
        }
    }
}
