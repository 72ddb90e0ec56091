/*
 * Each test starts a fresh program and drives it with window mouse calls at client coordinates,
 * except the last, which moves the real pointer. It then captures the 900 by 600 drawing area and
 * counts exact colours in pixel spans. Region includes both ends, so (300, 280) to (300, 320)
 * holds 41 pixels, and a colour's count across a line gives that line's thickness.
 */
using System.Drawing;
using System.Linq;
using Xunit;
using static PuzzleDrawingPad.Tests.RunningProgram;

namespace PuzzleDrawingPad.Tests
{
    public class DrawingTests
    {
        private const string Black = "#000000";
        private const string White = "#FFFFFF";
        private const string Red = "#FF0000";

        private static int Count(string colour, string[] region) => region.Count(c => c == colour);

        [Fact]
        public void PickingAColourFillsTheSwatchAndTurnsTheEraserBackIntoThePencil()
        {
            using (RunningProgram program = new RunningProgram())
            {
                // The swatch at (830, 30) shows the pick. After the click at (120, 14) and a red
                // pick, the drag still draws, red and two pixels thick at x = 300.
                program.Click(890, 70);
                Assert.Equal("#FFFF00", program.Pixel(830, 30));
                program.Click(120, 14);
                program.Click(870, 70);
                program.Drag(200, 300, 400, 300);
                using (Bitmap shot = program.Screen())
                {
                    Assert.Equal(Red, Hex(shot.GetPixel(830, 30)));
                    Assert.Equal(2, Count(Red, Region(shot, 300, 280, 300, 320)));
                }
            }
        }

        [Fact]
        public void PickingAToolSelectsItWithWidthTwo()
        {
            using (RunningProgram program = new RunningProgram())
            {
                // The width picked at (290, 42) gives way to the tool pick after it. The press
                // leaves 20 black pixels across x 370 to 430, ten times two, and the later pencil
                // drag is two pixels thick.
                program.Click(290, 42);
                program.Click(44, 14);
                program.Press(400, 300);
                program.Move(400, 300);
                program.Release(400, 300);
                program.Click(14, 14);
                program.Drag(200, 450, 300, 450);
                using (Bitmap shot = program.Screen())
                {
                    Assert.Equal(20, Count(Black, Region(shot, 370, 300, 430, 300)));
                    Assert.Equal(2, Count(Black, Region(shot, 250, 430, 250, 470)));
                }
            }
        }

        [Fact]
        public void PickingAWidthSetsThePencilsWidth()
        {
            using (RunningProgram program = new RunningProgram())
            {
                // The click at (220, 42) makes the pencil line four pixels thick at x = 300.
                program.Click(220, 42);
                program.Drag(200, 300, 400, 300);
                using (Bitmap shot = program.Screen())
                    Assert.Equal(4, Count(Black, Region(shot, 300, 280, 300, 320)));
            }
        }

        [Fact]
        public void PencilDrawsOnlyWhileBothEndsAreInsideThePad()
        {
            using (RunningProgram program = new RunningProgram())
            {
                string[] toolBarAndPalette;
                using (Bitmap shot = program.Screen())
                    toolBarAndPalette = Region(shot, 0, 0, 899, 59).Concat(Region(shot, 860, 60, 899, 599)).ToArray();
                program.Drag(200, 300, 400, 300);
                // Pressed in the tool bar (y below 60), this drag draws nothing between y 60 and
                // 200, though nine of its ten steps land there.
                program.Drag(500, 30, 500, 200);
                program.Drag(600, 200, 600, 10);
                // The drag moves in steps of 19 along x. The step from 795 to 814 marks (800,
                // 310), while the step from 852 to 871 crosses the palette at x 860 and leaves it
                // unchanged.
                program.Drag(700, 310, 890, 310);
                using (Bitmap shot = program.Screen())
                {
                    Assert.Equal(2, Count(Black, Region(shot, 300, 280, 300, 320)));
                    Assert.Equal(0, Count(Black, Region(shot, 495, 60, 505, 200)));
                    Assert.Equal(Black, Hex(shot.GetPixel(600, 100)));
                    Assert.Equal(Black, Hex(shot.GetPixel(800, 310)));
                    Assert.Equal(toolBarAndPalette, Region(shot, 0, 0, 899, 59).Concat(Region(shot, 860, 60, 899, 599)));
                }
            }
        }

        [Fact]
        public void BrushStampsCirclesOfTenTimesTheWidthCentredOnTheMouse()
        {
            using (RunningProgram program = new RunningProgram())
            {
                // A press and one move at (400, 300), at the width picked at (160, 42), stamp a
                // disc 30 pixels wide both ways. (412, 312), about 17 pixels from the centre,
                // stays white.
                program.Click(44, 14);
                program.Click(160, 42);
                program.Press(400, 300);
                program.Move(400, 300);
                program.Move(500, 70);
                program.Release(500, 70);
                using (Bitmap shot = program.Screen())
                {
                    Assert.Equal(30, Count(Black, Region(shot, 370, 300, 430, 300)));
                    Assert.Equal(30, Count(Black, Region(shot, 400, 270, 400, 330)));
                    Assert.Equal(White, Hex(shot.GetPixel(412, 312)));
                    Assert.Equal(0, Count(Black, Region(shot, 470, 60, 530, 100)));
                }
            }
        }

        [Fact]
        public void SprayScattersThePickedColourBelowAndRightOfTheMouseInsideThePad()
        {
            using (RunningProgram program = new RunningProgram())
            {
                program.Click(74, 14);
                program.Click(870, 70);
                // Every non-white pixel of the 400 by 60 band, 24000 pixels, must be red and
                // inside the 20 by 20 square from (401, 301), so dots fall 1 to 20 pixels right of
                // and below the mouse.
                program.Press(400, 300);
                for (int i = 0; i < 5; i++)
                    program.Move(400, 300);
                for (int i = 0; i < 5; i++)
                    program.Move(845, 300);
                program.Release(845, 300);
                using (Bitmap shot = program.Screen())
                {
                    int inSquare = Count(Red, Region(shot, 401, 301, 420, 320));
                    Assert.InRange(inSquare, 100, 400);
                    Assert.Equal(inSquare, 400 * 60 - Count(White, Region(shot, 380, 280, 779, 339)));
                    // At x = 845, offsets up to 20 would reach 865, yet all red in the wider box
                    // lies within x 846 to 856.
                    int nearPalette = Count(Red, Region(shot, 846, 301, 856, 320));
                    Assert.InRange(nearPalette, 50, 220);
                    Assert.Equal(nearPalette, Count(Red, Region(shot, 820, 280, 899, 340)));
                }
            }
        }

        [Fact]
        public void EraserFollowsTheRealPointerOverThePictureAndWhitensThePadWhileDragged()
        {
            using (RunningProgram program = new RunningProgram())
            {
                program.Drag(200, 300, 600, 300);
                program.Click(120, 14);
                // The real pointer moves with no button down. WaitFor polls every 100 ms for up to
                // ten seconds until (300, 275) turns black and the line under the pointer reads
                // white.
                program.Pointer("", 300, 300);
                WaitFor(() => program.Pixel(300, 275) == Black && program.Pixel(300, 300) == White);
                program.Pointer("", 300, 500);
                WaitFor(() => program.Pixel(300, 475) == Black);
                // Moving away without a button brings the line back, so hovering only covered it.
                Assert.Equal(Black, program.Pixel(300, 300));

                // A real drag from x 400 to 420 whitens the line there, while at x = 380, outside
                // the drag, the line stays two pixels thick.
                program.Pointer("mousedown 1", 400, 300);
                program.Pointer("", 420, 300);
                program.Pointer("mouseup 1", 420, 300);
                program.Pointer("", 420, 500);
                WaitFor(() => program.Pixel(420, 475) == Black);
                using (Bitmap shot = program.Screen())
                {
                    Assert.Equal(2, Count(Black, Region(shot, 380, 290, 380, 310)));
                    Assert.Equal(0, Count(Black, Region(shot, 400, 290, 440, 310)));
                }
            }
        }
    }
}
