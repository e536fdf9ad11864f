/*
 * Loads a DXF drawing through netDxf and draws its entities as OpenGL line segments, with every
 * drawing coordinate scaled by 0.01. DxfFileOpen first searches for the first circle whose layer
 * name contains the configured origin name. If it finds one, it outlines that circle in dark red,
 * stores the circle's negated centre as an offset, and redraws every line, arc, polyline, ellipse
 * and spline in red at its file position. It then always draws all entities, circles included, in
 * white with that offset added, so the origin circle ends up centred on (0, 0). Curves become
 * chains of chords: arcs and circles use 10-degree steps, while ellipses and splines use step
 * settings and the points returned by GetEllipsePoint and EvaluateSplinePoint. All drawing is done
 * inside GL.Begin/GL.End pairs in Lines mode, so a GL context must be current when the method
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using netDxf;
using netDxf.Entities;
using netDxf.Header;
using Microsoft.VisualBasic;

namespace SOLBENEX
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /********************************************************
                         DXF形式ファイルを開く
        *********************************************************/
        public void DxfFileOpen(string sFileName)
        {
            // Nothing is loaded or drawn unless a file name was passed and dotLen equals 2; the
            // document itself is then read from sDXFfileName.
            if (sFileName == "" || dotLen != 2)
            {
                return;
            }

            // i is shared by the tessellation loops below: when an arc loop ends, i equals m, and
            // the closing chord of that arc starts from it.
            int i, m;
            // x_min and y_min are the offset added to every coordinate in the white pass. They
            // stay 0 when no origin circle is found, so the drawing is then shown exactly where
            // the file places it.
            float x_min = 0.0f;
            float y_min = 0.0f;
            // Shared scratch values: aa, bb and radi hold a centre and radius, a1 and a2 hold
            // start and end angles in degrees, and x, y, a, b hold the two end points of the
            // segment being emitted.
            float x, y, aa, bb, radi, a1, a2, a, b;
            // mFlg becomes true only after an origin circle has been drawn, and it alone decides
            // whether the red pass runs.
            bool mFlg = false;

            // loaded_doc is assigned on every path that reaches the drawing code: by the load
            // itself or by DxfTextChange; the remaining path returns first.
            DxfDocument loaded_doc;
            try
            {
                // The first catch picks out the unsupported-version case by the exception's
                // message text, so if that wording differs the file falls through to the general
                // error box instead of being converted.
                loaded_doc = DxfDocument.Load(sDXFfileName);
            }
            catch (Exception ex) when (ex.Message.Contains("DXF file version not supported"))
            {
                // The document returned by DxfTextChange is used exactly like one loaded directly.
                loaded_doc = DxfTextChange(sDXFfileName);
            }
            catch (Exception err)
            {
                // Any other load failure is reported and the method ends before any GL call, so
                // nothing is drawn for that file.
                MessageBox.Show("DXF形式のファイルを読込む際にエラーが発生しました:\n" + err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Layer名に原点名を含むCIRCLEを探して、あればCenterを原点オフセット値(0,0)として、そのCIRCLEの原点マークを描く。
            foreach (var item in loaded_doc.Entities.Circles)
            {
                //要素のCenterのX座標を設定
                aa = Math.Abs((float)item.Center.X) <= 0.000001f ? 0.0f : (float)item.Center.X;
                //要素のCenterのY座標を設定
                bb = Math.Abs((float)item.Center.Y) <= 0.000001f ? 0.0f : (float)item.Center.Y;
                //半径を設定
                radi = Math.Abs((float)item.Radius) <= 0.000001f ? 0.0f : (float)item.Radius;
                //座標変換
                x = aa + (radi * (float)Math.Cos(0 * (Math.PI / 180)));
                y = bb + (radi * (float)Math.Sin(0 * (Math.PI / 180)));
                //原点表示がオン且つLayer名に原点名を含めば描画
                if (Properties.Settings.Default.D_F2OriginCheck && item.Layer.Name.Contains(Properties.Settings.Default.D_tOriginName))
                {
                    // Only the first circle whose layer name contains D_tOriginName is used, and
                    // only while D_F2OriginCheck is on; with the option off no offset is set, the
                    // red pass is skipped and the drawing stays in file coordinates. LineWidth and
                    // the colour are set before Begin because OpenGL does not accept LineWidth
                    // between Begin and End.
                    GL.LineWidth(1f);
                    GL.Color3(0.7, 0, 0);
                    // Lines mode joins vertices in pairs into independent segments, so every
                    // segment below emits both of its end points, even where neighbouring segments
                    // share one.
                    GL.Begin(BeginMode.Lines);
                    //指定した座標で線を描く
                    for (i = 0; i < 36; i++)
                    {
                        // 0.174533 is 10 degrees in radians, so 36 chords close the ring; i = 35
                        // runs from 350° to 360°. The 0.01 factor means a radius of 50 drawing
                        // units becomes 0.5 in GL units.
                        GL.Vertex3((float)(radi * Math.Cos(0.174533 * i) + aa) * 0.01f, (float)(radi * Math.Sin(0.174533 * i) + bb) * 0.01f, 0.00f);
                        GL.Vertex3((float)(radi * Math.Cos(0.174533 * (i + 1)) + aa) * 0.01f, (float)(radi * Math.Sin(0.174533 * (i + 1)) + bb) * 0.01f, 0.00f);
                        // These pairs add the horizontal and vertical diameters, which mark the
                        // circle's centre with a cross.
                        GL.Vertex3((aa + radi) * 0.01f, bb * 0.01f, 0.00f);
                        GL.Vertex3((aa - radi) * 0.01f, bb * 0.01f, 0.00f);
                        GL.Vertex3(aa * 0.01f, (bb + radi) * 0.01f, 0.00f);
                        GL.Vertex3(aa * 0.01f, (bb - radi) * 0.01f, 0.00f);
                    }
                    GL.End();

                    // The negated centre becomes the offset: a centre at (120, 45) gives x_min =
                    // -120 and y_min = -45, and the white pass then moves that centre to (0, 0).
                    mFlg = true;
                    x_min = -1f * aa;
                    y_min = -1f * bb;
                    //ループを抜ける
                    break;
                }
            }
            //原点マークを探せたのならば
            if (mFlg)
            {
                //GrobalLayerのDXFファイルの全てのLINE、ARC共通処理
                GL.LineWidth(1f);
                // Red pass: lines, arcs, polylines, ellipses and splines are drawn at their file
                // coordinates without the offset, all in one Begin/End block that is closed after
                // the splines.
                GL.Color3(0.7, 0, 0);
                GL.Begin(BeginMode.Lines);

                //ファイル上の全ての要素のLINEについて
                foreach (var item in loaded_doc.Entities.Lines)
                {
                    // Coordinates within 1e-6 of zero are snapped to exactly 0, so rounding
                    // residue such as -3e-7 is drawn as 0. The same rule is applied to every value
                    // read from the file.
                    x = Math.Abs((float)item.StartPoint.X) <= 0.000001f ? 0.0f : (float)item.StartPoint.X;
                    y = Math.Abs((float)item.StartPoint.Y) <= 0.000001f ? 0.0f : (float)item.StartPoint.Y;
                    a = Math.Abs((float)item.EndPoint.X) <= 0.000001f ? 0.0f : (float)item.EndPoint.X;
                    b = Math.Abs((float)item.EndPoint.Y) <= 0.000001f ? 0.0f : (float)item.EndPoint.Y;

                    GL.Vertex3(x * 0.01f, y * 0.01f, 0.00f);
                    GL.Vertex3(a * 0.01f, b * 0.01f, 0.00f);
                }

                //ファイル上の全ての要素のARCについて
                foreach (var item in loaded_doc.Entities.Arcs)
                {
                    // Arc angles are taken in degrees, as the later conversions with PI/180
                    // expect.
                    aa = Math.Abs((float)item.Center.X) <= 0.000001f ? 0.0f : (float)item.Center.X;
                    bb = Math.Abs((float)item.Center.Y) <= 0.000001f ? 0.0f : (float)item.Center.Y;
                    radi = Math.Abs((float)item.Radius) <= 0.000001f ? 0.0f : (float)item.Radius;
                    a1 = Math.Abs((float)item.StartAngle) <= 0.000001f ? 0.0f : (float)item.StartAngle;
                    a2 = Math.Abs((float)item.EndAngle) <= 0.000001f ? 0.0f : (float)item.EndAngle;

                    //円中のLINEのStart座標とEnd座標を求める
                    x = aa + (radi * (float)Math.Cos(a1 * Math.PI / 180));
                    y = bb + (radi * (float)Math.Sin(a1 * Math.PI / 180));
                    a = aa + (radi * (float)Math.Cos(a2 * Math.PI / 180));
                    b = bb + (radi * (float)Math.Sin(a2 * Math.PI / 180));

                    x = Math.Abs(x) <= 0.000001f ? 0.0f : x;
                    y = Math.Abs(y) <= 0.000001f ? 0.0f : y;
                    a = Math.Abs(a) <= 0.000001f ? 0.0f : a;
                    b = Math.Abs(b) <= 0.000001f ? 0.0f : b;

                    // Arcs run counterclockwise from a1 to a2. When a1 < a2 the span is a2 - a1;
                    // otherwise the arc passes through 0° and the else branch uses 360 - a1 + a2.
                    if (a1 < a2)
                    {
                        // m counts the whole 10-degree steps in the span. For a1 = 30 and a2 = 75,
                        // m = 4: the chord 30-40 is emitted here, 40-50, 50-60 and 60-70 in the
                        // loop, and 70-75 as the closing piece.
                        m = (int)((a2 - a1) / 10);
                        if (m != 0)
                        {
                            GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                            GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533)) + bb) * 0.01f, 0.00f);

                            // After this loop i equals m, also when the body never runs (m = 1),
                            // because i starts at 1; the closing chord below therefore starts at
                            // a1 + 10·m degrees.
                            for (i = 1; i < m; i++)
                            {
                                GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                                GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533f * (i + 1))) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533f * (i + 1))) + bb) * 0.01f, 0.00f);
                            }

                            // The closing chord covers the remainder of less than 10 degrees and
                            // ends exactly on a2, so the arc reaches its true end point even when
                            // the span is not a multiple of 10.
                            GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                            GL.Vertex3((float)((radi * Math.Cos((a2) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                        }
                        else
                        {
                            // A span under 10 degrees gives m = 0 and is drawn as one chord
                            // straight from start to end.
                            GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                            GL.Vertex3((float)((radi * Math.Cos((a2) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                        }
                    }
                    else
                    {
                        // Wrap-around span: a1 = 350 and a2 = 20 give 30 degrees and m = 3, so the
                        // chords are 350-360, 0-10 and 10-20, followed by a zero-length closing
                        // chord at 20. Equal start and end angles give 360 degrees and a full
                        // 36-chord ring.
                        m = (int)((360f - a1 + a2) / 10f);
                        if (m != 0)
                        {
                            GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                            GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533)) + bb) * 0.01f, 0.00f);

                            for (i = 1; i < m; i++)
                            {
                                GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                                GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * (i + 1))) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * (i + 1))) + bb) * 0.01f, 0.00f);
                            }

                            GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                            GL.Vertex3((float)((radi * Math.Cos((a2) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                        }
                        else
                        {
                            GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                            GL.Vertex3((float)((radi * Math.Cos((a2) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                        }
                    }
                }

                //ファイル上の全ての要素のPolyline2Dについて
                foreach (var item in loaded_doc.Entities.Polylines2D)
                {
                    // bClosedFlg mirrors IsClosed.
                    bool bClosedFlg = true;
                    if (!item.IsClosed)
                        bClosedFlg = false;

                    // Vertex k is paired with vertex k + 1, and the modulo pairs the last vertex
                    // with the first, which gives a closed outline its closing segment. The bulge
                    // of vertex k shapes the segment that leaves it.
                    for (int k = 0; k < item.Vertexes.Count; k++)
                    {
                        var vertex = item.Vertexes[k];
                        var nextVertex = item.Vertexes[(k + 1) % item.Vertexes.Count]; // 次の頂点

                        x = Math.Abs((float)vertex.Position.X) <= 0.000001f ? 0.0f : (float)vertex.Position.X;
                        y = Math.Abs((float)vertex.Position.Y) <= 0.000001f ? 0.0f : (float)vertex.Position.Y;
                        a = Math.Abs((float)nextVertex.Position.X) <= 0.000001f ? 0.0f : (float)nextVertex.Position.X;
                        b = Math.Abs((float)nextVertex.Position.Y) <= 0.000001f ? 0.0f : (float)nextVertex.Position.Y;

                        // bulgeがゼロで直線
                        if (vertex.Bulge == 0)
                        {
                            if (bClosedFlg)
                            {
                                GL.Vertex3(x * 0.01f, y * 0.01f, 0.00f);
                                GL.Vertex3(a * 0.01f, b * 0.01f, 0.00f);
                            }
                            else
                            {
                                // An open polyline draws no wrap-around segment from its last
                                // vertex back to the start, straight or bulged, while a segment
                                // of its own that ends on the start is drawn. Closed polylines
                                // draw every segment.
                                if (k < item.Vertexes.Count - 1)
                                {
                                    GL.Vertex3(x * 0.01f, y * 0.01f, 0.00f);
                                    GL.Vertex3(a * 0.01f, b * 0.01f, 0.00f);
                                }
                            }

                        }
                        else if (bClosedFlg || k < item.Vertexes.Count - 1)
                        {
                            // 円弧
                            double bulge = vertex.Bulge;
                            // A non-zero bulge makes the segment an arc. bulgeDist is the chord
                            // length d, and bulgeChord is |bulge|·d/2, the height of the arc above
                            // the chord.
                            double bulgeDist = Math.Sqrt(Math.Pow(a - x, 2) + Math.Pow(b - y, 2));
                            double bulgeChord = Math.Abs(bulge) * bulgeDist / 2;
                            // The radius follows from chord and height: r = d²/(8h) + h/2. From
                            // (0,0) to (10,0) with bulge 0.5, d = 10, h = 2.5 and r = 100/20 +
                            // 1.25 = 6.25; bulge 1 gives h = 5 and r = 5, a half circle.
                            radi = (float)(Math.Pow(bulgeDist, 2) / (8 * bulgeChord) + bulgeChord * 0.5);

                            // The centre lies on the perpendicular through the chord's midpoint
                            // (aa2, bb2). aaa and bbb are the unit vector to the left of the
                            // chord, (-(b - y), a - x)/d, scaled by the centre's distance from
                            // the chord, √(r² - (d/2)²), taken as 0 where r, rounded to float,
                            // falls just under d/2 (a half circle).
                            double aa2 = (x + a) / 2;
                            double bb2 = (y + b) / 2;
                            double aaa = -(b - y) * (Math.Sqrt(Math.Max(0, radi * radi - (bulgeDist / 2 * (bulgeDist / 2)))) / bulgeDist);
                            double bbb = (a - x) * (Math.Sqrt(Math.Max(0, radi * radi - (bulgeDist / 2 * (bulgeDist / 2)))) / bulgeDist);

                            // pMove chooses the side. A positive bulge puts the centre left of the
                            // chord and a negative one right, and a bulge larger than 1 in size
                            // (an arc over half a circle) moves it to the other side. The example
                            // above gives a centre of (5, 3.75), which is 6.25 from both ends.
                            double pMove = (bulge < 0 ? -1 : 1);
                            if (Math.Abs(bulge) > 1)
                                pMove *= -1;

                            aa = (float)(aa2 + (aaa * pMove));
                            bb = (float)(bb2 + (bbb * pMove));

                            // Once the centre is fixed, a negative bulge swaps the end points, so
                            // the arc can always be drawn counterclockwise from a1 to a2 in the
                            // same way as an ARC entity.
                            if (bulge < 0)
                            {
                                float temp = x;
                                float temp2 = y;
                                x = a;
                                y = b;
                                a = temp;
                                b = temp2;
                            }

                            // Atan2 returns angles from -180 to 180 degrees; negative ones get 360
                            // added so both angles fall in 0..360. In the example the start is at
                            // 216.87° and the end at 323.13°, a span of 106.26° that gives m = 10.
                            double theta_start = Math.Atan2(y - bb, x - aa);
                            double theta_end = Math.Atan2(b - bb, a - aa);

                            a1 = (float)(theta_start * (180 / Math.PI));
                            a2 = (float)(theta_end * (180 / Math.PI));

                            if (a1 < 0) a1 += 360;
                            if (a2 < 0) a2 += 360;

                            // From here on the bulge arc is tessellated like an ARC entity:
                            // 10-degree chords from a1, one closing chord to a2, and the
                            // wrap-around span when a1 ≥ a2.
                            if (a1 < a2)
                            {
                                m = (int)((a2 - a1) / 10);
                                if (m != 0)
                                {
                                    GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                                    GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533)) + bb) * 0.01f, 0.00f);

                                    for (i = 1; i < m; i++)
                                    {
                                        GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                                        GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533f * (i + 1))) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533f * (i + 1))) + bb) * 0.01f, 0.00f);
                                    }

                                    GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                                    GL.Vertex3((float)((radi * Math.Cos((a2) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                                }
                                else
                                {
                                    GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                                    GL.Vertex3((float)((radi * Math.Cos((a2) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                                }
                            }
                            else
                            {
                                m = (int)((360f - a1 + a2) / 10f);
                                if (m != 0)
                                {
                                    GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                                    GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533)) + bb) * 0.01f, 0.00f);

                                    for (i = 1; i < m; i++)
                                    {
                                        GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                                        GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * (i + 1))) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * (i + 1))) + bb) * 0.01f, 0.00f);
                                    }

                                    GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                                    GL.Vertex3((float)((radi * Math.Cos((a2) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                                }
                                else
                                {
                                    GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                                    GL.Vertex3((float)((radi * Math.Cos((a2) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                                }
                            }
                        }
                    }
                }


                //ファイル上の全ての要素のELLについて
                foreach (var item in loaded_doc.Entities.Ellipses)
                {
                    // Ellipseの中心点
                    var center = new Vector2(item.Center.X, item.Center.Y);
                    // D_F1tELL sets the number of chords per ellipse and is parsed again for each
                    // ellipse. int.Parse throws on text that is not an integer, and a value of 0
                    // or less draws nothing for the ellipse.
                    int Step = int.Parse(Properties.Settings.Default.D_F1tELL);

                    for (int j = 0; j < Step; j++)
                    {
                        // 分割点を計算
                        a1 = (float)EllipseArcParameter(item, (double)j / Step); // 開始角度
                        // The Step chords share the arc from StartAngle to EndAngle. With Step =
                        // 36 a full ellipse advances in 10-degree steps: j = 0 covers 0 to 10 and
                        // j = 35 covers 350 to 360, which closes the curve.
                        a2 = (float)EllipseArcParameter(item, (double)(j + 1) / Step); // 終了角度

                        // GetEllipsePoint receives the angle in degrees together with the axes and
                        // the rotation. Each chord joins the points returned for two consecutive
                        // angles, so every interior point is computed twice.
                        var startPoint = GetEllipsePoint(center, item.MajorAxis, item.MinorAxis, a1, item.Rotation);
                        var endPoint = GetEllipsePoint(center, item.MajorAxis, item.MinorAxis, a2, item.Rotation);

                        // 座標を取得して正規化（計算誤差対策）
                        x = Math.Abs((float)startPoint.X) <= 0.000001f ? 0.0f : (float)startPoint.X;
                        y = Math.Abs((float)startPoint.Y) <= 0.000001f ? 0.0f : (float)startPoint.Y;
                        a = Math.Abs((float)endPoint.X) <= 0.000001f ? 0.0f : (float)endPoint.X;
                        b = Math.Abs((float)endPoint.Y) <= 0.000001f ? 0.0f : (float)endPoint.Y;

                        // ラインを描く
                        GL.Vertex3(x * 0.01f, y * 0.01f, 0.00f);
                        GL.Vertex3(a * 0.01f, b * 0.01f, 0.00f);
                    }
                }


                //ファイル上の全ての要素のSPLについて
                foreach (var item in loaded_doc.Entities.Splines)
                {
                    var spline = item;
                    // D_F1tSPL is the parameter step between evaluated points. It is parsed with
                    // double.Parse for each spline and must be positive for the loop below to
                    // reach t_max.
                    double step = double.Parse(Properties.Settings.Default.D_F1tSPL);
                    var sPoints = new List<Vector2>();

                    // The spline is sampled over its whole knot range, from the first knot to the
                    // last, which requires at least one knot.
                    double t_min = spline.Knots[0];
                    double t_max = spline.Knots[spline.Knots.Length - 1];

                    // 最初の補間点
                    var startPoint = EvaluateSplinePoint(spline, t_min);
                    // Only X and Y of each evaluated point are kept; Z is dropped because the view
                    // is flat.
                    sPoints.Add(new Vector2(startPoint.X, startPoint.Y));

                    double current_t = t_min;
                    // lastPoint is the last point actually kept, and it starts as the start point.
                    Vector3? lastPoint = startPoint;

                    // ステップでスプラインの点を計算
                    while (current_t < t_max)
                    {
                        // The step is clamped so the final pass evaluates exactly t_max. With
                        // knots from 0 to 1 and a step of 0.3, the parameters are 0, 0.3, 0.6,
                        // about 0.9, and 1.0.
                        current_t += step;
                        if (current_t > t_max)
                            current_t = t_max;

                        // A point is dropped when DistanceBetweenPoints from the last kept point
                        // is not above 1e-6, so nearly coincident samples do not become
                        // zero-length chords.
                        var point = EvaluateSplinePoint(spline, current_t);

                        // 前の点と完全に一致しない場合のみ追加
                        if (lastPoint == null || DistanceBetweenPoints(lastPoint.Value, point) > 1e-6)
                        {
                            sPoints.Add(new Vector2(point.X, point.Y));
                            lastPoint = point;
                        }
                    }

                    // 最終点を確認し、必要に応じて追加
                    var endPoint = EvaluateSplinePoint(spline, t_max);
                    // The loop's final pass already evaluated t_max, so the end point is normally
                    // in the list already; it is added here only if it lies more than 1e-6 from
                    // the last kept point. A spline whose first and last knots are equal yields a
                    // single point and no chords.
                    if (DistanceBetweenPoints(lastPoint.Value, endPoint) > 1e-6)
                    {
                        sPoints.Add(new Vector2(endPoint.X, endPoint.Y));
                    }

                    // ラインを描く
                    for (int j = 0; j < sPoints.Count - 1; j++)
                    {
                        // Consecutive kept points are joined into chords, and Equals skips any
                        // pair that still compares equal.
                        var currentPoint = sPoints[j];
                        var nextPoint = sPoints[j + 1];

                        // 点が一致していない場合のみ描画
                        if (!currentPoint.Equals(nextPoint))
                        {
                            GL.Vertex3(currentPoint.X * 0.01f, currentPoint.Y * 0.01f, 0);
                            GL.Vertex3(nextPoint.X * 0.01f, nextPoint.Y * 0.01f, 0);
                        }
                    }
                }
                // Closes the red block. Nothing inside it was shifted, so when an origin is found
                // the red lines show the drawing at its file position and the white lines show it
                // at its shifted position.
                GL.End();
            }

            //-----表示フレームの設定-----

            GL.LineWidth(1f);
            // White pass, always run: every entity is drawn again with (x_min, y_min) added,
            // circles included. Without an origin circle the offset is zero and this is the only
            // drawing.
            GL.Color3(1.0, 1.0, 1.0);   //色：白色
            GL.Begin(BeginMode.Lines);    //直線表示モード

            // ファイル内の全ての線(LineObject)を座標変換を行った上で、それらを全て白色で描く
            foreach (var item in loaded_doc.Entities.Lines)
            {
                x = Math.Abs((float)item.StartPoint.X) <= 0.000001f ? 0.0f : (float)item.StartPoint.X;
                y = Math.Abs((float)item.StartPoint.Y) <= 0.000001f ? 0.0f : (float)item.StartPoint.Y;
                a = Math.Abs((float)item.EndPoint.X) <= 0.000001f ? 0.0f : (float)item.EndPoint.X;
                b = Math.Abs((float)item.EndPoint.Y) <= 0.000001f ? 0.0f : (float)item.EndPoint.Y;

                //座標変換処理を追加
                x += x_min;
                // With the origin at (120, 45), a line from (120, 45) to (220, 45) becomes (0, 0)
                // to (100, 0) and is sent to GL as (0, 0) to (1, 0).
                y += y_min;
                a += x_min;
                b += y_min;

                GL.Vertex3(x * 0.01f, y * 0.01f, 0.00f);
                GL.Vertex3(a * 0.01f, b * 0.01f, 0.00f);
            }

            // ファイル内の全てのArcObjectを座標変換し、その座標で全て白色で描く
            foreach (var item in loaded_doc.Entities.Arcs)
            {

                aa = Math.Abs((float)item.Center.X) <= 0.000001f ? 0.0f : (float)item.Center.X;
                bb = Math.Abs((float)item.Center.Y) <= 0.000001f ? 0.0f : (float)item.Center.Y;
                radi = Math.Abs((float)item.Radius) <= 0.000001f ? 0.0f : (float)item.Radius;
                a1 = Math.Abs((float)item.StartAngle) <= 0.000001f ? 0.0f : (float)item.StartAngle;
                a2 = Math.Abs((float)item.EndAngle) <= 0.000001f ? 0.0f : (float)item.EndAngle;

                //円中のLINEのStart座標とEnd座標を求める
                x = aa + (radi * (float)Math.Cos(a1 * Math.PI / 180));
                y = bb + (radi * (float)Math.Sin(a1 * Math.PI / 180));
                a = aa + (radi * (float)Math.Cos(a2 * Math.PI / 180));
                b = bb + (radi * (float)Math.Sin(a2 * Math.PI / 180));

                x = Math.Abs(x) <= 0.000001f ? 0.0f : x;
                y = Math.Abs(y) <= 0.000001f ? 0.0f : y;
                a = Math.Abs(a) <= 0.000001f ? 0.0f : a;
                b = Math.Abs(b) <= 0.000001f ? 0.0f : b;

                //座標変化処理を追加
                aa += x_min;
                // Only the centre is shifted. A translation leaves the radius and angles
                // unchanged, so the tessellation below runs exactly as in the red pass.
                bb += y_min;

                if (a1 < a2)
                {
                    //in deg
                    m = (int)((a2 - a1) / 10);
                    if (m != 0)
                    {
                        GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                        GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533)) + bb) * 0.01f, 0.00f);

                        for (i = 1; i < m; i++)
                        {
                            GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                            GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533f * (i + 1))) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533f * (i + 1))) + bb) * 0.01f, 0.00f);
                        }

                        GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                        GL.Vertex3((float)((radi * Math.Cos((a2) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);

                    }
                    else
                    {
                        GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                        GL.Vertex3((float)((radi * Math.Cos((a2) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                    }
                }
                else
                {
                    m = (int)((360f - a1 + a2) / 10f);
                    if (m != 0)
                    {
                        GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                        GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533)) + bb) * 0.01f, 0.00f);

                        for (i = 1; i < m; i++)
                        {
                            GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                            GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * (i + 1))) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * (i + 1))) + bb) * 0.01f, 0.00f);
                        }

                        GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                        GL.Vertex3((float)((radi * Math.Cos((a2) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * Math.PI / 180)) + bb) * 0.01f, 0.00f);

                    }
                    else
                    {
                        GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                        GL.Vertex3((float)((radi * Math.Cos((a2) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * Math.PI / 180)) + bb) * 0.01f, 0.00f);

                    }
                }
            }

            /*
             CircleObjectは、周囲を10度の直線で繋いで円を作って表示するように変更した。
            この方式なら、Circle以外の図形も10度の直線で円を描いているので、直線が途中で切れて見えない様に対応できる。
            Arcについても、Circleと同じ方式で表示した方が、Arcの途中で直線が途切れて見えなくなることに対応できる。
        */
            // ファイル内の全ての、丸形CircleObjectを、その座標に対し、直線を10度で繋がった円で座標変換をし、それを白色で全て表示する。
            foreach (var item in loaded_doc.Entities.Circles)
            {
                // Every circle is drawn here, including the origin circle, which after the shift
                // is centred on (0, 0).
                aa = Math.Abs((float)item.Center.X) <= 0.000001f ? 0.0f : (float)item.Center.X;
                bb = Math.Abs((float)item.Center.Y) <= 0.000001f ? 0.0f : (float)item.Center.Y;
                radi = Math.Abs((float)item.Radius) <= 0.000001f ? 0.0f : (float)item.Radius;

                //円中のLINEのStart座標とEnd座標を求める
                x = aa + (radi * (float)Math.Cos(0 * (Math.PI / 180)));
                y = bb + (radi * (float)Math.Sin(0 * (Math.PI / 180)));

                //座標変化処理を追加
                aa += x_min;
                bb += y_min;

                //指定した座標で線を描く
                for (i = 0; i < 36; i++)
                {
                    // Circles have no start angle, so they are always drawn as a full ring of 36
                    // chords of 10 degrees, starting at angle 0.
                    GL.Vertex3((float)(radi * Math.Cos(0.174533 * i) + aa) * 0.01f, (float)(radi * Math.Sin(0.174533 * i) + bb) * 0.01f, 0.00f);
                    GL.Vertex3((float)(radi * Math.Cos(0.174533 * (i + 1)) + aa) * 0.01f, (float)(radi * Math.Sin(0.174533 * (i + 1)) + bb) * 0.01f, 0.00f);
                }
            }


            /*
             PolyLineObjectは、基本は、Verttexで設定した座標間に、その座標間の線がBulgeの値によって直線の場合と、円の弧状の線で
            結んでおり、その図面要素の一群で画を描いている。
             例えば、xy座標が10x*20yの矩形は、4頂点をLineで結ぶが、その時、全てのBulgeの値は0になり、直線の線で結ばれているが、
            円弧を含む図形伝は、その円弧部分がBulgeに値を持ち、そのBulgeの値は、線が膨らんだ度合いを示す。

             従って、PolyLineObjectを座標変換を行い白色で表示する場合、Bulgeの値が0の線の場合は、当該線を座標変換して描き、
            Bulgeが0ではない場合、その円弧を描くには、距離的には同じだが、Bulgeの値が異なるものを、31模型ファイルの描画でやった様に、
            直線の集団として描く処理を、その座標変換した座標で描く処理になる。
        */
            // ファイル内の全てのPolyLineObjectを座標変換して、白色で表示する
            foreach (var item in loaded_doc.Entities.Polylines2D)
            {
                // Vertex pairing and the open/closed rule are the same as in the red pass, but
                // here the offset is added to both end points before the bulge geometry is
                // computed.
                bool bClosedFlg = true;
                if (!item.IsClosed)
                    bClosedFlg = false;

                for (int k = 0; k < item.Vertexes.Count; k++)
                {
                    var vertex = item.Vertexes[k];
                    var nextVertex = item.Vertexes[(k + 1) % item.Vertexes.Count]; // 次の頂点

                    x = Math.Abs((float)vertex.Position.X) <= 0.000001f ? 0.0f : (float)vertex.Position.X;
                    y = Math.Abs((float)vertex.Position.Y) <= 0.000001f ? 0.0f : (float)vertex.Position.Y;
                    a = Math.Abs((float)nextVertex.Position.X) <= 0.000001f ? 0.0f : (float)nextVertex.Position.X;
                    b = Math.Abs((float)nextVertex.Position.Y) <= 0.000001f ? 0.0f : (float)nextVertex.Position.Y;

                    //座標変化処理を追加
                    x += x_min;
                    // Both ends move by the same amount, so chord length, radius and angles are
                    // unchanged, and the centre computed below already comes out shifted.
                    y += y_min;
                    a += x_min;
                    b += y_min;

                    // bulgeがゼロで直線
                    if (vertex.Bulge == 0)
                    {
                        if (bClosedFlg)
                        {
                            GL.Vertex3(x * 0.01f, y * 0.01f, 0.00f);
                            GL.Vertex3(a * 0.01f, b * 0.01f, 0.00f);
                        }
                        else
                        {
                            // 開いたポリラインでは始点へ戻る線を描かない
                            if (k < item.Vertexes.Count - 1)
                            {
                                GL.Vertex3(x * 0.01f, y * 0.01f, 0.00f);
                                GL.Vertex3(a * 0.01f, b * 0.01f, 0.00f);
                            }
                        }

                    }
                    else if (bClosedFlg || k < item.Vertexes.Count - 1)
                    {
                        // 円弧
                        double bulge = vertex.Bulge;
                        double bulgeDist = Math.Sqrt(Math.Pow(a - x, 2) + Math.Pow(b - y, 2));
                        double bulgeChord = Math.Abs(bulge) * bulgeDist / 2;
                        radi = (float)(Math.Pow(bulgeDist, 2) / (8 * bulgeChord) + bulgeChord * 0.5);

                        double aa2 = (x + a) / 2;
                        double bb2 = (y + b) / 2;
                        double aaa = -(b - y) * (Math.Sqrt(Math.Max(0, radi * radi - (bulgeDist / 2 * (bulgeDist / 2)))) / bulgeDist);
                        double bbb = (a - x) * (Math.Sqrt(Math.Max(0, radi * radi - (bulgeDist / 2 * (bulgeDist / 2)))) / bulgeDist);

                        double pMove = (bulge < 0 ? -1 : 1);
                        if (Math.Abs(bulge) > 1)
                            pMove *= -1;

                        aa = (float)(aa2 + (aaa * pMove));
                        bb = (float)(bb2 + (bbb * pMove));

                        if (bulge < 0)
                        {
                            float temp = x;
                            float temp2 = y;
                            x = a;
                            y = b;
                            a = temp;
                            b = temp2;
                        }

                        double theta_start = Math.Atan2(y - bb, x - aa);
                        double theta_end = Math.Atan2(b - bb, a - aa);

                        a1 = (float)(theta_start * (180 / Math.PI));
                        a2 = (float)(theta_end * (180 / Math.PI));

                        if (a1 < 0) a1 += 360;
                        if (a2 < 0) a2 += 360;

                        if (a1 < a2)
                        {
                            m = (int)((a2 - a1) / 10);
                            if (m != 0)
                            {
                                GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                                GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533)) + bb) * 0.01f, 0.00f);

                                for (i = 1; i < m; i++)
                                {
                                    GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                                    GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533f * (i + 1))) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533f * (i + 1))) + bb) * 0.01f, 0.00f);
                                }

                                GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                                GL.Vertex3((float)((radi * Math.Cos((a2) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                            }
                            else
                            {
                                GL.Vertex3((float)((radi * Math.Cos((a1) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                                GL.Vertex3((float)((radi * Math.Cos((a2) * 3.14159 / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * 3.14159 / 180)) + bb) * 0.01f, 0.00f);
                            }
                        }
                        else
                        {
                            m = (int)((360f - a1 + a2) / 10f);
                            if (m != 0)
                            {
                                GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                                GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533)) + bb) * 0.01f, 0.00f);

                                for (i = 1; i < m; i++)
                                {
                                    GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                                    GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * (i + 1))) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * (i + 1))) + bb) * 0.01f, 0.00f);
                                }

                                GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180 + 0.174533 * i)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180 + 0.174533 * i)) + bb) * 0.01f, 0.00f);
                                GL.Vertex3((float)((radi * Math.Cos((a2) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                            }
                            else
                            {
                                GL.Vertex3((float)((radi * Math.Cos((a1) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a1) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                                GL.Vertex3((float)((radi * Math.Cos((a2) * Math.PI / 180)) + aa) * 0.01f, (float)((radi * Math.Sin((a2) * Math.PI / 180)) + bb) * 0.01f, 0.00f);
                            }
                        }
                    }
                }
            }

            // ファイル内の全てのEllipseObject/SplineObjectを座標変換し、その線を白色で描く。
            // EllipseObject
            foreach (var item in loaded_doc.Entities.Ellipses)
            {
                // Ellipseの中心点
                var center = new Vector2(item.Center.X, item.Center.Y);
                // Ellipse points are computed around the unshifted centre, and the offset is added
                // to each chord end afterwards.
                int Step = int.Parse(Properties.Settings.Default.D_F1tELL);

                for (int j = 0; j < Step; j++)
                {
                    // 分割点を計算
                    a1 = (float)EllipseArcParameter(item, (double)j / Step); // 開始角度
                    a2 = (float)EllipseArcParameter(item, (double)(j + 1) / Step); // 終了角度

                    var startPoint = GetEllipsePoint(center, item.MajorAxis, item.MinorAxis, a1, item.Rotation);
                    var endPoint = GetEllipsePoint(center, item.MajorAxis, item.MinorAxis, a2, item.Rotation);

                    // 座標を取得して正規化（計算誤差対策）
                    x = Math.Abs((float)startPoint.X) <= 0.000001f ? 0.0f : (float)startPoint.X;
                    y = Math.Abs((float)startPoint.Y) <= 0.000001f ? 0.0f : (float)startPoint.Y;
                    a = Math.Abs((float)endPoint.X) <= 0.000001f ? 0.0f : (float)endPoint.X;
                    b = Math.Abs((float)endPoint.Y) <= 0.000001f ? 0.0f : (float)endPoint.Y;

                    //座標変化処理を追加
                    x += x_min;
                    // The offset is added after snapping, so a coordinate that snapped to 0
                    // becomes exactly x_min or y_min.
                    y += y_min;
                    a += x_min;
                    b += y_min;

                    // ラインを描く
                    GL.Vertex3(x * 0.01f, y * 0.01f, 0.00f);
                    GL.Vertex3(a * 0.01f, b * 0.01f, 0.00f);
                }
            }

            // SplineObject
            foreach (var item in loaded_doc.Entities.Splines)
            {
                // Spline points are sampled exactly as in the red pass and kept in file
                // coordinates; the offset is added only when the vertices are emitted.
                var spline = item;
                double step = double.Parse(Properties.Settings.Default.D_F1tSPL);
                var sPoints = new List<Vector2>();

                double t_min = spline.Knots[0];
                double t_max = spline.Knots[spline.Knots.Length - 1];

                // 最初の補間点
                var startPoint = EvaluateSplinePoint(spline, t_min);
                sPoints.Add(new Vector2(startPoint.X, startPoint.Y));

                double current_t = t_min;
                Vector3? lastPoint = startPoint;

                // ステップでスプラインの点を計算
                while (current_t < t_max)
                {
                    current_t += step;
                    if (current_t > t_max)
                        current_t = t_max;

                    var point = EvaluateSplinePoint(spline, current_t);

                    // 前の点と完全に一致しない場合のみ追加
                    if (lastPoint == null || DistanceBetweenPoints(lastPoint.Value, point) > 1e-6)
                    {
                        sPoints.Add(new Vector2(point.X, point.Y));
                        lastPoint = point;
                    }
                }

                // 最終点を確認し、必要に応じて追加
                var endPoint = EvaluateSplinePoint(spline, t_max);
                if (DistanceBetweenPoints(lastPoint.Value, endPoint) > 1e-6)
                {
                    sPoints.Add(new Vector2(endPoint.X, endPoint.Y));
                }

                // ラインを描く
                for (int j = 0; j < sPoints.Count - 1; j++)
                {
                    var currentPoint = sPoints[j];
                    var nextPoint = sPoints[j + 1];

                    // 点が一致していない場合のみ描画
                    if (!currentPoint.Equals(nextPoint))
                    {
                        // The offset is applied here, at emission, to both ends of each chord
                        // before the 0.01 scaling.
                        GL.Vertex3((currentPoint.X + x_min) * 0.01f, (currentPoint.Y + y_min) * 0.01f, 0);
                        GL.Vertex3((nextPoint.X + x_min) * 0.01f, (nextPoint.Y + y_min) * 0.01f, 0);
                    }
                }
            }
            // This single End closes the white block opened before the lines, so every white
            // entity type has to be emitted between these two calls, and OpenGL would reject a
            // LineWidth call placed between them.
            GL.End();
        }

        /********************************************************
                         文字のアウトラインを描く
        *********************************************************/
        private void DxfATextOpen(DxfDocument dxfDoc)
        {
            // The outline document built by buttonOL holds only closed polylines of straight
            // segments, drawn in white at the same 0.01 scale as the drawing above.
            GL.LineWidth(1f);
            GL.Color3(1.0, 1.0, 1.0);   //色：白色
            GL.Begin(BeginMode.Lines);    //直線表示モード
            foreach (var item in dxfDoc.Entities.Polylines2D)
            {
                for (int k = 0; k < item.Vertexes.Count; k++)
                {
                    var vertex = item.Vertexes[k];
                    var nextVertex = item.Vertexes[(k + 1) % item.Vertexes.Count]; // 次の頂点
                    GL.Vertex3((float)vertex.Position.X * 0.01f, (float)vertex.Position.Y * 0.01f, 0.00f);
                    GL.Vertex3((float)nextVertex.Position.X * 0.01f, (float)nextVertex.Position.Y * 0.01f, 0.00f);
                }
            }
            GL.End();
        }

        /// <summary>
        /// The parameter (degrees, as GetEllipsePoint takes it) at the given fraction, 0 to 1, of
        /// the ellipse's arc, which runs counterclockwise from StartAngle to EndAngle; equal angles
        /// give the full ellipse, from 0 to 360 degrees.
        /// </summary>
        private double EllipseArcParameter(netDxf.Entities.Ellipse ellipse, double fraction)
        {
            // StartAngle and EndAngle are directions from the centre, so each becomes the
            // parameter of the point of the ellipse in that direction.
            double s = ellipse.StartAngle * Math.PI / 180.0, e = ellipse.EndAngle * Math.PI / 180.0;
            double ts = Math.Atan2(ellipse.MajorAxis * Math.Sin(s), ellipse.MinorAxis * Math.Cos(s)) * 180.0 / Math.PI;
            double te = Math.Atan2(ellipse.MajorAxis * Math.Sin(e), ellipse.MinorAxis * Math.Cos(e)) * 180.0 / Math.PI;
            if (te <= ts) te += 360.0;
            return ts + fraction * (te - ts);
        }
    }
}
