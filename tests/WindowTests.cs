/*
 * Checks the window as it opens: a 900 by 600 fixed-border client area centred on the primary
 * screen, sampled layout colours, and the Exit and About buttons. It also checks that closing the
 * window ends Main's thread. About's message box is read in-process, while Exit is tried on a
 * separate mono process driven by xdotool.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static PuzzleDrawingPad.Tests.RunningProgram;

namespace PuzzleDrawingPad.Tests
{
    public class WindowTests
    {
        [Fact]
        public void StartOpensTheLaidOutWindowCentredAndRunsUntilItCloses()
        {
            // There is no using here, because Dispose is called by hand below. That lets Main's
            // thread be checked alive before and ended after, within Dispose's ten-second join.
            RunningProgram program = new RunningProgram();
            Form window = program.Window;
            Assert.Equal(900, window.ClientSize.Width);
            Assert.Equal(600, window.ClientSize.Height);
            Assert.Equal(FormBorderStyle.FixedSingle, window.FormBorderStyle);
            // On a screen 1920 pixels wide, this is (1920 - 900) / 2 = 510.
            Assert.Equal((Screen.PrimaryScreen.Bounds.Width - 900) / 2, window.Left);
            Assert.Equal((Screen.PrimaryScreen.Bounds.Height - 600) / 2, window.Top);

            var layout = new[]
            {
                (345, 0, "#DCDCDC"), (350, 0, "#FFFFFF"), (2, 14, "#000000"), (92, 14, "#000000"), (290, 43, "#000000"), (830, 30, "#000000"),
                (870, 10, "#CD5C5C"), (870, 590, "#000000"), (890, 10, "#FFA07A"), (890, 590, "#708090"), (870, 20, "#000000"), (400, 300, "#FFFFFF"),
            };
            using (Bitmap shot = program.Screen())
            {
                foreach (var (x, y, colour) in layout)
                    Assert.Equal(colour, Hex(shot.GetPixel(x, y)));
            }
            Button exit = window.Controls.OfType<Button>().Single(b => b.Text == "  Exit  ");
            Button about = window.Controls.OfType<Button>().Single(b => b.Text == "About");
            Assert.Equal(new[] { 749, 1, 749, 31 }, new[] { exit.Left, exit.Top, about.Left, about.Top });
            foreach (Button button in new[] { exit, about })
                Assert.InRange(button.Width, TextRenderer.MeasureText(button.Text, button.Font).Width, new Button().Width - 1);

            Assert.True(program.Main.IsAlive);
            program.Dispose();
            Assert.False(program.Main.IsAlive);
        }

        [Fact]
        public void AboutShowsTheAboutText()
        {
            using (RunningProgram program = new RunningProgram())
            {
                Button about = program.Window.Controls.OfType<Button>().Single(b => b.Text == "About");
                // BeginInvoke is used, not Invoke, because the click opens a modal message box and
                // does not return until the box closes. The test thread must stay free to find and
                // close it, and EndInvoke then waits for the click to finish.
                IAsyncResult click = program.Window.BeginInvoke((MethodInvoker)about.PerformClick);
                Form box = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "About Puzzle Drawing-Pad"));
                // Mono's message box keeps the text it shows in msgbox_text.
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Assert.StartsWith("Puzzle Drawing-Pad     Version-1.0     Made by Sam Rivera", text);
                Assert.EndsWith("mail us -- help@freeware-studio.example", text);
                box.Invoke((MethodInvoker)box.Close);
                program.Window.EndInvoke(click);
            }
        }

        [Fact]
        public void ExitEndsTheProgramsProcess()
        {
            // The program runs as a process of its own, since the test expects Exit to end the
            // whole process, which in-process would be the test runner's.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Puzzle_Drawing-Pad.exe");
            using (Process program = Process.Start("mono", $"\"{exe}\""))
            using (Process click = Process.Start("xdotool", $"search --sync --onlyvisible --name \"^{Title}$\" mousemove --window %1 760 10 click 1"))
            {
                // xdotool waits for a visible window titled exactly Title, then clicks at (760,
                // 10) relative to it, with 30 seconds allowed for all of that.
                Assert.True(click.WaitForExit(30000));
                Assert.True(program.WaitForExit(10000), "Exit ends the process");
            }
        }
    }
}
