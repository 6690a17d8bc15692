namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormPrintPage : Form
    {

        public FormPrintPage(string[] comp, string refInv, string trxDate, DataTable t, double payment, string[] labl, string refInv2, string customer)
        {
        }
    }
}
