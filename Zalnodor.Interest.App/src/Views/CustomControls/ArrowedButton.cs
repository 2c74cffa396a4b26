using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views.CustomControls
{
    /// <summary>
    /// Step button of the calculation navigation bar. Painted in ArrowsColor, the edge it comes
    /// from is cut in as a notch and the edge it goes to is cut to a point, so neighbouring
    /// buttons read as a chain of arrows.
    /// </summary>
    public class ArrowedButton : Button
    {
        public Color ArrowsColor { get; set; }

        public bool IsLeftArrowEnabled { get; set; }

        public bool IsRightArrowEnabled { get; set; }

        public ArrowsDirection ArrowsDirection { get; set; } = ArrowsDirection.LeftToRight;

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            int width = this.Width, height = this.Height, depth = this.Height / 2;

            using (Brush brush = new SolidBrush(this.ArrowsColor))
            {
                if (this.IsLeftArrowEnabled)
                {
                    pevent.Graphics.FillPolygon(brush, this.Directed(new Point(0, 0), new Point(depth, depth), new Point(0, height)));
                }

                if (this.IsRightArrowEnabled)
                {
                    pevent.Graphics.FillPolygon(brush, this.Directed(new Point(width - depth, 0), new Point(width, 0), new Point(width, height), new Point(width - depth, height), new Point(width, depth)));
                }
            }
        }

        /// <summary>
        /// The points are drawn for LeftToRight; RightToLeft mirrors them.
        /// </summary>
        private Point[] Directed(params Point[] points)
        {
            return this.ArrowsDirection == ArrowsDirection.LeftToRight ? points : points.Select(a => new Point(this.Width - a.X, a.Y)).ToArray();
        }
    }
}
