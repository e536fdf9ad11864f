/*
 * Checks that Form3, the window Form1 keeps in its form3 field, feeds its values back into Form1.
 * It covers three cases: the stock size shown in the magenta limit labels, a G-code program
 * exported to DXF and read back, and an overlay DXF drawn in each of three planes in the GL view.
 * Each test builds its own Form1 on the UI thread and disposes it at the end. Tests that change
 * settings call Reload so the in-memory values are dropped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLBENEX;
using SOLBENEX.Properties;
using Xunit;

namespace LGrbl.Tests
{
    public class Form3Tests
    {
        // Form1 shown and drawn once, so that Form3's changes redraw it; and the Form3 it made.
        static Form3 Shown(Form1 form1)
        {
            form1.Show();
            Application.DoEvents();
            return Ui.Get<Form3>(form1, "form3");
        }

        [Fact]
        public void StockSizeSetOnForm3IsWhatTheMagentaLabelsShow()
        {
            Ui.Run(() =>
            {
                var form1 = new Form1();
                var form3 = Shown(form1);
                Ui.Get<RadioButton>(form3, "F3RB_Box").Checked = true;
                Ui.Get<TabControl>(form3, "F3tabControlStock").SelectedIndex = 1;
                form3.F3_TB_SX.Text = "200";
                // SX 200 is spread evenly about X0, giving X from -100 to 100. CY 10 moves the Y
                // centre, so a Y size of 100 runs from -40 to 60; Z keeps -50 to 50.
                form3.F3_TB_CY.Text = "10";
                // The labels are read after one pass of the message loop that follows the text
                // changes.
                Application.DoEvents();
                Assert.Equal("Max X100.0 Y60.0 Z50.0", Ui.Get<Label>(form1, "F2labelMagentaXYZmax").Text);
                Assert.Equal("Min X-100.0 Y-40.0 Z-50.0", Ui.Get<Label>(form1, "F2labelMagentaXYZmin").Text);
                form1.Dispose();
                Settings.Default.Reload();
            });
        }

        [Fact]
        public void ConverterWritesTheProgramsMovesAsDxfEntities()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dxf");
            var entities = new List<string>();
            Ui.Run(() =>
            {
                var form1 = new Form1();
                var form3 = Ui.Get<Form3>(form1, "form3");
                // The arc after the circle gives no I: it is 0, not the circle's. The comment is
                // never closed.
                form1.textBox1.Text = "G00 X10 Y0\nG01 X20\nG02 I-5\nG03 X30 Y10 J10\n(no end";
                Ui.Get<SaveFileDialog>(form3, "saveFileDialog3").FileName = path;
                // Every 300 ms the first modal form with an AcceptButton is accepted, once, and
                // then the timer stops.
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal && f.AcceptButton != null) { timer.Stop(); f.AcceptButton.PerformClick(); return; }
                };
                timer.Start();
                // The export writes to the FileName preset on saveFileDialog3, which is the path
                // read back below.
                Ui.Call(form3, "DXF_Changed");
                timer.Stop();
                // Read back as the program's DXF readers do: the R12 file goes through DxfTextChange.
                var doc = (netDxf.DxfDocument)Ui.Call(form1, "DxfTextChange", path);
                // Each entity becomes a string with at most three decimals, so tiny float errors
                // still compare equal. Circles, lines and arcs are appended in that order, not in
                // file order.
                entities.AddRange(doc.Entities.Circles.Select(c => $"CIRCLE {c.Layer.Name} {c.Center.X:0.###} {c.Center.Y:0.###} {c.Radius:0.###}"));
                entities.AddRange(doc.Entities.Lines.Select(l => $"LINE {l.Layer.Name} {l.StartPoint.X:0.###} {l.StartPoint.Y:0.###} {l.EndPoint.X:0.###} {l.EndPoint.Y:0.###}"));
                entities.AddRange(doc.Entities.Arcs.Select(a => $"ARC {a.Layer.Name} {a.Center.X:0.###} {a.Center.Y:0.###} {a.Radius:0.###} {a.StartAngle:0.###} {a.EndAngle:0.###}"));
                form1.Dispose();
            });
            // G02 I-5 from (20,0) has no end point, so it becomes a full circle about (15,0) with
            // radius 5. G03 from (20,0) to (30,10) with J10 is centred at (20,10) with radius 10,
            // and runs from 270°, below the centre, to 0°, to its right. Arcs go on layer G01, and
            // the ORIGIN circle and the G00 line from (0,0) show the tool path starting at the
            // origin.
            Assert.Equal(new[] {
                "CIRCLE ORIGIN 0 0 10", "CIRCLE G01 15 0 5", "LINE G00 0 0 10 0", "LINE G01 10 0 20 0",
                "ARC G01 20 10 10 270 0" }, entities);
            File.Delete(path);
        }

        [Fact]
        public void OverlayFileIsDrawnInEachPlane()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dxf");
            // This is a small AC1015 DXF in group-code and value pairs. It holds a LINE from (0,0)
            // to (30,10), a 0–90° ARC of radius 20 about the origin, and a CIRCLE of radius 5
            // about (5,5), all on layer 0 with no Z values.
            File.WriteAllText(path, "0\nSECTION\n2\nHEADER\n9\n$ACADVER\n1\nAC1015\n0\nENDSEC\n0\nSECTION\n2\nENTITIES\n"
                + "0\nLINE\n8\n0\n10\n0\n20\n0\n11\n30\n21\n10\n0\nARC\n8\n0\n10\n0\n20\n0\n40\n20\n50\n0\n51\n90\n"
                + "0\nCIRCLE\n8\n0\n10\n5\n20\n5\n40\n5\n0\nENDSEC\n0\nEOF\n");
            Ui.Run(() =>
            {
                Settings.Default.D_F3FileName = path;
                // Both settings are set before Form1 is created, and the Reload at the end drops
                // them again.
                Settings.Default.D_DxfRotateXYZ = 2;
                var form1 = new Form1();
                var plane3 = Ui.Get<ComboBox>(Shown(form1), "F3DxfComboBoxXYZ");
                // Plane indexes 0, 1 and 2 are chosen in turn, and each redraw is grabbed from the
                // GL control after one DoEvents.
                for (int plane = 0; plane < 3; plane++)
                {
                    plane3.SelectedIndex = plane;
                    Application.DoEvents();
                    var shot = (System.Drawing.Bitmap)Ui.Call(Ui.Get<object>(form1, "glControl1"), "GrabScreenshot");
                    // The pink pixels: the drawing is flat in Y seen from above in G18, in X in G19.
                    int x0 = 9999, x1 = 0, y0 = 9999, y1 = 0;
                    for (int y = 0; y < shot.Height; y++)
                        for (int x = 0; x < shot.Width; x++)
                        {
                            var c = shot.GetPixel(x, y);
                            // A pixel counts as pink when R and B are above 200 and G is between
                            // 100 and 160. The box starts inverted, so an image with no pink
                            // pixels gives a negative span.
                            if (c.R > 200 && c.G > 100 && c.G < 160 && c.B > 200) { x0 = Math.Min(x0, x); x1 = Math.Max(x1, x); y0 = Math.Min(y0, y); y1 = Math.Max(y1, y); }
                        }
                    // Index 0 must span more than 10 pixels both ways, index 1 only in X, and
                    // index 2 only in Y.
                    Assert.Equal(plane != 2, x1 - x0 > 10);
                    Assert.Equal(plane != 1, y1 - y0 > 10);
                }
                form1.Dispose();
                Settings.Default.Reload();
            });
            File.Delete(path);
        }
    }
}
