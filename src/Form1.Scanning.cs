/*
 * Turns a DXF drawing into a laser G-code program in textBox1 and adds the computed path segments
 * to LdxfOffset. The drawing comes from the argument, the remembered file name or a file dialog; a
 * file that is not DXF is only shown as text. Lines, arcs, polylines, ellipses, splines and
 * circles become DXFdata segments shifted by the origin offset, and segments whose ends meet
 * within 0.001 are joined into chains. One of three branches follows: closed loops cut along an
 * offset, open chains cut along an offset, or chains cut as drawn. Each branch repeats its moves
 * for the chosen number of passes between a fixed header and footer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows;
using System.IO;
using System.Numerics;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL4;
using Point = System.Drawing.Point;
using Vector2 = System.Numerics.Vector2;
using netDxf;
using netDxf.Entities;
using System.Timers;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// A netDxf document passed in skips every file step and uses the current form settings as
        /// they are. With null, the document is loaded from sDXFfileName, and a file dialog is
        /// opened only when that name is empty. The method returns early when the dialog is
        /// cancelled, when a non-DXF file is shown as text, when loading fails, when closed mode
        /// finds no closed region, or when an offset intersection cannot be found.
        /// </summary>
        public void Scanning(netDxf.DxfDocument dxf = null)
        {
            if (dxf == null)
            {
                // A non-empty sDXFfileName skips the dialog, so calling Scanning again reloads the
                // file chosen last without asking. Only an empty name leads to the dialog.
                if (sDXFfileName == "")
                {
                    try
                    {
                        openFileDialog1.FileName = "";
                        // The filter lists both the upper-case and the lower-case extension in one
                        // entry, and the file name box starts empty each time.
                        openFileDialog1.Filter = "DXFファイル(*.DXF *.dxf)|*.DXF;*.dxf";
                    }
                    catch
                    {
                        MessageBox.Show(sDXFfileName + " は、\n別のプロセスで使用されているため、アクセスできませんでした。");
                        sDXFfileName = "";
                    }

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        sDXFfileName = openFileDialog1.FileName;
                        // The window title shows only the file name part of the chosen path.
                        this.Text = "LGrbl - " + Path.GetFileName(sDXFfileName);

                        // Only the value 2 from FileTypeCheck goes on to DXF parsing. Any other
                        // value makes the file count as plain text.
                        dotLen = FileTypeCheck(sDXFfileName);

                        if (dotLen != 2)
                        {
                            textBox1.Clear();
                            // A file that is not DXF is read whole with code page 932 (Shift-JIS,
                            // the Windows Japanese encoding) and shown unchanged in textBox1. No
                            // geometry is read and no G-code is built.
                            StreamReader sr = new StreamReader(sDXFfileName, System.Text.Encoding.GetEncoding(932));
                            textBox1.Text = sr.ReadToEnd();
                            sr.Close();
                            return;
                        }
                    }
                    else
                    {
                        // Cancelling the dialog returns before anything on the form is changed.
                        return;
                    }
                }

                // netDxf rejects some DXF versions with an exception whose message contains the
                // phrase tested below. Only that case is retried through DxfTextChange, which
                // builds the document from the same file. Any other load error is shown and ends
                // the call.
                try
                {
                    dxf = netDxf.DxfDocument.Load(sDXFfileName);
                }
                catch (Exception ex) when (ex.Message.Contains("DXF file version not supported"))
                {
                    dxf = DxfTextChange(sDXFfileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"DXF形式のファイルを読込む際にエラーが発生しました:\n{ex.Message}", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // These single-letter floats are shared scratch across every stage below. In the
            // chaining code, r and s hold the running end of the current chain and p and q its
            // start. In the open and plain branches, t and x hold the head position between
            // chains. Elsewhere the out parameters of the offset helpers overwrite any of them, so
            // no value here lasts beyond the step that sets it.
            float x0 = 0.0f, y0 = 0.0f, xa = 0.0f, ya = 0.0f, i, j, k, l, m, n, p, q, r = 0.0f, s = 0.0f, t = 0.0f, x = 0.0f, x2, y2;
            string y = "", z = "";
            // x_cs is the per-axis tolerance used to join segment ends. cs2 starts as the
            // small-circle diameter limit and is later reused as the dwell time.
            float x_cs = 0.001f, cs2 = 5.0f;

            // With the small-circle option set, cs2 is read from textBoxCAM_Cir as a diameter
            // limit. Text that does not parse falls back to 5.0, and the box is corrected to
            // match.
            if (radioButtonCAM_Cir.Checked)
            {
                try
                { cs2 = float.Parse(textBoxCAM_Cir.Text); }
                catch
                {
                    cs2 = 5.0f;
                    textBoxCAM_Cir.Text = "5.0";
                }
            }

            // DXFdataList collects all drawn geometry as segments with shifted coordinates.
            List<DXFdata> DXFdataList = new List<DXFdata>();

            // DXFdataList_c receives only the circles that the small-circle option separates out.
            // Every branch chains this list first, before DXFdataList.
            List<DXFdata> DXFdataList_c = new List<DXFdata>();

            // DXFdataList2 is the chain being assembled in closed mode. It is copied when the
            // chain closes and cleared before the next chain starts.
            List<DXFdata> DXFdataList2 = new List<DXFdata>();

            // DXFdataList3 gathers the offset path for every loop or chain in cutting order, and
            // the pass writer reads it.
            List<DXFdata> DXFdataList3 = new List<DXFdata>();

            // DXFdataList4 points at the closed loop currently being offset.
            List<DXFdata> DXFdataList4 = new List<DXFdata>();

            // LdxfOffset is emptied here and filled only after a branch has computed its whole
            // path. A run that returns before that point therefore leaves it empty.
            if (LdxfOffset != null) LdxfOffset.Clear();

            // The move text boxes are copied into the settings first. Origin mode overwrites these
            // values with the origin circle. Otherwise they are parsed back below as the shift
            // added to every point.
            Properties.Settings.Default.D_F1tMovX = F1tMovX.Text;
            Properties.Settings.Default.D_F1tMovY = F1tMovY.Text;
            // cenx_hosei and ceny_hosei are added to every X and Y stored from here on. centerA
            // becomes true once an origin circle has been taken.
            float cenx_hosei = 0.0f, ceny_hosei = 0.0f;
            bool centerA = false;

            // In origin mode, the first circle whose layer name contains the configured origin
            // name sets the origin. Its centre is negated so that this centre maps to (0,0), and
            // values within 1e-6 of zero snap to exactly 0. The circles on the origin layer are
            // taken first, so every other circle is added here as cut geometry with the origin's
            // offset.
            if (checkBox2.Checked)
            {
                // OrderBy with a bool key sorts false before true, and the key is negated. Circles
                // whose layer contains the origin name therefore come first. The sort is stable,
                // so each group keeps its drawing order.
                foreach (Circle tCir in dxf.Entities.Circles.OrderBy(c => !c.Layer.Name.Contains(Properties.Settings.Default.D_tOriginName)))
                {
                    if(tCir.Layer.Name.Contains(Properties.Settings.Default.D_tOriginName) && !centerA)
                    {
                        //原点座標として取込む (水平)
                        Properties.Settings.Default.D_F1tMovX = (Math.Abs((float)tCir.Center.X) <= 0.000001f ? 0 : (-1.0 * tCir.Center.X)).ToString("F5");
                        //原点座標として取込む (垂直)
                        Properties.Settings.Default.D_F1tMovY = (Math.Abs((float)tCir.Center.Y) <= 0.000001f ? 0 : (-1.0 * tCir.Center.Y)).ToString("F5");
                        // The shift is parsed back from five-decimal text, so it is rounded to
                        // 0.00001. For example, an origin centre at (12.5, -3) stores "-12.50000"
                        // and "3.00000", and every later point moves by (-12.5, +3).
                        cenx_hosei = float.Parse(Properties.Settings.Default.D_F1tMovX);
                        ceny_hosei = float.Parse(Properties.Settings.Default.D_F1tMovY);
                        centerA = true;

                    }
                    else if (centerA)
                    {
                        // Values within 1e-6 of zero are snapped to exactly 0. Tiny rounding noise
                        // then does not upset the exact equality tests used further on.
                        j = Math.Abs((float)tCir.Center.X) <= 0.000001f ? 0.0f : (float)tCir.Center.X;
                        k = Math.Abs((float)tCir.Center.Y) <= 0.000001f ? 0.0f : (float)tCir.Center.Y;
                        l = Math.Abs((float)tCir.Radius) <= 0.000001f ? 0.0f : (float)tCir.Radius;
                        x0 = j + (float)(l * Math.Cos(0));
                        y0 = k + (float)(l * Math.Sin(0));

                        //右から左
                        DXFdata dt = new DXFdata(3, j + l + cenx_hosei, k + ceny_hosei, j - l + cenx_hosei, k + ceny_hosei, j + cenx_hosei, k + ceny_hosei, l, 0, 180);
                        // Each circle becomes two type-3 half arcs: first from (j+l, k) to (j-l,
                        // k) over 0° to 180°, then back over 180° to 0°. For example, centre (0,0)
                        // with radius 5 gives (5,0)→(-5,0) and (-5,0)→(5,0), which the chaining
                        // joins into one closed loop. In origin mode all of these go to
                        // DXFdataList, never to the small-circle list.
                        DXFdataList.Add(dt);

                        //左から右
                        dt = new DXFdata(3, j - l + cenx_hosei, k + ceny_hosei, j + l + cenx_hosei, k + ceny_hosei, j + cenx_hosei, k + ceny_hosei, l, 180, 0);
                        DXFdataList.Add(dt);
                    }
                }

                // When no origin circle is found, the shift resets to zero and centerA stays
                // false. The circle loop further down then adds every circle, including those on
                // the origin layer.
                if(!centerA)
                {
                    MessageBox.Show("原点レイヤ名： " + Properties.Settings.Default.D_tOriginName + " の円がありませんでした。");
                    Properties.Settings.Default.D_F1tMovX = "0";
                    Properties.Settings.Default.D_F1tMovY = "0";
                }
            }
            else
            {
                //原点座標（水平）
                cenx_hosei = float.Parse(Properties.Settings.Default.D_F1tMovX);
                //原点座標（垂直）
                ceny_hosei = float.Parse(Properties.Settings.Default.D_F1tMovY);
            }


            // Each line becomes a type-0 segment with both ends snapped near zero and then shifted
            // by the origin offset.
            foreach (Line tLine in dxf.Entities.Lines)
            {
                //始点（水平）
                DXFdata dt;
                x0 = Math.Abs((float)tLine.StartPoint.X) <= 0.000001f ? 0.0f : (float)tLine.StartPoint.X;
                //始点（垂直）
                y0 = Math.Abs((float)tLine.StartPoint.Y) <= 0.000001f ? 0.0f : (float)tLine.StartPoint.Y;
                //終点（水平）
                xa = Math.Abs((float)tLine.EndPoint.X) <= 0.000001f ? 0.0f : (float)tLine.EndPoint.X;
                //終点（垂直）
                ya = Math.Abs((float)tLine.EndPoint.Y) <= 0.000001f ? 0.0f : (float)tLine.EndPoint.Y;
                // A line whose two ends both snap to the origin is dropped by this test. The test
                // inside drops any other line of zero length, so only lines with real length reach
                // the chaining.
                if (x0 != 0.0f || y0 != 0.0f || xa != 0.0f || ya != 0.0f)
                {
                    if (x0 != xa || y0 != ya)
                    {
                        dt = new DXFdata(0, x0 + cenx_hosei, y0 + ceny_hosei, xa + cenx_hosei, ya + ceny_hosei, 0, 0, 0, 0, 0);
                        DXFdataList.Add(dt);
                    }
                }
            }

            // DXF arcs run counter-clockwise from StartAngle to EndAngle in degrees, so they are
            // stored as type 3, with the end points computed from centre, radius and angles. For
            // example, centre (10,0), radius 5 and 90° to 180° give start (10,5) and end (5,0).
            foreach (Arc tArc in dxf.Entities.Arcs)
            {
                //中心水平
                j = Math.Abs((float)tArc.Center.X) <= 0.000001f ? 0.0f : (float)tArc.Center.X;
                //中心垂直
                k = Math.Abs((float)tArc.Center.Y) <= 0.000001f ? 0.0f : (float)tArc.Center.Y;
                //半径
                l = Math.Abs((float)tArc.Radius) <= 0.000001f ? 0.0f : (float)tArc.Radius;
                //開始角度
                m = Math.Abs((float)tArc.StartAngle) <= 0.000001f ? 0.0f : (float)tArc.StartAngle;
                //終了角度
                n = Math.Abs((float)tArc.EndAngle) <= 0.000001f ? 0.0f : (float)tArc.EndAngle;
                x0 = j + l * (float)Math.Cos(m * Math.PI / 180.0);
                y0 = k + l * (float)Math.Sin(m * Math.PI / 180.0);
                xa = j + l * (float)Math.Cos(n * Math.PI / 180.0);
                ya = k + l * (float)Math.Sin(n * Math.PI / 180.0);
                x0 = Math.Abs(x0) <= 0.000001f ? 0.0f : x0;
                y0 = Math.Abs(y0) <= 0.000001f ? 0.0f : y0;
                xa = Math.Abs(xa) <= 0.000001f ? 0.0f : xa;
                ya = Math.Abs(ya) <= 0.000001f ? 0.0f : ya;
                // An arc whose computed start and end coincide, such as one from 0° to 360°, is
                // not stored. It would give a segment of zero length that the endpoint chaining
                // cannot place.
                if (x0 != xa || y0 != ya)
                {
                    DXFdata dt = new DXFdata(3, x0 + cenx_hosei, y0 + ceny_hosei, xa + cenx_hosei, ya + ceny_hosei, j + cenx_hosei, k + ceny_hosei, l, m, n);
                    DXFdataList.Add(dt);
                }
            }

            // A closed polyline takes the branch where isFirst is true and emits every segment,
            // including the one from the last vertex back to the first. For an open polyline the
            // straight wrap-around segment that the modulo index below produces from its last vertex
            // back to the first is skipped. An earlier edge ending on the first vertex, as a last
            // vertex repeating the first gives, is kept.
            foreach (Polyline2D poly in dxf.Entities.Polylines2D)
            {
                bool isFirst = true;
                if (!poly.IsClosed)
                {
                    isFirst = false;
                }

                for (int i2 = 0; i2 < poly.Vertexes.Count; i2++)
                {
                    var polyVertexes = poly.Vertexes[i2];
                    // The modulo pairs the last vertex with vertex 0, which gives closed polylines
                    // their closing edge. A polyline with a single vertex pairs that vertex with
                    // itself and adds nothing.
                    var endVertexes = poly.Vertexes[(i2 + 1) % poly.Vertexes.Count];
                    x0 = Math.Abs((float)polyVertexes.Position.X) <= 0.000001f ? 0.0f : (float)polyVertexes.Position.X;
                    y0 = Math.Abs((float)polyVertexes.Position.Y) <= 0.000001f ? 0.0f : (float)polyVertexes.Position.Y;
                    xa = Math.Abs((float)endVertexes.Position.X) <= 0.000001f ? 0.0f : (float)endVertexes.Position.X;
                    ya = Math.Abs((float)endVertexes.Position.Y) <= 0.000001f ? 0.0f : (float)endVertexes.Position.Y;

                    // A zero bulge is a straight edge. By the DXF convention, any other bulge is
                    // an arc whose included angle is four times its arctangent, turning
                    // counter-clockwise when positive.
                    if (polyVertexes.Bulge == 0)
                    {
                        if (isFirst)
                        {
                            //最後の座標と最初の座標が同じの場合はスキップ
                            if (x0 != xa || y0 != ya)
                            {
                                DXFdata dt = new DXFdata(0, x0 + cenx_hosei, y0 + ceny_hosei, xa + cenx_hosei, ya + ceny_hosei, 0, 0, 0, 0, 0);
                                DXFdataList.Add(dt);
                            }
                        }
                        else
                        {
                            if (x0 != xa || y0 != ya)
                            {
                                if (i2 < poly.Vertexes.Count - 1)
                                {
                                    DXFdata dt = new DXFdata(0, x0 + cenx_hosei, y0 + ceny_hosei, xa + cenx_hosei, ya + ceny_hosei, 0, 0, 0, 0, 0);
                                    DXFdataList.Add(dt);
                                }
                            }
                        }
                    }
                    else
                    {
                        double bulge = polyVertexes.Bulge;  //ポリラインの膨らみ
                        // The chord length i3 and the sagitta tii (half the chord times |bulge|)
                        // give the radius as c²/(8h) + h/2. For example, bulge 1 from (0,0) to
                        // (2,0) has chord 2 and sagitta 1, so the radius is 4/8 + 1/2 = 1.
                        double i3 = Math.Sqrt(Math.Pow(xa - x0, 2) + Math.Pow(ya - y0, 2));
                        double tii = Math.Abs(bulge) * i3 / 2.0;
                        l = (float)((Math.Pow(i3, 2) / (8.0 * tii)) + (tii * 0.5));
                        double mx = (x0 + xa) / 2.0;
                        double my = (y0 + ya) / 2.0;
                        // (cx, cy) points from the chord midpoint towards the centre. It is the
                        // chord's normal scaled to sqrt(r² - (c/2)²). In the semicircle example
                        // that distance is 0, so the centre is the midpoint. The radius rounded to
                        // float can fall just below half the chord, so the square is kept from 0 up.
                        double cx = -(ya - y0) * (Math.Sqrt(Math.Max(0, l * l - i3 / 2.0 * (i3 / 2.0))) / i3);
                        double cy = (xa - x0) * (Math.Sqrt(Math.Max(0, l * l - i3 / 2.0 * (i3 / 2.0))) / i3);
                        double rk;
                        // The normal (-dy, dx) points to the left of the travel direction. rk
                        // picks the side: a positive bulge up to 1 keeps the centre on the left, a
                        // negative one moves it to the right, and |bulge| above 1 (more than a
                        // half circle) swaps the side once more.
                        if (bulge < 0) rk = -1; else rk = 1;
                        if (Math.Abs(bulge) > 1) rk *= -1;
                        j = (float)(mx + (cx * rk));
                        k = (float)(my + (cy * rk));
                        // Start and end angles are measured from the computed centre to each
                        // vertex and moved into 0 to 360. In the semicircle example the centre is
                        // (1,0), so the start angle is 180° and the end angle is 0°.
                        double n1 = Math.Atan2(y0 - k, x0 - j);
                        double n2 = Math.Atan2(ya - k, xa - j);
                        m = (float)(n1 * 180 / Math.PI);
                        n = (float)(n2 * 180 / Math.PI);
                        if (m < 0) m += 360;
                        if (n < 0) n += 360;
                        if (x0 != xa || y0 != ya)
                        {
                            // A negative bulge gives type 2 (clockwise) and a positive one type 3.
                            // These are the same digits that follow G0 in the output, and centre
                            // and end points are shifted by the origin offset.
                            DXFdata dt = new DXFdata(bulge < 0 ? 2 : 3, x0 + cenx_hosei, y0 + ceny_hosei, xa + cenx_hosei, ya + ceny_hosei, j + cenx_hosei, k + ceny_hosei, l, m, n);
                            DXFdataList.Add(dt);
                        }
                    }

                }
            }


            // Ellipses are approximated by D_F1tELL straight chords spread evenly over the arc from
            // StartAngle to EndAngle, 360° for a full ellipse. With 36 chords, each spans 10° of a
            // full ellipse, and a setting of 0 adds nothing.
            foreach (Ellipse ellipse in dxf.Entities.Ellipses)
            {
                netDxf.Vector2 center = new netDxf.Vector2(ellipse.Center.X, ellipse.Center.Y);
                // The chord count is read from the settings for each ellipse. Chord i ends at the
                // same fraction (i+1)/n where chord i+1 starts. Both ends therefore come from
                // identical calls and match exactly, which lets the chaining join them.
                int numSegments = int.Parse(Properties.Settings.Default.D_F1tELL);

                for (int i2 = 0; i2 < numSegments; i2++)
                {
                    m = (float)EllipseArcParameter(ellipse, (double)i2 / numSegments);
                    n = (float)EllipseArcParameter(ellipse, (double)(i2 + 1) / numSegments);

                    netDxf.Vector2 p1 = GetEllipsePoint(center, ellipse.MajorAxis, ellipse.MinorAxis, m, ellipse.Rotation);
                    netDxf.Vector2 p2 = GetEllipsePoint(center, ellipse.MajorAxis, ellipse.MinorAxis, n, ellipse.Rotation);

                    DXFdata dt = new DXFdata(0, (float)p1.X + cenx_hosei, (float)p1.Y + ceny_hosei, (float)p2.X + cenx_hosei, (float)p2.Y + ceny_hosei, 0, 0, 0, 0, 0);
                    DXFdataList.Add(dt);
                }
            }

            foreach (Spline spline in dxf.Entities.Splines)
            {
                double step = double.Parse(Properties.Settings.Default.D_F1tSPL);  // t の増分量を調整することで滑らかさを制御

                List<netDxf.Vector2> points = new List<netDxf.Vector2>();


                // Sampling runs from the first knot to the last. For example, knots 0 to 1 with
                // step 0.25 evaluate 0, 0.25, 0.5, 0.75 and 1, giving five points and four
                // segments. A final step that would pass the end knot is clamped to it.
                double startParam = spline.Knots[0];
                double endParam = spline.Knots[spline.Knots.Length - 1];
                netDxf.Vector3 startPoint = EvaluateSplinePoint(spline, startParam);
                points.Add(new netDxf.Vector2(startPoint.X, startPoint.Y));
                double currentParam = startParam;
                netDxf.Vector3? lastPoint = startPoint;
                while (currentParam < endParam)
                {
                    currentParam += step;
                    if (currentParam > endParam) currentParam = endParam;  // 範囲外の値をクランプ
                    var currentPoint = EvaluateSplinePoint(spline, currentParam);
                    // A sample is kept only when it lies more than 1e-6 from the last kept point.
                    // Parameter steps that do not move along the curve therefore add no segments
                    // of zero length.
                    if (lastPoint==null || DistanceBetweenPoints(lastPoint.Value, currentPoint) > 0.000001)
                    {
                        points.Add(new netDxf.Vector2(currentPoint.X, currentPoint.Y));
                        lastPoint = currentPoint;
                    }
                }

                // The end point is evaluated once more and appended only when the sampling has not
                // already reached it, so the last segment finishes at the curve's end point.
                var endPoint = EvaluateSplinePoint(spline, endParam);
                if (DistanceBetweenPoints(lastPoint.Value, endPoint) > 0.000001)
                {
                    points.Add(new netDxf.Vector2(endPoint.X, endPoint.Y));
                }

                // Neighbouring sample points become type-0 segments, with identical neighbours
                // skipped. Unlike other entities, spline points are not snapped near zero before
                // the shift.
                for (int i2 = 0; i2 < points.Count - 1; i2++)
                {
                    netDxf.Vector2 p1 = points[i2];
                    netDxf.Vector2 p2 = points[i2 + 1];
                    if (!p1.Equals(p2))
                    {
                        DXFdata dt = new DXFdata(0, (float)p1.X + cenx_hosei, (float)p1.Y + ceny_hosei, (float)p2.X + cenx_hosei, (float)p2.Y + ceny_hosei, 0, 0, 0, 0, 0);
                        DXFdataList.Add(dt);
                    }
                }
            }


            // Circles are added after all other entities, and only when no origin circle was
            // taken; in origin mode they were added at the start. With the small-circle option, a
            // circle of diameter cs2 or less goes to DXFdataList_c. For example, with cs2 = 5 a
            // radius of 2.5 goes there, while 2.6 stays in DXFdataList.
            foreach (Circle tCir in dxf.Entities.Circles)
            {
                
                if(!centerA)
                {
                    j = Math.Abs((float)tCir.Center.X) <= 0.000001f ? 0.0f : (float)tCir.Center.X;
                    k = Math.Abs((float)tCir.Center.Y) <= 0.000001f ? 0.0f : (float)tCir.Center.Y;
                    l = Math.Abs((float)tCir.Radius) <= 0.000001f ? 0.0f : (float)tCir.Radius;
                    x0 = j + (float)(l * Math.Cos(0));
                    y0 = k + (float)(l * Math.Sin(0));

                    DXFdata dt = new DXFdata(3, j + l + cenx_hosei, k + ceny_hosei, j - l + cenx_hosei, k + ceny_hosei, j + cenx_hosei, k + ceny_hosei, l, 0, 180);
                    if (!radioButtonCAM_Cir.Checked || !(l <= cs2 * 0.5f)) DXFdataList.Add(dt); else DXFdataList_c.Add(dt);
                    dt = new DXFdata(3, j - l + cenx_hosei, k + ceny_hosei, j + l + cenx_hosei, k + ceny_hosei, j + cenx_hosei, k + ceny_hosei, l, 180, 0);
                    if (!radioButtonCAM_Cir.Checked || !(l <= cs2 * 0.5f)) DXFdataList.Add(dt); else DXFdataList_c.Add(dt);
                }
            }

            // button3 is hidden here. The closed branch shows it again each time it finishes
            // offsetting a loop.
            buttonErase.Visible = true;
            button3.Visible = false;
            string CamE = "", CamE2 = "";
            float dCAM_Err = 0.5f;
            // pmax_ON is written as the S word after G01 when the laser is switched on with M3,
            // pmax_OL as the F feed, and passes as the number of times the path is repeated. cAD
            // counts the passes already written.
            int pmax_OL, pmax_ON, passes, cAD = 0;
            // Tab index 2 reads its values from the boxes whose names end in A; any other tab uses
            // the plain boxes. The checks and defaults are the same for both.
            if (tabControl1.SelectedIndex != 2)
            {
                // Each value falls back to a default when its text does not parse: power 50, feed
                // 100, passes 1, dwell 0 and offset 0.5. Values out of range show a message first.
                // A power below 2, such as 1, is replaced by 50.
                try { pmax_ON = int.Parse(textBoxCAM_L.Text); if (pmax_ON < 2) { MessageBox.Show("レーザ出力　は　2 ( ～1000 )　を超えて下さい"); pmax_ON = 50; textBoxCAM_L.Text = "50"; } }
                catch { pmax_ON = 50; textBoxCAM_L.Text = "50"; }
                try { pmax_OL = int.Parse(textBoxCAM_F.Text); if (!(pmax_OL > 0)) { MessageBox.Show("レーザ送り　は　0　を超えて下さい"); pmax_OL = 100; textBoxCAM_F.Text = "100"; } }
                catch { pmax_OL = 100; textBoxCAM_F.Text = "100"; }
                try { passes = int.Parse(textBoxCAM_Ps.Text); if (!(passes > 0)) { MessageBox.Show("加工回数）　は　0　を超えて下さい"); passes = 1; textBoxCAM_Ps.Text = "1"; } }
                catch { passes = 1; textBoxCAM_Ps.Text = "1"; }
                // From here on cs2 is the dwell written as G04P, since the circle sorting that
                // used it as a diameter is finished. A dwell of 0 writes no G04 line at all.
                try { cs2 = float.Parse(textBoxCAM_Dw.Text); if (cs2 < 0) { MessageBox.Show("ドウェル(時間)　は　0　以上にして下さい。\r\n( G04P0 は省略されます。)"); cs2 = 0.0f; textBoxCAM_Dw.Text = "0"; } }
                catch { cs2 = 0.0f; textBoxCAM_Dw.Text = "0"; }
                // dCAM_Err is the offset distance handed to OffsetLine and OffsetArc. Any value
                // that parses is accepted, including a negative one.
                try { dCAM_Err = float.Parse(F1tOfset.Text); }
                catch { dCAM_Err = 0.5f; F1tOfset.Text = "0.5"; }
            }
            else
            {
                try { pmax_ON = int.Parse(textBoxCAM_LA.Text); if (pmax_ON < 2) { MessageBox.Show("レーザ出力　は　2 ( ～1000 )　を超えて下さい"); pmax_ON = 50; textBoxCAM_LA.Text = "50"; } }
                catch { pmax_ON = 50; textBoxCAM_LA.Text = "50"; }
                try { pmax_OL = int.Parse(textBoxCAM_FA.Text); if (!(pmax_OL > 0)) { MessageBox.Show("レーザ送り　は　0　を超えて下さい"); pmax_OL = 100; textBoxCAM_FA.Text = "100"; } }
                catch { pmax_OL = 100; textBoxCAM_FA.Text = "100"; }
                try { passes = int.Parse(textBoxCAM_PsA.Text); if (!(passes > 0)) { MessageBox.Show("加工回数）　は　0　を超えて下さい"); passes = 1; textBoxCAM_PsA.Text = "1"; } }
                catch { passes = 1; textBoxCAM_PsA.Text = "1"; }
                try { cs2 = float.Parse(textBoxCAM_DwA.Text); if (cs2 < 0) { MessageBox.Show("ドウェル(時間)　は　0　以上にして下さい。\r\n( G04P0 は省略されます。)"); cs2 = 0.0f; textBoxCAM_DwA.Text = "0"; } }
                catch { cs2 = 0.0f; textBoxCAM_DwA.Text = "0"; }
                try { dCAM_Err = float.Parse(F1tOfsetA.Text); }
                catch { dCAM_Err = 0.5f; F1tOfsetA.Text = "0.5"; }
            }
            // The header selects absolute coordinates (G90) with feed 100 and sets the current
            // position as X0 Y0 (G92). The footer switches the laser off (M05), returns rapidly to
            // X0 Y0 and ends the program (M30).
            int passMax = passes; CamE = "G90F100\r\nG92X0Y0\r\n"; CamE2 = "M05\r\nG00X0Y0\r\nM30\r\n";


            // dCAM_Err2 is the length by which two offset lines are extended at a corner.
            float dCAM_Err2 = 0.0f;
            // The pass writer keeps the start of the current loop in tP0. The end, centre and type
            // of a later loop's deferred first segment are kept in tP1, tP3 and oji.
            PointF tP0 = PointF.Empty, tP1 = PointF.Empty, tP3 = PointF.Empty;
            int oji = 0;
            // jn marks the start of a pass. taiz means the previous segment closed a loop. taiz2
            // means a deferred first segment is waiting to be cut.
            bool jn = true, taiz = false, taiz2 = false;
            // Closed-loop offsetting runs when both the offset box and the closed option are set.
            // It also runs whenever tabPage3 is the selected tab, whatever those two controls
            // show.
            if ((checkBoxOffset.Checked && radioButtonClose.Checked) || tabControl1.SelectedTab == tabPage3)
            {
                // Each stored list is one closed loop: a type-0 stub from (0,0) to the loop start,
                // followed by the joined segments in travel order.
                List<List<DXFdata>> lists = new List<List<DXFdata>>();
                // Small circles are chained first, so their loops come first in lists and are cut
                // before the rest of the drawing. Each round of this loop builds one chain, seeded
                // with the first segment that remains.
                while (DXFdataList_c.Count > 0)
                {
                    p = DXFdataList_c[0].sx;
                    q = DXFdataList_c[0].sy;
                    // The chain opens with a type-0 stub from (0,0) to its start. The offset code
                    // below skips the stub by starting at index 1.
                    DXFdata dt = new DXFdata(0, 0, 0, p, q, 0, 0, 0, 0, 0);
                    DXFdataList2.Add(dt);
                    p = DXFdataList_c[0].sx;
                    q = DXFdataList_c[0].sy;
                    // A matched segment is appended and removed, and i2 is set to 0, so the loop
                    // increment resumes the scan at index 1. The seed stays at index 0 during the
                    // search and is never matched again. Because every match restarts the scan, a
                    // chain of n segments takes about n passes over the list.
                    for (int i2 = 0; i2 < DXFdataList_c.Count; i2++)
                    {
                        DXFdata de = DXFdataList_c[i2];
                        if (i2 == 0) { r = de.ex; s = de.ey; DXFdataList2.Add(de); }
                        else
                        {
                            // Ends count as joined when they differ by at most x_cs (0.001) in X
                            // and in Y separately.
                            if (Math.Abs(de.sx - r) <= x_cs && Math.Abs(de.sy - s) <= x_cs)
                            {
                                r = de.ex; s = de.ey;
                                DXFdataList2.Add(de);
                                DXFdataList_c.RemoveAt(i2);
                                i2 = 0;
                            }
                            else if (Math.Abs(de.ex - r) <= x_cs && Math.Abs(de.ey - s) <= x_cs)
                            {
                                r = de.sx; s = de.sy;
                                // A reversed arc turns the other way: type 3 becomes 2 and 2 becomes 3.
                                if (de.lac > 1)
                                {
                                    de.lac = 5 - de.lac;
                                    t = de.ea; de.ea = de.sa; de.sa = t;
                                }

                                // A segment that joins at its end is stored reversed. Its end
                                // becomes the new start and its start becomes the new chain end.
                                dt = new DXFdata(de.lac, de.ex, de.ey, de.sx, de.sy, de.cx, de.cy, de.r, de.ea, de.sa);
                                DXFdataList2.Add(dt);
                                DXFdataList_c.RemoveAt(i2);
                                i2 = 0;
                            }
                        }
                    }
                    // The seed is removed only after the search ends, which is why index 0 had to
                    // stay in place while the search ran.
                    DXFdataList_c.RemoveAt(0);

                    // The chain is a loop when its end (r, s) lies within x_cs of its start (p,
                    // q). For example, a rectangle of four lines chains into the stub and four
                    // lines ending where it began, so it is kept. A copy is stored because
                    // DXFdataList2 is cleared for the next chain.
                    if (Math.Abs(p - r) <= x_cs && Math.Abs(q - s) <= x_cs)
                        lists.Add(new List<DXFdata>(DXFdataList2));
                    else
                    {
                        // An open chain found before any loop exists stops the run. Yes reopens a
                        // file through FileOpen, and No hands the open chain to DXFDataGcordOut.
                        // Once a loop has been stored, any later open chain is dropped without a
                        // message.
                        if (lists.Count == 0)
                        {
                            DialogResult result = MessageBox.Show("このDXFデータは、閉じた領域が無いため\r\n走査線のNCプログラムに変換 出来ませでした。\r\n\r\nDXFデータを選択し直しますか？", "DXFデータの再選択", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes) { FileOpen(); return; }

                            DXFDataGcordOut(DXFdataList2);
                            return;
                        }
                    }

                    DXFdataList2.Clear();
                }

                // The main geometry is chained the same way, and its loops are appended after
                // those of the small circles.
                while (DXFdataList.Count > 0)
                {
                    p = DXFdataList[0].sx;
                    q = DXFdataList[0].sy;
                    DXFdata dt = new DXFdata(0, 0, 0, p, q, 0, 0, 0, 0, 0);
                    DXFdataList2.Add(dt);
                    p = DXFdataList[0].sx;
                    q = DXFdataList[0].sy;
                    for (int i2 = 0; i2 < DXFdataList.Count; i2++)
                    {
                        DXFdata de = DXFdataList[i2];
                        if (i2 == 0) { r = de.ex; s = de.ey; DXFdataList2.Add(de); }
                        else
                        {
                            if (Math.Abs(de.sx - r) <= x_cs && Math.Abs(de.sy - s) <= x_cs)
                            {
                                r = de.ex; s = de.ey;
                                DXFdataList2.Add(de);
                                DXFdataList.RemoveAt(i2);
                                i2 = 0;
                            }
                            else if (Math.Abs(de.ex - r) <= x_cs && Math.Abs(de.ey - s) <= x_cs)
                            {
                                r = de.sx; s = de.sy;
                                // A reversed arc turns the other way: type 3 becomes 2 and 2 becomes 3.
                                if (de.lac > 1)
                                {
                                    de.lac = 5 - de.lac;
                                    t = de.ea; de.ea = de.sa; de.sa = t;
                                }

                                // The reversed copy swaps the start and end coordinates. The type
                                // was already flipped above, so G02 and G03 stay correct for the
                                // new direction.
                                dt = new DXFdata(de.lac, de.ex, de.ey, de.sx, de.sy, de.cx, de.cy, de.r, de.ea, de.sa);
                                DXFdataList2.Add(dt);
                                DXFdataList.RemoveAt(i2);
                                i2 = 0;
                            }
                        }
                    }
                    DXFdataList.RemoveAt(0);

                    // The same closure test applies here, with the same tolerance and the same
                    // handling of open chains.
                    if (Math.Abs(p - r) <= x_cs && Math.Abs(q - s) <= x_cs)
                        lists.Add(new List<DXFdata>(DXFdataList2));
                    else
                    {
                        if (lists.Count == 0)
                        {
                            DialogResult result = MessageBox.Show("このDXFデータは、閉じた領域が無いため\r\n走査線のNCプログラムに変換 出来ませでした。\r\n\r\nDXFデータを選択し直しますか？", "DXFデータの再選択", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes) { FileOpen(); return; }

                            DXFDataGcordOut(DXFdataList2);
                            return;
                        }
                    }

                    DXFdataList2.Clear();
                }

                // Each loop is offset corner by corner. Index 0 holds the stub, index 1 the first
                // drawn segment and the last index the closing segment. The entry point kA is
                // therefore the corner between the offset of the last segment and the offset of
                // the first.
                for (int i2 = 0; i2 < lists.Count; i2++)
                {

                    DXFdataList4 = lists[i2];

                    DXFdata dt;
                    // k9 is the distance handed to OffsetArc. It is dCAM_Err, negated when the arc
                    // is type 3, and it is reset to dCAM_Err after each corner.
                    float k9 = dCAM_Err;
                    Vector2? kA = new Vector2(0.0f, 0.0f);
                    Vector2? resultB;
                    // Four cases cover the loop's start corner, depending on whether the last and
                    // the first segments are lines (type 0) or arcs (type 2 or 3). A failed
                    // intersection turns the offset label and box red, hands the loop to
                    // DXFDataGcordOut and ends the call.
                    if (DXFdataList4[DXFdataList4.Count - 1].lac == 0 && DXFdataList4[1].lac == 0)
                    {
                        // As the code uses them throughout, OffsetLine returns the offset start in
                        // its first two outputs and the offset end in its last two.
                        // FindLLIntersection then finds where the two offset lines meet.
                        OffsetLine(DXFdataList4[DXFdataList4.Count - 1].sx, DXFdataList4[DXFdataList4.Count - 1].sy, DXFdataList4[DXFdataList4.Count - 1].ex, DXFdataList4[DXFdataList4.Count - 1].ey, dCAM_Err, out q, out r, out s, out t);

                        OffsetLine(DXFdataList4[1].sx, DXFdataList4[1].sy, DXFdataList4[1].ex, DXFdataList4[1].ey, dCAM_Err, out i, out j, out k, out l);
                        resultB = FindLLIntersection(q, r, s, t, i, j, k, l);
                        kA = resultB;
                        // The corner is also written as a rapid into the text y, which collects
                        // this loop's moves alongside DXFdataList3.
                        y += string.Format("G00X{0:0.0##}", resultB.Value.X) + string.Format("Y{0:0.0##}", resultB.Value.Y) + "\r\n";
                    }
                    else if (DXFdataList4[DXFdataList4.Count - 1].lac > 1 && DXFdataList4[1].lac == 0)
                    {
                        if (DXFdataList4[DXFdataList4.Count - 1].lac == 3) k9 = -1.0f * dCAM_Err;
                        // OffsetArc's outputs are used as the offset start point, the offset end
                        // point and the offset radius. The radius goes to FindLAIntersection
                        // together with the original centre.
                        OffsetArc(DXFdataList4[DXFdataList4.Count - 1].cx, DXFdataList4[DXFdataList4.Count - 1].cy, DXFdataList4[DXFdataList4.Count - 1].r, DXFdataList4[DXFdataList4.Count - 1].sa, DXFdataList4[DXFdataList4.Count - 1].ea, k9, out p, out q, out r, out s, out x);
                        OffsetLine(DXFdataList4[1].sx, DXFdataList4[1].sy, DXFdataList4[1].ex, DXFdataList4[1].ey, dCAM_Err, out i, out j, out k, out l);

                        // The first pair passed is the original corner point, which is where the
                        // first segment starts and the last one ends.
                        resultB = FindLAIntersection(DXFdataList4[1].sx, DXFdataList4[1].sy, i, j, k, l, DXFdataList4[DXFdataList4.Count - 1].cx, DXFdataList4[DXFdataList4.Count - 1].cy, x);
                        kA = resultB;
                        if (!resultB.HasValue)
                        {
                            MessageBox.Show("オフセット計算が失敗しました。<(＿ ＿)>\r\n\r\nオフセット量やオフセットの±の問題？");
                            F1tOfset.ForeColor = Color.Red;
                            label2.ForeColor = Color.Red;
                            DXFDataGcordOut(DXFdataList4);
                            return;
                        }

                        y += string.Format("G00X{0:0.0##}", resultB.Value.X) + string.Format("Y{0:0.0##}", resultB.Value.Y) + "\r\n";
                    }
                    else if (DXFdataList4[DXFdataList4.Count - 1].lac == 0 && DXFdataList4[1].lac > 1)
                    {
                        if (DXFdataList4[1].lac == 3) k9 = -1.0f * dCAM_Err;

                        OffsetArc(DXFdataList4[1].cx, DXFdataList4[1].cy, DXFdataList4[1].r, DXFdataList4[1].sa, DXFdataList4[1].ea, k9, out l, out m, out n, out t, out x);

                        OffsetLine(DXFdataList4[DXFdataList4.Count - 1].sx, DXFdataList4[DXFdataList4.Count - 1].sy, DXFdataList4[DXFdataList4.Count - 1].ex, DXFdataList4[DXFdataList4.Count - 1].ey, dCAM_Err, out q, out r, out s, out x2);

                        // Here the original corner comes from the end of the last segment, which
                        // is the same point the first arc starts from.
                        resultB = FindLAIntersection(DXFdataList4[DXFdataList4.Count - 1].ex, DXFdataList4[DXFdataList4.Count - 1].ey, q, r, s, x2, DXFdataList4[1].cx, DXFdataList4[1].cy, x);
                        kA = resultB;
                        if (!resultB.HasValue)
                        {
                            MessageBox.Show("オフセット計算が失敗しました。<(＿ ＿)>\r\n\r\nオフセット量やオフセットの±の問題？");
                            F1tOfset.ForeColor = Color.Red;
                            label2.ForeColor = Color.Red;
                            DXFDataGcordOut(DXFdataList4);
                            return;
                        }

                        y += string.Format("G00X{0:0.0##}", resultB.Value.X) + string.Format("Y{0:0.0##}", resultB.Value.Y) + "\r\n";
                    }
                    else
                    {
                        if (DXFdataList4[DXFdataList4.Count - 1].lac == 3) k9 = -1.0f * dCAM_Err;
                        OffsetArc(DXFdataList4[DXFdataList4.Count - 1].cx, DXFdataList4[DXFdataList4.Count - 1].cy, DXFdataList4[DXFdataList4.Count - 1].r, DXFdataList4[DXFdataList4.Count - 1].sa, DXFdataList4[DXFdataList4.Count - 1].ea, k9, out l, out m, out n, out q, out r);
                        // k9 is set outright for the first segment, because the last segment may
                        // already have negated it.
                        if (DXFdataList4[1].lac == 3) k9 = -1.0f * dCAM_Err; else k9 = dCAM_Err;
                        OffsetArc(DXFdataList4[1].cx, DXFdataList4[1].cy, DXFdataList4[1].r, DXFdataList4[1].sa, DXFdataList4[1].ea, k9, out s, out x, out x2, out i, out j);
                        resultB = FindAAIntersection(DXFdataList4[DXFdataList4.Count - 1].ex, DXFdataList4[DXFdataList4.Count - 1].ey, DXFdataList4[DXFdataList4.Count - 1].cx, DXFdataList4[DXFdataList4.Count - 1].cy, r, DXFdataList4[1].cx, DXFdataList4[1].cy, j);
                        kA = resultB;
                        if (!resultB.HasValue)
                        {
                            MessageBox.Show("オフセット計算が失敗しました。<(＿ ＿)>\r\n\r\nオフセット量やオフセットの±の問題？");
                            F1tOfset.ForeColor = Color.Red;
                            label2.ForeColor = Color.Red;
                            DXFDataGcordOut(DXFdataList4);
                            return;
                        }

                        y += string.Format("G00X{0:0.0##}", resultB.Value.X) + string.Format("Y{0:0.0##}", resultB.Value.Y) + "\r\n";
                    }

                    // lastPoint follows the end of the path built so far and starts at kA. Every
                    // segment added to DXFdataList3 runs from lastPoint to the next corner.
                    Vector2? lastPoint = kA;
                    // The dwell, when it is above zero, and the laser-on line follow the entry
                    // rapid in y.
                    if (cs2 > 0) y += string.Format("G04P{0:0.#}", cs2) + "\r\n";
                    y += "G01S" + pmax_ON.ToString() + "M3\r\n";
                    // Each step writes the offset of segment j2 up to its corner with segment
                    // j2+1. The loop stops one short of the last segment, whose offset is closed
                    // back to kA afterwards.
                    for (int j2 = 1; j2 < DXFdataList4.Count - 1; j2++)
                    {
                        if (DXFdataList4[j2].lac == 0 && DXFdataList4[j2 + 1].lac == 0)
                        {
                            OffsetLine(DXFdataList4[j2].sx, DXFdataList4[j2].sy, DXFdataList4[j2].ex, DXFdataList4[j2].ey, dCAM_Err, out p, out q, out r, out s);
                            OffsetLine(DXFdataList4[j2 + 1].sx, DXFdataList4[j2 + 1].sy, DXFdataList4[j2 + 1].ex, DXFdataList4[j2 + 1].ey, dCAM_Err, out i, out j, out k, out l);

                            // A corner is extended only when three things hold: the two offset
                            // lines meet at an angle that is not acute, they do not already cross,
                            // and the tab's extension box is ticked. Otherwise the two offset
                            // lines are simply intersected.
                            if (!IsAcuteAngle(p, q, r, s, i, j, k, l) && !AreSegmentsIntersecting(p, q, r, s, i, j, k, l) && (tabControl1.SelectedIndex != 2 ? checkBoxE : checkBoxEA).Checked)
                            {
                                // The extension length is dCAM_Err multiplied by tan((π - angle) /
                                // 4). For example, an angle value of π/2 with dCAM_Err 0.5 gives
                                // 0.5 × tan(π/8) ≈ 0.5 × 0.414 ≈ 0.207.
                                dCAM_Err2 = dCAM_Err * (float)Math.Tan(0.25 * (Math.PI - GetAcuteAngle(p, q, r, s, i, j, k, l)));
                                ExtendLineEndPoint(p, q, r, s, dCAM_Err2, out t, out x);
                                ExtendLineStartPoint(i, j, k, l, dCAM_Err2, out x2, out y2);
                                // The first offset line runs to its extended end. The segment
                                // added at the end of this step then bridges from there to the
                                // extended start of the next line, so the corner gets a short
                                // straight link instead of a sharp point.
                                dt = new DXFdata(0, lastPoint.Value.X, lastPoint.Value.Y, t, x, 0, 0, 0, 0, 0);
                                DXFdataList3.Add(dt);
                                lastPoint = new Vector2(t, x);
                                y += string.Format("G01X{0:0.0##}", t) + string.Format("Y{0:0.0##}", x) + string.Format("F{0}", pmax_OL) + "\r\n"
                                    + string.Format("X{0:0.0##}", x2) + string.Format("Y{0:0.0##}", y2) + "\r\n";
                                resultB = new Vector2(x2, y2);
                            }
                            else
                            {
                                resultB = FindLLIntersection(p, q, r, s, i, j, k, l);
                                y += string.Format("G01X{0:0.0##}", resultB.Value.X) + string.Format("Y{0:0.0##}", resultB.Value.Y) + string.Format("F{0}", pmax_OL) + "\r\n";
                            }

                            // Line corners store zero angles and a zero radius, so the segment
                            // added for this step has no arc data.
                            m = 0; n = 0; l = 0;
                        }
                        else if (DXFdataList4[j2].lac == 0 && DXFdataList4[j2 + 1].lac > 1)
                        {
                            // Only the arc's offset sign changes here; the line is always offset
                            // by dCAM_Err itself.
                            if (DXFdataList4[j2 + 1].lac == 3) k9 = -1.0f * dCAM_Err;

                            OffsetLine(DXFdataList4[j2].sx, DXFdataList4[j2].sy, DXFdataList4[j2].ex, DXFdataList4[j2].ey, dCAM_Err, out p, out q, out r, out s);
                            OffsetArc(DXFdataList4[j2 + 1].cx, DXFdataList4[j2 + 1].cy, DXFdataList4[j2 + 1].r, DXFdataList4[j2 + 1].sa, DXFdataList4[j2 + 1].ea, k9, out i, out j, out k, out l, out t);

                            resultB = FindLAIntersection(DXFdataList4[j2].ex, DXFdataList4[j2].ey, p, q, r, s, DXFdataList4[j2 + 1].cx, DXFdataList4[j2 + 1].cy, t);

                            if (!resultB.HasValue)
                            {
                                MessageBox.Show("オフセット計算が失敗しました。<(＿ ＿)>\r\n\r\nオフセット量やオフセットの±の問題？");
                                F1tOfset.ForeColor = Color.Red;
                                label2.ForeColor = Color.Red;
                                DXFDataGcordOut(DXFdataList4);
                                return;
                            }

                            // The corner between a line and an arc is reached by a straight G01 at
                            // the set feed.
                            y += "G01" + string.Format("X{0:0.0##}", resultB.Value.X) + string.Format("Y{0:0.0##}", resultB.Value.Y) + string.Format("F{0}", pmax_OL) + "\r\n";

                            m = 0; n = 0; l = 0;
                        }
                        else if (DXFdataList4[j2].lac > 1 && DXFdataList4[j2 + 1].lac == 0)
                        {
                            if (DXFdataList4[j2].lac == 3) k9 = -1.0f * dCAM_Err;

                            OffsetLine(DXFdataList4[j2 + 1].sx, DXFdataList4[j2 + 1].sy, DXFdataList4[j2 + 1].ex, DXFdataList4[j2 + 1].ey, dCAM_Err, out p, out q, out r, out s);
                            OffsetArc(DXFdataList4[j2].cx, DXFdataList4[j2].cy, DXFdataList4[j2].r, DXFdataList4[j2].sa, DXFdataList4[j2].ea, k9, out i, out j, out k, out l, out t);

                            resultB = FindLAIntersection(DXFdataList4[j2 + 1].sx, DXFdataList4[j2 + 1].sy, p, q, r, s, DXFdataList4[j2].cx, DXFdataList4[j2].cy, t);

                            if (!resultB.HasValue)
                            {
                                MessageBox.Show("オフセット計算が失敗しました。<(＿ ＿)>\r\n\r\nオフセット量やオフセットの±の問題？");
                                F1tOfset.ForeColor = Color.Red;
                                label2.ForeColor = Color.Red;
                                DXFDataGcordOut(DXFdataList4);
                                return;
                            }

                            y += string.Format("G0") + DXFdataList4[j2].lac.ToString() + string.Format("X{0:0.0##}", resultB.Value.X) + string.Format("Y{0:0.0##}", resultB.Value.Y)
                                + ((float)(DXFdataList4[j2].cx - lastPoint.Value.X) != 0.0f ? string.Format("I{0:0.0##}", (float)(DXFdataList4[j2].cx - lastPoint.Value.X)) : "")
                                + ((float)(DXFdataList4[j2].cy - lastPoint.Value.Y) != 0.0f ? string.Format("J{0:0.0##}", (float)(DXFdataList4[j2].cy - lastPoint.Value.Y)) : "")
                                + string.Format("F{0}", pmax_OL) + "\r\n";
                            // The new arc's angles are measured from the original centre to
                            // lastPoint and to the corner, moved into 0 to 360. For example,
                            // centre (0,0), lastPoint (0, 5.5) and corner (-5.5, 0) give 90° and
                            // 180°. Its radius l is the offset radius t.
                            m = (float)(Math.Atan2(lastPoint.Value.Y - DXFdataList4[j2].cy, lastPoint.Value.X - DXFdataList4[j2].cx) * 180 / Math.PI);

                            if (m < 0) m += 360;
                            n = (float)(Math.Atan2(resultB.Value.Y - DXFdataList4[j2].cy, resultB.Value.X - DXFdataList4[j2].cx) * 180 / Math.PI);

                            if (n < 0) n += 360;
                            l = t;
                        }
                        else
                        {
                            if (DXFdataList4[j2].lac == 3) k9 = -1.0f * dCAM_Err;
                            OffsetArc(DXFdataList4[j2].cx, DXFdataList4[j2].cy, DXFdataList4[j2].r, DXFdataList4[j2].sa, DXFdataList4[j2].ea, k9, out p, out q, out r, out s, out t);

                            // Neighbouring arcs that turn opposite ways get opposite offset signs,
                            // while arcs of the same type keep the same sign.
                            if (DXFdataList4[j2].lac != DXFdataList4[j2 + 1].lac) k9 = -1.0f * k9;
                            OffsetArc(DXFdataList4[j2 + 1].cx, DXFdataList4[j2 + 1].cy, DXFdataList4[j2 + 1].r, DXFdataList4[j2 + 1].sa, DXFdataList4[j2 + 1].ea, k9, out i, out j, out k, out l, out x);

                            resultB = FindAAIntersection(DXFdataList4[j2].ex, DXFdataList4[j2].ey, DXFdataList4[j2].cx, DXFdataList4[j2].cy, t, DXFdataList4[j2 + 1].cx, DXFdataList4[j2 + 1].cy, x);

                            if (!resultB.HasValue)
                            {
                                MessageBox.Show("オフセット計算が失敗しました。<(＿ ＿)>\r\n\r\nオフセット量やオフセットの±の問題？");
                                F1tOfset.ForeColor = Color.Red;
                                label2.ForeColor = Color.Red;
                                DXFDataGcordOut(DXFdataList4);
                                return;
                            }

                            y += "G0" + DXFdataList4[j2].lac.ToString() + string.Format("X{0:0.0##}", resultB.Value.X) + string.Format("Y{0:0.0##}", resultB.Value.Y)
                                + ((float)(DXFdataList4[j2].cx - lastPoint.Value.X) != 0.0f ? string.Format("I{0:0.0##}", (float)(DXFdataList4[j2].cx - lastPoint.Value.X)) : "")
                                + ((float)(DXFdataList4[j2].cy - lastPoint.Value.Y) != 0.0f ? string.Format("J{0:0.0##}", (float)(DXFdataList4[j2].cy - lastPoint.Value.Y)) : "")
                                + string.Format("F{0}", pmax_OL) + "\r\n";

                            m = (float)(Math.Atan2(lastPoint.Value.Y - DXFdataList4[j2].cy, lastPoint.Value.X - DXFdataList4[j2].cx) * 180 / Math.PI);

                            if (m < 0) m += 360;
                            n = (float)(Math.Atan2(resultB.Value.Y - DXFdataList4[j2].cy, resultB.Value.X - DXFdataList4[j2].cx) * 180 / Math.PI);

                            if (n < 0) n += 360;
                            l = t;
                        }

                        // Every step adds one segment to DXFdataList3, typed like segment j2, from
                        // lastPoint to the corner. Lines keep type 0 in this branch.
                        DXFdata dt2 = new DXFdata(DXFdataList4[j2].lac, lastPoint.Value.X, lastPoint.Value.Y, resultB.Value.X, resultB.Value.Y, DXFdataList4[j2].cx, DXFdataList4[j2].cy, l, m, n);
                        DXFdataList3.Add(dt2);
                        lastPoint = resultB;

                        // Resetting k9 stops a negation made for one step from carrying over into
                        // the next.
                        k9 = dCAM_Err;

                    }
                    // The closing segment runs from the last corner back to kA, so every loop ends
                    // exactly where it began.
                    if (DXFdataList4[DXFdataList4.Count - 1].lac == 0)
                    {
                        y += string.Format("G01X{0:0.0##}", kA.Value.X) + string.Format("Y{0:0.0##}", kA.Value.Y) + "\r\n";
                        m = 0; n = 0; l = 0;
                        j = 0; k = 0;
                    }
                    else
                    {
                        y += string.Format("G0") + DXFdataList4[DXFdataList4.Count - 1].lac.ToString() + string.Format("X{0:0.0##}", kA.Value.X) + string.Format("Y{0:0.0##}", kA.Value.Y)
                            + ((float)(DXFdataList4[DXFdataList4.Count - 1].cx - lastPoint.Value.X) != 0.0f ? string.Format("I{0:0.0##}", (float)(DXFdataList4[DXFdataList4.Count - 1].cx - lastPoint.Value.X)) : "")
                            + ((float)(DXFdataList4[DXFdataList4.Count - 1].cy - lastPoint.Value.Y) != 0.0f ? string.Format("J{0:0.0##}", (float)(DXFdataList4[DXFdataList4.Count - 1].cy - lastPoint.Value.Y)) : "") + "\r\n";
                        m = (float)(Math.Atan2(lastPoint.Value.Y - DXFdataList4[DXFdataList4.Count - 1].cy, lastPoint.Value.X - DXFdataList4[DXFdataList4.Count - 1].cx) * 180 / Math.PI);
                        if (m < 0) m += 360;
                        n = (float)(Math.Atan2(kA.Value.Y - DXFdataList4[DXFdataList4.Count - 1].cy, kA.Value.X - DXFdataList4[DXFdataList4.Count - 1].cx) * 180 / Math.PI);
                        if (n < 0) n += 360;
                        // For an arc, the closing radius is measured from kA to the centre, and j
                        // and k take the centre so the closing entry carries it. For a line, every
                        // arc field is zero.
                        l = (float)Math.Sqrt(Math.Pow((kA.Value.X - DXFdataList4[DXFdataList4.Count - 1].cx), 2) + Math.Pow((kA.Value.Y - DXFdataList4[DXFdataList4.Count - 1].cy), 2));
                        j = DXFdataList4[DXFdataList4.Count - 1].cx; k = DXFdataList4[DXFdataList4.Count - 1].cy;
                    }

                    // DXFdataList3 is not cleared between loops. After the last loop it holds
                    // every offset loop in order, each one ending at its own kA.
                    dt = new DXFdata(DXFdataList4[DXFdataList4.Count - 1].lac, lastPoint.Value.X, lastPoint.Value.Y, kA.Value.X, kA.Value.Y, j, k, l, m, n);
                    DXFdataList3.Add(dt);

                    // Finishing a loop restores the normal colour of the offset label and box, in
                    // case an earlier run marked them red.
                    F1tOfset.ForeColor = Color.Black;
                    label2.ForeColor = Color.Black;
                    button3.Visible = true;

                }


                // LdxfOffset receives the complete offset path before any G-code pass is written.
                LdxfOffset.AddRange(DXFdataList3);

                try
                {
                    // Each pass writes all of DXFdataList3. The first loop of a pass is entered by
                    // a rapid to its start. Each later loop is entered by a rapid to the end of
                    // its first segment and cut from there, and that first segment is cut after
                    // the loop closes.
                    while (cAD < passMax)
                    {
                        cAD++;
                        z += "(PASS-" + cAD.ToString() + ")" + "\r\n";
                        for (int i2 = 0; i2 < DXFdataList3.Count; i2++)
                        {
                            // After the first segment, taiz means the previous segment closed a
                            // loop, so this entry is the next loop's first segment. The laser goes
                            // off, the head rapids to the segment's end, dwells and restarts, and
                            // the segment itself waits to be cut later.
                            if (i2 > 0)
                            {
                                if (!taiz)
                                {
                                    if (DXFdataList3[i2].lac == 0)
                                    {
                                        // Lines are written as an explicit G01, because in this
                                        // branch lines keep type 0 and writing the type digit
                                        // would give G00.
                                        z += string.Format("G01X{0:0.0##}", DXFdataList3[i2].ex) + string.Format("Y{0:0.0##}", DXFdataList3[i2].ey);
                                    }
                                    else
                                    {
                                        z += string.Format("G0") + DXFdataList3[i2].lac.ToString() + string.Format("X{0:0.0##}", DXFdataList3[i2].ex) + string.Format("Y{0:0.0##}", DXFdataList3[i2].ey)
                                             + ((float)(DXFdataList3[i2].cx - DXFdataList3[i2].sx) != 0.0f ? string.Format("I{0:0.0##}", (float)(DXFdataList3[i2].cx - DXFdataList3[i2].sx)) : "")
                                             + ((float)(DXFdataList3[i2].cy - DXFdataList3[i2].sy) != 0.0f ? string.Format("J{0:0.0##}", (float)(DXFdataList3[i2].cy - DXFdataList3[i2].sy)) : "");
                                    }
                                }
                                else
                                {
                                    z += "M5\r\nG00X" + string.Format("{0:0.0##}", DXFdataList3[i2].ex) + "Y" + string.Format("{0:0.0##}", DXFdataList3[i2].ey) + "\r\n";
                                    if (cs2 > 0) z += string.Format("G04P{0:0.#}", cs2) + "\r\n";
                                    z += "G01S" + pmax_ON.ToString() + "M3\r\n";
                                    taiz = false;
                                }
                            }
                            else if (i2 == 0)
                            {
                                // jn is true only at the start of a pass, so only the first
                                // segment of a pass gets the laser-off rapid to its start. tP0
                                // records that start as the point where the loop will close.
                                if (jn)
                                {
                                    z += "M5\r\nG00X" + string.Format("{0:0.0##}", DXFdataList3[i2].sx) + "Y" + string.Format("{0:0.0##}", DXFdataList3[i2].sy) + "\r\n";
                                    jn = false;
                                    tP0.X = DXFdataList3[i2].sx; tP0.Y = DXFdataList3[i2].sy;
                                }
                                // The dwell and the laser-on line come before the first cut, and
                                // the feed word is added once to that cut. Later moves rely on the
                                // modal feed.
                                if (cs2 > 0) z += string.Format("G04P{0:0.#}", cs2) + "\r\n";
                                z += "G01S" + pmax_ON.ToString() + "M3\r\n";
                                if (DXFdataList3[i2].lac == 0)
                                {
                                    z += string.Format("G01X{0:0.0##}", DXFdataList3[i2].ex) + string.Format("Y{0:0.0##}", DXFdataList3[i2].ey);
                                }
                                else
                                {
                                    z += string.Format("G0") + DXFdataList3[i2].lac.ToString() + string.Format("X{0:0.0##}", DXFdataList3[i2].ex) + string.Format("Y{0:0.0##}", DXFdataList3[i2].ey)
                                         + ((float)(DXFdataList3[i2].cx - DXFdataList3[i2].sx) != 0.0f ? string.Format("I{0:0.0##}", (float)(DXFdataList3[i2].cx - DXFdataList3[i2].sx)) : "")
                                         + ((float)(DXFdataList3[i2].cy - DXFdataList3[i2].sy) != 0.0f ? string.Format("J{0:0.0##}", (float)(DXFdataList3[i2].cy - DXFdataList3[i2].sy)) : "");
                                }
                                z += string.Format("F{0}", pmax_OL);
                            }
                            z += "\r\n";

                            // The exact float comparison matches because each loop's closing
                            // segment ends at the same kA value its first segment starts from.
                            // When a loop closes with segments still to come, any deferred segment
                            // is cut and a dwell is written. The next segment's start, end, centre
                            // and type are then saved for the loop that follows.
                            if (tP0.X == DXFdataList3[i2].ex && tP0.Y == DXFdataList3[i2].ey && i2 < DXFdataList3.Count - 1)
                            {
                                if (taiz2)
                                {
                                    if (oji == 0) z += string.Format("G01X{0:0.0##}", tP1.X) + string.Format("Y{0:0.0##}", tP1.Y) + "\r\n";
                                    else z += string.Format("G0") + oji.ToString()
                                              + string.Format("X{0:0.0##}", tP1.X) + string.Format("Y{0:0.0##}", tP1.Y)
                                              + ((float)(tP3.X - DXFdataList3[i2].ex) != 0.0f ? string.Format("I{0:0.0##}", (float)(tP3.X - DXFdataList3[i2].ex)) : "")
                                              + ((float)(tP3.Y - DXFdataList3[i2].ey) != 0.0f ? string.Format("J{0:0.0##}", (float)(tP3.Y - DXFdataList3[i2].ey)) : "") + "\r\n";
                                }
                                if (cs2 > 0) z += string.Format("G04P{0:0.#}", cs2) + "\r\n";
                                tP0.X = DXFdataList3[i2 + 1].sx; tP0.Y = DXFdataList3[i2 + 1].sy;
                                tP1.X = DXFdataList3[i2 + 1].ex; tP1.Y = DXFdataList3[i2 + 1].ey;
                                tP3.X = DXFdataList3[i2 + 1].cx; tP3.Y = DXFdataList3[i2 + 1].cy;
                                oji = DXFdataList3[i2 + 1].lac;
                                taiz = true; taiz2 = true;
                            }
                            else
                            {
                                // When the very last segment closes its loop, any deferred segment
                                // is cut and both flags are cleared, so the next pass starts from
                                // a clean state.
                                if (tP0.X == DXFdataList3[i2].ex && tP0.Y == DXFdataList3[i2].ey && i2 == DXFdataList3.Count - 1)
                                {
                                    if (taiz2)
                                    {
                                        if (oji == 0) z += string.Format("G01X{0:0.0##}", tP1.X) + string.Format("Y{0:0.0##}", tP1.Y) + "\r\n";
                                        else z += string.Format("G0") + oji.ToString()
                                                  + string.Format("X{0:0.0##}", tP1.X) + string.Format("Y{0:0.0##}", tP1.Y)
                                                  + ((float)(tP3.X - DXFdataList3[i2].ex) != 0.0f ? string.Format("I{0:0.0##}", (float)(tP3.X - DXFdataList3[i2].ex)) : "")
                                                  + ((float)(tP3.Y - DXFdataList3[i2].ey) != 0.0f ? string.Format("J{0:0.0##}", (float)(tP3.Y - DXFdataList3[i2].ey)) : "") + "\r\n";
                                    }

                                    taiz = false; taiz2 = false;
                                }
                            }

                        }

                        // Setting jn again makes the next pass start with the laser off and a
                        // rapid to the first loop.
                        jn = true;
                    }
                }
                catch
                {
                    // An exception while writing the passes shows this message and ends the call
                    // before textBox1 is changed.
                    MessageBox.Show("計算に失敗しました。<(＿ ＿)>");
                    return;
                }

                // ProcessNCProgram processes the pass text, lines made up only of G00 are removed
                // from its result, and the header and footer wrap it.
                textBox1.Text = CamE + ProcessNCProgram(z).Replace("G00\r\n", "") + "\r\n" + CamE2;

            }
            else if (checkBoxOffset.Checked && radioButtonOpen.Checked)
            {
                // Open chains are gathered into LdxfOffsetA in cutting order. A type-0 entry is a
                // rapid from the previous position to a chain's start, lines become type 1, and
                // arcs keep type 2 or 3.
                List<DXFdata> LdxfOffsetA = new List<DXFdata>();
                DXFdata dt;
                int iNearStart = -1, iNearEnd = -1;
                float n1 = float.MaxValue, n2 = float.MaxValue, nn1 = float.MaxValue, nn2 = float.MaxValue;
                // zen is true when the next segment has to be chosen by nearness instead of by
                // joining the current chain end.
                bool zen = true;

                // With the centre option, every new chain starts from the end point with the
                // smallest VectorNormalize value among the remaining segments.
                if (radioButtonCAM_Cen.Checked)
                {
                    while (DXFdataList.Count > 0)
                    {
                        if (zen)
                        {
                            nn1 = float.MaxValue; nn2 = float.MaxValue;
                            for (int i2 = 0; i2 < DXFdataList.Count; i2++)
                            {
                                dt = DXFdataList[i2];
                                // iNearStart tracks the nearest start point and iNearEnd the nearest
                                // end point. When an end point is nearer, that segment is taken
                                // reversed.
                                n1 = VectorNormalize(dt.sx, dt.sy); n2 = VectorNormalize(dt.ex, dt.ey);
                                // Because each test uses <, the first segment to reach a minimum
                                // keeps it. The later test nn1 <= nn2 prefers a start point when a
                                // start and an end are equally near.
                                if (n1 < nn1)
                                {
                                    iNearStart = i2; nn1 = n1;
                                }

                                if (n2 < nn2)
                                {
                                    iNearEnd = i2; nn2 = n2;
                                }
                            }

                            //計算の為の最初の点を選択
                            if (nn1 <= nn2)
                            {
                                p = DXFdataList[iNearStart].sx;
                                q = DXFdataList[iNearStart].sy;
                                // The rapid entry runs from (t, x) to the chosen start. (t, x)
                                // holds the previous chain's end, or (0, 0) before the first
                                // chain.
                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList[iNearStart];
                                // A line taken into a chain becomes type 1, so the output writes
                                // it as G01. Type 0 is kept for the rapids between chains.
                                if (dt.lac == 0) dt.lac = 1;
                                r = dt.ex; s = dt.ey;
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(iNearStart);
                            }
                            else
                            {
                                p = DXFdataList[iNearEnd].ex;
                                q = DXFdataList[iNearEnd].ey;
                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList[iNearEnd];
                                r = dt.sx; s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    // Reversing an arc swaps its ends and turns it the other way:
                                    // 5 - 2 = 3 and 5 - 3 = 2, so G02 and G03 trade places.
                                    dt.lac = 5 - dt.lac;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(iNearEnd);
                            }

                            zen = false;
                        }


                        // Each round of the outer loop appends at most one joined segment, then
                        // breaks and scans again. A scan that reaches the last index without a
                        // match ends the chain: its end is kept in (t, x), and zen asks for a new
                        // nearest start.
                        for (int i2 = 0; i2 < DXFdataList.Count; i2++)
                        {
                            dt = DXFdataList[i2];
                            if (Math.Abs(dt.sx - r) <= x_cs && Math.Abs(dt.sy - s) <= x_cs)
                            {
                                r = dt.ex;
                                s = dt.ey;
                                if (dt.lac == 0) dt.lac = 1;
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(i2);
                                break;
                            }
                            else if (Math.Abs(dt.ex - r) <= x_cs && Math.Abs(dt.ey - s) <= x_cs)
                            {
                                r = dt.sx;
                                s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(i2);

                                break;
                            }
                            else
                            {
                                if (i2 == DXFdataList.Count - 1)
                                {
                                    t = r; x = s;
                                    zen = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The position starts at (0, 0). Small circles are chained first, and the rest
                    // of the geometry then continues from where the last small circle ended.
                    t = 0.0f; x = 0.0f;
                    while (DXFdataList_c.Count > 0)
                    {
                        if (zen)
                        {
                            nn1 = float.MaxValue; nn2 = float.MaxValue;
                            for (int i2 = 0; i2 < DXFdataList_c.Count; i2++)
                            {
                                dt = DXFdataList_c[i2];
                                // Vector2points measures each end against the current position (t,
                                // x), so the next chain starts at the end nearest to where the
                                // head stopped.
                                n1 = Vector2points(dt.sx, dt.sy, t, x); n2 = Vector2points(dt.ex, dt.ey, t, x);
                                if (n1 < nn1)
                                {
                                    iNearStart = i2; nn1 = n1;
                                }

                                if (n2 < nn2)
                                {
                                    iNearEnd = i2; nn2 = n2;
                                }
                            }

                            //計算の為の最初の点を選択
                            if (nn1 <= nn2)
                            {
                                p = DXFdataList_c[iNearStart].sx;
                                q = DXFdataList_c[iNearStart].sy;

                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList_c[iNearStart];
                                if (dt.lac == 0) dt.lac = 1;
                                r = dt.ex; s = dt.ey;
                                LdxfOffsetA.Add(dt);
                                DXFdataList_c.RemoveAt(iNearStart);
                            }
                            else
                            {
                                p = DXFdataList_c[iNearEnd].ex;
                                q = DXFdataList_c[iNearEnd].ey;

                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList_c[iNearEnd];
                                r = dt.sx; s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList_c.RemoveAt(iNearEnd);
                            }

                            zen = false;
                        }


                        for (int i2 = 0; i2 < DXFdataList_c.Count; i2++)
                        {
                            dt = DXFdataList_c[i2];
                            if (Math.Abs(dt.sx - r) <= x_cs && Math.Abs(dt.sy - s) <= x_cs)
                            {
                                r = dt.ex;
                                s = dt.ey;
                                if (dt.lac == 0) dt.lac = 1;
                                LdxfOffsetA.Add(dt);
                                DXFdataList_c.RemoveAt(i2);
                                break;
                            }
                            else if (Math.Abs(dt.ex - r) <= x_cs && Math.Abs(dt.ey - s) <= x_cs)
                            {
                                r = dt.sx;
                                s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList_c.RemoveAt(i2);

                                break;
                            }
                            else
                            {
                                if (i2 == DXFdataList_c.Count - 1)
                                {
                                    t = r; x = s;
                                    zen = true;
                                }
                            }
                        }
                    }

                    // The indices and zen are reset before the main list, while (t, x) keeps the
                    // end of the last small-circle chain.
                    iNearStart = -1; iNearEnd = -1;
                    zen = true;
                    while (DXFdataList.Count > 0)
                    {
                        if (zen)
                        {
                            nn1 = float.MaxValue; nn2 = float.MaxValue;
                            for (int i2 = 0; i2 < DXFdataList.Count; i2++)
                            {
                                dt = DXFdataList[i2];
                                n1 = Vector2points(dt.sx, dt.sy, t, x); n2 = Vector2points(dt.ex, dt.ey, t, x);
                                if (n1 < nn1)
                                {
                                    iNearStart = i2; nn1 = n1;
                                }

                                if (n2 < nn2)
                                {
                                    iNearEnd = i2; nn2 = n2;
                                }
                            }

                            //計算の為の最初の点を選択
                            if (nn1 <= nn2)
                            {
                                p = DXFdataList[iNearStart].sx;
                                q = DXFdataList[iNearStart].sy;
                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList[iNearStart];
                                if (dt.lac == 0) dt.lac = 1;
                                r = dt.ex; s = dt.ey;
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(iNearStart);
                            }
                            else
                            {
                                p = DXFdataList[iNearEnd].ex;
                                q = DXFdataList[iNearEnd].ey;

                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList[iNearEnd];
                                r = dt.sx; s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(iNearEnd);
                            }

                            zen = false;
                        }


                        for (int i2 = 0; i2 < DXFdataList.Count; i2++)
                        {
                            dt = DXFdataList[i2];
                            if (Math.Abs(dt.sx - r) <= x_cs && Math.Abs(dt.sy - s) <= x_cs)
                            {
                                r = dt.ex;
                                s = dt.ey;
                                if (dt.lac == 0) dt.lac = 1;
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(i2);
                                break;
                            }
                            else if (Math.Abs(dt.ex - r) <= x_cs && Math.Abs(dt.ey - s) <= x_cs)
                            {
                                r = dt.sx;
                                s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(i2);

                                break;
                            }
                            else
                            {
                                if (i2 == DXFdataList.Count - 1)
                                {
                                    t = r; x = s;
                                    zen = true;
                                }
                            }
                        }
                    }


                }

                // k9 starts as dCAM_Err and is negated only for type-3 arcs, as in the closed
                // branch.
                float k9 = dCAM_Err;
                // Fewer than two entries means nothing was chained. Exactly two means one rapid
                // and one segment, which is written directly without any corner work.
                if (LdxfOffsetA.Count < 2)
                {
                    MessageBox.Show("図形要素が見つかりませんでした");
                }
                else if (LdxfOffsetA.Count == 2)
                {
                    if (LdxfOffsetA[0].lac == 0 && LdxfOffsetA[1].lac <= 1)
                    {
                        // A single line is cut as follows: laser off and rapid to the offset
                        // start, dwell, laser on, then one G01 to the offset end at the set feed.
                        OffsetLine(LdxfOffsetA[1].sx, LdxfOffsetA[1].sy, LdxfOffsetA[1].ex, LdxfOffsetA[1].ey, dCAM_Err, out p, out q, out r, out s);
                        z += "M5\r\nG00X" + string.Format("{0:0.0##}", p) + "Y" + string.Format("{0:0.0##}", q) + "\r\n";
                        if (cs2 > 0) z += string.Format("G04P{0:0.#}", cs2) + "\r\n";
                        z += "G01S" + pmax_ON.ToString() + "M3\r\n"
                            + "G01X" + string.Format("{0:0.0##}", r) + "Y" + string.Format("{0:0.0##}", s) + string.Format("F{0}", pmax_OL);
                    }
                    else
                    {
                        if (LdxfOffsetA[1].lac == 3) k9 = -1.0f * dCAM_Err;
                        OffsetArc(LdxfOffsetA[1].cx, LdxfOffsetA[1].cy, LdxfOffsetA[1].r, LdxfOffsetA[1].sa, LdxfOffsetA[1].ea, k9, out p, out q, out r, out s, out t);
                        z += "G00X" + string.Format("{0:0.0##}", p) + "Y" + string.Format("{0:0.0##}", q) + "\r\n";
                        if (cs2 > 0) z += string.Format("G04P{0:0.#}", cs2) + "\r\n";
                        z += "G01S" + pmax_ON.ToString() + "M3\r\n"
                             + "G0" + LdxfOffsetA[1].lac.ToString()
                             + "X" + string.Format("{0:0.0##}", r) + "Y" + string.Format("{0:0.0##}", s)
                             + ((float)(LdxfOffsetA[1].cx - p) != 0.0f ? "I" + string.Format("{0:0.0##}", (float)(LdxfOffsetA[1].cx - p)) : "")
                             + ((float)(LdxfOffsetA[1].cy - q) != 0.0f ? "J" + string.Format("{0:0.0##}", (float)(LdxfOffsetA[1].cy - q)) : "");
                    }

                    // This single-segment program is written once, without pass markers or
                    // repeats, and nothing is added to LdxfOffset.
                    textBox1.Text = CamE + ProcessNCProgram(z).Replace("G00\r\n", "") + "\r\n" + CamE2;
                }
                else
                {
                    Vector2? lastPoint, resultB;

                    // The path begins at the offset start of the first segment, because an open
                    // chain has no previous segment to form a corner with.
                    if (LdxfOffsetA[0].lac == 0 && LdxfOffsetA[1].lac <= 1)
                    {
                        OffsetLine(LdxfOffsetA[1].sx, LdxfOffsetA[1].sy, LdxfOffsetA[1].ex, LdxfOffsetA[1].ey, dCAM_Err, out p, out q, out r, out s);
                        resultB = new Vector2(p, q);
                    }
                    else
                    {
                        if (LdxfOffsetA[1].lac == 3) k9 = -1.0f * dCAM_Err;
                        OffsetArc(LdxfOffsetA[1].cx, LdxfOffsetA[1].cy, LdxfOffsetA[1].r, LdxfOffsetA[1].sa, LdxfOffsetA[1].ea, k9, out p, out q, out r, out s, out t);
                        resultB = new Vector2(p, q);
                    }
                    // DXFdataList3 begins with a type-0 entry from (0, 0) to that start, which the
                    // pass writer turns into the opening rapid.
                    dt = new DXFdata(0, 0, 0, resultB.Value.X, resultB.Value.Y, 0, 0, 0, 0, 0);
                    DXFdataList3.Add(dt);
                    lastPoint = resultB;

                    // Each step looks at segment j2 and the entry after it. If that entry is a
                    // drawn segment, the corner between them is computed. If it is a rapid, the
                    // chain ends and the offset end of j2 is used.
                    for (int j2 = 1; j2 < LdxfOffsetA.Count - 1; j2++)
                    {
                        if (LdxfOffsetA[j2 + 1].lac != 0)
                        {
                            // Coming from a rapid, the next chain starts at the offset start of
                            // its first line, and the entry added for this step is a type-0 rapid
                            // to that point.
                            if (LdxfOffsetA[j2].lac == 0 && LdxfOffsetA[j2 + 1].lac == 1)
                            {
                                OffsetLine(LdxfOffsetA[j2 + 1].sx, LdxfOffsetA[j2 + 1].sy, LdxfOffsetA[j2 + 1].ex, LdxfOffsetA[j2 + 1].ey, dCAM_Err, out p, out q, out r, out s);
                                resultB = new Vector2(p, q);
                                m = 0; n = 0; l = 0;
                            }
                            else if (LdxfOffsetA[j2].lac == 0 && LdxfOffsetA[j2 + 1].lac > 1)
                            {
                                // Coming from a rapid into an arc, the chain starts at the offset
                                // start of the arc.
                                if (LdxfOffsetA[j2 + 1].lac == 3) k9 = -1.0f * dCAM_Err;
                                OffsetArc(LdxfOffsetA[j2 + 1].cx, LdxfOffsetA[j2 + 1].cy, LdxfOffsetA[j2 + 1].r, LdxfOffsetA[j2 + 1].sa, LdxfOffsetA[j2 + 1].ea, k9, out p, out q, out r, out s, out t);
                                resultB = new Vector2(p, q);
                                m = 0; n = 0; l = 0;
                            }
                            else if (LdxfOffsetA[j2].lac == 1 && LdxfOffsetA[j2 + 1].lac == 1)
                            {
                                OffsetLine(LdxfOffsetA[j2].sx, LdxfOffsetA[j2].sy, LdxfOffsetA[j2].ex, LdxfOffsetA[j2].ey, dCAM_Err, out p, out q, out r, out s);
                                OffsetLine(LdxfOffsetA[j2 + 1].sx, LdxfOffsetA[j2 + 1].sy, LdxfOffsetA[j2 + 1].ex, LdxfOffsetA[j2 + 1].ey, dCAM_Err, out i, out j, out k, out l);
                                // This is the same corner extension as in the closed branch,
                                // except that the extension segment carries the line's type 1.
                                if (!IsAcuteAngle(p, q, r, s, i, j, k, l) && !AreSegmentsIntersecting(p, q, r, s, i, j, k, l) && (tabControl1.SelectedIndex != 2 ? checkBoxE : checkBoxEA).Checked)
                                {
                                    dCAM_Err2 = dCAM_Err * (float)Math.Tan(0.25 * (Math.PI - GetAcuteAngle(p, q, r, s, i, j, k, l)));
                                    ExtendLineEndPoint(p, q, r, s, dCAM_Err2, out t, out x);
                                    ExtendLineStartPoint(i, j, k, l, dCAM_Err2, out x2, out y2);
                                    dt = new DXFdata(LdxfOffsetA[j2].lac, lastPoint.Value.X, lastPoint.Value.Y, t, x, 0, 0, 0, 0, 0);
                                    DXFdataList3.Add(dt);
                                    lastPoint = new Vector2(t, x);
                                    resultB = new Vector2(x2, y2);
                                }
                                else
                                {
                                    resultB = FindLLIntersection(p, q, r, s, i, j, k, l);
                                }

                                m = 0; n = 0; l = 0;
                            }
                            else if (LdxfOffsetA[j2].lac == 1 && LdxfOffsetA[j2 + 1].lac > 1)
                            {
                                if (LdxfOffsetA[j2 + 1].lac == 3) k9 = -1.0f * dCAM_Err;
                                OffsetLine(LdxfOffsetA[j2].sx, LdxfOffsetA[j2].sy, LdxfOffsetA[j2].ex, LdxfOffsetA[j2].ey, dCAM_Err, out p, out q, out r, out s);
                                OffsetArc(LdxfOffsetA[j2 + 1].cx, LdxfOffsetA[j2 + 1].cy, LdxfOffsetA[j2 + 1].r, LdxfOffsetA[j2 + 1].sa, LdxfOffsetA[j2 + 1].ea, k9, out i, out j, out k, out l, out x);
                                // The line's original end, shared with the arc's start, is passed
                                // first, together with the offset line and the arc's centre and
                                // offset radius.
                                resultB = FindLAIntersection(LdxfOffsetA[j2].ex, LdxfOffsetA[j2].ey, p, q, r, s, LdxfOffsetA[j2 + 1].cx, LdxfOffsetA[j2 + 1].cy, x);
                                if (!resultB.HasValue)
                                {
                                    MessageBox.Show("オフセット計算が失敗しました。<(＿ ＿)>\r\n\r\nオフセット量やオフセットの±の問題？");
                                    F1tOfset.ForeColor = Color.Red;
                                    label2.ForeColor = Color.Red;
                                    DXFDataGcordOut(LdxfOffsetA);
                                    return;
                                }

                                m = 0; n = 0; l = 0;
                            }
                            else if (LdxfOffsetA[j2].lac > 1 && LdxfOffsetA[j2 + 1].lac == 1)
                            {
                                if (LdxfOffsetA[j2].lac == 3) k9 = -1.0f * dCAM_Err;
                                OffsetArc(LdxfOffsetA[j2].cx, LdxfOffsetA[j2].cy, LdxfOffsetA[j2].r, LdxfOffsetA[j2].sa, LdxfOffsetA[j2].ea, k9, out i, out j, out k, out p, out q);
                                OffsetLine(LdxfOffsetA[j2 + 1].sx, LdxfOffsetA[j2 + 1].sy, LdxfOffsetA[j2 + 1].ex, LdxfOffsetA[j2 + 1].ey, dCAM_Err, out r, out s, out t, out x);
                                resultB = FindLAIntersection(LdxfOffsetA[j2 + 1].sx, LdxfOffsetA[j2 + 1].sy, r, s, t, x, LdxfOffsetA[j2].cx, LdxfOffsetA[j2].cy, q);
                                if (!resultB.HasValue)
                                {
                                    MessageBox.Show("オフセット計算が失敗しました。<(＿ ＿)>\r\n\r\nオフセット量やオフセットの±の問題？");
                                    F1tOfset.ForeColor = Color.Red;
                                    label2.ForeColor = Color.Red;
                                    DXFDataGcordOut(LdxfOffsetA);
                                    return;
                                }

                                // The arc added for this step runs from lastPoint to the corner
                                // around the original centre, with angles moved into 0 to 360 and
                                // radius q from OffsetArc.
                                m = (float)(Math.Atan2(lastPoint.Value.Y - LdxfOffsetA[j2].cy, lastPoint.Value.X - LdxfOffsetA[j2].cx) * 180 / Math.PI);
                                if (m < 0) m += 360;
                                n = (float)(Math.Atan2(resultB.Value.Y - LdxfOffsetA[j2].cy, resultB.Value.X - LdxfOffsetA[j2].cx) * 180 / Math.PI);
                                if (n < 0) n += 360;
                                l = q;
                            }
                            else
                            {
                                if (LdxfOffsetA[j2].lac == 3) k9 = -1.0f * dCAM_Err;
                                OffsetArc(LdxfOffsetA[j2].cx, LdxfOffsetA[j2].cy, LdxfOffsetA[j2].r, LdxfOffsetA[j2].sa, LdxfOffsetA[j2].ea, k9, out q, out r, out s, out t, out x);
                                // As in the closed branch, arcs of opposite type get opposite
                                // offset signs.
                                if (LdxfOffsetA[j2].lac != LdxfOffsetA[j2 + 1].lac) k9 = -1.0f * k9;
                                OffsetArc(LdxfOffsetA[j2 + 1].cx, LdxfOffsetA[j2 + 1].cy, LdxfOffsetA[j2 + 1].r, LdxfOffsetA[j2 + 1].sa, LdxfOffsetA[j2 + 1].ea, k9, out i, out j, out k, out l, out x2);
                                resultB = FindAAIntersection(LdxfOffsetA[j2].ex, LdxfOffsetA[j2].ey, LdxfOffsetA[j2].cx, LdxfOffsetA[j2].cy, x, LdxfOffsetA[j2 + 1].cx, LdxfOffsetA[j2 + 1].cy, x2);
                                if (!resultB.HasValue)
                                {
                                    MessageBox.Show("オフセット計算が失敗しました。<(＿ ＿)>\r\n\r\nオフセット量やオフセットの±の問題？");
                                    F1tOfset.ForeColor = Color.Red;
                                    label2.ForeColor = Color.Red;
                                    DXFDataGcordOut(LdxfOffsetA);
                                    return;
                                }

                                m = (float)(Math.Atan2(lastPoint.Value.Y - LdxfOffsetA[j2].cy, lastPoint.Value.X - LdxfOffsetA[j2].cx) * 180 / Math.PI);
                                if (m < 0) m += 360;
                                n = (float)(Math.Atan2(resultB.Value.Y - LdxfOffsetA[j2].cy, resultB.Value.X - LdxfOffsetA[j2].cx) * 180 / Math.PI);
                                if (n < 0) n += 360;
                                l = x;
                            }
                        }
                        else
                        {
                            // The next entry is a rapid, so this chain ends at the offset end of
                            // segment j2, whether it is a line or an arc.
                            if (LdxfOffsetA[j2].lac == 1)
                            {
                                OffsetLine(LdxfOffsetA[j2].sx, LdxfOffsetA[j2].sy, LdxfOffsetA[j2].ex, LdxfOffsetA[j2].ey, dCAM_Err, out p, out q, out r, out s);
                                resultB = new Vector2(r, s);
                                m = 0; n = 0; l = 0;
                            }
                            else
                            {
                                if (LdxfOffsetA[j2].lac == 3) k9 = -1.0f * dCAM_Err;
                                OffsetArc(LdxfOffsetA[j2].cx, LdxfOffsetA[j2].cy, LdxfOffsetA[j2].r, LdxfOffsetA[j2].sa, LdxfOffsetA[j2].ea, k9, out p, out q, out r, out s, out t);
                                resultB = new Vector2(r, s);
                                m = (float)(Math.Atan2(lastPoint.Value.Y - LdxfOffsetA[j2].cy, lastPoint.Value.X - LdxfOffsetA[j2].cx) * 180 / Math.PI);
                                if (m < 0) m += 360;
                                n = (float)(Math.Atan2(resultB.Value.Y - LdxfOffsetA[j2].cy, resultB.Value.X - LdxfOffsetA[j2].cx) * 180 / Math.PI);
                                if (n < 0) n += 360;
                                l = t;
                            }
                        }

                        // Each step adds one entry with the type of segment j2 from lastPoint to
                        // resultB, so rapids, lines and arcs keep their own codes.
                        dt = new DXFdata(LdxfOffsetA[j2].lac, lastPoint.Value.X, lastPoint.Value.Y, resultB.Value.X, resultB.Value.Y, LdxfOffsetA[j2].cx, LdxfOffsetA[j2].cy, l, m, n);
                        DXFdataList3.Add(dt);
                        lastPoint = resultB;
                        // k9 goes back to dCAM_Err so that a negation does not leak into the next
                        // step.
                        k9 = dCAM_Err;
                    }

                    // The last segment of the list ends the final chain at its own offset end.
                    if (LdxfOffsetA[LdxfOffsetA.Count - 1].lac == 1)
                    {
                        OffsetLine(LdxfOffsetA[LdxfOffsetA.Count - 1].sx, LdxfOffsetA[LdxfOffsetA.Count - 1].sy, LdxfOffsetA[LdxfOffsetA.Count - 1].ex, LdxfOffsetA[LdxfOffsetA.Count - 1].ey, dCAM_Err, out p, out q, out r, out s);
                        resultB = new Vector2(r, s);
                        m = 0; n = 0; l = 0;
                    }
                    else
                    {
                        if (LdxfOffsetA[LdxfOffsetA.Count - 1].lac == 3) k9 = -1.0f * dCAM_Err;
                        OffsetArc(LdxfOffsetA[LdxfOffsetA.Count - 1].cx, LdxfOffsetA[LdxfOffsetA.Count - 1].cy, LdxfOffsetA[LdxfOffsetA.Count - 1].r, LdxfOffsetA[LdxfOffsetA.Count - 1].sa, LdxfOffsetA[LdxfOffsetA.Count - 1].ea, k9, out p, out q, out r, out s, out t);
                        resultB = new Vector2(r, s);
                        m = (float)(Math.Atan2(lastPoint.Value.Y - LdxfOffsetA[LdxfOffsetA.Count - 1].cy, lastPoint.Value.X - LdxfOffsetA[LdxfOffsetA.Count - 1].cx) * 180 / Math.PI);
                        if (m < 0) m += 360;
                        n = (float)(Math.Atan2(resultB.Value.Y - LdxfOffsetA[LdxfOffsetA.Count - 1].cy, resultB.Value.X - LdxfOffsetA[LdxfOffsetA.Count - 1].cx) * 180 / Math.PI);
                        if (n < 0) n += 360;
                        l = t;
                    }

                    dt = new DXFdata(LdxfOffsetA[LdxfOffsetA.Count - 1].lac, lastPoint.Value.X, lastPoint.Value.Y, resultB.Value.X, resultB.Value.Y, LdxfOffsetA[LdxfOffsetA.Count - 1].cx,
                        LdxfOffsetA[LdxfOffsetA.Count - 1].cy, l, m, n);
                    DXFdataList3.Add(dt);

                    // The whole offset path is added to LdxfOffset before the passes are written.
                    LdxfOffset.AddRange(DXFdataList3);

                    try
                    {
                        while (cAD < passMax)
                        {
                            cAD++;
                            z += "(PASS-" + cAD.ToString() + ")" + "\r\n";
                            for (int i2 = 0; i2 < DXFdataList3.Count; i2++)
                            {
                                if (i2 > 0)
                                {
                                    if (!taiz)
                                    {
                                        if (DXFdataList3[i2].lac <= 1)
                                        {
                                            z += "G0" + DXFdataList3[i2].lac.ToString() + "X" + string.Format("{0:0.0##}", DXFdataList3[i2].ex) + "Y" + string.Format("{0:0.0##}", DXFdataList3[i2].ey);
                                        }
                                        else
                                        {
                                            z += "G0" + DXFdataList3[i2].lac.ToString() + "X" + string.Format("{0:0.0##}", DXFdataList3[i2].ex) + "Y" + string.Format("{0:0.0##}", DXFdataList3[i2].ey)
                                                + ((float)(DXFdataList3[i2].cx - DXFdataList3[i2].sx) != 0.0f ? "I" + string.Format("{0:0.0##}", (float)(DXFdataList3[i2].cx - DXFdataList3[i2].sx)) : "")
                                                + ((float)(DXFdataList3[i2].cy - DXFdataList3[i2].sy) != 0.0f ? "J" + string.Format("{0:0.0##}", (float)(DXFdataList3[i2].cy - DXFdataList3[i2].sy)) : "");
                                        }
                                    }
                                    else
                                    {
                                        z += "M5\r\nG00X" + string.Format("{0:0.0##}", DXFdataList3[i2].ex) + "Y" + string.Format("{0:0.0##}", DXFdataList3[i2].ey) + "\r\n";
                                        if (cs2 > 0) z += string.Format("G04P{0:0.#}", cs2) + "\r\n";
                                        z += "G01S" + pmax_ON.ToString() + "M3\r\n";
                                        taiz = false;
                                    }
                                }
                                else if (i2 == 0)
                                {
                                    if (jn)
                                    {
                                        // Each pass begins with the laser off and a rapid to the
                                        // first entry's start at (0, 0). The first entry itself
                                        // then moves the head to the path start.
                                        z += "M5\r\nG00X" + string.Format("{0:0.0##}", DXFdataList3[i2].sx) + "Y" + string.Format("{0:0.0##}", DXFdataList3[i2].sy) + "\r\n";
                                        jn = false;
                                        tP0.X = DXFdataList3[i2].sx; tP0.Y = DXFdataList3[i2].sy;
                                    }
                                    if (DXFdataList3[i2].lac <= 1)
                                    {
                                        z += "G0" + DXFdataList3[i2].lac.ToString() + "X" + string.Format("{0:0.0##}", DXFdataList3[i2].ex) + "Y" + string.Format("{0:0.0##}", DXFdataList3[i2].ey);
                                    }
                                    else
                                    {
                                        z += "G0" + DXFdataList3[i2].lac.ToString() + "X" + string.Format("{0:0.0##}", DXFdataList3[i2].ex) + "Y" + string.Format("{0:0.0##}", DXFdataList3[i2].ey)
                                             + ((float)(DXFdataList3[i2].cx - DXFdataList3[i2].sx) != 0.0f ? "I" + string.Format("{0:0.0##}", (float)(DXFdataList3[i2].cx - DXFdataList3[i2].sx)) : "")
                                             + ((float)(DXFdataList3[i2].cy - DXFdataList3[i2].sy) != 0.0f ? "J" + string.Format("{0:0.0##}", (float)(DXFdataList3[i2].cy - DXFdataList3[i2].sy)) : "");
                                    }

                                    // The first entry is the rapid to the path start, so the dwell and
                                    // laser on follow it there.
                                    z += string.Format("F{0}", pmax_OL) + "\r\n";
                                    if (cs2 > 0) z += string.Format("G04P{0:0.#}", cs2) + "\r\n";
                                    z += "G01S" + pmax_ON.ToString() + "M3";
                                }

                                // Every entry ends its G-code line here, including the first one.
                                z += "\r\n";
                            }

                            jn = true;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("計算に失敗しました。<(＿ ＿)>");
                        return;
                    }

                    // As in the closed branch, the passes are processed, lines made up only of G00
                    // are removed, and the header and footer wrap the result.
                    textBox1.Text = CamE + ProcessNCProgram(z).Replace("G00\r\n", "") + "\r\n" + CamE2;
                }
            }
            else
            {
                // Without an offset, the chained geometry is cut as drawn. The same nearest-start
                // chaining fills LdxfOffsetA, and each entry is then written directly as a move.
                List<DXFdata> LdxfOffsetA = new List<DXFdata>();
                DXFdata dt;
                int iNearStart = -1, iNearEnd = -1;
                float n1 = float.MaxValue, n2 = float.MaxValue, nn1 = float.MaxValue, nn2 = float.MaxValue;
                float swapAngle;

                bool zen = true;

                if (radioButtonCAM_Cen.Checked)
                {
                    while (DXFdataList.Count > 0)
                    {
                        if (zen)
                        {
                            nn1 = float.MaxValue; nn2 = float.MaxValue;
                            for (int i2 = 0; i2 < DXFdataList.Count; i2++)
                            {
                                dt = DXFdataList[i2];
                                // The centre option again picks the end point with the smallest
                                // VectorNormalize value. In this branch the chain end used for
                                // joining is set only once the start has been chosen.
                                n1 = VectorNormalize(dt.sx, dt.sy); n2 = VectorNormalize(dt.ex, dt.ey);
                                if (n1 < nn1)
                                {
                                    iNearStart = i2; nn1 = n1; r = dt.ex; s = dt.ey;
                                }
                                if (n2 < nn2)
                                {
                                    iNearEnd = i2; nn2 = n2; r = dt.sx; s = dt.sy;
                                }
                            }
                            if (nn1 <= nn2)
                            {
                                p = DXFdataList[iNearStart].sx;
                                q = DXFdataList[iNearStart].sy;
                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList[iNearStart];
                                if (dt.lac == 0) dt.lac = 1;
                                r = dt.ex; s = dt.ey;
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(iNearStart);
                            }
                            else
                            {
                                p = DXFdataList[iNearEnd].ex;
                                q = DXFdataList[iNearEnd].ey;
                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList[iNearEnd];
                                r = dt.sx; s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                    swapAngle = dt.ea; dt.ea = dt.sa; dt.sa = swapAngle;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(iNearEnd);
                            }
                            zen = false;
                        }
                        for (int i2 = 0; i2 < DXFdataList.Count; i2++)
                        {
                            dt = DXFdataList[i2];
                            if (Math.Abs(dt.sx - r) <= x_cs && Math.Abs(dt.sy - s) <= x_cs)
                            {
                                r = dt.ex; s = dt.ey;
                                if (dt.lac == 0) dt.lac = 1;
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(i2);
                                break;
                            }
                            else if (Math.Abs(dt.ex - r) <= x_cs && Math.Abs(dt.ey - s) <= x_cs)
                            {
                                r = dt.sx; s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                    swapAngle = dt.ea; dt.ea = dt.sa; dt.sa = swapAngle;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(i2);

                                break;
                            }
                            else
                            {
                                if (i2 == DXFdataList.Count - 1)
                                {
                                    t = r; x = s;
                                    zen = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The head position starts at (0, 0), so the first small circle is the one
                    // with an end nearest the origin.
                    t = 0.0f; x = 0.0f;
                    while (DXFdataList_c.Count > 0)
                    {
                        if (zen)
                        {
                            nn1 = float.MaxValue; nn2 = float.MaxValue;
                            for (int i2 = 0; i2 < DXFdataList_c.Count; i2++)
                            {
                                dt = DXFdataList_c[i2];
                                n1 = Vector2points(dt.sx, dt.sy, t, x); n2 = Vector2points(dt.ex, dt.ey, t, x);
                                if (n1 < nn1)
                                {
                                    iNearStart = i2; nn1 = n1;
                                }

                                if (n2 < nn2)
                                {
                                    iNearEnd = i2; nn2 = n2;
                                }
                            }

                            //計算の為の最初の点を選択
                            if (nn1 <= nn2)
                            {
                                p = DXFdataList_c[iNearStart].sx;
                                q = DXFdataList_c[iNearStart].sy;

                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList_c[iNearStart];
                                if (dt.lac == 0) dt.lac = 1;
                                r = dt.ex; s = dt.ey;
                                LdxfOffsetA.Add(dt);
                                DXFdataList_c.RemoveAt(iNearStart);
                            }
                            else
                            {
                                p = DXFdataList_c[iNearEnd].ex;
                                q = DXFdataList_c[iNearEnd].ey;

                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList_c[iNearEnd];
                                r = dt.sx; s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                    swapAngle = dt.ea; dt.ea = dt.sa; dt.sa = swapAngle;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList_c.RemoveAt(iNearEnd);
                            }

                            zen = false;
                        }


                        for (int i2 = 0; i2 < DXFdataList_c.Count; i2++)
                        {
                            dt = DXFdataList_c[i2];
                            if (Math.Abs(dt.sx - r) <= x_cs && Math.Abs(dt.sy - s) <= x_cs)
                            {
                                r = dt.ex;
                                s = dt.ey;
                                if (dt.lac == 0) dt.lac = 1;
                                LdxfOffsetA.Add(dt);
                                DXFdataList_c.RemoveAt(i2);
                                break;
                            }
                            else if (Math.Abs(dt.ex - r) <= x_cs && Math.Abs(dt.ey - s) <= x_cs)
                            {
                                r = dt.sx;
                                s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                    swapAngle = dt.ea; dt.ea = dt.sa; dt.sa = swapAngle;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList_c.RemoveAt(i2);

                                break;
                            }
                            else
                            {
                                if (i2 == DXFdataList_c.Count - 1)
                                {
                                    t = r; x = s;
                                    zen = true;
                                }
                            }
                        }
                    }

                    // zen is set again so that the main list starts with a fresh nearest search
                    // from the last small circle's end.
                    zen = true;
                    while (DXFdataList.Count > 0)
                    {
                        if (zen)
                        {
                            nn1 = float.MaxValue; nn2 = float.MaxValue;
                            for (int i2 = 0; i2 < DXFdataList.Count; i2++)
                            {
                                dt = DXFdataList[i2];
                                n1 = Vector2points(dt.sx, dt.sy, t, x); n2 = Vector2points(dt.ex, dt.ey, t, x);
                                if (n1 < nn1)
                                {
                                    iNearStart = i2; nn1 = n1;
                                }

                                if (n2 < nn2)
                                {
                                    iNearEnd = i2; nn2 = n2;
                                }
                            }

                            //計算の為の最初の点を選択
                            if (nn1 <= nn2)
                            {
                                p = DXFdataList[iNearStart].sx;
                                q = DXFdataList[iNearStart].sy;
                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList[iNearStart];
                                if (dt.lac == 0) dt.lac = 1;
                                r = dt.ex; s = dt.ey;
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(iNearStart);
                            }
                            else
                            {
                                p = DXFdataList[iNearEnd].ex;
                                q = DXFdataList[iNearEnd].ey;

                                dt = new DXFdata(0, t, x, p, q, 0, 0, 0, 0, 0);
                                LdxfOffsetA.Add(dt);
                                dt = DXFdataList[iNearEnd];
                                r = dt.sx; s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                    swapAngle = dt.ea; dt.ea = dt.sa; dt.sa = swapAngle;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(iNearEnd);
                            }

                            zen = false;
                        }


                        for (int i2 = 0; i2 < DXFdataList.Count; i2++)
                        {
                            dt = DXFdataList[i2];
                            if (Math.Abs(dt.sx - r) <= x_cs && Math.Abs(dt.sy - s) <= x_cs)
                            {
                                r = dt.ex;
                                s = dt.ey;
                                if (dt.lac == 0) dt.lac = 1;
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(i2);
                                break;
                            }
                            else if (Math.Abs(dt.ex - r) <= x_cs && Math.Abs(dt.ey - s) <= x_cs)
                            {
                                r = dt.sx;
                                s = dt.sy;
                                if (dt.lac == 0) dt.lac = 1;
                                else if (dt.lac > 1)
                                {
                                    dt.lac = 5 - dt.lac;
                                    swapAngle = dt.ea; dt.ea = dt.sa; dt.sa = swapAngle;
                                }

                                dt = new DXFdata(dt.lac, dt.ex, dt.ey, dt.sx, dt.sy, dt.cx, dt.cy, dt.r, dt.ea, dt.sa);
                                LdxfOffsetA.Add(dt);
                                DXFdataList.RemoveAt(i2);

                                break;
                            }
                            else
                            {
                                if (i2 == DXFdataList.Count - 1)
                                {
                                    t = r; x = s;
                                    zen = true;
                                }
                            }
                        }
                    }
                }


                // The chained geometry itself goes into LdxfOffset, because no offset path exists
                // in this branch.
                LdxfOffset.AddRange(LdxfOffsetA);

                try
                {
                    while (cAD < passMax)
                    {
                        cAD++;
                        z += "(PASS-" + cAD.ToString() + ")" + "\r\n";
                        for (int i2 = 0; i2 < LdxfOffsetA.Count; i2++)
                        {
                            if (LdxfOffsetA[i2].lac == 0)
                            {
                                z += "M5\r\nG0" + LdxfOffsetA[i2].lac.ToString() + "X" + string.Format("{0:0.0##}", LdxfOffsetA[i2].ex) + "Y" + string.Format("{0:0.0##}", LdxfOffsetA[i2].ey) + "\r\n";
                                if (cs2 > 0) z += string.Format("G04P{0:0.#}", cs2) + "\r\n";
                                z += "G01S" + pmax_ON.ToString() + "M3\r\n";
                            }
                            else if (LdxfOffsetA[i2].lac == 1)
                            {
                                z += "G0" + LdxfOffsetA[i2].lac.ToString() + "X" + string.Format("{0:0.0##}", LdxfOffsetA[i2].ex) + "Y" + string.Format("{0:0.0##}", LdxfOffsetA[i2].ey) + string.Format("F{0}", pmax_OL) + "\r\n";

                            }
                            else
                            {
                                z += "G0" + LdxfOffsetA[i2].lac.ToString() + "X" + string.Format("{0:0.0##}", LdxfOffsetA[i2].ex) + "Y" + string.Format("{0:0.0##}", LdxfOffsetA[i2].ey)
                                     + ((float)(LdxfOffsetA[i2].cx - LdxfOffsetA[i2].sx) != 0.0f ? "I" + string.Format("{0:0.0##}", (float)(LdxfOffsetA[i2].cx - LdxfOffsetA[i2].sx)) : "")
                                     + ((float)(LdxfOffsetA[i2].cy - LdxfOffsetA[i2].sy) != 0.0f ? "J" + string.Format("{0:0.0##}", (float)(LdxfOffsetA[i2].cy - LdxfOffsetA[i2].sy)) : "")
                                     + string.Format("F{0}", pmax_OL) + "\r\n";
                            }
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("計算に失敗しました。<(＿ ＿)>");
                    return;
                }

                // The result is assembled the same way as in the other branches: processed passes
                // with lines of only G00 removed, between the header and the footer.
                textBox1.Text = CamE + ProcessNCProgram(z).Replace("G00\r\n", "") + "\r\n" + CamE2;
            }

        }
    }
}
