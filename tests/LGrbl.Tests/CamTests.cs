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
                Assert.Contains("M5\r\nG00X10.0Y10.5F600\r\nG01S50M3\r\nG01X49.5\r\nG01Y29.5\r\nG01X10.5\r\nG01Y10.0\r\n",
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
                // Half of that ellipse, from (100,10) round by (95,0) to (100,-10), cut from (95,0) each way.
                Assert.Contains("G00X95.0\r\nG01S50M3\r\nG01X96.464Y-7.071F600\r\nG01X100.0Y-10.0F600\r\nM5\r\nG00X95.0Y0.0\r\n"
                    + "G01S50M3\r\nG01X96.464Y7.071F600\r\nG01X100.0Y10.0F600\r\n\r\n",
                    Convert(f, Dxf("AC1015", "0 ELLIPSE 10 100 20 0 11 0 21 10 40 0.5 41 0 42 3.14159265358979"), "none"));
            });
        }

        [Fact]
        public void OpenOffsetCutsACircleOnce()
        {
            WithForm(f => Assert.Equal("G90F100\r\nG92X0Y0\r\n(PASS-1)\r\nM5\r\nG00X9.5Y30.0F600\r\nG01S50M3\r\n"
                + "G03X10.5Y30.0I0.5\r\nG03X9.5Y30.0I-0.5\r\n\r\nM05\r\nG00X0Y0\r\nM30\r\n",
                Convert(f, Dxf("AC1015", "0 CIRCLE 10 10 20 30 40 1"), "open")));
        }

        [Fact]
        public void RefusesToConvertWithABadOffset()
        {
            WithForm(f =>
            {
                f.sDXFfileName = Dxf("AC1015", Rect);
                string before = f.textBox1.Text;
                f.F1tOfset.Text = "0.5/2";
                Assert.Equal(Color.OrangeRed, f.F1tOfset.BackColor);
                Assert.Equal("入力設定が不完全です。", Ui.Dismissing(() => Ui.Call(f, "button1_Click", null, EventArgs.Empty)));
                Assert.Equal(before, f.textBox1.Text);
            });
        }

        [Fact]
        public void OriginModeShiftsAndCutsEachCircleOnce()
        {
            WithForm(f =>
            {
                Ui.Get<TextBox>(f, "tOriginName").Text = "ORG";
                Ui.Get<CheckBox>(f, "checkBox2").Checked = true;
                // The origin circle at (5,5) moves the circles before and after it by (-5,-5).
                string nc = Convert(f, Dxf("AC1015", "0 CIRCLE 8 0 10 10 20 10 40 1 0 CIRCLE 8 ORG 10 5 20 5 40 1 "
                    + "0 CIRCLE 8 0 10 20 20 20 40 1"), "none");
                Assert.Contains("G00X4.0Y5.0\r\nG01S50M3\r\nG03X6.0Y5.0I1.0F600\r\nG03X4.0Y5.0I-1.0F600\r\n", nc);
                Assert.Contains("G00X14.0Y15.0\r\nG01S50M3\r\nG03X16.0Y15.0I1.0F600\r\nG03X14.0Y15.0I-1.0F600\r\n", nc);
                Assert.Equal(4, nc.Split(new[] { "G03" }, StringSplitOptions.None).Length - 1);
                // Without an origin circle the drawing stays where it is, and its circle is cut once.
                Assert.Equal("原点レイヤ名： ORG の円がありませんでした。",
                    Ui.Dismissing(() => nc = Convert(f, Dxf("AC1015", "0 CIRCLE 8 0 10 10 20 10 40 1"), "none")));
                Assert.Equal("M5\r\nG00X9.0Y10.0\r\nG01S50M3\r\nG03X11.0Y10.0I1.0F600\r\nG03X9.0Y10.0I-1.0F600\r\n\r\n",
                    nc.Substring("G90F100\r\nG92X0Y0\r\n(PASS-1)\r\n".Length, nc.Length - "G90F100\r\nG92X0Y0\r\n(PASS-1)\r\nM05\r\nG00X0Y0\r\nM30\r\n".Length));
            });
        }

        [Fact]
        public void ConvertsPolylineEdgesAndArcs()
        {
            WithForm(f =>
            {
                // A clockwise half circle from (20,0) under its chord to (10,0), cut from its end nearer the origin.
                const string arc = "0 LWPOLYLINE 90 2 70 0 10 20 20 0 42 -1 10 10 20 0";
                Assert.Contains("G00X10.0\r\nG01S50M3\r\nG03X20.0Y0.0I5.0F600\r\n", Convert(f, Dxf("AC1015", arc), "none"));
                // An open polyline whose last vertex repeats its first keeps its last edge.
                Assert.Contains("G01X10.0F600\r\nG01Y10.0F600\r\nG01X0.0Y0.0F600\r\n",
                    Convert(f, Dxf("AC1015", "0 LWPOLYLINE 90 4 70 0 10 0 20 0 10 10 20 0 10 10 20 10 10 0 20 0"), "none"));
                // A half circle from (0,0) to (1,1), whose radius √2/2 rounds to a float below half the chord.
                Assert.Contains("G03X1.0Y1.0I0.5J0.5F600\r\n", Convert(f, Dxf("AC1015", "0 LWPOLYLINE 90 2 70 0 10 0 20 0 42 1 10 1 20 1"), "none"));
                // Closed by a line drawn from (20,0) to (10,0), the half disc is offset inside, to a radius of 4.5.
                Assert.Contains("G00X19.472Y-0.5\r\nG01S50M3\r\nG01X10.528F600\r\nG03X19.472Y-0.5I4.472J0.5\r\n",
                    Convert(f, Dxf("AC1015", "0 LINE 10 20 20 0 11 10 21 0 " + arc), "close"));
                // Closed by a vertical line, the offset line meets the arc at both of its own ends.
                Assert.Contains("G00X19.5Y17.551\r\nG01S50M3\r\nG01Y22.449F600\r\nG03X19.5Y17.551I0.5J-2.449\r\n",
                    Convert(f, Dxf("AC1015", "0 ARC 10 20 20 20 40 3 50 90 51 270 0 LINE 10 20 20 17 11 20 21 23"), "close"));
            });
        }

        [Fact]
        public void ClosedOffsetRecutsEachLoopsFirstArcAsAnArc()
        {
            WithForm(f =>
            {
                // A rectangle and two D shapes, each an arc closed by a polyline line: the loops after the first are
                // entered at the end of their first element, the arc, and end by cutting that arc again.
                string nc = Convert(f, Dxf("AC1015", Rect + " 0 ARC 10 20 20 20 40 3 50 0 51 180 0 ARC 10 30 20 20 40 3 50 0 51 180 "
                    + "0 LWPOLYLINE 90 2 70 0 10 17 20 20 10 23 20 20 0 LWPOLYLINE 90 2 70 0 10 27 20 20 10 33 20 20"), "close");
                Assert.Contains("M5\r\nG00X17.551Y20.5\r\nG01S50M3\r\n\r\nG01X22.449\r\nG03X17.551Y20.5I-2.449J-0.5\r\n", nc);
                Assert.Contains("M5\r\nG00X27.551\r\nG01S50M3\r\n\r\nG01X32.449\r\nG03X27.551Y20.5I-2.449J-0.5\r\n", nc);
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
