/*
 * Lets the user pick a date: clicking a day or pressing Enter stores it in d as a short date
 * string and closes the form, while the cancel button or Escape closes it with d left empty.
 */
using System;
using System.Windows.Forms;

namespace Ui {
    public partial class FormCalendar : Form {
        public FormCalendar() {
            InitializeComponent();
        }

        internal string d = string.Empty;
        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e) {
            d = e.Start.ToShortDateString();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void monthCalendar1_KeyDown(object sender, KeyEventArgs e) {
            // Key value 13 is Enter; the end of the current selection is kept.
            if (e.KeyValue == 13) {
                d = monthCalendar1.SelectionEnd.ToShortDateString();
                this.Close();
            }
        }

        private void FormCalendar_Load(object sender, EventArgs e) {
            monthCalendar1.SetDate(DateTime.Now);
        }
       
    }
}
