/*
 * Draws a panel that stretches a background image over its whole client area and paints a caption
 * on top of it. The paired properties (Text/PanelText, Font/PanelFont, ForeColor/PanelForeColor)
 * read and write the same private fields. Every setter calls Invalidate, so any change shows on
 * the next paint. Both constructors run InitializeComponent and then SetupComponent, which sets
 * the starting values the painting relies on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.UserInterface {

    public class ImagePanel : Panel {

        private System.ComponentModel.IContainer components;

        private String text = "";
        private Font font = new Font("Tahoma", 8, FontStyle.Regular);
        private System.Drawing.Color foreColor = System.Drawing.Color.White;

        /// <summary>
        /// SetupComponent later replaces this with a 1x1 bitmap, so a new panel starts with that
        /// bitmap instead of this value.
        /// </summary>
        private Image backgroundImage = ImageUtils.MakeTransparentBitmap();

        private StringAlignment alignment;
        private StringAlignment lineAlignment;

        public ImagePanel() {
            InitializeComponent();
            SetupComponent();
        }

        public ImagePanel(IContainer container) {
            container.Add(this);
            InitializeComponent();
            SetupComponent();
        }

        /// <summary>
        /// This resets the fields after the initialisers have run. Alignment starts centred, while
        /// lineAlignment keeps the enum default, Near.
        /// </summary>
        private void SetupComponent() {
            text = "";
            if (font != null) {
                font.Dispose();
            }
            font = new Font("Tahoma", 8, FontStyle.Regular);
            foreColor = System.Drawing.Color.White;
            backgroundImage = new Bitmap(1, 1);
            alignment = StringAlignment.Center;
        }

        /// <summary>
        /// Each setter stores the value and invalidates, so the next OnPaint draws with the new
        /// text.
        /// </summary>
        public String Text {
            get { return text; }
            set { text = value; Invalidate(); }
        }

        public String PanelText {
            get { return text; }
            set { text = value; Invalidate(); }
        }

        public Font Font {
            get { return font; }
            set { font = value; Invalidate(); }
        }

        public Font PanelFont {
            get { return font; }
            set { font = value; Invalidate(); }
        }

        public System.Drawing.Color ForeColor {
            get { return foreColor; }
            set { foreColor = value; Invalidate(); }
        }

        public System.Drawing.Color PanelForeColor {
            get { return foreColor; }
            set { foreColor = value; Invalidate(); }
        }

        public Image BackgroundImage {
            get { return backgroundImage; }
            set { backgroundImage = value; Invalidate(); }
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

        /// <summary>
        /// Painting has two stages, image and then caption. Each stage has its own try block, so if
        /// one throws, the error is swallowed and the other stage still draws.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            try {

                if (backgroundImage != null) {
                    // The source rectangle is the whole image and the destination is the whole
                    // client area, so the image is stretched. For example, a 1x1 bitmap on a
                    // 240x40 panel covers all 240x40 pixels.
                    e.Graphics.DrawImage(backgroundImage, ClientRectangle, new Rectangle(0, 0, backgroundImage.Width, backgroundImage.Height), GraphicsUnit.Pixel);
                }

            } catch {
            }

            try {

                // An empty caption draws nothing. Otherwise the text is laid out inside the whole
                // client area, centred vertically, with its horizontal position taken from the
                // alignment field.
                if (Text != "") {
                    using (StringFormat stringFormat = new StringFormat())
                    using (SolidBrush brush = new SolidBrush(foreColor)) {
                        stringFormat.Alignment = alignment;
                        stringFormat.LineAlignment = StringAlignment.Center;
                        e.Graphics.DrawString(text, font, brush, ClientRectangle, stringFormat);
                    }
                }

            } catch {
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e) {
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// A new size changes the area the image is stretched into, so the panel repaints.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            Invalidate();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }
}
