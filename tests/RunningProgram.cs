using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PuzzleDrawingPad.Tests
{
    // Puzzle Drawing-Pad started through its own Main, on a thread of its own as mono's main thread would run it,
    // with its window's own mouse events and what the window shows on the screen.
    internal sealed class RunningProgram : IDisposable
    {
        internal const string Title = "Puzzle Drawing-Pad";
        internal readonly Thread Main;
        internal readonly Form Window;

        internal RunningProgram()
        {
            // The real pointer waits off the window, so that it moves nothing there unasked.
            Process.Start("xdotool", "mousemove 0 0").WaitForExit();
            // true makes a wrong type name throw here rather than give null.
            Type program = Type.GetType("_SmallBasicProgram, Puzzle_Drawing-Pad", true);
            // Its variables start empty, as in a process of its own.
            foreach (FieldInfo variable in program.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                variable.SetValue(null, null);
            MethodInfo main = program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // A background thread, so a Main still running never keeps the test process alive.
            Main = new Thread(() => main.Invoke(null, null)) { IsBackground = true };
            Main.Start();
            // Only one program may run at a time, which the assembly attribute keeps by running
            // tests one after another.
            Window = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == Title && form.Visible));
        }

        /// <summary>
        /// Polls up to 100 times, 100 ms apart, about 10 s in all. A result equal to default, null
        /// or false, means not yet.
        /// </summary>
        internal static T WaitFor<T>(Func<T> find)
        {
            for (int i = 0; i < 100; i++)
            {
                T found = find();
                if (!Equals(found, default(T)))
                    return found;
                Thread.Sleep(100);
            }
            throw new TimeoutException();
        }

        internal void Press(int x, int y) => Send("OnMouseDown", x, y);

        internal void Move(int x, int y) => Send("OnMouseMove", x, y);

        internal void Release(int x, int y) => Send("OnMouseUp", x, y);

        internal void Click(int x, int y)
        {
            Press(x, y);
            Release(x, y);
        }

        // A left-drag in ten moves.
        internal void Drag(int x1, int y1, int x2, int y2)
        {
            Press(x1, y1);
            // Steps use integer division: Drag(700, 310, 890, 310) moves to 719, 738, … 871, 890.
            for (int i = 1; i <= 10; i++)
                Move(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10);
            Release(x2, y2);
        }

        private void Send(string handler, int x, int y)
        {
            // Control's protected virtual handler is called on the window's thread, so the
            // window's own override runs. The button is always left, with one click.
            MethodInfo raise = typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            Window.Invoke((Action)(() => raise.Invoke(Window, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) })));
        }

        // The real pointer, as a user moves it, at a point of the drawing area.
        internal void Pointer(string action, int x, int y)
        {
            Point origin = Origin();
            Process.Start("xdotool", $"mousemove {origin.X + x} {origin.Y + y} {action}").WaitForExit();
        }

        /// <summary>
        /// The client area's origin in screen coordinates, read on the window's thread.
        /// </summary>
        internal Point Origin() => (Point)Window.Invoke((Func<Point>)(() => Window.PointToScreen(Point.Empty)));

        // The drawing area as the screen shows it.
        internal Bitmap Screen()
        {
            // Refresh first so the screen holds the latest paint. The copy shows the drawing only
            // while nothing covers the window.
            Window.Invoke((Action)Window.Refresh);
            Bitmap shot = new Bitmap(900, 600);
            using (Graphics g = Graphics.FromImage(shot))
                g.CopyFromScreen(Origin(), Point.Empty, shot.Size);
            return shot;
        }

        internal string Pixel(int x, int y)
        {
            using (Bitmap shot = Screen())
                return Hex(shot.GetPixel(x, y));
        }

        internal static string Hex(Color c) => $"#{c.R:X2}{c.G:X2}{c.B:X2}";

        // The colours of the pixels from (x1, y1) to (x2, y2), both included.
        internal static string[] Region(Bitmap shot, int x1, int y1, int x2, int y2)
        {
            // Pixels run column by column, x outer, so equal arrays mean equal colours at the same
            // places.
            return Enumerable.Range(x1, x2 - x1 + 1).SelectMany(x => Enumerable.Range(y1, y2 - y1 + 1).Select(y => Hex(shot.GetPixel(x, y)))).ToArray();
        }

        public void Dispose()
        {
            Window.Invoke((Action)Window.Close);
            // Close ends Application.Run, so Main returns; Join waits up to 10 s without failing.
            Main.Join(10000);
            // Mono sends the closed window's removal to the display when its connection is next used.
            Application.DoEvents();
        }
    }
}
