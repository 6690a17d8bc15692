namespace Ui
{
    using System.Data;
    using System.Windows.Forms;
    using Si2;

    // Placeholder: replaced by the real form.
    public class FormPerson : Form
    {
        internal int pId;
        internal int personType;

        public FormPerson(ref Datasource datasource)
        {
        }
    }
}
