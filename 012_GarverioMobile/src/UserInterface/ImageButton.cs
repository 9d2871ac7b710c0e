/*
 * Draws a touch button with a pressed look and a released look. OnMouseDown and OnMouseUp switch
 * the state field between Down and Up and invalidate. OnPaint then reads that state when it draws
 * the background, border, text and glyph. The background is either a stretched image or a filled
 * colour with a border. On top of it goes either wrapped text or, when Text is empty, a glyph
 * stretched over the whole control. In the Down state the top and left border lines get thicker,
 * and the text or glyph moves by downStateShift pixels to the right and down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.UserInterface {

    public class ImageButton : Control {

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set only by the mouse handlers. OnPaint chooses the background image, border width and
        /// content offset from it.
        /// </summary>
        private ImageButtonState state;

        private Image glyph = ImageUtils.MakeTransparentBitmap();

        private Image backgroundImage = ImageUtils.MakeTransparentBitmap();
        private Image backgroundImageDown = ImageUtils.MakeTransparentBitmap();

        private StringAlignment alignment;
        private StringAlignment lineAlignment;

        private Color backgroundColor;
        private Color foregroundColor;
        private Color borderColor;

        private BackgroundMode backgroundMode;

        private int borderWidth;
        /// <summary>
        /// The pixel offset added to the content position and to the top and left border width
        /// while the button is pressed.
        /// </summary>
        private int downStateShift;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }

        public ImageButton() {
            InitializeComponent();
            SetupComponent();
        }

        public ImageButton(IContainer container) {
            container.Add(this);
            InitializeComponent();
            SetupComponent();
        }

        /// <summary>
        /// The image fields keep the values from their field initialisers; only the state,
        /// alignments, colours, mode and sizes are set here.
        /// </summary>
        private void SetupComponent() {

            state = ImageButtonState.Up;

            alignment = StringAlignment.Center;
            lineAlignment = StringAlignment.Center;

            backgroundColor = Color.LightGray;
            foregroundColor = Color.Black;
            borderColor = Color.Black;

            backgroundMode = BackgroundMode.Color;

            borderWidth = 1;
            downStateShift = 2;
        }

        public Image BackgroundImage {
            get { return backgroundImage; }
            set { backgroundImage = value; Invalidate(); }
        }

        public Image BackgroundImageDown {
            get { return backgroundImageDown; }
            set { backgroundImageDown = value; Invalidate(); }
        }

        /// <summary>
        /// BackColor and BackgroundColor share one field, as do ForeColor and ForegroundColor.
        /// OnPaint uses these fields to draw.
        /// </summary>
        public Color BackColor {
            get { return backgroundColor; }
            set { backgroundColor = value; Invalidate(); }
        }

        public Color BackgroundColor  {
            get { return backgroundColor; }
            set { backgroundColor = value; Invalidate(); }
        }

        public Color ForeColor {
            get { return foregroundColor; }
            set { foregroundColor = value; Invalidate(); }
        }

        public Color ForegroundColor {
            get { return foregroundColor; }
            set { foregroundColor = value; Invalidate(); }
        }

        public Color BorderColor {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public Int32 BorderWidth {
            get { return borderWidth; }
            set { borderWidth = value; Invalidate(); }
        }

        public BackgroundMode BackgroundMode {
            get { return backgroundMode; }
            set { backgroundMode = value; Invalidate(); }
        }

        public Image Glyph {
            get { return glyph; }
            set { glyph = value; Invalidate(); }
        }

        public StringAlignment Alignment {
            get { return alignment; }
            set { alignment = value; Invalidate(); }
        }

        public StringAlignment LineAlignment {
            get { return lineAlignment; }
            set { lineAlignment = value; Invalidate(); }
        }

        protected override void OnTextChanged(System.EventArgs e) {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            try {

                // Image mode needs both images to be non-null. If either one is missing, the code
                // falls back to the colour background and border. The source rectangle is sized
                // from the image being drawn.
                if (backgroundMode == BackgroundMode.Image && backgroundImage != null && backgroundImageDown != null) {

                    Image image = (state == ImageButtonState.Up ? backgroundImage : backgroundImageDown);
                    e.Graphics.DrawImage(image, ClientRectangle, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);

                } else {

                    // The width and height are reduced by one so the right and bottom lines land
                    // on the last pixel column and row. On a 100x40 button they are drawn at x=99
                    // and y=39. Because ClientRectangle starts at 0,0, rect.Width and rect.Height
                    // act as those edge coordinates.
                    Rectangle rect = ClientRectangle;
                    rect.Height -= 1;
                    rect.Width -= 1;

                    SolidBrush brush = new SolidBrush(backgroundColor);
                    e.Graphics.FillRectangle(brush, rect);
                    brush.Dispose();

                    Pen pen = new Pen(borderColor, borderWidth);
                    // The bottom and right edges always use the base width. Only the top and left
                    // edges drawn after the check get wider when pressed, for example 1+2=3
                    // pixels, which gives the sunken look.
                    e.Graphics.DrawLine(pen, rect.X, rect.Height, rect.Width, rect.Height);
                    e.Graphics.DrawLine(pen, rect.Width, rect.Y, rect.Width, rect.Height);

                    if (state == ImageButtonState.Down) {
                        pen.Width += downStateShift;
                    }

                    e.Graphics.DrawLine(pen, rect.X, rect.Y, rect.Width, rect.Y);
                    e.Graphics.DrawLine(pen, rect.X, rect.Y, rect.X, rect.Height);
                    pen.Dispose();
                }

            } catch {
            }

            try {

                if (Text != "") {

                    Rectangle rect = ClientRectangle;

                    // The lines come back already wrapped. The height of the first line is used as
                    // the height of every line.
                    System.Collections.Generic.List<String> textCollection = StringsUtils.WrapText(e.Graphics, Text, this);

                    if (textCollection.Count > 0) {

                        SizeF size = e.Graphics.MeasureString(textCollection[0], Font);

                        float height = size.Height;
                        float cH = textCollection.Count * height;

                        // Lines are dropped from the end until the block fits. For example, four
                        // 14-pixel lines (56) in a 40-pixel button are cut to two lines (28).
                        while (cH > rect.Height) {
                            textCollection.RemoveAt(textCollection.Count - 1);
                            cH = textCollection.Count * height;
                        }

                        // This is the top of the whole text block when it is centred.
                        // rect.Height/2 is integer division, so a height of 40 with a block height
                        // of 28 gives 20-14=6.
                        float pointY = rect.Height / 2 - cH / 2;

                        SolidBrush textBrush = new SolidBrush(foregroundColor);

                        for (Int32 i = 0; i < textCollection.Count; i++) {

                            float width = e.Graphics.MeasureString(textCollection[i], Font).Width;

                            float pointX;
                            // Near puts the line at the left edge, Far sets it flush right, and
                            // any other value centres it using its measured width.
                            switch (alignment) {
                                case StringAlignment.Near:
                                    pointX = 0;
                                    break;
                                case StringAlignment.Far:
                                    pointX = rect.Width - width;
                                    break;
                                default:
                                    pointX = (rect.Width / 2) - (width / 2);
                                    break;
                            }

                            if (state == ImageButtonState.Down) {
                                pointX += downStateShift;
                            }

                            float lineY;
                            // Every case moves each line down by height*i from the top of the
                            // block, which starts at 0, rect.Height-cH or the centred pointY.
                            switch (lineAlignment) {
                                case StringAlignment.Near:
                                    lineY = height * i;
                                    break;
                                case StringAlignment.Far:
                                    lineY = rect.Height - cH + height * i;
                                    break;
                                default:
                                    lineY = (pointY + height * i);
                                    break;
                            }

                            if (state == ImageButtonState.Down) {
                                lineY += downStateShift;
                            }

                            // If a coordinate falls outside the client area, it is replaced by 0.
                            // A line wider than the button, or one pushed past the edge by the
                            // press shift, starts at the left or top edge.
                            e.Graphics.DrawString(textCollection[i], Font, textBrush, (pointX >= 0 && pointX <= rect.Width ? pointX : 0), (lineY >= 0 && lineY <= rect.Height ? lineY : 0));
                        }

                        textBrush.Dispose();
                    }

                } else {

                    // A glyph is drawn only when Text is empty. It is stretched to the full
                    // control size, so moving it by the press shift cuts off that many pixels at
                    // the right and bottom.
                    if (glyph != null) {

                        Int32 x = 0;
                        Int32 y = 0;
                        Int32 width = this.Width;
                        Int32 height = this.Height;

                        if (state == ImageButtonState.Down) {
                            x += downStateShift;
                            y += downStateShift;
                        }

                        e.Graphics.DrawImage(glyph, new Rectangle(x, y, width, height), new Rectangle(0, 0, glyph.Width, glyph.Height), GraphicsUnit.Pixel);
                    }
                }

            } catch {
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e) {
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// The pressed state is set and a repaint is queued before the base call raises the
        /// MouseDown event to handlers. The control also takes focus.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            state = ImageButtonState.Down;
            Invalidate();
            Focus();
            base.OnMouseDown(e);
        }

        /// <summary>
        /// This returns the button to its released look however long it was held.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            state = ImageButtonState.Up;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            Invalidate();
        }
    }
}
