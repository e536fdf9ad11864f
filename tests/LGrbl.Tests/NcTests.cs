/*
 * Tests that drive Form1 on an STA thread through Ui.Run, reaching its private handlers and fields
 * by reflection, and check the labels and the PtPnow, MinV and MaxV points it leaves behind. Each
 * test calls Open, which shows the form, installs a Posts context and types the program. It then
 * waits for backgroundWorker1, places the caret and clicks. The test then asserts, and Done closes
 * the form. Settings.Default and the static Form1.errorMessageNum are shared by all tests, so Done
 * puts the two settings back after every run.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SOLBENEX;
using SOLBENEX.Properties;
using Xunit;

namespace LGrbl.Tests
{
    public class NcTests
    {
        // Shows Form1, types the program, clicks at the start of the given line (-1: the end) and
        // waits for the check and the redraw.
        static Form1 Open(string text, int line, bool osp = false, bool firstZ = true)
        {
            // Written before the form exists; Done restores them to false and true.
            Settings.Default.D_OSP = osp;
            Settings.Default.D_F5checkBoxFirstZ = firstZ;
            var f = new Form1();
            f.Show();
            Application.DoEvents();
            // Wait casts the current context to Posts, so it must not run before this line or it
            // fails on a null context.
            SynchronizationContext.SetSynchronizationContext(new Posts());
            f.textBox1.Text = text;
            Wait(f);
            int i = line < 0 ? f.textBox1.Text.Length : 0;
            while (line-- > 0)
                i = f.textBox1.Text.IndexOf('\n', i) + 1;
            f.textBox1.SelectionStart = i;
            // The handler is private, so it is reached by reflection with a null sender.
            Ui.Call(f, "TextBox1_Click", null, EventArgs.Empty);
            Wait(f);
            return f;
        }

        // Mono posts a BackgroundWorker's end to the thread of the first form ever made, and each
        // test runs on a thread of its own: the posts are run here instead.
        class Posts : SynchronizationContext
        {
            public readonly ConcurrentQueue<Action> Q = new ConcurrentQueue<Action>();
            public override void Post(SendOrPostCallback d, object state) => Q.Enqueue(() => d(state));
        }

        static void Wait(Form1 f)
        {
            // The loop runs at least once even if the worker has not started yet, and gives up
            // after 2000 rounds of 5 ms, about 10 s.
            for (int i = 0; i < 2000 && (i == 0 || f.backgroundWorker1.IsBusy); i++)
            {
                Application.DoEvents();
                // Runs the worker's posted completion on this thread, since it would otherwise
                // wait for the first form's thread.
                while (((Posts)SynchronizationContext.Current).Q.TryDequeue(out Action a))
                    a();
                Thread.Sleep(5);
            }
            Assert.False(f.backgroundWorker1.IsBusy, "the check did not end");
            // One more pump so the redraw that follows the check is handled.
            Application.DoEvents();
        }

        // Closing saves the settings: leave the defaults.
        static void Done(Form1 f)
        {
            Settings.Default.D_OSP = false;
            Settings.Default.D_F5checkBoxFirstZ = true;
            f.Close();
        }

        // "x,y,z x,y,z x,y,z": PtPnow, MinV, MaxV.
        static void Plotted(Form1 f, string expected)
        {
            // Parsed with the invariant culture so "10.5" reads the same under any locale; the
            // values are compared with a 0.001 tolerance.
            float[] e = expected.Split(' ', ',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            float[] a = new[] { f.PtPnow, f.MinV, f.MaxV }.SelectMany(v => new[] { v.x, v.y, v.z }).ToArray();
            for (int i = 0; i < 9; i++)
                Assert.True(Math.Abs(e[i] - a[i]) < 0.001, expected + " != " + string.Join(",", a));
        }

        [Fact]
        public void ChecksAndDrawsUpToTheCaretLine()
        {
            Ui.Run(() =>
            {
                var f = Open("G90F100\r\nG92X0Y0\r\n(PASS-1)\r\nM5\r\nG00X0Y0\r\nG01S1000M3\r\nG01X10.F100\r\n" +
                    "G03X20.Y10.I0J10.\r\nG04P0.5\r\nG02X30.Y20.R10.\r\nG00X-5.Y-5.Z5.\r\nM30", 9);
                // An empty label3 means no fault was reported.
                Assert.Equal("", Ui.Get<Label>(f, "label3").Text);
                Plotted(f, "30,20,-1 0,0,-1 30,20,-1");
                Assert.Equal("PASS 1", Ui.Get<Label>(f, "F2labelZ").Text);
                Assert.Equal("S 1000", Ui.Get<Label>(f, "labelSPower").Text);
                Done(f);
            });
        }

        [Fact]
        public void MiddleButtonAnimatesOneBlockPerTickAndPlayRunsToTheEnd()
        {
            Ui.Run(() =>
            {
                var f = Open("G00X0Y0\r\nG01X10.\r\nY5.\r\nX0", 0);
                var middle = new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 0);
                Ui.Call(f, "GlControl1_MouseDown", null, middle);
                Wait(f);
                Ui.Call(f, "GlControl1_MouseUp", null, middle);
                // Each tick moves PtPnow one block, to 10,0, then 10,5, then 0,5, while MaxV grows
                // to 10,5 and stays there.
                foreach (string p in new[] { "10,0,0 0,0,0 10,0,0", "10,5,0 0,0,0 10,5,0", "0,5,0 0,0,0 10,5,0" })
                {
                    Ui.Call(f, "F1timer_Tick", null, EventArgs.Empty);
                    Wait(f);
                    Plotted(f, p);
                }
                // Play starts from the first line.
                f.textBox1.SelectionStart = 0;
                Ui.Call(f, "F1PlayButton_Click", null, EventArgs.Empty);
                Assert.True(Ui.Get<Label>(f, "F1StopLabel").Visible);
                // Allows up to 400 Waits, each of which can itself wait up to about 10 s, for the
                // timer to stop.
                for (int i = 0; i < 400 && Ui.Get<System.Windows.Forms.Timer>(f, "F1timer").Enabled; i++)
                    Wait(f);
                Assert.False(Ui.Get<Label>(f, "F1StopLabel").Visible);
                // Play leaves the caret at the start of the last line.
                Assert.Equal(f.textBox1.Text.LastIndexOf('\n') + 1, f.textBox1.SelectionStart);
                Plotted(f, "0,5,0 0,0,0 10,5,0");
                Done(f);
            });
        }

        // The message shown is the one ErrorMessage gives for the fault's code (0: none).
        [Theory]
        [InlineData("G01X10.(abc", false, 1)]
        [InlineData("G01X10.\r\nM98P100", false, 9970)]
        [InlineData("X=10.", false, 3)]
        [InlineData("X=10.Y=5.", true, 0)]
        [InlineData("N=1", true, 2)]
        [InlineData("CALL OSUB", true, 9970)]
        [InlineData("FOO", false, 4)]
        [InlineData("Ｘ10.", false, 7001)]
        [InlineData("G01X10.,5.", false, 7006)]
        [InlineData("G01X10.,R5.", false, 9975)]
        [InlineData("X1..", false, 8001)]
        [InlineData("G41D1.", false, 8006)]
        [InlineData("G02X10.I5.R5.", false, 9000)]
        [InlineData("G01X", false, 9996)]
        [InlineData("G92", false, 6129)]
        [InlineData("G65P10", false, 9971)]
        [InlineData("G51.X0", false, 9974)]
        [InlineData("IF[#1EQ1]GOTO5", false, 9976)]
        [InlineData("#1=SIN[30.]", false, 9999)]
        public void AFaultShowsItsMessage(string program, bool osp, int code)
        {
            Ui.Run(() =>
            {
                // -1 puts the caret at the end, so the whole program is checked.
                var f = Open(program, -1, osp);
                string shown = Ui.Get<Label>(f, "label3").Text;
                // The static code is set only to have ErrorMessage produce the expected text,
                // which is then compared with what the check showed.
                Form1.errorMessageNum = code;
                Ui.Call(f, "ErrorMessage");
                Assert.Equal(Ui.Get<Label>(f, "label3").Text, shown);
                Done(f);
            });
        }

        // G91 and G18 arcs, R < 0, drilling with G99/G98 returns, the OSP result, the start at
        // X0 Y0 Z0, and nothing drawn.
        [Theory]
        [InlineData("G00X0Y0Z0\r\nG91G01X10.\r\nG18G03X10.Z10.I0K10.", false, true, "20,0,10 0,0,0 20,0,20")]
        [InlineData("G00X0Y0Z0\r\nG03X10.Y10.R-10.", false, true, "10,10,0 0,-10,0 20,10,0")]
        [InlineData("G00X0Y0Z10.\r\nG99G81X10.Y0Z-5.R2.F100\r\nX20.\r\nG98X30.\r\nG80", false, true, "30,0,10 0,0,-5 30,0,10")]
        [InlineData("G00X=0Y=0Z=0\r\nG01X=10.Y=5.", true, true, "10,5,0 0,0,0 10,5,0")]
        [InlineData("G00X10.Y10.", false, false, "10,10,0 0,0,0 10,10,0")]
        [InlineData("G00X10.Y10.", false, true, "10,10,0 0,0,0 0,0,0")]
        public void DrawsTheModes(string program, bool osp, bool firstZ, string expected)
        {
            Ui.Run(() =>
            {
                var f = Open(program, -1, osp, firstZ);
                Plotted(f, expected);
                Done(f);
            });
        }
    }
}
