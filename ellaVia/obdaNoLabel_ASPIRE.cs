/*
 * Draws a fixed panel entirely in OnPaint: a tiled-image title bar with three movable separator
 * lines, a tinted body with one-pixel side borders and rounded bottom corners, a separate info
 * box, and four centred text strings. The constructor stores the column offsets and label widths
 * and picks either the 96 DPI geometry or the enlarged geometry from the UI type. The paint pass
 * runs FillRectangleRectangle before drawText, so the text lies over the background. The text and
 * anchor properties only store values, so callers set them and then rely on a later repaint; the
 * designer's hidden label1 supplies only the font and the text colour.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ellaVia.Properties;
using Framework.UIComponent;

namespace ellaVia
{
    public partial class obdaNoLabel_ASPIRE : System.Windows.Forms.UserControl
    {
        #region Variable Define

        /// <summary>
        /// Read only by the bit test in FillRectangleRectangle, where the 96 DPI title bar and body
        /// are drawn only when the integer value has both low bits clear; for example, 4 passes and
        /// 5 fails.
        /// </summary>
        Enum.UIType CurUIType;

        /// <summary>
        /// Setters only store the string and do not invalidate the control, so a new value appears
        /// only when the control next paints.
        /// </summary>
        public string FirstLabelValue
        {       
            get
            {
                return this.firstLabelValue;
            }
            set
            {
                this.firstLabelValue = value;
            }
        }
        
        public string SecondLabelValue
        {
            get
            {
                return this.secondLabelValue;
            }
            set
            {
                this.secondLabelValue = value;
            }
        }

        /// <summary>
        /// Anchor for the first text box, which drawText places 14 pixels left of X (more after
        /// offsets) and 45 or 50 pixels above Y.
        /// </summary>
        public System.Drawing.Point FirstLabelPos
        {
            get
            {
                return this.firstLabelPos;
            }
            set
            {
                this.firstLabelPos = value;
            }
        }

        public System.Drawing.Point SecondLabelPos
        {
            get
            {
                return this.secondLabelPos;
            }
            set
            {
                this.secondLabelPos = value;
            }
        }

        public System.Drawing.Point ThirdLabelPos
        {
            get
            {
                return this.thirdLabelPos;
            }
            set
            {
                this.thirdLabelPos = value;
            }
        }

        public string ThirdLabelValue
        {
            get
            {
                return this.thirdLabelValue;
            }
            set
            {
                this.thirdLabelValue = value;
            }
        }

        public System.Drawing.Point ForthLabelPos
        {
            get
            {
                return this.forthLabelPos;
            }
            set
            {
                this.forthLabelPos = value;
            }
        }

        public string ForthLabelValue
        {
            get
            {
                return this.forthLabelValue;
            }
            set
            {
                this.forthLabelValue = value;
            }
        }

        /// <summary>
        /// The strings start empty, so a paint that happens before the properties are set draws no
        /// visible text.
        /// </summary>
        string firstLabelValue="";
        string secondLabelValue = "";
        string thirdLabelValue = "";
        string forthLabelValue = "";
        /// <summary>
        /// All anchors start at (0, 0); with these values the first 96 DPI text box starts at x -14
        /// minus text1_offset and y -45, partly outside the control.
        /// </summary>
        System.Drawing.Point firstLabelPos = new System.Drawing.Point(0, 0);
        System.Drawing.Point secondLabelPos = new System.Drawing.Point(0, 0);
        System.Drawing.Point thirdLabelPos = new System.Drawing.Point(0, 0);
        System.Drawing.Point forthLabelPos = new System.Drawing.Point(0, 0);
        /// <summary>
        /// Selects between the two hard-coded geometries in both drawing methods; the constructor
        /// always overwrites this default.
        /// </summary>
        bool Is96DPI = true;
        bool IsTMUI = true;
        /// <summary>
        /// Each separator offset moves one title-bar separator left by that many pixels and shifts
        /// the text of the column after it by the same amount; for example, sep2_offset moves the
        /// second separator and the third text. Negative values move them right.
        /// </summary>
        int sep1_offset = 0;
        int sep2_offset = 0;
        int sep3_offset = 0;
        /// <summary>
        /// A text offset shifts only its own text box left and leaves the separators in place.
        /// </summary>
        int text1_offset = 0;
        int text2_offset = 0;
        int text3_offset = 0;
        int text4_offset = 0;
        /// <summary>
        /// Added to the base width of the matching text box: 173 for the first box, and 100 for the
        /// others at 96 DPI.
        /// </summary>
        int label1_size = 0;
        int label2_size = 0;
        int label3_size = 0;
        int label4_size = 0;
        #endregion

        /// <summary>
        /// InitializeComponent has to run first, because drawText reads label1.Font and
        /// label1.ForeColor on every paint.
        /// </summary>
        public obdaNoLabel_ASPIRE(Enum.UIType curUIType, int in_sep1_offset, int in_sep2_offset, int in_sep3_offset, int in_text1_offset, int in_text2_offset, int in_text3_offset, int in_text4_offset, int in_label1_size, int in_label2_size, int in_label3_size, int in_label4_size)
        {
            InitializeComponent();
            sep1_offset = in_sep1_offset;
            sep2_offset = in_sep2_offset;
            sep3_offset = in_sep3_offset;
            text1_offset = in_text1_offset;
            text2_offset = in_text2_offset;
            text3_offset = in_text3_offset;
            text4_offset = in_text4_offset;
            label1_size = in_label1_size;
            label2_size = in_label2_size;
            label3_size = in_label3_size;
            label4_size = in_label4_size;
            // The curUIType argument is used only for this choice.
            if (curUIType == Enum.UIType.Aspire_96DPI || curUIType == Enum.UIType.TravelMate_96DPI)
            {
                Is96DPI = true;
            }
            else
            {
                Is96DPI = false;
            }
        }

        /// <summary>
        /// Paints the background in two independent passes: the title bar and body, whose layout
        /// depends on Is96DPI and, at 96 DPI, on the CurUIType bit test; and then the info box,
        /// which is drawn in either mode.
        /// </summary>
        public void FillRectangleRectangle(PaintEventArgs e)
        {
            Bitmap img;

            // One flat-colour brush is reused for every solid fill by reassigning its Color, and
            // it is disposed once the last fill has been done.
            SolidBrush myBrush = new SolidBrush(Color.FromArgb(255, 203, 215, 255));

            // Create rectangle.
            Rectangle rect = new Rectangle(0, 0, 23, 134);   // 23*134

            if (Is96DPI)
            {
                // If the low two bits of CurUIType are not zero, the 96 DPI title bar, body,
                // borders and bottom corners are skipped, and only the info box below is drawn.
                if (((int)CurUIType & 3) == 0)
                {
                    // The body fill starts at y 24, directly below the 24-pixel title bar.
                    myBrush.Color = Color.FromArgb(235, 241, 225);

                    // Create rectangle.
                    rect = new Rectangle(0, 24, 469, 273);
                    e.Graphics.FillRectangle(myBrush, rect);

                    myBrush.Color = Color.FromArgb(255, 203, 215, 255);

                    // The title bar is an 8-pixel left cap at x 0, a 454-pixel tiled middle from x
                    // 8, and an 8-pixel right cap at x 462, which gives 8 + 454 + 8 = 470 pixels
                    // in all.
                    rect = new Rectangle(0, 0, 8, 24);
                    img = Resources.obdaNoTitleBar_L_AS;
                    // Each Resources read yields a bitmap that this using disposes together with
                    // its texture brush after the single fill.
                    using (img) using (TextureBrush tBrush = new TextureBrush(img, WrapMode.Tile))
                    {
                        // A texture brush tiles from the Graphics origin; translating it to the
                        // rectangle's corner makes the image start at that corner instead of at
                        // (0, 0).
                        tBrush.TranslateTransform(rect.X, rect.Y);
                        e.Graphics.FillRectangle(tBrush, rect);
                    }

                    rect = new Rectangle(462, 0, 8, 24);
                    img = Resources.obdaNoTitleBar_R_AS;
                    using (img) using (TextureBrush tBrush1 = new TextureBrush(img, WrapMode.Tile))
                    {
                        tBrush1.TranslateTransform(rect.X, rect.Y);
                        e.Graphics.FillRectangle(tBrush1, rect);
                    }

                    rect = new Rectangle(8, 0, 454, 24);
                    img = Resources.obdaNoTitleBar_M_AS;
                    using (img) using (TextureBrush tBrush2 = new TextureBrush(img, WrapMode.Tile))
                    {
                        tBrush2.TranslateTransform(rect.X, rect.Y);
                        e.Graphics.FillRectangle(tBrush2, rect);
                    }

                    // With sep1_offset 10, this separator is drawn at x 212 instead of 222.
                    rect = new Rectangle(222 - sep1_offset, 0, 2, 24);
                    img = Resources.obdaNoTitleBarLine_AS;
                    using (img) using (TextureBrush tBrush3 = new TextureBrush(img, WrapMode.Tile))
                    {
                        tBrush3.TranslateTransform(rect.X, rect.Y);
                        e.Graphics.FillRectangle(tBrush3, rect);
                    }

                    rect = new Rectangle(314 - sep2_offset, 0, 2, 24);
                    img = Resources.obdaNoTitleBarLine_AS;
                    using (img) using (TextureBrush tBrush4 = new TextureBrush(img, WrapMode.Tile))
                    {
                        tBrush4.TranslateTransform(rect.X, rect.Y);
                        e.Graphics.FillRectangle(tBrush4, rect);
                    }

                    rect = new Rectangle(395 - sep3_offset, 0, 2, 24);
                    img = Resources.obdaNoTitleBarLine_AS;
                    using (img) using (TextureBrush tBrush5 = new TextureBrush(img, WrapMode.Tile))
                    {
                        tBrush5.TranslateTransform(rect.X, rect.Y);
                        e.Graphics.FillRectangle(tBrush5, rect);
                    }

                    // Alpha 51 of 255 gives a translucent white band that lightens the top 30
                    // pixels of the body without hiding it.
                    myBrush.Color = Color.FromArgb(51, 255, 255, 255);
                    rect = new Rectangle(0, 24, 470, 30);
                    e.Graphics.FillRectangle(myBrush, rect);

                    myBrush.Color = Color.FromArgb(255, 203, 215, 255);
                    // The side borders run from y 24 for 273 pixels and end at y 297, where the
                    // 6-pixel bottom corners begin.
                    rect = new Rectangle(0, 24, 1, 273);
                    e.Graphics.FillRectangle(myBrush, rect);
                    rect = new Rectangle(469, 24, 1, 273);
                    e.Graphics.FillRectangle(myBrush, rect);

                    rect = new Rectangle(0, 297, 6, 6);
                    img = Resources.obdaNoTitleBG_LB_AS;
                    using (img) using (TextureBrush tBrush6 = new TextureBrush(img, WrapMode.Tile))
                    {
                        tBrush6.TranslateTransform(rect.X, rect.Y);
                        e.Graphics.FillRectangle(tBrush6, rect);
                    }

                    rect = new Rectangle(464, 297, 6, 6);
                    img = Resources.obdaNoTitleBG_RB_AS;
                    using (img) using (TextureBrush tBrush7 = new TextureBrush(img, WrapMode.Tile))
                    {
                        tBrush7.TranslateTransform(rect.X, rect.Y);
                        e.Graphics.FillRectangle(tBrush7, rect);
                    }

                    // The bottom edge runs from x 6 to 464 and meets the right corner there, so no
                    // gap shows between them and the corner keeps its first column.
                    rect = new Rectangle(6, 297, 458, 6);
                    img = Resources.obdaNoTitleBG_MB_AS;
                    using (img) using (TextureBrush tBrush8 = new TextureBrush(img, WrapMode.Tile))
                    {
                        tBrush8.TranslateTransform(rect.X, rect.Y);
                        e.Graphics.FillRectangle(tBrush8, rect);
                    }
                }
            }
            else            
            {
                // The enlarged layout resizes the control to 600 by 500 on each paint, replacing
                // the designer's 458 by 303.
                this.Size = new Size(600, 500);
                
                myBrush.Color = Color.FromArgb(235, 241, 225);

                // Create rectangle.
                rect = new Rectangle(0, 24, 596, 348);
                e.Graphics.FillRectangle(myBrush, rect);

                myBrush.Color = Color.FromArgb(255, 203, 215, 255);

                // The enlarged title bar has the same structure: 8 + 580 + 8 = 596 pixels, with
                // the right cap at x 588.
                rect = new Rectangle(0, 0, 8, 24);
                img = Resources.obdaNoTitleBar_L_AS;
                using (img) using (TextureBrush tBrush = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush, rect);
                }

                rect = new Rectangle(588, 0, 8, 24);
                img = Resources.obdaNoTitleBar_R_AS;
                using (img) using (TextureBrush tBrush1 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush1.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush1, rect);
                }

                rect = new Rectangle(8, 0, 580, 24);
                img = Resources.obdaNoTitleBar_M_AS;
                using (img) using (TextureBrush tBrush2 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush2.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush2, rect);
                }

                // The offset is scaled by 1.25 and truncated by the cast; for example, sep1_offset
                // 10 gives 278 - 12 = 266, because 12.5 becomes 12.
                rect = new Rectangle(278 - (int)(sep1_offset * 1.25), 0, 2, 24);
                img = Resources.obdaNoTitleBarLine_AS;
                using (img) using (TextureBrush tBrush3 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush3.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush3, rect);
                }

                rect = new Rectangle(393 - (int)(sep2_offset * 1.25), 0, 2, 24);
                img = Resources.obdaNoTitleBarLine_AS;
                using (img) using (TextureBrush tBrush4 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush4.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush4, rect);
                }

                rect = new Rectangle(494 - (int)(sep3_offset * 1.25), 0, 2, 24);
                img = Resources.obdaNoTitleBarLine_AS;
                using (img) using (TextureBrush tBrush5 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush5.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush5, rect);
                }
               
                myBrush.Color = Color.FromArgb(51, 255, 255, 255);
                // The translucent band is 38 pixels tall here, compared with 30 at 96 DPI.
                rect = new Rectangle(0, 24, 596, 38);
                e.Graphics.FillRectangle(myBrush, rect);

                myBrush.Color = Color.FromArgb(255, 203, 215, 255);
                // The borders run from y 24 to y 372, where the bottom corners start; the bottom
                // edge fills x 6 to 590 between them.
                rect = new Rectangle(0, 24, 1, 348);
                e.Graphics.FillRectangle(myBrush, rect);
                rect = new Rectangle(595, 24, 1, 348);
                e.Graphics.FillRectangle(myBrush, rect);

                rect = new Rectangle(0, 372, 6, 6);
                img = Resources.obdaNoTitleBG_LB_AS;
                using (img) using (TextureBrush tBrush6 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush6.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush6, rect);
                }

                rect = new Rectangle(590, 372, 6, 6);
                img = Resources.obdaNoTitleBG_RB_AS;
                using (img) using (TextureBrush tBrush7 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush7.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush7, rect);
                }

                rect = new Rectangle(6, 372, 584, 6);
                img = Resources.obdaNoTitleBG_MB_AS;
                using (img) using (TextureBrush tBrush8 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush8.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush8, rect);
                }
            }

            // This pass ignores the CurUIType bit test, so the info box is drawn even when the 96
            // DPI title bar and body were skipped.
            if (Is96DPI)
            {
                myBrush.Color = Color.FromArgb(235, 241, 225);

                // The four 6 by 6 corner images sit at y 335 and y 369. The centre fill covers x 6
                // to 471 from y 335 to y 375, and the side strips cover y 341 to 369, between the
                // top and bottom corners.
                rect = new Rectangle(0, 335, 6, 6);
                img = Resources.InfoBG_LT_AS;
                using (img) using (TextureBrush tBrush = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush, rect);
                }

                rect = new Rectangle(0, 369, 6, 6);
                img = Resources.InfoBG_LB_AS;
                using (img) using (TextureBrush tBrush1 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush1.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush1, rect);
                }

                rect = new Rectangle(470, 335, 6, 6);
                img = Resources.InfoBG_RT_AS;
                using (img) using (TextureBrush tBrush2 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush2.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush2, rect);
                }

                rect = new Rectangle(470, 369, 6, 6);
                img = Resources.InfoBG_RB_AS;
                using (img) using (TextureBrush tBrush3 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush3.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush3, rect);
                }

                rect = new Rectangle(6, 335, 465, 40);
                e.Graphics.FillRectangle(myBrush, rect);

                rect = new Rectangle(0, 341, 6, 28);
                e.Graphics.FillRectangle(myBrush, rect);

                rect = new Rectangle(470, 341, 6, 28);
                e.Graphics.FillRectangle(myBrush, rect);
            }
            else
            {
                myBrush.Color = Color.FromArgb(235, 241, 225);

                // The enlarged info box uses corners at y 419 and y 462 with x 0 and 588. Its
                // centre fill runs from y 419 to 468, and its side strips run from y 425 to y 462.
                rect = new Rectangle(0, 419, 6, 6);
                img = Resources.InfoBG_LT_AS;
                using (img) using (TextureBrush tBrush = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush, rect);
                }

                rect = new Rectangle(0, 462, 6, 6);
                img = Resources.InfoBG_LB_AS;
                using (img) using (TextureBrush tBrush1 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush1.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush1, rect);
                }

                rect = new Rectangle(588, 419, 6, 6);
                img = Resources.InfoBG_RT_AS;
                using (img) using (TextureBrush tBrush2 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush2.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush2, rect);
                }

                rect = new Rectangle(588, 462, 6, 6);
                img = Resources.InfoBG_RB_AS;
                using (img) using (TextureBrush tBrush3 = new TextureBrush(img, WrapMode.Tile))
                {
                    tBrush3.TranslateTransform(rect.X, rect.Y);
                    e.Graphics.FillRectangle(tBrush3, rect);
                }

                rect = new Rectangle(6, 419, 582, 49);
                e.Graphics.FillRectangle(myBrush, rect);

                rect = new Rectangle(0, 425, 6, 37);
                e.Graphics.FillRectangle(myBrush, rect);

                rect = new Rectangle(588, 425, 6, 37);
                e.Graphics.FillRectangle(myBrush, rect);
            }
            myBrush.Dispose();
        }
        
        /// <summary>
        /// The background is drawn first and the text second, so the text stays on top;
        /// base.OnPaint then raises the Paint event for any subscribed handlers.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            FillRectangleRectangle(e);
            drawText(e);            
            base.OnPaint(e);
        }

        /// <summary>
        /// Each string is drawn on a single line, centred both ways in a 100-pixel-tall box; at 96
        /// DPI the box centre is Y - 45 + 50 = Y + 5, and when enlarged it is exactly Y.
        /// </summary>
        protected void drawText(PaintEventArgs e)
        {
            if (Is96DPI)
            {
                TextFormatFlags format = TextFormatFlags.ExpandTabs | TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
                // For example, with anchor (100, 60), text1_offset 5 and label1_size 10, the box
                // is (81, 15, 183, 100), and the text is centred around x 172 and y 65.
                Rectangle rectangle = new Rectangle(firstLabelPos.X - 14 - text1_offset, firstLabelPos.Y - 45, 173 + label1_size, 100);
                TextRenderer.DrawText(e.Graphics, FirstLabelValue, this.label1.Font, rectangle, this.label1.ForeColor, format);

                // Columns two to four also subtract the offset of the separator before them, so
                // their text moves with that separator; at 96 DPI these boxes are 100 wide rather
                // than 173.
                rectangle = new Rectangle(SecondLabelPos.X - 14 - sep1_offset - text2_offset, SecondLabelPos.Y - 45, 100 + label2_size, 100);
                TextRenderer.DrawText(e.Graphics, SecondLabelValue, this.label1.Font, rectangle, this.label1.ForeColor, format);

                rectangle = new Rectangle(ThirdLabelPos.X - 14 - sep2_offset - text3_offset, ThirdLabelPos.Y - 45, 100 + label3_size, 100);
                TextRenderer.DrawText(e.Graphics, ThirdLabelValue, this.label1.Font, rectangle, this.label1.ForeColor, format);

                rectangle = new Rectangle(ForthLabelPos.X - 14 - sep3_offset - text4_offset, ForthLabelPos.Y - 45, 100 + label4_size, 100);
                TextRenderer.DrawText(e.Graphics, ForthLabelValue, this.label1.Font, rectangle, this.label1.ForeColor, format);
            }
            else
            {
                TextFormatFlags format = TextFormatFlags.ExpandTabs | TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
                // When enlarged, the text and separator offsets are scaled by 1.25, as the separator
                // lines are, and all four boxes are 173 wide plus their label size.
                Rectangle rectangle = new Rectangle(firstLabelPos.X - 14 - (int)(text1_offset * 1.25), firstLabelPos.Y - 50, 173 + label1_size, 100);
                TextRenderer.DrawText(e.Graphics, FirstLabelValue, this.label1.Font, rectangle, this.label1.ForeColor, format);

                // Each of the two offsets is scaled and truncated separately; for example,
                // sep1_offset 3 and text2_offset 3 subtract 3 + 3 = 6, not 7.
                rectangle = new Rectangle(SecondLabelPos.X - 14 - (int)(sep1_offset * 1.25) - (int)(text2_offset * 1.25), SecondLabelPos.Y - 50, 173 + label2_size, 100);
                TextRenderer.DrawText(e.Graphics, SecondLabelValue, this.label1.Font, rectangle, this.label1.ForeColor, format);

                rectangle = new Rectangle(ThirdLabelPos.X - 14 - (int)(sep2_offset * 1.25) - (int)(text3_offset * 1.25), ThirdLabelPos.Y - 50, 173 + label3_size, 100);
                TextRenderer.DrawText(e.Graphics, ThirdLabelValue, this.label1.Font, rectangle, this.label1.ForeColor, format);

                rectangle = new Rectangle(ForthLabelPos.X - 14 - (int)(sep3_offset * 1.25) - (int)(text4_offset * 1.25), ForthLabelPos.Y - 50, 173 + label4_size, 100);
                TextRenderer.DrawText(e.Graphics, ForthLabelValue, this.label1.Font, rectangle, this.label1.ForeColor, format);

            }            
        }
        
        /// <summary>
        /// The container is disposed only on an explicit Dispose and only if the designer created
        /// one; base.Dispose always runs and also disposes child controls such as label1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
