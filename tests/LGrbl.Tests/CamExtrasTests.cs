using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using netDxf;
using SOLBENEX;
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
    }
}
