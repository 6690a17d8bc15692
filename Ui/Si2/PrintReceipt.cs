/*
 * Draws a narrow sales receipt for printing. PrntReceipt keeps the header lines, invoice number,
 * date, item table, cash amount, footer lines and any referenced invoice in fields, then hooks
 * PrintPage on one document and returns it. Each page event draws the header, then the items with
 * totals and VAT, then the footer. Each step continues from the vertical position y that the
 * previous step left.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using Si2;
using System.Data;
using PrintDoc = System.Drawing.Printing;


namespace Si2 {
    public class PrintReceipt {
        Utility u = new Utility();
        PrintDoc.PrintDocument prntDocument = new PrintDoc.PrintDocument();
        public PrintDoc.PrintDocument PrntReceipt(string[] head, string invoice, string date, DataTable item, double cash, string[] foot, string returnedInvoice) {
            header = head;
            this.invoice = invoice;
            this.date = date;
            this.item = item;
            this.cash = cash;
            footer = foot;
            this.returnedInvoice = returnedInvoice;

            prntDocument.PrintPage += new PrintPageEventHandler(prntDoc_PrintPage);
            return prntDocument;
        }


        //draws the receipt on the printer's graphics
        private void prntDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            Draw(e.Graphics);
        }




        private void Draw(Graphics printImage) {
            PrintHeader(ref printImage);
            PrintItems(ref printImage);
            PrintFooter(ref printImage);
        }

        private void PrintHeader(ref Graphics printImage) {
            r = new Rectangle[header.Length];
            stringFormat.Alignment = StringAlignment.Center;
            // Header lines are centered 15 px apart from y 45; with three lines they sit at 45, 60
            // and 75, the date at 105 and the transaction number at 120.
            y = 30;
            for (int j = 0; j < header.Length; j++) {
                y += 15;
                r[j] = new Rectangle(15, y, 300, 17);
                printImage.DrawString(header[j], font, b, r[j], stringFormat);
            }

            stringFormat.Alignment = StringAlignment.Near;
            y += 30;
            printImage.DrawString(date, font, b, 15, y, stringFormat);
            y += 15;
            printImage.DrawString("Transaction Number: " + invoice, font, b, 15, y, stringFormat);
            // A non-empty returnedInvoice marks a return or exchange and adds a two-line block,
            // moving y down 40 in all.
            if (returnedInvoice.Length > 0) {
                y += 20;
                printImage.DrawString("Return / Exchange Transaction", font, b, 15, y, stringFormat);
                printImage.DrawString("Reference Transaction Number: " + returnedInvoice, font, b, 15, y + 15, stringFormat);
                y += 20;
            }

        }
        private void PrintItems(ref Graphics printImage) {
            stringFormat.Alignment = StringAlignment.Near;

            int rt = 0;
            y += 20;
            r = new Rectangle[(item.Rows.Count * 4)];
            bool discFound = false;
            double total = 0;
            // Each row of item uses four columns: 0 on the first line, 1 indented on the second, 2
            // right-aligned on the second, and 3 as a discount on a third line when above zero.
            for (int i = 0; i < item.Rows.Count; i++) {
                // The inner loop runs four times per row and redraws the same cells in the same
                // spots. The amount is added only when j is 2, and the discount is drawn and
                // subtracted only when j is 3, so each row counts once.
                for (int j = 0; j < 4; j++) {
                    rt = (i * 3) + j; // temporary variable for r index that serves as variables because of the place of element in "item"
                    r[rt] = new Rectangle(15, y, 200, 15);
                    printImage.DrawString(Convert.ToString(item.Rows[i][0]), font, b, r[rt], stringFormat);
                    r[rt] = new Rectangle(70, y + 15, 100, 15);
                    printImage.DrawString(Convert.ToString(item.Rows[i][1]), font, b, r[rt], stringFormat);
                    stringFormat.Alignment = StringAlignment.Far;
                    r[rt] = new Rectangle(210, y + 15, 80, 15);
                    printImage.DrawString(Convert.ToString(item.Rows[i][2]), font, b, r[rt], stringFormat);
                    stringFormat.Alignment = StringAlignment.Near;
                    r[rt] = new Rectangle(140, y + 30, 150, 15);
                    if (u.ToDouble(item.Rows[i][3]) > 0 && j == 3) {
                        discFound = true;
                        stringFormat.Alignment = StringAlignment.Far;
                        printImage.DrawString("Discount:        - " + Convert.ToString(item.Rows[i][3]), font, b, r[rt], stringFormat);
                        stringFormat.Alignment = StringAlignment.Near;
                        total -= Convert.ToDouble(item.Rows[i][3]);
                    }
                    if (j == 2) {
                        total += Convert.ToDouble(item.Rows[i][2]);
                    }
                }
                // A row with a discount line takes 50 px, otherwise 40.
                if (discFound) {
                    y += 50;
                    discFound = false;
                } else {
                    y += 40;
                }
            }
            y += 10;
            r = new Rectangle[3];
            stringFormat.Alignment = StringAlignment.Far;
            // Labels go at fixed x positions left of the value boxes, which span 210 to 290 and
            // are right-aligned.
            for (int j = 0; j < 3; j++) {
                r[j] = new Rectangle(210, (j * 15) + y, 80, 15);
                if (j == 0) printImage.DrawString("TOTAL:", font, b, 167, (j * 15) + y);
                if (j == 1) printImage.DrawString("CASH:", font, b, 172, (j * 15) + y);
                if (j == 2) printImage.DrawString("CHANGE:", font, b, 155, (j * 15) + y);
            }
            printImage.DrawString(u.Comma(Convert.ToString(total)), font, b, r[0], stringFormat);
            printImage.DrawString(u.Comma(Convert.ToString(cash)), font, b, r[1], stringFormat);
            // Change is cash minus total and is negative when cash falls short.
            double change = cash - total;
            printImage.DrawString(u.Comma(Convert.ToString(change)), font, b, r[2], stringFormat);

            //The total sales vatable,the vat and the total must appear in the receipt

            y += 20;
            double vatable = 0, ratevat = 0;
            // Total is treated as including 12% VAT: 112 splits into 100 vatable and 12 VAT.
            vatable = total / 1.12;
            ratevat = total - vatable;

            stringFormat.Alignment = StringAlignment.Near;

            printImage.DrawString("VATABLE SALES: " + u.Comma(vatable.ToString()), font, b, 15, y + 40, stringFormat);
            printImage.DrawString("12% VAT: " + u.Comma(ratevat.ToString()), font, b, 15, y + 60, stringFormat);
            printImage.DrawString("AMOUNT DUE: " + u.Comma(total.ToString()), font, b, 15, y + 80, stringFormat);
            // Leaves y on the amount-due line for PrintFooter.
            y += 80;
        }

        private void PrintFooter(ref Graphics printImage) {
            stringFormat.Alignment = StringAlignment.Center;
            r = new Rectangle[footer.Length];
            // Footer lines are centered in a 300 px box, 15 px apart, starting 40 below the amount
            // due.
            y += 40;
            for (int j = 0; j < footer.Length; j++) {
                r[j] = new Rectangle(5, y, 300, 17);
                printImage.DrawString(footer[j], font, b, r[j], stringFormat);
                y += 15;
            }

        }

        Brush b = Brushes.Black;
        /// <summary>
        /// Scratch rectangles, reallocated by each drawing step; only the latest entries are used.
        /// </summary>
        Rectangle[] r = null;
        StringFormat stringFormat = new StringFormat();
        Font font = new Font("Verdana", 8);

        private string[] header = null;
        private string invoice = String.Empty;
        private string date = String.Empty;
        private DataTable item = new DataTable();
        private double cash = 0.0;
        private string[] footer = null;
        /// <summary>
        /// Vertical cursor shared by the drawing steps; PrintHeader resets it to 30 on each page.
        /// </summary>
        int y = 0;
        string returnedInvoice = string.Empty;


    }
}
