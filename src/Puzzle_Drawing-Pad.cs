/*
 * Builds a fixed 900 by 600 paint window with a tool strip across the top, a two-column color
 * palette on the right edge and a drawing canvas below the strip, then reacts to mouse and button
 * events. Main draws every icon and swatch once and attaches three handlers, after which only the
 * handlers run. They share all state through static fields. The mouse-down handler records the
 * press point and tests it against the tool row, the width row and the two palette columns. The
 * mouse-move handler then paints on the canvas with the chosen tool code, width and color. The hit
 * boxes in the handlers must stay aligned with the coordinates Main draws at.
 */
using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;

/// <summary>
/// Holds all program state in static fields because the event handlers take no parameters; a value
/// set in one handler, such as the press point or the tool code, is exactly what the next event
/// sees.
/// </summary>
internal sealed class _SmallBasicProgram
{
    /// <summary>
    /// Desktop height and width, read once to center the window.
    /// </summary>
    private static Primitive dh;
    private static Primitive dw;
    /// <summary>
    /// Window height and width in pixels (600 and 900); many layout coordinates below are derived
    /// from or hard-coded against these.
    /// </summary>
    private static Primitive gwh;
    private static Primitive gww;
    /// <summary>
    /// X of the two palette columns: ro1 = 900 - 40 = 860 for the left column and ro2 = 900 - 20 =
    /// 880 for the right one; the pen tool's right canvas limit is measured from ro1 too.
    /// </summary>
    private static Primitive ro1;
    private static Primitive ro2;
    /// <summary>
    /// Loop counters used only while Main draws the decorations, grid lines and icons.
    /// </summary>
    private static Primitive dc;
    private static Primitive i1;
    private static Primitive i2;
    private static Primitive j1;
    private static Primitive j1a;
    /// <summary>
    /// Random offsets for the speckles of the spray icon.
    /// </summary>
    private static Primitive tpxr;
    private static Primitive tpyr;
    private static Primitive j2a;
    /// <summary>
    /// Names of the two buttons returned by Controls.AddButton; the click handler compares
    /// Controls.LastClickedButton against them.
    /// </summary>
    private static Primitive exitbutton;
    private static Primitive aboutbutton;
    /// <summary>
    /// Anchor for pen strokes, paired with prvy: set by every mouse press and advanced by tool 1
    /// only after it draws a segment.
    /// </summary>
    private static Primitive prvx;
    /// <summary>
    /// Current pointer position, refreshed on each mouse move.
    /// </summary>
    private static Primitive x;
    /// <summary>
    /// Active tool code: 1 draws line segments, 2 stamps filled circles, 3 scatters pixels, 4
    /// paints white squares under an outline shape; starts at 1.
    /// </summary>
    private static Primitive toolselected;
    /// <summary>
    /// Width setting from 1 to 5; it is the pen width for tool 1 and a tenth of the stamp or spray
    /// size for tools 2 and 3.
    /// </summary>
    private static Primitive toolwidth;
    private static Primitive prvy;
    /// <summary>
    /// Name of the 50 by 50 rectangle shape used as the eraser outline; created when tool 4 is
    /// chosen and removed when another tool or a color is picked.
    /// </summary>
    private static Primitive eraser;
    /// <summary>
    /// Color string from the last palette pick; it is copied to pen and brush on selection and used
    /// directly by the spray tool.
    /// </summary>
    private static Primitive color;
    private static Primitive y;
    /// <summary>
    /// Diameter of the circle stamped by tool 2; bx and by hold its top-left corner.
    /// </summary>
    private static Primitive bsize;
    private static Primitive bx;
    private static Primitive by;
    /// <summary>
    /// Counter for the 50 pixels sprayed per move event.
    /// </summary>
    private static Primitive spray;
    /// <summary>
    /// Random offsets of one sprayed pixel from the pointer.
    /// </summary>
    private static Primitive rax;
    private static Primitive ray;
    /// <summary>
    /// Top-left corner of the eraser square, 25 pixels up and left of the pointer so the 50-pixel
    /// square is centered on it.
    /// </summary>
    private static Primitive ex;
    private static Primitive ey;
    
    /// <summary>
    /// Builds the interface in a fixed order because later steps rely on pen and brush values left
    /// by earlier ones: the black brush left after the palette fills the tool icons, and the black
    /// pen set for the preview outlines them. It then attaches the handlers and sets the starting
    /// tool and width.
    /// </summary>
    private static void Main()
    {
        SmallBasicApplication.BeginProgram();
        GraphicsWindow.Title = (Primitive)"Puzzle Drawing-Pad";
        // Resizing is turned off because every hit box and canvas limit below is an absolute pixel
        // coordinate.
        GraphicsWindow.CanResize = (Primitive)"False";
        dh = Desktop.Height;
        dw = Desktop.Width;
        gwh = (Primitive)600d;
        gww = (Primitive)900d;
        ro1 = gww - (Primitive)40d;
        ro2 = gww - (Primitive)20d;
        // Centers the window on the desktop: for a 1080-high desktop, Top = (1080 - 600) / 2 =
        // 240.
        GraphicsWindow.Top = (dh - gwh) / (Primitive)2d;
        GraphicsWindow.Left = (dw - gww) / (Primitive)2d;
        GraphicsWindow.Height = gwh;
        GraphicsWindow.Width = gww;
        GraphicsWindow.BrushColor = (Primitive)"#DCDCDC";
        // Gray strip across the top 60 pixels, stopping at x = 860 where the palette begins; the
        // canvas checks in the handlers treat y below 60 as part of this strip.
        GraphicsWindow.FillRectangle((Primitive)0d, (Primitive)0d, ro1, (Primitive)60d);
        GraphicsWindow.PenColor = (Primitive)"#FFFFFF";
        // Draws 86 white circles of diameter 120 whose centers sit on the top edge at x = dc * 10
        // - 60, from -50 to 800, so only their lower halves show inside the 60-pixel strip as
        // overlapping arcs.
        dc = (Primitive)1d;
        while (Primitive.ConvertToBoolean((dc <= (Primitive)86d)))
        {
            GraphicsWindow.DrawEllipse(dc * (Primitive)10d - (Primitive)120d, (Primitive)(-60d), (Primitive)120d, (Primitive)120d);
            dc = dc + (Primitive)1d;
        }
        GraphicsWindow.PenColor = (Primitive)"#000000";
        GraphicsWindow.BrushColor = (Primitive)"#000000";
        // Black square spanning x 799 to 859 on the strip: the current-color preview, which the
        // handlers repaint at x 800 with each chosen color.
        GraphicsWindow.FillRectangle((Primitive)799d, (Primitive)0d, (Primitive)60d, (Primitive)60d);
        // Right palette column at x = 880: 30 swatches of 20 by 20 stacked from y 0 to 600; the y
        // band of each must match the band tested for it in onmousedown.
        GraphicsWindow.BrushColor = (Primitive)"#FFA07A";
        GraphicsWindow.FillRectangle(ro2, (Primitive)0d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FF5400";
        GraphicsWindow.FillRectangle(ro2, (Primitive)20d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FFA500";
        GraphicsWindow.FillRectangle(ro2, (Primitive)40d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FFFF00";
        GraphicsWindow.FillRectangle(ro2, (Primitive)60d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FFD700";
        GraphicsWindow.FillRectangle(ro2, (Primitive)80d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FFDAB9";
        GraphicsWindow.FillRectangle(ro2, (Primitive)100d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#00FF7F";
        GraphicsWindow.FillRectangle(ro2, (Primitive)120d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#2E8B57";
        GraphicsWindow.FillRectangle(ro2, (Primitive)140d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#008000";
        GraphicsWindow.FillRectangle(ro2, (Primitive)160d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#006400";
        GraphicsWindow.FillRectangle(ro2, (Primitive)180d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#9ACD32";
        GraphicsWindow.FillRectangle(ro2, (Primitive)200d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#808000";
        GraphicsWindow.FillRectangle(ro2, (Primitive)220d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#66CDAA";
        GraphicsWindow.FillRectangle(ro2, (Primitive)240d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#20B2AA";
        GraphicsWindow.FillRectangle(ro2, (Primitive)260d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#008080";
        GraphicsWindow.FillRectangle(ro2, (Primitive)280d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#00FFFF";
        GraphicsWindow.FillRectangle(ro2, (Primitive)300d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#7FFFD4";
        GraphicsWindow.FillRectangle(ro2, (Primitive)320d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#40E0D0";
        GraphicsWindow.FillRectangle(ro2, (Primitive)340d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#4682B4";
        GraphicsWindow.FillRectangle(ro2, (Primitive)360d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#ADD8E6";
        GraphicsWindow.FillRectangle(ro2, (Primitive)380d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#87CEEB";
        GraphicsWindow.FillRectangle(ro2, (Primitive)400d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FFFAFA";
        GraphicsWindow.FillRectangle(ro2, (Primitive)420d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#F0FFF0";
        GraphicsWindow.FillRectangle(ro2, (Primitive)440d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#F5F5F5";
        GraphicsWindow.FillRectangle(ro2, (Primitive)460d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FAEBD7";
        GraphicsWindow.FillRectangle(ro2, (Primitive)480d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FFF0F5";
        GraphicsWindow.FillRectangle(ro2, (Primitive)500d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#DCDCDC";
        GraphicsWindow.FillRectangle(ro2, (Primitive)520d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#C0C0C0";
        GraphicsWindow.FillRectangle(ro2, (Primitive)540d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#808080";
        GraphicsWindow.FillRectangle(ro2, (Primitive)560d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#708090";
        GraphicsWindow.FillRectangle(ro2, (Primitive)580d, (Primitive)20d, (Primitive)20d);
        // Left palette column at x = 860, laid out the same way; its last swatch leaves the brush
        // black, and the icons drawn next depend on that.
        GraphicsWindow.BrushColor = (Primitive)"#CD5C5C";
        GraphicsWindow.FillRectangle(ro1, (Primitive)0d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FA8072";
        GraphicsWindow.FillRectangle(ro1, (Primitive)20d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#DC143C";
        GraphicsWindow.FillRectangle(ro1, (Primitive)40d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FF0000";
        GraphicsWindow.FillRectangle(ro1, (Primitive)60d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#8B0000";
        GraphicsWindow.FillRectangle(ro1, (Primitive)80d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FFC0CB";
        GraphicsWindow.FillRectangle(ro1, (Primitive)100d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FF69B4";
        GraphicsWindow.FillRectangle(ro1, (Primitive)120d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FF1493";
        GraphicsWindow.FillRectangle(ro1, (Primitive)140d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#EE82EE";
        GraphicsWindow.FillRectangle(ro1, (Primitive)160d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FF00FF";
        GraphicsWindow.FillRectangle(ro1, (Primitive)180d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#9370DB";
        GraphicsWindow.FillRectangle(ro1, (Primitive)200d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#800080";
        GraphicsWindow.FillRectangle(ro1, (Primitive)220d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#4B0082";
        GraphicsWindow.FillRectangle(ro1, (Primitive)240d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#6A5ACD";
        GraphicsWindow.FillRectangle(ro1, (Primitive)260d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#ADFF2F";
        GraphicsWindow.FillRectangle(ro1, (Primitive)280d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#00FF00";
        GraphicsWindow.FillRectangle(ro1, (Primitive)300d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#32CD32";
        GraphicsWindow.FillRectangle(ro1, (Primitive)320d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#90EE90";
        GraphicsWindow.FillRectangle(ro1, (Primitive)340d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#00BFFF";
        GraphicsWindow.FillRectangle(ro1, (Primitive)360d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#4169E1";
        GraphicsWindow.FillRectangle(ro1, (Primitive)380d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#0000FF";
        GraphicsWindow.FillRectangle(ro1, (Primitive)400d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#00008B";
        GraphicsWindow.FillRectangle(ro1, (Primitive)420d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#FFF8DC";
        GraphicsWindow.FillRectangle(ro1, (Primitive)440d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#D2B48C";
        GraphicsWindow.FillRectangle(ro1, (Primitive)460d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#DAA520";
        GraphicsWindow.FillRectangle(ro1, (Primitive)480d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#D2691E";
        GraphicsWindow.FillRectangle(ro1, (Primitive)500d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#8B4513";
        GraphicsWindow.FillRectangle(ro1, (Primitive)520d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#A52A2A";
        GraphicsWindow.FillRectangle(ro1, (Primitive)540d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#800000";
        GraphicsWindow.FillRectangle(ro1, (Primitive)560d, (Primitive)20d, (Primitive)20d);
        GraphicsWindow.BrushColor = (Primitive)"#000000";
        GraphicsWindow.FillRectangle(ro1, (Primitive)580d, (Primitive)20d, (Primitive)20d);
        // Two vertical lines at x = 880 and 860 separate the columns from each other and from the
        // canvas.
        i1 = (Primitive)1d;
        while (Primitive.ConvertToBoolean((i1 <= (Primitive)2d)))
        {
            GraphicsWindow.DrawLine(gww - i1 * (Primitive)20d, (Primitive)0d, gww - i1 * (Primitive)20d, gwh);
            i1 = i1 + (Primitive)1d;
        }
        // Horizontal lines at y = 20, 40, up to 580 across both columns outline each swatch.
        i2 = (Primitive)1d;
        while (Primitive.ConvertToBoolean((i2 <= (Primitive)29d)))
        {
            GraphicsWindow.DrawLine(gww - (Primitive)40d, i2 * (Primitive)20d, gww, i2 * (Primitive)20d);
            i2 = i2 + (Primitive)1d;
        }
        // Three 25-pixel circle icons at x = 2, 32 and 62 (j1 * 30 + 2); onmousedown tests the
        // matching bands 2 to 27, 32 to 57 and 62 to 87 in the row y 2 to 27.
        j1 = (Primitive)0d;
        while (Primitive.ConvertToBoolean((j1 <= (Primitive)2d)))
        {
            GraphicsWindow.DrawEllipse(j1 * (Primitive)25d * (Primitive)1.2 + (Primitive)2d, (Primitive)2d, (Primitive)25d, (Primitive)25d);
            j1 = j1 + (Primitive)1d;
        }
        // A small filled dot inside the first icon and a larger one inside the second mark tools 1
        // and 2.
        GraphicsWindow.FillEllipse((Primitive)11d, (Primitive)11d, (Primitive)7d, (Primitive)7d);
        GraphicsWindow.FillEllipse((Primitive)39d, (Primitive)9d, (Primitive)12d, (Primitive)12d);
        // Two overlapping rectangles spanning x 92 to 142 form the icon for tool 4, matching its
        // hit band.
        GraphicsWindow.DrawRectangle((Primitive)92d, (Primitive)2d, (Primitive)50d, (Primitive)25d);
        GraphicsWindow.DrawRectangle((Primitive)107d, (Primitive)2d, (Primitive)35d, (Primitive)25d);
        // Scatters 100 black pixels at random offsets inside the third circle as its icon;
        // GetRandomNumber gives whole numbers from 1 up to its argument.
        j1a = (Primitive)1d;
        while (Primitive.ConvertToBoolean((j1a <= (Primitive)100d)))
        {
            tpxr = Math.GetRandomNumber((Primitive)16d);
            tpyr = Math.GetRandomNumber((Primitive)17d);
            GraphicsWindow.SetPixel((Primitive)66d + tpxr, (Primitive)4d + tpyr, (Primitive)"Black");
            j1a = j1a + (Primitive)1d;
        }
        // Five width boxes, 60 by 25 at y 30, placed at x = j2a * 65 + 2 (2, 67, 132, 197, 262).
        // Each holds a sample line of pen width 1, 3, 5, 7 or 9. The pen width is put back to 2
        // after each line so the next box outline stays thin.
        j2a = (Primitive)0d;
        while (Primitive.ConvertToBoolean((j2a <= (Primitive)4d)))
        {
            GraphicsWindow.DrawRectangle(j2a * (Primitive)50d * (Primitive)1.3 + (Primitive)2d, (Primitive)30d, (Primitive)60d, (Primitive)25d);
            GraphicsWindow.PenWidth = j2a * (Primitive)2d + (Primitive)1d;
            GraphicsWindow.DrawLine(j2a * (Primitive)50d * (Primitive)1.3 + (Primitive)5d, (Primitive)43d, j2a * (Primitive)50d * (Primitive)1.3 + (Primitive)57d, (Primitive)43d);
            GraphicsWindow.PenWidth = (Primitive)2d;
            j2a = j2a + (Primitive)1d;
        }
        // Both buttons sit at x 749 inside the strip, left of the preview square.
        exitbutton = Controls.AddButton((Primitive)"  Exit  ", (Primitive)749d, (Primitive)1d);
        aboutbutton = Controls.AddButton((Primitive)"About", (Primitive)749d, (Primitive)31d);
        // Handlers are attached only after all drawing is finished, so none runs while the
        // interface is still being built.
        Controls.ButtonClicked += buttonclicked;
        GraphicsWindow.MouseDown += onmousedown;
        GraphicsWindow.MouseMove += onmousemove;
        // Starting state is tool 1 with width 2; color stays unassigned until a swatch is clicked,
        // while pen and brush are still black from the setup above.
        toolselected = (Primitive)1d;
        toolwidth = (Primitive)2d;
        TextWindow.PauseIfVisible();
        SmallBasicApplication.EndProgram();
    }
    
    /// <summary>
    /// Ends the program when Exit was the clicked button and shows a message box with usage steps
    /// when About was; any other button does nothing.
    /// </summary>
    private static void buttonclicked()
    {
        if (Primitive.ConvertToBoolean(Controls.LastClickedButton == exitbutton))
        {
            Program.End();
        }
        if (Primitive.ConvertToBoolean(Controls.LastClickedButton == aboutbutton))
        {
            GraphicsWindow.ShowMessage((Primitive)"Puzzle Drawing-Pad     Version-1.0     Made by Sam Rivera     1.Left click on tools at top-left corner or on colors pad at right side to select them.     2.Hold down left mouse button and move on white pad to draw.     Wisit - www.freeware-studio.example for more free software.       For any help and feedback mail us -- help@freeware-studio.example", (Primitive)"About Puzzle Drawing-Pad");
        }
    }
    
    /// <summary>
    /// Records the press point in prvx and prvy, then tests it against four regions in turn: the
    /// tool row, the width row, the right palette column and the left palette column. The tests are
    /// separate ifs, but the regions do not overlap, so one region at most acts. The press point is
    /// also the start of the next pen stroke, so a press on the canvas anchors a line there.
    /// </summary>
    private static void onmousedown()
    {
        prvx = GraphicsWindow.MouseX;
        prvy = GraphicsWindow.MouseY;
        // Tool row, y 2 to 27; the x bands match the icons drawn in Main.
        if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)2d), (prvy <= (Primitive)27d))))
        {
            // Tool 1 resets the width to 2 and drops any eraser outline. It reapplies the picked
            // color to pen and brush, because tool 4 leaves them black and white, and repaints the
            // preview square.
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvx >= (Primitive)2d), (prvx <= (Primitive)27d))))
            {
                toolselected = (Primitive)1d;
                toolwidth = (Primitive)2d;
                Shapes.Remove(eraser);
                GraphicsWindow.PenColor = color;
                GraphicsWindow.BrushColor = color;
                GraphicsWindow.FillRectangle((Primitive)800d, (Primitive)0d, (Primitive)60d, (Primitive)60d);
            }
            // Tool 2, set up the same way as tool 1.
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvx >= (Primitive)32d), (prvx <= (Primitive)57d))))
            {
                toolselected = (Primitive)2d;
                toolwidth = (Primitive)2d;
                Shapes.Remove(eraser);
                GraphicsWindow.PenColor = color;
                GraphicsWindow.BrushColor = color;
                GraphicsWindow.FillRectangle((Primitive)800d, (Primitive)0d, (Primitive)60d, (Primitive)60d);
            }
            // Tool 3, set up the same way as tool 1.
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvx >= (Primitive)62d), (prvx <= (Primitive)87d))))
            {
                toolselected = (Primitive)3d;
                toolwidth = (Primitive)2d;
                Shapes.Remove(eraser);
                GraphicsWindow.PenColor = color;
                GraphicsWindow.BrushColor = color;
                GraphicsWindow.FillRectangle((Primitive)800d, (Primitive)0d, (Primitive)60d, (Primitive)60d);
            }
            // Tool 4 keeps the current width, sets a black pen and a white brush, and creates a
            // hidden 50 by 50 outline shape that onmousemove shows and moves. The white brush is
            // what erases. Any earlier outline is removed first, so repeated clicks leave only
            // one.
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvx >= (Primitive)92d), (prvx <= (Primitive)142d))))
            {
                toolselected = (Primitive)4d;
                Shapes.Remove(eraser);
                GraphicsWindow.PenWidth = (Primitive)2d;
                GraphicsWindow.PenColor = (Primitive)"#000000";
                GraphicsWindow.BrushColor = (Primitive)"#FFFFFF";
                eraser = Shapes.AddRectangle((Primitive)50d, (Primitive)50d);
                Shapes.HideShape(eraser);
            }
        }
        // Width row, y 30 to 55: only toolwidth changes and the tool stays as it was. Example: a
        // press at x = 150 falls in 132 to 192 and picks width 3, so the circle stamp becomes 30
        // pixels wide.
        if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)30d), (prvy <= (Primitive)55d))))
        {
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvx >= (Primitive)2d), (prvx <= (Primitive)62d))))
            {
                toolwidth = (Primitive)1d;
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvx >= (Primitive)67d), (prvx <= (Primitive)127d))))
            {
                toolwidth = (Primitive)2d;
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvx >= (Primitive)132d), (prvx <= (Primitive)192d))))
            {
                toolwidth = (Primitive)3d;
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvx >= (Primitive)197d), (prvx <= (Primitive)257d))))
            {
                toolwidth = (Primitive)4d;
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvx >= (Primitive)262d), (prvx <= (Primitive)322d))))
            {
                toolwidth = (Primitive)5d;
            }
        }
        // Right palette column, any x from 880. Each 20-pixel y band maps to the swatch drawn
        // there; for example y = 95 lies in 81 to 100 and picks the fifth swatch, drawn from y 80
        // to 100.
        if (Primitive.ConvertToBoolean((prvx >= ro2)))
        {
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)0d), (prvy <= (Primitive)20d))))
            {
                color = (Primitive)"#FFA07A";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)21d), (prvy <= (Primitive)40d))))
            {
                color = (Primitive)"#FF5400";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)41d), (prvy <= (Primitive)60d))))
            {
                color = (Primitive)"#FFA500";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)61d), (prvy <= (Primitive)80d))))
            {
                color = (Primitive)"#FFFF00";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)81d), (prvy <= (Primitive)100d))))
            {
                color = (Primitive)"#FFD700";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)101d), (prvy <= (Primitive)120d))))
            {
                color = (Primitive)"#FFDAB9";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)121d), (prvy <= (Primitive)140d))))
            {
                color = (Primitive)"#00FF7F";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)141d), (prvy <= (Primitive)160d))))
            {
                color = (Primitive)"#2E8B57";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)161d), (prvy <= (Primitive)180d))))
            {
                color = (Primitive)"#008000";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)181d), (prvy <= (Primitive)200d))))
            {
                color = (Primitive)"#006400";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)201d), (prvy <= (Primitive)220d))))
            {
                color = (Primitive)"#9ACD32";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)221d), (prvy <= (Primitive)240d))))
            {
                color = (Primitive)"#808000";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)241d), (prvy <= (Primitive)260d))))
            {
                color = (Primitive)"#66CDAA";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)261d), (prvy <= (Primitive)280d))))
            {
                color = (Primitive)"#20B2AA";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)281d), (prvy <= (Primitive)300d))))
            {
                color = (Primitive)"#008080";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)301d), (prvy <= (Primitive)320d))))
            {
                color = (Primitive)"#00FFFF";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)321d), (prvy <= (Primitive)340d))))
            {
                color = (Primitive)"#7FFFD4";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)340d), (prvy <= (Primitive)360d))))
            {
                color = (Primitive)"#40E0D0";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)361d), (prvy <= (Primitive)380d))))
            {
                color = (Primitive)"#4682B4";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)381d), (prvy <= (Primitive)400d))))
            {
                color = (Primitive)"#ADD8E6";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)401d), (prvy <= (Primitive)420d))))
            {
                color = (Primitive)"#87CEEB";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)421d), (prvy <= (Primitive)440d))))
            {
                color = (Primitive)"#FFFAFA";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)441d), (prvy <= (Primitive)460d))))
            {
                color = (Primitive)"#F0FFF0";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)461d), (prvy <= (Primitive)480d))))
            {
                color = (Primitive)"#F5F5F5";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)481d), (prvy <= (Primitive)500d))))
            {
                color = (Primitive)"#FAEBD7";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)501d), (prvy <= (Primitive)520d))))
            {
                color = (Primitive)"#FFF0F5";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)521d), (prvy <= (Primitive)540d))))
            {
                color = (Primitive)"#DCDCDC";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)541d), (prvy <= (Primitive)560d))))
            {
                color = (Primitive)"#C0C0C0";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)561d), (prvy <= (Primitive)580d))))
            {
                color = (Primitive)"#808080";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)581d), (prvy <= (Primitive)600d))))
            {
                color = (Primitive)"#708090";
            }
            // After a pick, the outline is removed, pen and brush take the color and the preview
            // is repainted. An active tool 4 falls back to tool 1, since tool 4 paints only white.
            Shapes.Remove(eraser);
            GraphicsWindow.PenColor = color;
            GraphicsWindow.BrushColor = color;
            GraphicsWindow.FillRectangle((Primitive)800d, (Primitive)0d, (Primitive)60d, (Primitive)60d);
            if (Primitive.ConvertToBoolean(toolselected == (Primitive)4d))
            {
                toolselected = (Primitive)1d;
            }
        }
        // Left palette column, x 860 to 879, with the same band layout as the right column.
        if (Primitive.ConvertToBoolean(Primitive.op_And((prvx >= ro1), (prvx <= (Primitive)879d))))
        {
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)0d), (prvy <= (Primitive)20d))))
            {
                color = (Primitive)"#CD5C5C";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)21d), (prvy <= (Primitive)40d))))
            {
                color = (Primitive)"#FA8072";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)41d), (prvy <= (Primitive)60d))))
            {
                color = (Primitive)"#DC143C";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)61d), (prvy <= (Primitive)80d))))
            {
                color = (Primitive)"#FF0000";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)81d), (prvy <= (Primitive)100d))))
            {
                color = (Primitive)"#8B0000";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)101d), (prvy <= (Primitive)120d))))
            {
                color = (Primitive)"#FFC0CB";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)121d), (prvy <= (Primitive)140d))))
            {
                color = (Primitive)"#FF69B4";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)141d), (prvy <= (Primitive)160d))))
            {
                color = (Primitive)"#FF1493";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)161d), (prvy <= (Primitive)180d))))
            {
                color = (Primitive)"#EE82EE";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)181d), (prvy <= (Primitive)200d))))
            {
                color = (Primitive)"#FF00FF";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)201d), (prvy <= (Primitive)220d))))
            {
                color = (Primitive)"#9370DB";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)221d), (prvy <= (Primitive)240d))))
            {
                color = (Primitive)"#800080";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)241d), (prvy <= (Primitive)260d))))
            {
                color = (Primitive)"#4B0082";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)261d), (prvy <= (Primitive)280d))))
            {
                color = (Primitive)"#6A5ACD";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)281d), (prvy <= (Primitive)300d))))
            {
                color = (Primitive)"#ADFF2F";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)301d), (prvy <= (Primitive)320d))))
            {
                color = (Primitive)"#00FF00";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)321d), (prvy <= (Primitive)340d))))
            {
                color = (Primitive)"#32CD32";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)340d), (prvy <= (Primitive)360d))))
            {
                color = (Primitive)"#90EE90";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)361d), (prvy <= (Primitive)380d))))
            {
                color = (Primitive)"#00BFFF";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)381d), (prvy <= (Primitive)400d))))
            {
                color = (Primitive)"#4169E1";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)401d), (prvy <= (Primitive)420d))))
            {
                color = (Primitive)"#0000FF";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)421d), (prvy <= (Primitive)440d))))
            {
                color = (Primitive)"#00008B";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)441d), (prvy <= (Primitive)460d))))
            {
                color = (Primitive)"#FFF8DC";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)461d), (prvy <= (Primitive)480d))))
            {
                color = (Primitive)"#D2B48C";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)481d), (prvy <= (Primitive)500d))))
            {
                color = (Primitive)"#DAA520";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)501d), (prvy <= (Primitive)520d))))
            {
                color = (Primitive)"#D2691E";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)521d), (prvy <= (Primitive)540d))))
            {
                color = (Primitive)"#8B4513";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)541d), (prvy <= (Primitive)560d))))
            {
                color = (Primitive)"#A52A2A";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)561d), (prvy <= (Primitive)580d))))
            {
                color = (Primitive)"#800000";
            }
            if (Primitive.ConvertToBoolean(Primitive.op_And((prvy >= (Primitive)581d), (prvy <= (Primitive)600d))))
            {
                color = (Primitive)"#000000";
            }
            // Same follow-up as for the right column: remove the outline, apply the color, repaint
            // the preview, and switch tool 4 back to tool 1.
            Shapes.Remove(eraser);
            GraphicsWindow.PenColor = color;
            GraphicsWindow.BrushColor = color;
            GraphicsWindow.FillRectangle((Primitive)800d, (Primitive)0d, (Primitive)60d, (Primitive)60d);
            GraphicsWindow.FillRectangle((Primitive)800d, (Primitive)0d, (Primitive)60d, (Primitive)60d);
            if (Primitive.ConvertToBoolean(toolselected == (Primitive)4d))
            {
                toolselected = (Primitive)1d;
            }
        }
    }
    
    /// <summary>
    /// Runs on every pointer move. While the left button is held it paints with the active tool,
    /// keeping each tool on the canvas below the strip and left of the palette. Tool 4 is handled
    /// outside that button test, so its outline follows the pointer even with the button up.
    /// </summary>
    private static void onmousemove()
    {
        // The pointer position goes into shared fields; tool 1 later copies it into prvx and prvy.
        x = GraphicsWindow.MouseX;
        y = GraphicsWindow.MouseY;
        if (Primitive.ConvertToBoolean(Mouse.IsLeftButtonDown))
        {
            if (Primitive.ConvertToBoolean(toolselected == (Primitive)1d))
            {
                // Pen width is reapplied on every move because Main and the tool 4 setup also
                // change it.
                GraphicsWindow.PenWidth = toolwidth;
                // Draws only when both ends lie inside the canvas, inset by the width: with width
                // 2, both x values must be at most 858 and both y values at least 62. The anchor
                // advances only after a segment is drawn. Leaving and re-entering the canvas while
                // held joins the two points with a straight line. A press on the strip leaves the
                // anchor outside, so nothing draws until the next press on the canvas.
                if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And(Primitive.op_And((x <= ro1 - toolwidth), (y >= (Primitive)60d + toolwidth)), (prvx <= ro1 - toolwidth)), (prvy >= (Primitive)60d + toolwidth))))
                {
                    // Consecutive move events are joined by short segments, forming a continuous
                    // stroke.
                    GraphicsWindow.DrawLine(prvx, prvy, x, y);
                    prvx = x;
                    prvy = y;
                }
            }
            if (Primitive.ConvertToBoolean(toolselected == (Primitive)2d))
            {
                // Stamp diameter is ten times the width and the stamp is centered on the pointer:
                // width 3 gives bsize 30 and a top-left corner 15 pixels up and left of the
                // pointer.
                bsize = toolwidth * (Primitive)10d;
                bx = x - bsize / (Primitive)2d;
                by = y - bsize / (Primitive)2d;
                // The stamp is drawn only if its right edge stays at or left of 859 and its top
                // edge at or below 60.
                if (Primitive.ConvertToBoolean(Primitive.op_And((bx <= (Primitive)859d - bsize), (by >= (Primitive)60d))))
                {
                    // Fills with the brush color set by the last palette pick.
                    GraphicsWindow.FillEllipse(bx, by, bsize, bsize);
                }
            }
            if (Primitive.ConvertToBoolean(toolselected == (Primitive)3d))
            {
                // Each move event scatters 50 pixels in a square whose top-left corner is the
                // pointer, with offsets from 1 to toolwidth * 10; width 2 gives offsets 1 to 20.
                spray = (Primitive)1d;
                while (Primitive.ConvertToBoolean((spray <= (Primitive)50d)))
                {
                    rax = Math.GetRandomNumber(toolwidth * (Primitive)10d);
                    ray = Math.GetRandomNumber(toolwidth * (Primitive)10d);
                    // Pixels that would land at x 857 or beyond, or above y 60, are skipped, so a
                    // pass may set fewer than 50.
                    if (Primitive.ConvertToBoolean(Primitive.op_And((rax + x < (Primitive)857d), (ray + y >= (Primitive)60d))))
                    {
                        // Uses the color field directly, not the pen or brush color.
                        GraphicsWindow.SetPixel(x + rax, y + ray, color);
                    }
                    spray = spray + (Primitive)1d;
                }
            }
        }
        // Tool 4 is tested whatever the button state, so the outline tracks the pointer during
        // hover as well as drag.
        if (Primitive.ConvertToBoolean(toolselected == (Primitive)4d))
        {
            // Centers the 50 by 50 square on the pointer: pointer (300, 200) gives corner (275,
            // 175).
            ex = x - (Primitive)25d;
            ey = y - (Primitive)25d;
            // The outline is shown and moved only while the square's right edge is at most 859 and
            // its top edge at least 60; outside that range it stays where it was last placed.
            if (Primitive.ConvertToBoolean(Primitive.op_And((ex <= (Primitive)809d), (ey >= (Primitive)60d))))
            {
                Shapes.ShowShape(eraser);
                Shapes.Move(eraser, ex, ey);
                if (Primitive.ConvertToBoolean(Mouse.IsLeftButtonDown) && Primitive.ConvertToBoolean(Primitive.op_And((ex <= (Primitive)809d), (ey >= (Primitive)60d))))
                {
                    // Paints the square with the white brush set when tool 4 was chosen, covering
                    // everything under it.
                    GraphicsWindow.FillRectangle(ex, ey, (Primitive)50d, (Primitive)50d);
                }
            }
        }
    }
}
