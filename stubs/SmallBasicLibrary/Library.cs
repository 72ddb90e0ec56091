// Stand-in for Small Basic's library (Microsoft.SmallBasic.Library), written from this program's calls:
// the small objects the program calls besides the window.
using System;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public delegate void SmallBasicCallback();

    public static class Mouse
    {
        public static Primitive IsLeftButtonDown => Primitive.FromBoolean(GraphicsWindow.Window.LeftButtonDown);
    }

    public static class Math
    {
        private static readonly Random random = new Random();

        // A whole number from 1 to maxNumber.
        public static Primitive GetRandomNumber(Primitive maxNumber)
        {
            return random.Next(1, (int)maxNumber.Number + 1);
        }
    }

    public static class Desktop
    {
        public static Primitive Width => Screen.PrimaryScreen.Bounds.Width;

        public static Primitive Height => Screen.PrimaryScreen.Bounds.Height;
    }

    public static class Program
    {
        // Ends the program: its window and its process.
        public static void End()
        {
            Environment.Exit(0);
        }
    }

    public static class TextWindow
    {
        // This program shows no text window, so there is nothing to wait for.
        public static void PauseIfVisible()
        {
        }
    }
}
