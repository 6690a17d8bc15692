/*
 * Lays out a tabular report page for System.Drawing printing. PrntDocument stores the header, body
 * and footer arrays, the column count and the report number in fields. It then hooks PrintPage on
 * one shared document and returns it, so nothing is drawn until that document prints. Each page
 * draws the header, then the body, then the footer, passing a running vertical position y from one
 * step to the next.
 */
using System.Drawing.Printing;
using System.Drawing;
using Si2;
using PrintDoc = System.Drawing.Printing;


namespace Si2 {
    public class PrintDocument {
        Utility u = new Utility();
        //created instance for System.Drawing.Printing.PrintDocument
        PrintDoc.PrintDocument prntDoc = new PrintDoc.PrintDocument();
        public PrintDoc.PrintDocument PrntDocument(string[] header, string[] body, string[] footer, int columns, int report) {
            this.header = header;
            this.columns = columns;
            this.body = body;
            this.footer = footer;
            this.report = report;


            //Eventhandlers
            prntDoc.PrintPage += new PrintPageEventHandler(prntDoc_PrintPage);

            return prntDoc;
        }



        //draws the page on the printer's graphics
        private void prntDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            Draw(e.Graphics);
        }




        private void Draw(Graphics g) {
            PrintHeader(ref g);
            PrintBody(ref g);
            PrintFooter(ref g);
        }




        /// <summary>
        ///Header: these are the general information
        ///header[0] and header[1] are centered at the top,
        ///header[2] and header[3] are on the left,
        ///header[4] and header[5] are on the right when header[4] is not empty
        /// </summary>
        private void PrintHeader(ref Graphics g) {
            sf.Alignment = StringAlignment.Center;
            // Header text starts at y 50; the 847 px boxes center the title lines across the page.
            y = 50;

            Rectangle b = new Rectangle(1, y, 847, 32);
            using (Font titleFont = new Font("Verdana", 22)) g.DrawString(header[0], titleFont, Brushes.Blue, b, sf);

            b = new Rectangle(1, y + 35, 847, 20);
            using (Font subtitleFont = new Font("Verdana", 12)) g.DrawString(header[1], subtitleFont, brush, b, sf);

            // After the centered lines y is 110, and header[2] and header[3] take left lines at
            // 110 and 127.
            y += 60;
            sf.Alignment = StringAlignment.Near;
            b = new Rectangle(50, y, 310, 17);
            g.DrawString(header[2], font, brush, b, sf);

            b = new Rectangle(50, y + 17, 310, 17);
            g.DrawString(header[3], font, brush, b, sf);

            // header[4] is right-aligned in the box from 660 and header[5] in the box just left of
            // it from 505, both on the second line. header[5] is read only when header[4] is
            // non-empty.
            if (header[4].Length > 0) {
                sf.Alignment = StringAlignment.Far;
                b = new Rectangle(660, y + 17, 155, 17);
                g.DrawString(header[4], font, brush, b, sf);

                b = new Rectangle(505, y + 17, 155, 17);
                g.DrawString(header[5], font, brush, b, sf);

            }

        }



        //displays the body information
        //body is the array that contains the information, "columns" cells per row
        //the first row holds the column headings
        //i is the row number
        //k is the column number
        private void PrintBody(ref Graphics g) {
            // Column widths in pixels per report number; w must have at least columns entries,
            // since w[k] is read for each column.
            int[] w = null;
            switch (report) {
                case 0:
                    w = new int[3] { 270, 270, 220 };
                    break;
                case 1:
                    w = new int[7] { 80, 240, 90, 110, 90, 90, 90 };
                    break;
                case 2:
                    w = new int[4] { 170, 340, 140, 140 };
                    break;
                case 3:
                    w = new int[4] { 90, 210, 210, 210 };
                    break;
                case 5:
                    w = new int[5] { 270, 170, 170, 170, 120 };
                    break;
                case 6:
                    w = new int[4] { 140, 170, 310, 170 };
                    break;
            }
            // Report 3 starts the table at 120; others start 40 below the header, at 150.
            if (report == 3) y = 120; else y += 40;
            int x = 35;
            int z = 0;
            Rectangle r = new Rectangle();
            // Integer division gives the row count, so cells short of a full row are not drawn: 22
            // cells in 7 columns print 3 rows. z walks body row by row while x adds widths, so in
            // report 1 column 1 starts at 35+80 = 115.
            for (int i = 0; i < body.Length / columns; i++) {
                for (int k = 0; k < columns; k++) {
                    r = new Rectangle(x, y + i * 20, w[k], 20);
                    // Row 0 holds the headings, centered and boxed in gray.
                    if (i == 0) {
                        sf.Alignment = StringAlignment.Center;
                        g.DrawRectangle(Pens.Gray, r);
                        g.DrawString(body[z], font, brush, r, sf);
                    } else {
                        // Data cells are right-aligned except the text column: column 1 in reports
                        // 1 and 2, column 2 in reports 3 and 6.
                        sf.Alignment = StringAlignment.Far;
                        if (k == 1 & i > 0 & report == 2) sf.Alignment = StringAlignment.Near;
                        if (k == 1 & i > 0 & report == 1) sf.Alignment = StringAlignment.Near;
                        if (k == 2 & i > 0 & report == 3) sf.Alignment = StringAlignment.Near;
                        if (k == 2 & i > 0 & report == 6) sf.Alignment = StringAlignment.Near;
                        g.DrawString(body[z], font, brush, r, sf);
                    }
                    z++;
                    x += w[k];
                }
                x = 35;
            }
        }



        /// <summary>
        /// prints the first footer line below the body
        /// </summary>
        private void PrintFooter(ref Graphics g) {

            // Moves below the table: 3 rows from 150 put footer[0] at 150+60+10 = 220.
            y += (body.Length / columns) * 20 + 10;
            sf.Alignment = StringAlignment.Near;
            Rectangle r = new Rectangle(50, y, 300, 17);
            g.DrawString(footer[0], font, brush, r, sf);

        }


        Brush brush = Brushes.Black;
        Font font = new Font("Verdana", 8);
        StringFormat sf = new StringFormat();
        private string[] header = null;
        private string[] body = null;
        private string[] footer = null;       
        int columns = 0;
        /// <summary>
        /// Vertical cursor shared by the three drawing methods, so they must run in header, body,
        /// footer order.
        /// </summary>
        int y = 0;
        int report = 0;

    }
}
