/*
 * Draws the outlines of a DXF drawing into the current OpenGL scene as one batch of pink line
 * segments. The document is loaded with netDxf. When the library rejects the file's version,
 * DxfTextChange supplies the document instead; any other load failure shows a message box and
 * returns early. Lines, arcs, full circles, 2D polylines with bulged segments, ellipses and
 * splines are all turned into vertex pairs inside a single GL.Begin/GL.End block, so every entity
 * loop must emit vertices in pairs. Every point goes through the same mapping: the saved
 * D_DxfX/Y/Z offsets are added, drawing X becomes GL Z, drawing Y becomes GL X and height becomes
 * GL Y, and the result is scaled by 0.01.
 */
using System;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;

namespace SOLBENEX {

    public partial class Form1 : Form {

        // draw DXF G18

        public void DxfOpenPinkG18(string sFileName) {
            // i1 is the step counter of the arc loops and is read again after each loop ends,
            // where it equals the number of whole 10° steps taken; z holds that step count, or the
            // chord index for circles.
            int i1;
            int z;
            float x1 = 0;
            float y1 = 0;
            // z1 and z2 are never changed, so every vertex sits at the height given only by the
            // D_DxfZ offset; no entity's Z coordinate is read.
            float z1 = 0;
            float x2 = 0;
            float y2 = 0;
            float z2 = 0;

            // Read once per call and added to every point before the 0.01 scaling; for example
            // D_DxfX = 100 moves the whole outline by 1.0 along GL Z.
            float d1tDxfX = Properties.Settings.Default.D_DxfX;
            float d1tDxfY = Properties.Settings.Default.D_DxfY;
            float d1tDxfZ = Properties.Settings.Default.D_DxfZ;

            netDxf.DxfDocument lDXF;
            // Both handlers return or assign before GL.Begin, so a failed load draws nothing and
            // leaves no open Begin block.
            try {
                lDXF = netDxf.DxfDocument.Load(sFileName);
            } catch (Exception e) when (e.Message.Contains("DXF file version not supported")) {
                // Only an exception whose message contains the version text is routed to
                // DxfTextChange, whose document replaces the one netDxf refused; an exception
                // thrown by this call is not caught by the sibling handler below.
                lDXF = DxfTextChange(sFileName);
            } catch (Exception ex) {
                // Every other load error is shown with its message, and the method returns without
                // drawing.
                MessageBox.Show("DXF形式のファイルを読込む際にエラーが発生しました:\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Width and colour are set before Begin because GL.LineWidth may not be called between
            // Begin and End; both apply to the whole batch.
            GL.LineWidth(1.0f);
            GL.Color3(0.9, 0.5, 0.9);
            // Lines mode joins vertices two at a time, so each segment below is written as a start
            // vertex followed by an end vertex.
            GL.Begin(BeginMode.Lines);

            // Each line entity contributes exactly one segment from its start point to its end
            // point.
            foreach (netDxf.Entities.Line line in lDXF.Entities.Lines) {
                // Coordinates within 1e-6 of zero are snapped to exactly 0, which removes residues
                // such as -1e-9.
                x1 = (float)System.Math.Abs(line.StartPoint.X) <= 0.000001f ? 0f : (float)line.StartPoint.X;
                y1 = (float)System.Math.Abs(line.StartPoint.Y) <= 0.000001f ? 0f : (float)line.StartPoint.Y;
                x2 = (float)System.Math.Abs(line.EndPoint.X) <= 0.000001f ? 0f : (float)line.EndPoint.X;
                y2 = (float)System.Math.Abs(line.EndPoint.Y) <= 0.000001f ? 0f : (float)line.EndPoint.Y;

                // Axis mapping example: a start point (10, 20) with zero offsets becomes GL (0.2,
                // 0, 0.1).
                GL.Vertex3((y1 + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x1 + d1tDxfX) * 0.01f); // (X:Y軸 Y:Z軸 Z:X軸 / 0.01倍)
                GL.Vertex3((y2 + d1tDxfY) * 0.01f, (z2 + d1tDxfZ) * 0.01f, (x2 + d1tDxfX) * 0.01f); // (X:Y軸 Y:Z軸 Z:X軸 / 0.01倍)
            }

            foreach (netDxf.Entities.Arc arc in lDXF.Entities.Arcs) {
                // The angles are in degrees; the arc is traced counter-clockwise from startAngle to
                // endAngle.
                float centerX = (float)System.Math.Abs(arc.Center.X) <= 0.000001f ? 0f : (float)arc.Center.X;
                float centerY = (float)System.Math.Abs(arc.Center.Y) <= 0.000001f ? 0f : (float)arc.Center.Y;
                float radius = (float)System.Math.Abs(arc.Radius) <= 0.000001f ? 0f : (float)arc.Radius;
                float startAngle = (float)System.Math.Abs(arc.StartAngle) <= 0.000001f ? 0f : (float)arc.StartAngle;
                float endAngle = (float)System.Math.Abs(arc.EndAngle) <= 0.000001f ? 0f : (float)arc.EndAngle;

                x1 = centerX + radius * (float)Math.Cos(startAngle * Math.PI / 180.0);
                y1 = centerY + radius * (float)Math.Sin(startAngle * Math.PI / 180.0);
                x2 = centerX + radius * (float)Math.Cos(endAngle * Math.PI / 180.0);
                y2 = centerY + radius * (float)Math.Sin(endAngle * Math.PI / 180.0);

                x1 = System.Math.Abs(x1) <= 0.000001f ? 0f : x1;
                y1 = System.Math.Abs(y1) <= 0.000001f ? 0f : y1;
                x2 = System.Math.Abs(x2) <= 0.000001f ? 0f : x2;
                y2 = System.Math.Abs(y2) <= 0.000001f ? 0f : y2;

                // When the start angle is below the end angle, the sweep is endAngle - startAngle;
                // otherwise the arc crosses 0° and the else branch uses 360 - startAngle + endAngle.
                if (startAngle < endAngle) {
                    // z counts the whole 10° steps in the sweep; for example 0° to 95° gives z =
                    // 9.
                    z = (int)((endAngle - startAngle) / 10.0f); // 10°/点
                    // A sweep under 10° gives z = 0 and is drawn as a single chord in the else
                    // branch.
                    if (z != 0) {
                        // Each vertex is centre + radius·(cos a, sin a) with a in radians, where
                        // 0.1745329 rad is 10°; sin feeds GL X (drawing Y) and cos feeds GL Z
                        // (drawing X), the same swap as for lines.
                        GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f) + centerX + d1tDxfX) * 0.01f);
                        GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f) + centerX + d1tDxfX) * 0.01f);
                        // Step i1 draws start + 10°·i1 to start + 10°·(i1+1); when the loop exits,
                        // i1 equals z, which the closing segment relies on.
                        for (i1 = 1; i1 < z; i1++) {
                            GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * i1) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * i1) + centerX + d1tDxfX) * 0.01f);
                            GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * (i1 + 1)) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * (i1 + 1)) + centerX + d1tDxfX) * 0.01f);
                        }
                        // The closing segment runs from the last whole step to the exact end
                        // angle. For 0° to 95°, the first pair and the loop give 0–10 through
                        // 80–90, and this pair gives 90–95.
                        GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * i1) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * i1) + centerX + d1tDxfX) * 0.01f);
                        GL.Vertex3((radius * (float)System.Math.Sin(endAngle * 3.14159f / 180f) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(endAngle * 3.14159f / 180f) + centerX + d1tDxfX) * 0.01f);
                    } else {
                        GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f) + centerX + d1tDxfX) * 0.01f);
                        GL.Vertex3((radius * (float)System.Math.Sin(endAngle * 3.14159f / 180f) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(endAngle * 3.14159f / 180f) + centerX + d1tDxfX) * 0.01f);
                    }
                } else {
                    // Wraparound sweep: start 350° and end 20° give 360 - 350 + 20 = 30°, so z =
                    // 3. The vertices run through 360°, 370° and 380°, which sin and cos treat as
                    // 0°, 10° and 20°. Equal start and end angles give a full 360° sweep of 36
                    // steps.
                    z = (int)((360.0f - startAngle + endAngle) / 10.0f);
                    if (z != 0) {
                        GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f) + centerX + d1tDxfX) * 0.01f);
                        GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f) + centerX + d1tDxfX) * 0.01f);
                        for (i1 = 1; i1 < z; i1++) {
                            GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * i1) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * i1) + centerX + d1tDxfX) * 0.01f);
                            GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * (i1 + 1)) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * (i1 + 1)) + centerX + d1tDxfX) * 0.01f);
                        }
                        GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * i1) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * i1) + centerX + d1tDxfX) * 0.01f);
                        GL.Vertex3((radius * (float)System.Math.Sin(endAngle * 3.14159f / 180f) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(endAngle * 3.14159f / 180f) + centerX + d1tDxfX) * 0.01f);
                    } else {
                        // A wraparound sweep under 10° is drawn as one chord from start to end.
                        GL.Vertex3((radius * (float)System.Math.Sin(startAngle * 3.14159f / 180f) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(startAngle * 3.14159f / 180f) + centerX + d1tDxfX) * 0.01f);
                        GL.Vertex3((radius * (float)System.Math.Sin(endAngle * 3.14159f / 180f) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(endAngle * 3.14159f / 180f) + centerX + d1tDxfX) * 0.01f);
                    }
                }
            }

            foreach (netDxf.Entities.Circle circle in lDXF.Entities.Circles) {
                // Circles use the same centre and radius snapping as arcs but always sweep the
                // full turn.
                float centerX = (float)System.Math.Abs(circle.Center.X) <= 0.000001f ? 0f : (float)circle.Center.X;
                float centerY = (float)System.Math.Abs(circle.Center.Y) <= 0.000001f ? 0f : (float)circle.Center.Y;
                float radius = (float)System.Math.Abs(circle.Radius) <= 0.000001f ? 0f : (float)circle.Radius;
                x1 = centerX + radius * (float)Math.Cos(0.0);
                y1 = centerY + radius * (float)Math.Sin(0.0);

                // z runs from 0 to 35 at 10° per chord; the last chord ends at 360°, which
                // coincides with the first vertex, so the outline closes.
                for (z = 0; z < 36; ++z) {
                    GL.Vertex3((radius * (float)System.Math.Sin(0.1745329f * z) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(0.1745329f * z) + centerX + d1tDxfX) * 0.01f);
                    GL.Vertex3((radius * (float)System.Math.Sin(0.1745329f * (z + 1)) + centerY + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (radius * (float)System.Math.Cos(0.1745329f * (z + 1)) + centerX + d1tDxfX) * 0.01f);
                }
            }

            foreach (netDxf.Entities.Polyline2D polyline in lDXF.Entities.Polylines2D) {
                // isClosed decides whether the wrapped last-to-first segment is drawn.
                bool isClosed = true;

                if (!polyline.IsClosed) isClosed = false;

                // An empty vertex list skips the loop, so the modulo below never divides by zero;
                // a single vertex pairs with itself.
                for (int i = 0; i < polyline.Vertexes.Count; ++i) {
                    netDxf.Entities.Polyline2DVertex v1 = polyline.Vertexes[i];
                    // The index wraps so the last vertex pairs with the first; with 4 vertices,
                    // index 3 pairs with 0.
                    netDxf.Entities.Polyline2DVertex v2 = polyline.Vertexes[(i + 1) % polyline.Vertexes.Count];

                    x1 = (float)System.Math.Abs(v1.Position.X) <= 0.000001f ? 0f : (float)v1.Position.X;
                    y1 = (float)System.Math.Abs(v1.Position.Y) <= 0.000001f ? 0f : (float)v1.Position.Y;
                    x2 = (float)System.Math.Abs(v2.Position.X) <= 0.000001f ? 0f : (float)v2.Position.X;
                    y2 = (float)System.Math.Abs(v2.Position.Y) <= 0.000001f ? 0f : (float)v2.Position.Y;

                    // Bulge 0 means a straight segment; any other value makes the segment from
                    // this vertex to the next an arc, with the bulge read from the start vertex.
                    if (v1.Bulge == 0.0f) {
                        if (isClosed) {
                            GL.Vertex3((y1 + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x1 + d1tDxfX) * 0.01f);
                            GL.Vertex3((y2 + d1tDxfY) * 0.01f, (z2 + d1tDxfZ) * 0.01f, (x2 + d1tDxfX) * 0.01f);
                        } else {
                            // For an open polyline the wrapped last-to-first segment is not
                            // drawn, straight or bulged; a segment of its own that ends at the
                            // first vertex is.
                            if (i < polyline.Vertexes.Count - 1) {
                                GL.Vertex3((y1 + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x1 + d1tDxfX) * 0.01f);
                                GL.Vertex3((y2 + d1tDxfY) * 0.01f, (z2 + d1tDxfZ) * 0.01f, (x2 + d1tDxfX) * 0.01f);
                            }
                        }
                    } else if (isClosed || i < polyline.Vertexes.Count - 1) {
                        // The sagitta is the arc's height above the chord midpoint; bulge is tan(θ/4)
                        // of the included angle θ, so sagitta = |bulge|·chord/2.
                        double bulge = v1.Bulge;
                        double chord = Math.Sqrt(Math.Pow(x2 - x1, 2.0) + Math.Pow(y2 - y1, 2.0));
                        double sagitta = Math.Abs(bulge) * chord / 2.0;

                        // 始点と終点の座標
                        float cx = x1;
                        // cx, cy, ex and ey keep the segment ends because x1, y1 and x2 are reused
                        // next for the midpoint and radius; all of them are reassigned at the top
                        // of each pass, so the next segment is unaffected.
                        float cy = y1;
                        float ex = x2;
                        float ey = y2;

                        // 弧の半径を計算
                        // 半径 = chord^2 / (8 * sagitta) + sagitta / 2.0
                        x2 = (float)(Math.Pow(chord, 2.0) / (8.0 * sagitta) + sagitta / 2.0);

                        // 弧の中心座標を計算
                        x1 = (float)((ex + cx) / 2.0);
                        y1 = (float)((ey + cy) / 2.0);

                        // x2 now holds the radius. The offset steps from the chord midpoint along
                        // the left-hand normal (-dy, dx)/chord, scaled by sqrt(R² - (chord/2)²),
                        // the distance from midpoint to centre. Example: bulge 1 on a chord of
                        // length 2 gives sagitta 1, radius 4/8 + 1/2 = 1 and offset 0, so the
                        // centre is the midpoint of a half circle. The square root is held at 0
                        // where the radius, rounded to float, falls just under half the chord.
                        var perpX = -(ey - cy) * (Math.Sqrt(Math.Max(0, x2 * x2 - chord / 2.0 * (chord / 2.0))) / chord);
                        var perpY = (ex - cx) * (Math.Sqrt(Math.Max(0, x2 * x2 - chord / 2.0 * (chord / 2.0))) / chord);
                        // direction picks the side of the chord: positive bulges under 1 (arcs under
                        // 180°) keep the centre on the left, negative bulges move it right, and
                        // |bulge| > 1 (arcs over 180°) flips the side again.
                        double direction = bulge < 0 ? -1 : 1;
                        if (Math.Abs(bulge) > 1) direction *= -1;
                        float ox = (float)(x1 + perpX * direction);
                        float oy = (float)(y1 + perpY * direction);
                        double startRad = 0.0;
                        double endRad = 0.0;

                        // Bulgeの値に応じて始点と終点を入れ替える
                        if (bulge < 0) {
                            // Swapping the ends makes every bulged segment a counter-clockwise
                            // sweep from cx,cy to ex,ey, so clockwise (negative) bulges can use
                            // the same increasing-angle drawing as arcs.
                            float tmpX = cx;
                            float tmpY = cy;
                            cx = ex;
                            cy = ey;
                            ex = tmpX;
                            ey = tmpY;
                        }

                        // 芯からの開始点と終点
                        startRad = Math.Atan2(cy - oy, cx - ox);
                        endRad = Math.Atan2(ey - oy, ex - ox);

                        // 角度を度に変換
                        float startAngle = (float)(startRad * 180.0 / Math.PI);
                        float endAngle = (float)(endRad * 180.0 / Math.PI);

                        // 角度を 0°～360° に合わせる
                        if (startAngle < 0) startAngle += 360f;
                        if (endAngle < 0) endAngle += 360f;

                        // Same 10° stepping as for arcs, with radius x2 and centre ox,oy.
                        if (startAngle < endAngle) {
                            z = (int)((endAngle - startAngle) / 10.0f); // 10°/点
                            if (z != 0) {
                                GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f) + ox + d1tDxfX) * 0.01f);
                                GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f) + ox + d1tDxfX) * 0.01f);
                                for (i1 = 1; i1 < z; i1++) {
                                    GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * i1) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * i1) + ox + d1tDxfX) * 0.01f);
                                    GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * (i1 + 1)) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * (i1 + 1)) + ox + d1tDxfX) * 0.01f);
                                }
                                GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * i1) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * i1) + ox + d1tDxfX) * 0.01f);
                                GL.Vertex3((x2 * (float)System.Math.Sin(endAngle * 3.14159f / 180f) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(endAngle * 3.14159f / 180f) + ox + d1tDxfX) * 0.01f);
                            } else {
                                GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f) + ox + d1tDxfX) * 0.01f);
                                GL.Vertex3((x2 * (float)System.Math.Sin(endAngle * 3.14159f / 180f) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(endAngle * 3.14159f / 180f) + ox + d1tDxfX) * 0.01f);
                            }
                        } else {
                            // Wraparound sweep through 0°; for example a half circle from 270° to
                            // 90° gives 360 - 270 + 90 = 180° and z = 18.
                            z = (int)((360.0f - startAngle + endAngle) / 10.0f);
                            if (z != 0) {
                                GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f) + ox + d1tDxfX) * 0.01f);
                                GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f) + ox + d1tDxfX) * 0.01f);
                                for (i1 = 1; i1 < z; i1++) {
                                    GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * i1) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * i1) + ox + d1tDxfX) * 0.01f);
                                    GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * (i1 + 1)) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * (i1 + 1)) + ox + d1tDxfX) * 0.01f);
                                }
                                GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f + 0.1745329f * i1) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f + 0.1745329f * i1) + ox + d1tDxfX) * 0.01f);
                                GL.Vertex3((x2 * (float)System.Math.Sin(endAngle * 3.14159f / 180f) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(endAngle * 3.14159f / 180f) + ox + d1tDxfX) * 0.01f);
                            } else {
                                // Sweeps below 10° become a single chord.
                                GL.Vertex3((x2 * (float)System.Math.Sin(startAngle * 3.14159f / 180f) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(startAngle * 3.14159f / 180f) + ox + d1tDxfX) * 0.01f);
                                GL.Vertex3((x2 * (float)System.Math.Sin(endAngle * 3.14159f / 180f) + oy + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x2 * (float)System.Math.Cos(endAngle * 3.14159f / 180f) + ox + d1tDxfX) * 0.01f);
                            }
                        }
                    }
                }
            }

            foreach (netDxf.Entities.Ellipse ellipse in lDXF.Entities.Ellipses) {
                // Only the centre's X and Y are passed on, as with every other entity.
                netDxf.Vector2 center = new netDxf.Vector2(ellipse.Center.X, ellipse.Center.Y);
                // The chord count comes from the D_F1tELL setting and is parsed again for each
                // ellipse; a count of 0 draws nothing, and 36 gives 10° per chord.
                int segments = int.Parse(Properties.Settings.Default.D_F1tELL);
                for (int i = 0; i < segments; i++) {
                    // startAngle and endAngle are the angles of one chord's ends in degrees; together
                    // they cover the arc from StartAngle to EndAngle, 0° to 360° for a full ellipse,
                    // which is drawn as a closed loop. GetEllipsePoint turns each angle, the axes
                    // and the rotation into a point.
                    float startAngle = (float)EllipseArcParameter(ellipse, (double)i / segments);
                    float endAngle = (float)EllipseArcParameter(ellipse, (double)(i + 1) / segments);
                    netDxf.Vector2 startPoint = GetEllipsePoint(center, ellipse.MajorAxis, ellipse.MinorAxis, startAngle, ellipse.Rotation);
                    netDxf.Vector2 endPoint = GetEllipsePoint(center, ellipse.MajorAxis, ellipse.MinorAxis, endAngle, ellipse.Rotation);

                    // Same near-zero snapping and axis mapping as straight lines.
                    x1 = (float)System.Math.Abs(startPoint.X) <= 0.000001f ? 0f : (float)startPoint.X;
                    y1 = (float)System.Math.Abs(startPoint.Y) <= 0.000001f ? 0f : (float)startPoint.Y;
                    x2 = (float)System.Math.Abs(endPoint.X) <= 0.000001f ? 0f : (float)endPoint.X;
                    y2 = (float)System.Math.Abs(endPoint.Y) <= 0.000001f ? 0f : (float)endPoint.Y;
                    GL.Vertex3((y1 + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (x1 + d1tDxfX) * 0.01f); // (X:Y軸 Y:Z軸 Z:X軸 / 0.01倍)
                    GL.Vertex3((y2 + d1tDxfY) * 0.01f, (z2 + d1tDxfZ) * 0.01f, (x2 + d1tDxfX) * 0.01f); // (X:Y軸 Y:Z軸 Z:X軸 / 0.01倍)
                }
            }

            // Each spline is sampled at fixed parameter steps from its first knot to its last,
            // near-duplicate samples are dropped, and consecutive samples are joined by chords.
            foreach (netDxf.Entities.Spline spline in lDXF.Entities.Splines) {
                // スプラインの刻み幅
                double stepSize = double.Parse(Properties.Settings.Default.D_F1tSPL);

                // スプラインの座標リスト
                System.Collections.Generic.List<netDxf.Vector2> points = new System.Collections.Generic.List<netDxf.Vector2>();

                // スプラインのパラメータ範囲を取得
                var startParam = spline.Knots[0];  // スプラインの開始パラメータ
                // The first and last knots bound the parameter range sampled below.
                var endParam = spline.Knots[spline.Knots.Length - 1];  // スプラインの終了パラメータ

                // パラメータから座標を計算
                netDxf.Vector3 pointStart = EvaluateSplinePoint(spline, startParam);
                // Only X and Y of the evaluated point are kept, so the spline's Z is dropped like
                // every other entity's.
                points.Add(new netDxf.Vector2(pointStart.X, pointStart.Y));  // 始点

                // 次の点を計算
                double currentParam = startParam;
                // prevPoint tracks the last point actually added, not the last one evaluated, so a
                // run of near-identical samples is compared against the same anchor.
                netDxf.Vector3? prevPoint = pointStart;  // 最初の点

                // The step size from D_F1tSPL is in parameter units. Knots 0 to 1 with step 0.3
                // sample 0.3, 0.6, 0.9 and then 1.0, because the overshoot is clamped to endParam,
                // after which the loop stops.
                while (currentParam < endParam) {
                    currentParam += stepSize;
                    if (currentParam > endParam) currentParam = endParam;

                    netDxf.Vector3 point = EvaluateSplinePoint(spline, currentParam);

                    // 新しい点が前の点から十分移動している場合に追加
                    if (!prevPoint.HasValue || DistanceBetweenPoints(prevPoint.Value, point) > 0.000001) {
                        points.Add(new netDxf.Vector2(point.X, point.Y));
                        prevPoint = point;  // 前回の点を更新
                    }
                }

                // 終点を追加
                netDxf.Vector3 pointEnd = EvaluateSplinePoint(spline, endParam);
                // The end point is added only if it is more than 1e-6 from the last kept point, so
                // it is not listed twice.
                if (DistanceBetweenPoints(prevPoint.Value, pointEnd) > 0.000001) {
                    points.Add(new netDxf.Vector2(pointEnd.X, pointEnd.Y)); // 終点
                }

                // 線分で描画
                for (int i = 0; i < points.Count - 1; ++i) {
                    // Each pair of consecutive kept points forms one chord; fewer than two points
                    // draws nothing.
                    var point1 = points[i];
                    var point2 = points[i + 1];

                    // 同様に始点と終点が一致しているか確認
                    if (point1.Equals(point2) == false) {
                        // Identical neighbours are skipped so that no zero-length segment is
                        // emitted; z1 is used for both ends, keeping the spline flat at the offset
                        // height.
                        GL.Vertex3((point1.Y + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (point1.X + d1tDxfX) * 0.01f); // 始点
                        GL.Vertex3((point2.Y + d1tDxfY) * 0.01f, (z1 + d1tDxfZ) * 0.01f, (point2.X + d1tDxfX) * 0.01f); // 終点
                    }
                }
            }

            // Closes the single Lines batch opened before the line loop; every entity above must
            // have emitted whole vertex pairs by this point.
            GL.End();
        }
    }
}
