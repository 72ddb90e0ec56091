// Stand-in for Small Basic's library (Microsoft.SmallBasic.Library), written from this program's calls.
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library.Internal;

namespace Microsoft.SmallBasic.Library
{
    public static class GraphicsWindow
    {
        private static DrawingWindow window;

        // The window of the running program, made when it is first used.
        internal static DrawingWindow Window
        {
            get
            {
                if (window == null || window.IsDisposed)
                    window = new DrawingWindow();
                return window;
            }
        }

        /// <summary>
        /// Title, CanResize, Left, Top, Width, Height, PenColor, BrushColor and PenWidth have
        /// setters only in this stub, while Small Basic's GraphicsWindow also lets a program read
        /// each of them.
        /// </summary>
        public static Primitive Title
        {
            set { Window.Text = value.Text; }
        }

        public static Primitive CanResize
        {
            set
            {
                Window.FormBorderStyle = Primitive.ConvertToBoolean(value) ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
                Window.MaximizeBox = Primitive.ConvertToBoolean(value);
            }
        }

        public static Primitive Left
        {
            set { Window.Left = (int)value.Number; }
        }

        public static Primitive Top
        {
            set { Window.Top = (int)value.Number; }
        }

        public static Primitive Width
        {
            set { Window.ClientSize = new Size((int)value.Number, Window.ClientSize.Height); }
        }

        public static Primitive Height
        {
            set { Window.ClientSize = new Size(Window.ClientSize.Width, (int)value.Number); }
        }

        public static Primitive PenColor
        {
            set { Window.PenColor = ToColor(value); }
        }

        public static Primitive BrushColor
        {
            set { Window.BrushColor = ToColor(value); }
        }

        public static Primitive PenWidth
        {
            set { Window.PenWidth = (float)value.Number; }
        }

        public static Primitive MouseX => Window.MouseX;

        public static Primitive MouseY => Window.MouseY;

        public static event SmallBasicCallback MouseDown
        {
            add { Window.SmallBasicMouseDown += value; }
            remove { Window.SmallBasicMouseDown -= value; }
        }

        public static event SmallBasicCallback MouseMove
        {
            add { Window.SmallBasicMouseMove += value; }
            remove { Window.SmallBasicMouseMove -= value; }
        }

        public static void DrawLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2)
        {
            Window.Draw((g, pen, brush) => g.DrawLine(pen, (float)x1.Number, (float)y1.Number, (float)x2.Number, (float)y2.Number));
        }

        public static void DrawRectangle(Primitive x, Primitive y, Primitive width, Primitive height)
        {
            Window.Draw((g, pen, brush) => g.DrawRectangle(pen, (float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number));
        }

        public static void DrawEllipse(Primitive x, Primitive y, Primitive width, Primitive height)
        {
            Window.Draw((g, pen, brush) => g.DrawEllipse(pen, (float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number));
        }

        public static void FillRectangle(Primitive x, Primitive y, Primitive width, Primitive height)
        {
            Window.Draw((g, pen, brush) => g.FillRectangle(brush, (float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number));
        }

        public static void FillEllipse(Primitive x, Primitive y, Primitive width, Primitive height)
        {
            Window.Draw((g, pen, brush) => g.FillEllipse(brush, (float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number));
        }

        public static void SetPixel(Primitive x, Primitive y, Primitive color)
        {
            using (Brush pixel = new SolidBrush(ToColor(color)))
                Window.Draw((g, pen, brush) => g.FillRectangle(pixel, (int)x.Number, (int)y.Number, 1, 1));
        }

        public static void ShowMessage(Primitive text, Primitive title)
        {
            MessageBox.Show(Window, text.Text, title.Text);
        }

        // "#RRGGBB" or a colour's name; the empty value is black.
        private static Color ToColor(Primitive color)
        {
            return color.Text == "" ? Color.Black : ColorTranslator.FromHtml(color.Text);
        }
    }
}
