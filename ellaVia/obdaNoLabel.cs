/*
 * Paints a fixed-layout panel by hand: a tiled title bar with three separator lines, a light body
 * with edge lines and bottom corner images, a lower info band, and four centred captions. The
 * constructor stores the separator offsets, caption offsets and caption-width adjustments, and
 * uses the UI type to choose one of two hard-coded geometries. One geometry is for 96 DPI, and the
 * other has coordinates about 1.25 times larger. OnPaint calls FillRectangleRectangle for the
 * background and then drawText, so the captions land on top of the images. Caption strings and
 * positions are plain stored fields that the caller sets, and the hidden designer label only
 * supplies the captions' font and colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace ellaVia
{
    //Inherit from UserControl
    public class obdaNoLabel : UserControl
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// This label is never shown, because Visible is false in InitializeComponent. drawText
        /// reads only its Font and ForeColor, so changing its font or colour in the designer setup
        /// changes every caption.
        /// </summary>
        private Framework.UIComponent.Label label1;
        /// <summary>
        /// This field is only read by the low-bit test in FillRectangleRectangle. The constructor's
        /// curUIType argument feeds Is96DPI instead.
        /// </summary>
        private Enum.UIType CurUIType;

        /// <summary>
        /// These hold the caption texts for the four title-bar columns, which drawText renders. An
        /// empty string draws nothing.
        /// </summary>
        private string firstLabelValue = "";
        private string secondLabelValue = "";
        private string thirdLabelValue = "";
        private string forthLabelValue = "";

        /// <summary>
        /// These are the anchor points for the four captions. drawText builds each text box from
        /// them, minus 14 horizontally and minus 45 (96 DPI) or 50 vertically, so the default (0,
        /// 0) puts the first box at (-14, -45).
        /// </summary>
        private Point firstLabelPos = new Point(0, 0);
        private Point secondLabelPos = new Point(0, 0);
        private Point thirdLabelPos = new Point(0, 0);
        private Point forthLabelPos = new Point(0, 0);

        /// <summary>
        /// This flag chooses the geometry in both drawing methods. The constructor overwrites the
        /// initial true.
        /// </summary>
        private bool Is96DPI = true;//Judgments related to 96DPI
        private bool IsTMUI = true;
        
        //Fine-tunes the position of the 3 separator pictures.
        private int sep1_offset = 0;
        /// <summary>
        /// Each separator offset is subtracted from that line's x, so a positive value moves the
        /// line left. In the wider layout the offset is first multiplied by 1.25 and truncated
        /// toward zero. The same offset also shifts the caption to the right of that separator in
        /// drawText, so the line and its caption move together.
        /// </summary>
        private int sep2_offset = 0;
        private int sep3_offset = 0;

        //Text offset and x direction Fine-tunes the position of the 4 labels.
        private int text1_offset = 0;
        /// <summary>
        /// Caption offsets are subtracted from the caption box's x in the same way as separator
        /// offsets, and are scaled by 1.25 outside 96 DPI. The first caption has no separator to
        /// its left, so only text1_offset moves it.
        /// </summary>
        private int text2_offset = 0;
        private int text3_offset = 0;
        private int text4_offset = 0;

        /// <summary>
        /// These values are added to each caption box's width. The text is centred horizontally, so
        /// widening a box by n pixels moves the text's centre n/2 pixels right. For example,
        /// label1_size 20 makes the first box 193 wide, with its centre 96.5 from the left edge
        /// instead of 86.5.
        /// </summary>
        private int label1_size = 0;
        private int label2_size = 0;
        private int label3_size = 0;
        private int label4_size = 0;
        

        /// <summary>
        /// Designer components are released only on an explicit dispose, and the base call then
        /// handles the child controls, including label1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates label1 hidden, in Segoe UI 8 pt, and adds it to Controls so its Font and
        /// ForeColor are available when painting. The control starts at 458 x 303, and the wider
        /// layout sets its own size at paint time.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Framework.UIComponent.Label();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.label1.DrawLine = false;
            this.label1.EllipsisWord = false;
            this.label1.EnabledTextColor = System.Drawing.Color.FromArgb(2, 41, 68);
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(2, 41, 68);
            this.label1.Image = null;
            this.label1.ImageCount = -1;
            this.label1.Location = new System.Drawing.Point(37, 244);
            this.label1.Name = "label1";
            this.label1.SecondImage = null;
            this.label1.SetTransparency = false;
            this.label1.Sizable = false;
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.TextAlignmentLevel = Framework.UIComponent.Label.AlignmentLevel.Center;
            this.label1.ThirdImage = null;
            this.label1.Visible = false;
            // 
            // obdaNoLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.Controls.Add(this.label1);
            this.Name = "obdaNoLabel";
            this.Size = new System.Drawing.Size(458, 303);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// The setters here and below only store the value and do not invalidate. A caller that
        /// changes a text or position after the control is shown must request a repaint before the
        /// change appears.
        /// </summary>
        public string FirstLabelValue
        {
            get { return firstLabelValue; }
            set { firstLabelValue = value; }
        }
        public string SecondLabelValue
        {
            get { return secondLabelValue; }
            set { secondLabelValue = value; }
        }
        public Point FirstLabelPos
        {
            get { return firstLabelPos; }
            set { firstLabelPos = value; }
        }
        public Point SecondLabelPos
        {
            get { return secondLabelPos; }
            set { secondLabelPos = value; }
        }
        public Point ThirdLabelPos
        {
            get { return thirdLabelPos; }
            set { thirdLabelPos = value; }
        }
        public string ThirdLabelValue
        {
            get { return thirdLabelValue; }
            set { thirdLabelValue = value; }
        }
        public Point ForthLabelPos
        {
            get { return forthLabelPos; }
            set { forthLabelPos = value; }
        }
        public string ForthLabelValue
        {
            get { return forthLabelValue; }
            set { forthLabelValue = value; }
        }

        /// <summary>
        /// This is the class's only constructor, so every instance needs all eleven adjustments.
        /// Only the two 96-DPI UI types keep the unscaled layout, and every other value selects the
        /// 1.25-scaled one.
        /// </summary>
        public obdaNoLabel(Enum.UIType curUIType,int in_sep1_offset,int in_sep2_offset,int in_sep3_offset, int in_text1_offset, int in_text2_offset
            , int in_text3_offset, int in_text4_offset, int in_label1_size, int in_label2_size
            , int in_label3_size, int in_label4_size)
        {
            // InitializeComponent runs first so that label1 exists before any paint reads its
            // font.
            InitializeComponent();

            // The offsets and sizes are stored unchanged, and the 1.25 scaling happens at paint
            // time, so the same values serve both layouts.
            this.sep1_offset = in_sep1_offset;
            this.sep2_offset = in_sep2_offset;
            this.sep3_offset = in_sep3_offset;
            this.text1_offset = in_text1_offset;
            this.text2_offset = in_text2_offset;
            this.text3_offset = in_text3_offset;
            this.text4_offset = in_text4_offset;
            this.label1_size = in_label1_size;
            this.label2_size = in_label2_size;
            this.label3_size = in_label3_size;
            this.label4_size = in_label4_size;

            //Is96DPI is to determine whether it is 96DPI.
            if (curUIType == Enum.UIType.Aspire_96DPI || curUIType == Enum.UIType.TravelMate_96DPI)
                Is96DPI = true;
            else
                Is96DPI = false;

        }

        /// <summary>
        /// Paints the background in two stages: first the upper panel (title bar, separators, body,
        /// side lines and bottom edge) for the chosen geometry, then the lower info band. Each
        /// picture piece is a TextureBrush filling a fixed rectangle, so images are tiled rather
        /// than stretched. Pieces are drawn in order, so later fills cover earlier ones where they
        /// overlap.
        /// </summary>
        public void FillRectangleRectangle(PaintEventArgs e)
        {
            Bitmap _bitmap;
            // The brush's initial color and the rectangle are replaced in every branch before they
            // are used; the one brush is disposed at the end.
            SolidBrush _brush = new SolidBrush(Color.FromArgb(255, 203, 215, 255));
            Rectangle _rectangle = new Rectangle(0, 0, 23, 134);
            TextureBrush _texturebrush;
            // In the 96-DPI case, the upper panel is drawn only when the low two bits of CurUIType
            // are zero. Otherwise the method paints just the lower info band further down.
            if (Is96DPI)
            {
                if ((Convert.ToInt32(CurUIType) & 3) == 0)
                {
                    _brush.Color = Color.FromArgb(229, 236, 239);
                    // The body fill starts at y 24, directly under the 24-pixel title bar, and
                    // runs 273 rows down to 297, where the bottom edge images begin.
                    _rectangle = new Rectangle(0, 24, 469, 273);
                    e.Graphics.FillRectangle(_brush, _rectangle);

                    _brush.Color = Color.FromArgb(255, 203, 215, 255);

                    //Background over
                    _rectangle = new Rectangle(0, 0, 8, 24);
                    // The left cap of the title bar is 8 x 24 at x 0. The right cap sits at 462,
                    // and the tiled middle fills the 454 pixels between them (8 + 454 = 462).
                    _bitmap = Properties.Resources.obdaNoTitleBar_L;
                    _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                    // Each resource read decodes a new bitmap, so the using block disposes it with
                    // the texture brush. The same locals are reassigned for every piece, so each
                    // has to be released before it is replaced.
                    using (_bitmap) using (_texturebrush)
                    {
                        // TranslateTransform moves the tile origin to the rectangle's corner.
                        // Without it, the texture would tile from the control's origin, and any
                        // rectangle not at a multiple of the image size would start partway
                        // through the image.
                        _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                        e.Graphics.FillRectangle(_texturebrush, _rectangle);
                    }

                    _rectangle = new Rectangle(462, 0, 8, 24);
                    _bitmap = Properties.Resources.obdaNoTitleBar_R;
                    _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                    using (_bitmap) using (_texturebrush)
                    {
                        _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                        e.Graphics.FillRectangle(_texturebrush, _rectangle);
                    }

                    _rectangle = new Rectangle(8, 0, 454, 24);
                    _bitmap = Properties.Resources.obdaNoTitleBar_M;
                    _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                    using (_bitmap) using (_texturebrush)
                    {
                        _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                        e.Graphics.FillRectangle(_texturebrush, _rectangle);
                    }

                    //Background separator
                    _rectangle = new Rectangle(222 - sep1_offset, 0, 2, 24);
                    // The separator bases are 222, 314 and 395 minus their offsets, so sep1_offset
                    // 4 draws the first line at x 218.
                    _bitmap = Properties.Resources.obdaNoTitleBarLine;
                    _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                    using (_bitmap) using (_texturebrush)
                    {
                        _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                        e.Graphics.FillRectangle(_texturebrush, _rectangle);
                    }

                    _rectangle = new Rectangle(314 - sep2_offset, 0, 2, 24);
                    _bitmap = Properties.Resources.obdaNoTitleBarLine;
                    _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                    using (_bitmap) using (_texturebrush)
                    {
                        _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                        e.Graphics.FillRectangle(_texturebrush, _rectangle);
                    }

                    _rectangle = new Rectangle(395 - sep3_offset, 0, 2, 24);
                    _bitmap = Properties.Resources.obdaNoTitleBarLine;
                    _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                    using (_bitmap) using (_texturebrush)
                    {
                        _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                        e.Graphics.FillRectangle(_texturebrush, _rectangle);
                    }

                    //Background gray whit cover the marks at the right of the background
                    _brush.Color = Color.FromArgb(51, 255, 255, 255);
                    // White at alpha 51 of 255, about 20 percent, lightens the 30 rows below the
                    // title bar instead of hiding the body colour.
                    _rectangle = new Rectangle(0, 24, 470, 30);
                    e.Graphics.FillRectangle(_brush, _rectangle);

                    //Background left line
                    _brush.Color = Color.FromArgb(255, 203, 215, 255);
                    //Left wall
                    _rectangle = new Rectangle(0, 24, 1, 273);
                    // One-pixel lines at x 0 and x 469 bound the body on both sides, using the
                    // opaque edge colour set just above.
                    e.Graphics.FillRectangle(_brush, _rectangle);
                    //Right wall
                    _rectangle = new Rectangle(469, 24, 1, 273);
                    e.Graphics.FillRectangle(_brush, _rectangle);

                    //Background below
                    _rectangle = new Rectangle(0, 297, 6, 6);
                    // The bottom corners are 6 x 6 images with their top at 297, so the panel ends
                    // at y 303, the control's designer height.
                    _bitmap = Properties.Resources.obdaNoTitleBG_LB;
                    _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                    using (_bitmap) using (_texturebrush)
                    {
                        _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                        e.Graphics.FillRectangle(_texturebrush, _rectangle);
                    }

                    _rectangle = new Rectangle(464, 297, 6, 6);
                    _bitmap = Properties.Resources.obdaNoTitleBG_RB;
                    _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                    using (_bitmap) using (_texturebrush)
                    {
                        _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                        e.Graphics.FillRectangle(_texturebrush, _rectangle);
                    }

                    // The bottom edge has two 6-pixel corners with a tiled strip between them. The
                    // strip spans 6 to 464 and meets the right corner there.
                    _rectangle = new Rectangle(6, 297, 458, 6);
                    _bitmap = Properties.Resources.obdaNoTitleBG_MB;
                    _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                    using (_bitmap) using (_texturebrush)
                    {
                        _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                        e.Graphics.FillRectangle(_texturebrush, _rectangle);
                    }
                 
                }  
            }
            else
            {
                // The wider layout sets the control to 600 x 500 on every paint. The info band
                // drawn later ends at y 468, inside that height.
                this.Size = new Size(600, 500);
                
                _brush.Color = Color.FromArgb(229, 236, 239);
                // This is the body fill for the wider layout: 596 wide and 348 high, from y 24
                // down to 372, where the bottom edge pieces start.
                _rectangle = new Rectangle(0, 24, 596, 348);
                e.Graphics.FillRectangle(_brush, _rectangle);

                _brush.Color = Color.FromArgb(255, 203, 215, 255);

                //Background over
                _rectangle = new Rectangle(0, 0, 8, 24);
                _bitmap = Properties.Resources.obdaNoTitleBar_L;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                // The title-bar caps are at x 0 and 588, with a 580-pixel tiled middle (8 + 580 =
                // 588), so the bar spans 596 like the body.
                _rectangle = new Rectangle(588, 0, 8, 24);
                _bitmap = Properties.Resources.obdaNoTitleBar_R;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                _rectangle = new Rectangle(8, 0, 580, 24);
                _bitmap = Properties.Resources.obdaNoTitleBar_M;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                //Background separator
                _rectangle = new Rectangle(278 - (int)(sep1_offset*1.25), 0, 2, 24);
                // The bases 278, 393 and 494 have their offsets multiplied by 1.25 and cast to
                // int, which truncates toward zero. For example, sep1_offset 3 gives 3.75, which
                // becomes 3, so the line is at 275. sep1_offset -3 gives -3.75, which becomes -3,
                // so the line is at 281.
                _bitmap = Properties.Resources.obdaNoTitleBarLine;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                _rectangle = new Rectangle(393 - (int)(sep2_offset * 1.25), 0, 2, 24);
                _bitmap = Properties.Resources.obdaNoTitleBarLine;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                _rectangle = new Rectangle(494 - (int)(sep3_offset*1.25), 0, 2, 24);
                _bitmap = Properties.Resources.obdaNoTitleBarLine;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }


                //Background gray whit cover the marks at the right of the background
                _brush.Color = Color.FromArgb(51, 255, 255, 255);
                // The translucent strip here is 38 rows tall, against 30 in the 96-DPI layout.
                _rectangle = new Rectangle(0, 24, 596, 38);
                e.Graphics.FillRectangle(_brush, _rectangle);

                //Background left line
                _brush.Color = Color.FromArgb(255, 203, 215, 255);
                //Left wall
                _rectangle = new Rectangle(0, 24, 1, 348);
                e.Graphics.FillRectangle(_brush, _rectangle);
                //Right wall
                _rectangle = new Rectangle(595, 24, 1, 348);
                // The right edge line is at x 595, the last column of the 596-wide panel.
                e.Graphics.FillRectangle(_brush, _rectangle);

                //Background below
                _rectangle = new Rectangle(0, 372, 6, 6);
                _bitmap = Properties.Resources.obdaNoTitleBG_LB;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                _rectangle = new Rectangle(590, 372, 6, 6);
                _bitmap = Properties.Resources.obdaNoTitleBG_RB;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                // The bottom strip runs from 6 to 590, so it meets the 6-pixel corners at 0 and
                // 590 with no gap.
                _rectangle = new Rectangle(6, 372, 584, 6);
                _bitmap = Properties.Resources.obdaNoTitleBG_MB;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }
                
            }
            
            // The lower info band is drawn in both geometries, whatever the result of the
            // CurUIType test above. Four 6 x 6 corner images go down first. Then a flat fill
            // covers the middle, and two side strips close the gaps between the top and bottom
            // corners.
            if (Is96DPI)
            {
                // The brush goes back to the body colour, so the band matches the panel's body
                // fill.
                _brush.Color = Color.FromArgb(229, 236, 239);
                //Lower left corner
                _rectangle = new Rectangle(0, 335, 6, 6);
                _bitmap = Properties.Resources.InfoBG_LT;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                _rectangle = new Rectangle(0, 369, 6, 6);
                _bitmap = Properties.Resources.InfoBG_LB;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                _rectangle = new Rectangle(470, 335, 6, 6);
                _bitmap = Properties.Resources.InfoBG_RT;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                _rectangle = new Rectangle(470, 369, 6, 6);
                _bitmap = Properties.Resources.InfoBG_RB;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                // The centre fill spans x 6 to 471 and y 335 to 375, and its bottom matches the
                // lower corners' 369 + 6.
                _rectangle = new Rectangle(6, 335, 465, 40);
                e.Graphics.FillRectangle(_brush, _rectangle);

                // The side strips fill rows 341 to 369, the 28 rows between the top corners (335 +
                // 6) and the bottom corners.
                _rectangle = new Rectangle(0, 341, 6, 28);
                e.Graphics.FillRectangle(_brush, _rectangle);

                _rectangle = new Rectangle(470, 341, 6, 28);
                e.Graphics.FillRectangle(_brush, _rectangle);
                
            }
            else
            {
                // In the wider band, the top corners are at y 419 and the bottom corners at 462,
                // ending at 468, with the right-hand corners at x 588.
                _brush.Color = Color.FromArgb(229, 236, 239);
                //Lower left corner
                _rectangle = new Rectangle(0, 419, 6, 6);
                _bitmap = Properties.Resources.InfoBG_LT;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                _rectangle = new Rectangle(0, 462, 6, 6);
                _bitmap = Properties.Resources.InfoBG_LB;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                _rectangle = new Rectangle(588, 419, 6, 6);
                _bitmap = Properties.Resources.InfoBG_RT;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                _rectangle = new Rectangle(588, 462, 6, 6);
                _bitmap = Properties.Resources.InfoBG_RB;
                _texturebrush = new TextureBrush(_bitmap, WrapMode.Tile);
                using (_bitmap) using (_texturebrush)
                {
                    _texturebrush.TranslateTransform(_rectangle.X, _rectangle.Y);
                    e.Graphics.FillRectangle(_texturebrush, _rectangle);
                }

                // The centre fill covers x 6 to 588 and y 419 to 468 (419 + 49), meeting the right
                // corners exactly. The side strips below cover rows 425 to 462, between the corner
                // pairs.
                _rectangle = new Rectangle(6, 419, 582, 49);
                e.Graphics.FillRectangle(_brush, _rectangle);

                _rectangle = new Rectangle(0, 425, 6, 37);
                e.Graphics.FillRectangle(_brush, _rectangle);

                _rectangle = new Rectangle(588, 425, 6, 37);
                e.Graphics.FillRectangle(_brush, _rectangle);
            }
            // The one solid brush is recoloured for every flat fill, so this single Dispose
            // releases it.
            _brush.Dispose();
        }

        /// <summary>
        /// The background is painted first, then the captions, then the base call raises the Paint
        /// event, so handlers attached elsewhere draw over both.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            FillRectangleRectangle(e);
            drawText(e);

            base.OnPaint(e);
        }

        /// <summary>
        /// Draws the four captions with TextRenderer in label1's font and colour. Each box is 100
        /// pixels high with the text vertically centred. For example, with FirstLabelPos (20, 30)
        /// at 96 DPI and zero adjustments, the box is (6, -15, 173, 100), and the text centres on x
        /// 92.5, y 35.
        /// </summary>
        protected void drawText(PaintEventArgs e)
        {

            TextFormatFlags _flags;
            Rectangle _rect;

            if (Is96DPI)
            {
                // SingleLine keeps each caption on one row, and ExpandTabs turns tab characters
                // into spacing. The two centring flags make the anchor and box width decide the
                // text's position.
                _flags = TextFormatFlags.ExpandTabs | TextFormatFlags.HorizontalCenter |
                            TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
                _rect = new Rectangle(firstLabelPos.X - 14 - text1_offset, firstLabelPos.Y - 45, 173 + label1_size, 100);
                TextRenderer.DrawText(e.Graphics, FirstLabelValue, label1.Font, _rect, label1.ForeColor, _flags);

                // From the second caption on, the box also moves left by the separator offset to
                // its left, unscaled in this layout. Its width is 100 plus the size adjustment
                // instead of 173.
                _rect = new Rectangle(SecondLabelPos.X - 14 - sep1_offset - text2_offset, SecondLabelPos.Y - 45, 100 + label2_size, 100);
                TextRenderer.DrawText(e.Graphics, SecondLabelValue, label1.Font, _rect, label1.ForeColor, _flags);

                _rect = new Rectangle(ThirdLabelPos.X - 14 - sep2_offset - text3_offset, ThirdLabelPos.Y - 45, 100 + label3_size, 100);
                TextRenderer.DrawText(e.Graphics, ThirdLabelValue, label1.Font, _rect, label1.ForeColor, _flags);

                _rect = new Rectangle(ForthLabelPos.X - 14 - sep3_offset - text4_offset, ForthLabelPos.Y - 45, 100 + label4_size, 100);
                TextRenderer.DrawText(e.Graphics, ForthLabelValue, label1.Font, _rect, label1.ForeColor, _flags);
            }
            else
            {
                _flags = TextFormatFlags.ExpandTabs | TextFormatFlags.HorizontalCenter |
                            TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
                // The wider layout lifts boxes by 50 instead of 45, so the text centres exactly on
                // the anchor's y. text1_offset is scaled by 1.25 and truncated in the same way as
                // the separator offsets.
                _rect = new Rectangle(firstLabelPos.X - 14 - (int)(text1_offset*1.25), firstLabelPos.Y - 50, 173 + label1_size, 100);
                TextRenderer.DrawText(e.Graphics, FirstLabelValue, label1.Font, _rect, label1.ForeColor, _flags);

                // The caption for each column after the first also shifts by the offset of the
                // separator to its left, scaled by 1.25 as the separator line is. Moving a
                // separator therefore drags the next caption with it, and text2_offset adds a
                // further 1.25-scaled shift.
                _rect = new Rectangle(SecondLabelPos.X - 14 - (int)(sep1_offset * 1.25) - (int)(text2_offset * 1.25), SecondLabelPos.Y - 50, 173 + label2_size, 100);
                TextRenderer.DrawText(e.Graphics, SecondLabelValue, label1.Font, _rect, label1.ForeColor, _flags);

                // In this layout every column's box is 173 plus its size adjustment. Only the
                // offsets are scaled, not the width or the 14-pixel shift.
                _rect = new Rectangle(ThirdLabelPos.X - 14 - (int)(sep2_offset * 1.25) - (int)(text3_offset * 1.25), ThirdLabelPos.Y - 50, 173 + label3_size, 100);
                TextRenderer.DrawText(e.Graphics, ThirdLabelValue, label1.Font, _rect, label1.ForeColor, _flags);

                // As in the other columns, the two scaled terms are truncated separately. So
                // sep3_offset 1 and text4_offset 1 each give 1, a total shift of 2, where
                // truncating the sum 2.5 would also give 2.
                _rect = new Rectangle(ForthLabelPos.X - 14 - (int)(sep3_offset * 1.25) - (int)(text4_offset * 1.25), ForthLabelPos.Y - 50, 173 + label4_size, 100);
                TextRenderer.DrawText(e.Graphics, ForthLabelValue, label1.Font, _rect, label1.ForeColor, _flags);

            }
        }
    }
}
