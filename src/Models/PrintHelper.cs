/*
 * Holds the data for laying out a printed page and draws it through the Graphics of a
 * PrintPageEventArgs. formatPrintText carries one text item with its font and its offset from the
 * page margins. popPageSettings carries the paper size, margins, landscape flag and page font.
 * PrintHelper's drawing methods add those margins to the offsets and scale the sum by the
 * printer's DPI into pixels, switching the page unit to pixels first. MyPrintPreviewDialog
 * previews a document and adds a button that opens a printer dialog and prints.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace WindowsFormsApplication5.Models
{
    /// <summary>
    /// One text item to draw. Colx and RowY are offsets from the left and top margins in the same
    /// unit as the margins, which PrintText scales by DPI, so in inches.
    /// </summary>
    public class formatPrintText
    {
        string PrText;
        Font TextFont;
        float Colx;
        float RowY;


        public formatPrintText()
        { // default
        }

        public formatPrintText(string iText, Font iTextFont, float iColx, float iRowY)
        {
            this.PrText = iText;
            this.TextFont = iTextFont;
            this.Colx = iColx;
            this.RowY = iRowY;
        }

        public string mText
        {
            get { return this.PrText; }
            set { this.PrText = value; }
        }

        public Font mTextFont
        {
            get { return this.TextFont; }
            set { this.TextFont = value; }
        }

        public float mColx
        {
            get { return this.Colx; }
            set { this.Colx = value; }
        }

        public float mRowY
        {
            get { return this.RowY; }
            set { this.RowY = value; }
        }


    } // End of <Format of Printing);


    /// <summary>
    /// Pairs a column's x offset, a float like formatPrintText.mColx, with an integer width.
    /// </summary>
    public class formatColX
    {
        float Colx;
        int ColWidth;


        public formatColX()
        { // default
        }

        public formatColX(float iColx, int iColWidth)
        {
            this.Colx = iColx;
            this.ColWidth = iColWidth;
        }

        public float mColx
        {
            get { return this.Colx; }
            set { this.Colx = value; }
        }

        public int mColWidth
        {
            get { return this.ColWidth; }
            set { this.ColWidth = value; }
        }


    } // End of <Column X, Column Width>;



    /// <summary>
    /// The margins and paper size share the inch unit of the drawing offsets. The default
    /// constructor leaves TextFont null, so calc_colSpace needs a font set before it is called.
    /// </summary>
    public class popPageSettings
    {
        string PaperSize;
        float leftMargin;
        float rightMargin;
        float topMargin;
        float bottomMargin;
        float PaperWidth;
        float PagerHeight;
        Font TextFont;
        bool Landscape;
        float RowySpace;

        public popPageSettings()
        { // default
        }

        public popPageSettings(string iPaperSize, float ileftMargin, float irightMargin, float itopMargin, float ibottomMargin, float iPaperWidth, float iPagerHeight, Font iTextFont, bool iLandscape)
        {
            this.PaperSize = iPaperSize;
            this.leftMargin = ileftMargin;
            this.rightMargin = irightMargin;
            this.topMargin = itopMargin;
            this.bottomMargin = ibottomMargin;
            this.PaperWidth = iPaperWidth;
            this.PagerHeight = iPagerHeight;
            this.TextFont = iTextFont;
            this.Landscape = iLandscape;
            // The row spacing is not a constructor parameter, so it starts at zero until set
            // through mRowySpace.
            this.RowySpace = 0;
        }

        public string mPaperSize
        {
            get { return this.PaperSize; }
            set { this.PaperSize = value; }
        }

        public float mleftMargin
        {
            get { return this.leftMargin; }
            set { this.leftMargin = value; }
        }

        public float mrightMargin
        {
            get { return this.rightMargin; }
            set { this.rightMargin = value; }
        }

        public float mtopMargin
        {
            get { return this.topMargin; }
            set { this.topMargin = value; }
        }

        public float mbottomMargin
        {
            get { return this.bottomMargin; }
            set { this.bottomMargin = value; }
        }

        public float mPaperWidth
        {
            get { return this.PaperWidth; }
            set { this.PaperWidth = value; }
        }

        public float mPagerHeight
        {
            get { return this.PagerHeight; }
            set { this.PagerHeight = value; }
        }

        public Font mTextFont
        {
            get { return this.TextFont; }
            set { this.TextFont = value; }
        }

        public bool mLandscape
        {
            get { return this.Landscape; }
            set { this.Landscape = value; }
        }

        public float mRowySpace
        {
            get { return this.RowySpace; }
            set { this.RowySpace = value; }
        }

    } // End of <formatPageSettings);


    public class PrintHelper
    {
        /// <summary>
        /// A preview dialog with one added "Printer Setup" button, which lets the user pick a
        /// printer before the previewed document is printed.
        /// </summary>
        public class MyPrintPreviewDialog : PrintPreviewDialog
        {
            private System.Windows.Forms.ToolStripButton myPrintButton;
            public MyPrintPreviewDialog()
                : base()
            {
                // The preview toolbar and its print button are private fields of
                // PrintPreviewDialog, reached by name through reflection. Where the framework has
                // no such fields (Mono), the dialog keeps its own toolbar as it is. Its preview
                // leaves its own controller on the document, so the document gets a standard one
                // back when the dialog closes, and the next Print() goes to the printer again.
                Type t = typeof(PrintPreviewDialog);
                System.Reflection.FieldInfo fi = t.GetField("toolStrip1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                System.Reflection.FieldInfo fi2 = t.GetField("printToolStripButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (fi == null || fi2 == null)
                {
                    this.FormClosed += delegate { this.Document.PrintController = new StandardPrintController(); };
                    return;
                }

                ToolStrip ts = (ToolStrip)fi.GetValue(this);

                ((ToolStripButton)fi2.GetValue(this)).Visible = true;

                myPrintButton = new System.Windows.Forms.ToolStripButton();
                myPrintButton.ToolTipText = "Printer Setup";
                myPrintButton.ImageIndex = 0;
                // The items are copied out before Clear because clearing empties the collection
                // being read. Re-adding them in order puts the new button right after the first
                // item, so [A, B, C] becomes [A, new, B, C].
                ToolStripItem[] oldItems = new ToolStripItem[ts.Items.Count];
                for (int i = 0; i < oldItems.Length; i++)
                {
                    oldItems[i] = ts.Items[i];
                }
                ts.Items.Clear();
                for (int i = 0; i < oldItems.Length; i++)
                {
                    ts.Items.Add(oldItems[i]);
                    if (i == 0)
                    {
                        ts.Items.Add(myPrintButton);
                    }
                }


                // The handler is on the whole toolbar, so every click reaches it. It acts only on
                // the added button, and the built-in buttons keep their own behaviour.
                ts.ItemClicked += new ToolStripItemClickedEventHandler(toolBar1_Click);

            }
            void toolBar1_Click(object sender, ToolStripItemClickedEventArgs eventargs)
            {
                if (eventargs.ClickedItem == myPrintButton)
                {
                    PrintDialog printDlg = new PrintDialog();
                    // The print dialog edits the printer settings of the previewed document. On
                    // Cancel nothing is printed and the preview stays open.
                    printDlg.Document = this.Document;
                    if (printDlg.ShowDialog() == DialogResult.OK)
                    {
                        this.Document.Print();
                    }


                }

            }
        }




        /// <summary>
        /// Each PrintHelper creates its own preview dialog when it is constructed.
        /// </summary>
        public MyPrintPreviewDialog popPrintPreview = new MyPrintPreviewDialog();


        /// <summary>
        /// Both coordinates are margin plus offset, in inches, times DPI. With leftMargin 0.5,
        /// mColx 1.0 and DpiX 100, the text starts at x = 150 pixels.
        /// </summary>
        public void PrintText(System.Drawing.Printing.PrintPageEventArgs e, popPageSettings PageSettings, formatPrintText text1)
        {

            Graphics gr1 = e.Graphics;
            // Text is drawn in pixels, the inch positions scaled by DPI as in DrawLine, because
            // some renderers (libgdiplus) place text in device pixels whatever PageUnit says.
            gr1.PageUnit = GraphicsUnit.Pixel;
            gr1.DrawString(text1.mText, text1.mTextFont, Brushes.Black, (PageSettings.mleftMargin + text1.mColx) * gr1.DpiX, (PageSettings.mtopMargin + text1.mRowY) * gr1.DpiY);
        }

        /// <summary>
        /// Returns the left offset, in inches from the left margin, that centres cText across the
        /// printable width. With an 8.5 inch width and 0.5 inch margins, 7.5 inches are printable.
        /// A 300 pixel title at 100 DPI is 3 inches wide, giving 3.75 - 1.5 = 2.25. A title wider
        /// than the printable area gives a negative offset.
        /// </summary>
        public float CenterText(System.Drawing.Printing.PrintPageEventArgs e, popPageSettings PageSettings, string cText, Font PrintFont)
        {

            Graphics gr1 = e.Graphics;
            // The page unit is set on the page's shared Graphics, so it stays pixels for anything
            // drawn after this call in the same page.
            gr1.PageUnit = GraphicsUnit.Pixel;

            // Measured in pixels, converted to inches.
            SizeF SizeofTitle = gr1.MeasureString(cText, PrintFont);
            // Only the width is converted to inches; the height stays in pixels and is not used.
            SizeofTitle.Width = SizeofTitle.Width / gr1.DpiX;

            float topaper;
            if (PageSettings.mLandscape)
            {
                // In landscape the paper is turned, so the stored height becomes the distance
                // across the page.
                topaper = PageSettings.mPagerHeight - PageSettings.mleftMargin - PageSettings.mrightMargin;
            }
            else
            {
                topaper = PageSettings.mPaperWidth - PageSettings.mleftMargin - PageSettings.mrightMargin;
            }

            return topaper / 2 - SizeofTitle.Width / 2;
        }

        /// <summary>
        /// The end points are inch offsets from the margins. Because the page unit is pixels, the
        /// pen thickness is in pixels too.
        /// </summary>
        public void DrawLine(System.Drawing.Printing.PrintPageEventArgs e, popPageSettings PageSettings, float point1x, float point1y, float point2x, float point2y, int thickness)
        {
            // converts inches to pixels
            int ipoint1x;
            int ipoint1y;
            int ipoint2x;
            int ipoint2y;
            Graphics gr1 = e.Graphics;
            gr1.PageUnit = GraphicsUnit.Pixel;

            Pen oPen = new Pen(Color.Black, thickness);
            // Convert.ToInt32 rounds to the nearest pixel, with halves going to the even value.
            // For example, (0.5 + 1.25) * 100 = 175.
            ipoint1x = Convert.ToInt32((PageSettings.mleftMargin + point1x) * gr1.DpiX);
            ipoint1y = Convert.ToInt32((PageSettings.mtopMargin + point1y) * (gr1.DpiY));
            ipoint2x = Convert.ToInt32((PageSettings.mleftMargin + point2x) * gr1.DpiX);
            ipoint2y = Convert.ToInt32((PageSettings.mtopMargin + point2y) * (gr1.DpiY));

            gr1.DrawLine(oPen, ipoint1x, ipoint1y, ipoint2x, ipoint2y);
            // The pen is created for each call and released here. Brushes.Black in PrintText is a
            // shared brush and is not disposed.
            oPen.Dispose();
        }


        /// <summary>
        /// Col1 is a character count. A negative count makes the string constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public float calc_colSpace(System.Drawing.Printing.PrintPageEventArgs e, popPageSettings PageSettings, int Col1)
        {

            Graphics gr1 = e.Graphics;
            gr1.PageUnit = GraphicsUnit.Pixel;

            // The width of Col1 copies of 'A' in the page font, measured in pixels and returned in
            // inches, estimates a column holding Col1 characters.
            string tstr = new string('A', Col1);
            SizeF SizeofText = gr1.MeasureString(tstr, PageSettings.mTextFont);
            return SizeofText.Width / gr1.DpiX;

        }

    }

}
