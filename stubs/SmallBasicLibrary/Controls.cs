// Stand-in for Small Basic's library (Microsoft.SmallBasic.Library), written from this program's calls.
namespace Microsoft.SmallBasic.Library
{
    public static class Controls
    {
        public static Primitive LastClickedButton => GraphicsWindow.Window.LastClickedButton;

        public static event SmallBasicCallback ButtonClicked
        {
            add { GraphicsWindow.Window.ButtonClicked += value; }
            remove { GraphicsWindow.Window.ButtonClicked -= value; }
        }

        // A button as big as its caption; returns its name.
        public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
        {
            return GraphicsWindow.Window.AddButton(caption.Text, (int)left.Number, (int)top.Number);
        }
    }
}
