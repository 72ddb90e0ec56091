// Stand-in for Small Basic's library (Microsoft.SmallBasic.Library), written from this program's calls.
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram()
        {
            Application.EnableVisualStyles();
        }

        // Shows the window the program drew and keeps the program running while it is open.
        public static void EndProgram()
        {
            Application.Run(GraphicsWindow.Window);
        }
    }
}
