/*
 * Captures a hand-drawn signature. Mouse drags are drawn as pen-coloured line segments onto a
 * white off-screen bitmap that the picture box shows as its Image, and ToString later scans that
 * bitmap into a text encoding. A stroke runs from OnMouseDown through each OnMouseMove to
 * OnMouseUp, with _point holding the last position; each segment is also kept in _segments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garverio.Mobile.UserInterface
{
    public class Segment
    {
        public Segment(int startX, int startY, int stopX, int stopY)
        {
            this.Start = new Point(startX, startY);
            this.Stop = new Point(stopX, stopY);
        }

        public Segment(Point start, Point stop)
        {
            this.Start = start;
            this.Stop = stop;
        }

        public Point Start { get; set; }

        public Point Stop { get; set; }
    }

    public class SignatureBox : PictureBox
    {
        public SignatureBox(int width, int height)
        {
            this._drawingSurface = new Bitmap(width,height);
            this._drawingGraphics = Graphics.FromImage(this._drawingSurface);

            using (SolidBrush brush = new SolidBrush(Color.White))
                this._drawingGraphics.FillRectangle(brush,0,0,width, height);

            base.Image = this._drawingSurface;
        }

        private Bitmap _drawingSurface;
        private Graphics _drawingGraphics;

        /// <summary>
        /// The Graphics is released before its bitmap, and Image is cleared before the bitmap is
        /// disposed, so the box is never left pointing at a disposed image.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._drawingGraphics != null)
                {
                    this._drawingGraphics.Dispose();
                    this._drawingGraphics = null;
                }
                base.Image = null;
                if (this._drawingSurface != null)
                {
                    this._drawingSurface.Dispose();
                    this._drawingSurface = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Point.Empty doubles as the no-stroke marker, so a press exactly at (0,0) starts no
        /// stroke.
        /// </summary>
        private Point _point = Point.Empty;

        private List<Segment> _segments = new List<Segment>();

        private Color _penColor = Color.Black;
        public Color PenColor 
        { 
            get { return this._penColor; }
            set { this._penColor = value; } 
        }

        /// <summary>
        /// Draws onto the backing bitmap through _drawingGraphics and then invalidates, so the
        /// picture box repaints from its Image and the line survives later repaints.
        /// </summary>
        private void DrawSegment(Graphics g, Segment segment)
        {
            using (Pen pen = new Pen(_penColor))
                _drawingGraphics.DrawLine(pen, segment.Start.X, segment.Start.Y, segment.Stop.X, segment.Stop.Y);

            base.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this._point = new Point(e.X, e.Y);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this._point != Point.Empty)
            {
                var segment = new Segment(this._point, new Point(e.X, e.Y)); //on WinCE you cant use New Graphics as Parameter
                using (Graphics g = this.CreateGraphics())
                    this.DrawSegment(g, segment);
                // Moving the anchor to the end point chains successive moves into one continuous
                // polyline.
                this._point = segment.Stop;
                this._segments.Add(segment);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this._point = Point.Empty;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Output is width.height. followed by one y:x1,x2,... group for each row that contains
        /// pen-coloured pixels, with groups joined by ';' and rows that have none omitted. Only
        /// exact ARGB matches with the current PenColor count, so changing PenColor after drawing
        /// changes what is encoded.
        /// </summary>
        public override string ToString()
        {
            string signature = "";
            string horizontalSep = ";";
            string verticalSep = ",";
            string outputSep = ":";
            string coordsSep = ".";

            Bitmap image = new Bitmap(this.Image);

            signature = image.Width.ToString() + coordsSep + image.Height.ToString() + coordsSep;

            for (int y = 0; y < image.Height; y++)
            {
                String cached = "";
                cached += y.ToString() + outputSep;
                for (int x = 0; x < image.Width; x++)
                {
                    Color pixel = image.GetPixel(x, y);
                    if (pixel.ToArgb() == _penColor.ToArgb())
                    {
                        cached += x.ToString() + verticalSep;
                    }
                }
                cached += horizontalSep;

                // Example: a 3 by 2 image with pen pixels at x 0 and 2 of row 1. Row 0 builds
                // "0:;" and is dropped. Row 1 builds "1:0,2,;" and loses its trailing comma to
                // become "1:0,2;". After the final ';' is trimmed, the result is "3.2.1:0,2".
                if (cached.EndsWith(verticalSep + horizontalSep))
                {
                    cached = cached.Replace(verticalSep + horizontalSep, horizontalSep);
                }

                if (!cached.EndsWith(outputSep + horizontalSep))
                {
                    signature += cached;
                }

            }
            image.Dispose();

            if (signature.EndsWith(horizontalSep))
            {
                signature = signature.Substring(0, signature.Length - 1);
            }
            return signature;
        }
    }
}
