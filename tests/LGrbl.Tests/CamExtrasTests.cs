using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using netDxf;
using SOLBENEX;
using SOLBENEX.Properties;
using Xunit;

namespace LGrbl.Tests
{
    public class CamExtrasTests
    {
        static Form1 Open()
        {
            var f = new Form1();
            f.Show();
            Application.DoEvents();
            return f;
        }

        static void Set(Form1 f, string control, string text) => Ui.Get<Control>(f, control).Text = text;

        // OpenGL feedback mode hands back the segments a drawing method sends, instead of drawing them.
        [DllImport("libGL.so.1")] static extern void glFeedbackBuffer(int size, int type, IntPtr buffer);
        [DllImport("libGL.so.1")] static extern int glRenderMode(int mode);
        [DllImport("libGL.so.1")] static extern void glMatrixMode(int mode);
        [DllImport("libGL.so.1")] static extern void glLoadIdentity();
        [DllImport("libGL.so.1")] static extern void glOrtho(double l, double r, double b, double t, double n, double f);
        [DllImport("libGL.so.1")] static extern void glViewport(int x, int y, int w, int h);

        // The segments that draw sends to glControl1, each as x1, y1, z1, x2, y2, z2 in drawing units
        // (GL units × 100), with the window mapping ±5 GL units one to one.
        static List<double[]> Drawn(Form1 f, Action draw)
        {
            Ui.Call(Ui.Get<object>(f, "glControl1"), "MakeCurrent");
            glViewport(0, 0, 1000, 1000);
            glMatrixMode(0x1701);
            glLoadIdentity();
            glOrtho(-5, 5, -5, 5, -5, 5);
            glMatrixMode(0x1700);
            glLoadIdentity();
            var buffer = new float[1 << 20];
            var pin = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            glFeedbackBuffer(buffer.Length, 0x0601, pin.AddrOfPinnedObject());
            glRenderMode(0x1C01);
            draw();
            int n = glRenderMode(0x1C00);
            pin.Free();
            var segments = new List<double[]>();
            for (int i = 0; i < n; i += 7)
            {
                Assert.Contains(buffer[i], new float[] { 0x0702, 0x0707 });
                segments.Add(Enumerable.Range(0, 6).Select(k => k % 3 == 2 ? 500 - 1000.0 * buffer[i + 1 + k] : buffer[i + 1 + k] - 500.0).ToArray());
            }
            return segments;
        }

        // The drawing's segments in every way the program draws a DXF, as x1, y1, x2, y2 in the file's
        // coordinates: opened from the menu with an origin circle at (-100, 200) on layer ORIGIN, in red
        // where the file has it and in white moved so that the circle is on the origin, and as the pink
        // overlay in the G17 (GL X, Y = X, Y), G18 (GL X, Z = Y, X) and G19 (GL Y, Z = X, Y) planes.
        static Dictionary<string, List<double[]>> Views(string entities)
        {
            var dxf = Path.GetTempFileName() + ".dxf";
            File.WriteAllText(dxf, ("0 SECTION 2 HEADER 9 $ACADVER 1 AC1015 0 ENDSEC 0 SECTION 2 ENTITIES "
                + "0 CIRCLE 8 ORIGIN 10 -100 20 200 40 1 " + entities + " 0 ENDSEC 0 EOF").Replace(' ', '\n'));
            var views = new Dictionary<string, List<double[]>>();
            Ui.Run(() =>
            {
                var f = Open();
                bool origin = Settings.Default.D_F2OriginCheck;
                Settings.Default.D_F2OriginCheck = true;
                Settings.Default.D_tOriginName = "ORIGIN";
                Settings.Default.D_DxfX = Settings.Default.D_DxfY = Settings.Default.D_DxfZ = 0;
                Settings.Default.D_F1tELL = "36";
                f.sDXFfileName = dxf;
                f.dotLen = 2;
                var opened = Drawn(f, () => f.DxfFileOpen(dxf));
                Settings.Default.D_F2OriginCheck = origin;
                views["red"] = opened.Select(s => new[] { s[0], s[1], s[3], s[4] }).ToList();
                views["white"] = opened.Select(s => new[] { s[0] - 100, s[1] + 200, s[3] - 100, s[4] + 200 }).ToList();
                views["G17"] = Drawn(f, () => f.DxfOpenPinkG17(dxf)).Select(s => new[] { s[0], s[1], s[3], s[4] }).ToList();
                views["G18"] = Drawn(f, () => f.DxfOpenPinkG18(dxf)).Select(s => new[] { s[2], s[0], s[5], s[3] }).ToList();
                views["G19"] = Drawn(f, () => f.DxfOpenPinkG19(dxf)).Select(s => new[] { s[1], s[2], s[4], s[5] }).ToList();
                f.Dispose();
            });
            return views;
        }

        // The segments with both ends inside the box.
        static List<double[]> Within(List<double[]> segments, double x1, double y1, double x2, double y2) =>
            segments.Where(s => s.Select((v, k) => k % 2 == 0 ? v >= x1 && v <= x2 : v >= y1 && v <= y2).All(b => b)).ToList();

        static bool Joins(double[] s, double x1, double y1, double x2, double y2)
        {
            bool Near(double x, double y, double u, double v) => Math.Abs(x - u) < 0.01 && Math.Abs(y - v) < 0.01;
            return Near(s[0], s[1], x1, y1) && Near(s[2], s[3], x2, y2) || Near(s[0], s[1], x2, y2) && Near(s[2], s[3], x1, y1);
        }

        [Fact]
        public void ClosedOffsetPreviewExportsToDxf()
        {
            Ui.Run(() =>
            {
                // A 10 x 10 square, counterclockwise, as four LINEs.
                var dxf = Path.GetTempFileName() + ".dxf";
                var c = new[] { "0", "0", "10", "0", "10", "10", "0", "10" };
                var s = "0\nSECTION\n2\nHEADER\n9\n$ACADVER\n1\nAC1015\n0\nENDSEC\n0\nSECTION\n2\nENTITIES\n";
                for (int i = 0; i < 4; i++)
                    s += $"0\nLINE\n8\n0\n10\n{c[2 * i]}\n20\n{c[2 * i + 1]}\n11\n{c[(2 * i + 2) % 8]}\n21\n{c[(2 * i + 3) % 8]}\n";
                File.WriteAllText(dxf, s + "0\nENDSEC\n0\nEOF\n");
                var f = Open();
                Ui.Get<CheckBox>(f, "checkBoxOffset").Checked = true;
                Ui.Get<RadioButton>(f, "radioButtonClose").Checked = true;
                Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 0;
                Set(f, "F1tOfset", "1");
                Set(f, "textBoxCAM_L", "50");
                f.sDXFfileName = dxf;
                f.dotLen = 2;
                Ui.Call(f, "button1_Click", null, EventArgs.Empty);

                // Offset 1 to the left of travel: the square shrinks to 1..9.
                Assert.Equal(4, f.LdxfOffset.Count);
                Assert.All(f.LdxfOffset, d => Assert.Subset(new HashSet<float> { 1, 9 }, new HashSet<float> { d.sx, d.sy, d.ex, d.ey }));
                Assert.True(Ui.Get<Button>(f, "button3").Visible);

                var outFile = Path.GetTempFileName() + ".dxf";
                Form1.ExportToDXF(f.LdxfOffset, outFile);
                var back = DxfDocument.Load(outFile).Entities.Lines
                    .Select(l => new[] { l.StartPoint.X, l.StartPoint.Y, l.EndPoint.X, l.EndPoint.Y });
                Assert.Equal(f.LdxfOffset.Select(d => new double[] { d.sx, d.sy, d.ex, d.ey }), back);
                f.Dispose();
            });
        }

        [Fact]
        public void EraseEmptiesThePreview()
        {
            Ui.Run(() =>
            {
                var f = Open();
                f.sDXFfileName = "a.dxf";
                f.LdxfOffset.Add(new Form1.DXFdata(0, 0, 0, 1, 1, 0, 0, 0, 0, 0));
                var erase = Ui.Get<Button>(f, "buttonErase");
                erase.Visible = true;
                Ui.Call(f, "buttonErase_Click", null, EventArgs.Empty);
                Assert.Empty(f.LdxfOffset);
                Assert.Equal("", f.sDXFfileName);
                Assert.False(erase.Visible);
                f.Dispose();
            });
        }

        [Fact]
        public void TextOutlineConvertsToGcodeTracingIt()
        {
            Ui.Run(() =>
            {
                var f = Open();
                Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 2;
                var fonts = Ui.Get<ComboBox>(f, "F1comboBox1");
                Assert.NotEmpty(fonts.Items);
                fonts.SelectedIndex = 0;
                Set(f, "F1textAL", "LO");
                Set(f, "F1tTextW", "10");
                Set(f, "F1tOfsetA", "0");
                Set(f, "textBoxCAM_LA", "50");
                Ui.Call(f, "buttonOL_Click", null, EventArgs.Empty);
                var polys = Ui.Get<DxfDocument>(f, "dxfAText").Entities.Polylines2D.ToList();
                Assert.True(polys.Count >= 2);
                Assert.All(polys, p => Assert.True(p.IsClosed));

                Ui.Call(f, "buttonOLs_Click", null, EventArgs.Empty);
                Assert.Equal("LGrbl - LO", f.Text);
                // With offset 0 the cuts run through the outline's vertices and nowhere else.
                var cuts = new List<double[]>();
                double x = 0, y = 0;
                foreach (var line in f.textBox1.Lines)
                {
                    var mx = Regex.Match(line, @"X(-?[\d.]+)");
                    var my = Regex.Match(line, @"Y(-?[\d.]+)");
                    if (mx.Success) x = double.Parse(mx.Groups[1].Value, CultureInfo.InvariantCulture);
                    if (my.Success) y = double.Parse(my.Groups[1].Value, CultureInfo.InvariantCulture);
                    if (line.StartsWith("G01X") || line.StartsWith("G01Y")) cuts.Add(new[] { x, y });
                }
                var vertices = polys.SelectMany(p => p.Vertexes).Select(v => new[] { v.Position.X, v.Position.Y }).ToList();
                bool Near(double[] a, double[] b) => Math.Abs(a[0] - b[0]) < 0.002 && Math.Abs(a[1] - b[1]) < 0.002;
                Assert.All(vertices, v => Assert.Contains(cuts, g => Near(g, v)));
                Assert.All(cuts, g => Assert.Contains(vertices, v => Near(g, v)));
                f.Dispose();
            });
        }

        [Fact]
        public void TextTabExtendsCornersByItsOwnBox()
        {
            Ui.Run(() =>
            {
                var f = Open();
                Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 2;
                Ui.Get<ComboBox>(f, "F1comboBox1").SelectedItem = "DejaVu Sans";
                Set(f, "F1textAL", "L");
                Set(f, "F1tTextW", "10");
                Set(f, "F1tOfsetA", "0.5");
                Set(f, "textBoxCAM_FA", "600");
                Ui.Get<CheckBox>(f, "checkBoxE").Checked = false;
                Ui.Get<CheckBox>(f, "checkBoxEA").Checked = true;
                Ui.Call(f, "buttonOL_Click", null, EventArgs.Empty);
                Ui.Call(f, "buttonOLs_Click", null, EventArgs.Empty);
                // The top right corner of the L's stem is chamfered.
                Assert.Contains("G01X1.191F600\r\nG01X1.484Y8.207\r\n", f.textBox1.Text);
                f.Dispose();
            });
        }

        [Fact]
        public void OpenPolylinesAreDrawnEdgeForEdgeInEveryView()
        {
            // A rectangle whose last vertex repeats the first, without the closed flag, and a half
            // circle (bulge 1) on a diagonal chord, whose radius rounded to float is under half the chord.
            var views = Views("0 LWPOLYLINE 8 0 90 5 70 0 10 10 20 10 10 40 20 10 10 40 20 30 10 10 20 30 10 10 20 10 "
                + "0 LWPOLYLINE 8 0 90 2 70 0 10 10 20 40 42 1 10 20 20 50");
            foreach (var view in views)
            {
                var rect = Within(view.Value, 5, 5, 45, 35);
                Assert.True(rect.Count == 4, view.Key + ": " + rect.Count + " edges");
                Assert.Contains(rect, s => Joins(s, 10, 30, 10, 10));
                // Counterclockwise from (10, 40) round the centre (15, 45), through (20, 40), to (20, 50).
                var arc = Within(view.Value, 5, 36, 25, 55);
                Assert.True(arc.Count >= 18, view.Key + ": " + arc.Count + " chords");
                Assert.Contains(arc, s => Joins(s, 10, 40, s[2], s[3]) || Joins(s, s[0], s[1], 10, 40));
                Assert.Contains(arc, s => Joins(s, 20, 40, s[2], s[3]) || Joins(s, s[0], s[1], 20, 40));
                Assert.Contains(arc, s => Joins(s, 20, 50, s[2], s[3]) || Joins(s, s[0], s[1], 20, 50));
            }
        }

        [Fact]
        public void EllipticalArcsAreDrawnFromStartToEnd()
        {
            // A quarter of the ellipse round (70, 20) with semi-axes 20 and 10: parameters 0 to π/2.
            var views = Views("0 ELLIPSE 8 0 10 70 20 20 30 0 11 20 21 0 31 0 40 0.5 41 0 42 1.5707963267948966");
            foreach (var view in views)
            {
                var ellipse = Within(view.Value, 45, 5, 95, 35);
                Assert.True(ellipse.Count == 36, view.Key + ": " + ellipse.Count + " chords");
                Assert.All(ellipse, s => Assert.True(s[0] >= 69.99 && s[1] >= 19.99 && s[2] >= 69.99 && s[3] >= 19.99, view.Key + ": " + string.Join(" ", s)));
                Assert.Contains(ellipse, s => Joins(s, 90, 20, s[2], s[3]));
                Assert.Contains(ellipse, s => Joins(s, s[0], s[1], 70, 30));
            }
        }
    }
}
