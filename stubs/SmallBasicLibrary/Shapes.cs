// Stand-in for Small Basic's library (Microsoft.SmallBasic.Library), written from this program's calls.
namespace Microsoft.SmallBasic.Library
{
    public static class Shapes
    {
        // A rectangle in the current pen and brush; returns its name.
        public static Primitive AddRectangle(Primitive width, Primitive height)
        {
            return GraphicsWindow.Window.AddRectangle((float)width.Number, (float)height.Number);
        }

        public static void Move(Primitive shapeName, Primitive x, Primitive y)
        {
            GraphicsWindow.Window.ChangeShape(shapeName.Text, shape =>
            {
                shape.Left = (float)x.Number;
                shape.Top = (float)y.Number;
            });
        }

        public static void HideShape(Primitive shapeName)
        {
            GraphicsWindow.Window.ChangeShape(shapeName.Text, shape => shape.Visible = false);
        }

        public static void ShowShape(Primitive shapeName)
        {
            GraphicsWindow.Window.ChangeShape(shapeName.Text, shape => shape.Visible = true);
        }

        public static void Remove(Primitive shapeName)
        {
            GraphicsWindow.Window.RemoveShape(shapeName.Text);
        }
    }
}
