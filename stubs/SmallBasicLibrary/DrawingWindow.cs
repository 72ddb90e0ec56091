// Stand-in for Small Basic's library (Microsoft.SmallBasic.Library), written from this program's calls:
// the graphics window itself, which keeps what was drawn, its shapes, buttons and mouse.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library.Internal
{
    internal sealed class DrawingWindow : Form
    {
        private readonly Bitmap picture = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        private readonly Dictionary<string, RectangleShape> shapes = new Dictionary<string, RectangleShape>();
        private int shapeCount;

        internal Color PenColor = Color.Black;
        /// <summary>
        /// The brush starts black here, whereas Small Basic's graphics window starts with a slate
        /// blue brush, so fills and shapes made before any brush colour is set come out black in
        /// this stub.
        /// </summary>
        internal Color BrushColor = Color.Black;
        internal float PenWidth = 2;
        internal int MouseX;
        internal int MouseY;
        internal bool LeftButtonDown;
        internal string LastClickedButton = "";
        internal event SmallBasicCallback SmallBasicMouseDown;
        internal event SmallBasicCallback SmallBasicMouseMove;
        internal event SmallBasicCallback ButtonClicked;

        internal DrawingWindow()
        {
            StartPosition = FormStartPosition.Manual;
            DoubleBuffered = true;
            using (Graphics g = Graphics.FromImage(picture))
                g.Clear(Color.White);
        }

        internal void Draw(Action<Graphics, Pen, Brush> draw)
        {
            using (Graphics g = Graphics.FromImage(picture))
            using (Pen pen = new Pen(PenColor, PenWidth))
            using (Brush brush = new SolidBrush(BrushColor))
                draw(g, pen, brush);
            Invalidate();
        }

        internal string AddButton(string caption, int left, int top)
        {
            Button button = new Button { Text = caption, Left = left, Top = top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            button.Name = "Button" + (Controls.Count + 1);
            button.Click += (sender, e) =>
            {
                LastClickedButton = button.Name;
                ButtonClicked?.Invoke();
            };
            Controls.Add(button);
            return button.Name;
        }

        internal string AddRectangle(float width, float height)
        {
            string name = "Rectangle" + ++shapeCount;
            shapes[name] = new RectangleShape { Width = width, Height = height, PenColor = PenColor, PenWidth = PenWidth, BrushColor = BrushColor };
            Invalidate();
            return name;
        }

        // A name that is no shape is left alone.
        internal void ChangeShape(string name, Action<RectangleShape> change)
        {
            if (shapes.TryGetValue(name, out RectangleShape shape))
            {
                change(shape);
                Invalidate();
            }
        }

        internal void RemoveShape(string name)
        {
            shapes.Remove(name);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImageUnscaled(picture, 0, 0);
            foreach (RectangleShape shape in shapes.Values)
            {
                if (!shape.Visible)
                    continue;
                using (Brush brush = new SolidBrush(shape.BrushColor))
                    e.Graphics.FillRectangle(brush, shape.Left, shape.Top, shape.Width, shape.Height);
                using (Pen pen = new Pen(shape.PenColor, shape.PenWidth))
                    e.Graphics.DrawRectangle(pen, shape.Left, shape.Top, shape.Width, shape.Height);
            }
            base.OnPaint(e);
        }

        // Shapes are painted, not controls, so the window keeps the mouse over them too.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                LeftButtonDown = true;
            MouseX = e.X;
            MouseY = e.Y;
            base.OnMouseDown(e);
            SmallBasicMouseDown?.Invoke();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            MouseX = e.X;
            MouseY = e.Y;
            base.OnMouseMove(e);
            SmallBasicMouseMove?.Invoke();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                LeftButtonDown = false;
            base.OnMouseUp(e);
        }
    }

    internal sealed class RectangleShape
    {
        internal float Left;
        internal float Top;
        internal float Width;
        internal float Height;
        internal Color PenColor;
        internal float PenWidth;
        internal Color BrushColor;
        internal bool Visible = true;
    }
}
