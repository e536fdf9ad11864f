using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLBENEX;
using Xunit;

namespace LGrbl.Tests
{
    public class CamTests
    {
        // A DXF of the given version whose entities are written as "code value" pairs separated by spaces.
        static string Dxf(string version, string entities)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dxf");
            File.WriteAllText(path, ("0 SECTION 2 HEADER 9 $ACADVER 1 " + version + " 0 ENDSEC 0 SECTION 2 ENTITIES "
                + entities + " 0 ENDSEC 0 EOF").Replace(' ', '\n'));
            return path;
        }

        const string Rect = "0 LINE 10 10 20 10 11 50 21 10 0 LINE 10 50 20 10 11 50 21 30 "
            + "0 LINE 10 50 20 30 11 10 21 30 0 LINE 10 10 20 30 11 10 21 10";

        // Form1 shown, CAM tab on its first page with power 50, feed 600, one pass, no dwell.
        static void WithForm(Action<Form1> body)
        {
            Ui.Run(() =>
            {
                var f = new Form1();
                f.Show();
                Application.DoEvents();
                Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 0;
                Ui.Get<CheckBox>(f, "checkBox2").Checked = false;
                Ui.Get<RadioButton>(f, "radioButtonCAM_Near").Checked = true;
                Ui.Get<TextBox>(f, "textBoxCAM_L").Text = "50";
                Ui.Get<TextBox>(f, "textBoxCAM_F").Text = "600";
                Ui.Get<TextBox>(f, "textBoxCAM_Ps").Text = "1";
                Ui.Get<TextBox>(f, "textBoxCAM_Dw").Text = "0";
                body(f);
                f.Close();
            });
        }

        // Presses 変換 on the drawing in the given offset mode and returns the program's body.
        static string Convert(Form1 f, string path, string mode, bool chamfer = false, string offset = "0.5")
        {
            f.sDXFfileName = path;
            Ui.Get<CheckBox>(f, "checkBoxOffset").Checked = mode != "none";
            Ui.Get<RadioButton>(f, mode == "open" ? "radioButtonOpen" : "radioButtonClose").Checked = true;
            Ui.Get<CheckBox>(f, "checkBoxE").Checked = chamfer;
            f.F1tOfset.Text = offset;
            Ui.Call(f, "button1_Click", null, EventArgs.Empty);
            string nc = f.textBox1.Text;
            Assert.StartsWith("G90F100\r\nG92X0Y0\r\n(PASS-1)\r\nM5\r\n", nc);
            Assert.EndsWith("\r\nM05\r\nG00X0Y0\r\nM30\r\n", nc);
            return nc;
        }

        [Fact]
        public void ConvertsDrawingsToLaserGCode()
        {
            WithForm(f =>
            {
                string rect = Dxf("AC1015", Rect);
                Assert.Contains("G00X10.0Y10.0\r\nG01S50M3\r\nG01X50.0F600\r\nG01Y30.0F600\r\nG01X10.0F600\r\nG01Y10.0F600\r\n",
                    Convert(f, rect, "none"));
                // Outside by 0.5 with the convex corners chamfered 0.207 from the sharp corner; the start corner stays sharp.
                Assert.Contains("G00X9.5Y9.5\r\nG01S50M3\r\nG01X50.207F600\r\nG01X50.5Y9.793\r\nG01Y30.207\r\nG01X50.207Y30.5\r\n"
                    + "G01X9.793\r\nG01X9.5Y30.207\r\nG01Y9.5\r\n", Convert(f, rect, "close", true, "-0.5"));
                Assert.Contains("M5\r\nG01S50M3\r\nG00X10.0Y10.5F600\r\nG01X49.5\r\nG01Y29.5\r\nG01X10.5\r\nG01Y10.0\r\n",
                    Convert(f, rect, "open"));

                // A circle, an arc (taken from its end nearer the circle), a quadratic spline sampled at half its
                // knot range, and an ellipse turned 90° in 4 chords; X or Y words that repeat the position are left out.
                f.F1tSPL.Text = "0.5";
                f.F1tELL.Text = "4";
                string nc = Convert(f, Dxf("AC1015", "0 ARC 10 40 20 5 40 5 50 270 51 90 0 CIRCLE 10 20 20 10 40 5 "
                    + "0 SPLINE 71 2 40 0 40 0 40 0 40 1 40 1 40 1 10 60 20 0 10 70 20 20 10 80 20 0 "
                    + "0 ELLIPSE 10 100 20 0 11 0 21 10 40 0.5"), "none");
                Assert.Contains("G00X15.0Y10.0\r\nG01S50M3\r\nG03X25.0Y10.0I5.0F600\r\nG03X15.0Y10.0I-5.0F600\r\n", nc);
                Assert.Contains("G00X40.0\r\nG01S50M3\r\nG02X40.0Y0.0J-5.0F600\r\n", nc);
                Assert.Contains("G00X60.0\r\nG01S50M3\r\nG01X70.0Y10.0F600\r\nG01X80.0Y0.0F600\r\n", nc);
                Assert.Contains("G00X95.0\r\nG01S50M3\r\nG01X100.0Y-10.0F600\r\nG01X105.0Y0.0F600\r\nG01X100.0Y10.0F600\r\nG01X95.0Y0.0F600\r\n", nc);
            });
        }

        [Fact]
        public void OpenOffsetCutsACircleOnce()
        {
            WithForm(f => Assert.Equal("G90F100\r\nG92X0Y0\r\n(PASS-1)\r\nM5\r\nG01S50M3\r\nG00X9.5Y30.0F600\r\n"
                + "G03X10.5Y30.0I0.5\r\nG03X9.5Y30.0I-0.5\r\n\r\nM05\r\nG00X0Y0\r\nM30\r\n",
                Convert(f, Dxf("AC1015", "0 CIRCLE 10 10 20 30 40 1"), "open")));
        }

        [Fact]
        public void RefusesToConvertWithABadOffset()
        {
            WithForm(f =>
            {
                f.sDXFfileName = Dxf("AC1015", Rect);
                string before = f.textBox1.Text, shown = null;
                f.F1tOfset.Text = "0.5/2";
                Assert.Equal(Color.OrangeRed, f.F1tOfset.BackColor);
                // The refusal's MessageBox is read and closed from a timer that ticks inside its modal loop.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        shown = Ui.Get<string>(box, "msgbox_text");
                        box.Close();
                    }
                };
                timer.Start();
                Ui.Call(f, "button1_Click", null, EventArgs.Empty);
                timer.Stop();
                Assert.Equal("入力設定が不完全です。", shown);
                Assert.Equal(before, f.textBox1.Text);
            });
        }

        [Fact]
        public void ConvertsAnR12Drawing()
        {
            WithForm(f => Assert.Contains("G00X10.0Y10.0\r\nG01S50M3\r\nG01X50.0F600\r\n", Convert(f, Dxf("AC1009", Rect), "none")));
        }

        [Fact]
        public void DrawsADrawingWithoutConverting()
        {
            WithForm(f =>
            {
                var gl = Ui.Get<Control>(f, "glControl1");
                f.sDXFfileName = "";
                f.Graphic_OpenTK_DXF();
                var empty = (Bitmap)Ui.Call(gl, "GrabScreenshot");
                f.sDXFfileName = Dxf("AC1009", Rect);
                f.dotLen = 2;
                f.Graphic_OpenTK_DXF();
                var drawn = (Bitmap)Ui.Call(gl, "GrabScreenshot");
                int changed = 0;
                for (int x = 0; x < drawn.Width; x++)
                    for (int y = 0; y < drawn.Height; y++)
                        if (drawn.GetPixel(x, y) != empty.GetPixel(x, y)) changed++;
                Assert.True(changed > 50, changed + " pixels changed");
            });
        }
    }
}
