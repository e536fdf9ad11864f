/*
 * Reads a DXF drawing with netDxf and sends its lines, arcs, circles, 2D polylines, ellipses and
 * splines into one OpenGL line batch, with every curve drawn as straight chords. Every vertex
 * takes the same path: values within 1e-6 of zero become 0, the D_DxfX, D_DxfY and D_DxfZ settings
 * are added, the sum is scaled by 0.01, and the vertex is sent in (Z, X, Y) order. Static helpers
 * offset lines and arcs and pick one intersection point for line/line, line/arc or arc/arc, with
 * ArcIntersectionCheck choosing between two candidates by angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OpenTK;
using OpenTK.Input;
using OpenTK.Graphics.OpenGL;
using System.Numerics;
using netDxf;

namespace SOLBENEX
{
    /// <summary>
    /// SOLBENEX メインフォーム
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// DXF読込
        /// </summary>
        public void DxfOpenPinkG19(string sFileName)
        {
            // Kai holds the number of whole 10-degree steps in an arc's sweep; i is shared between
            // each segment loop and the closing segment drawn after it.
            int Kai;
            int i;
            // sz and ez are never reassigned in this method, so the first GL coordinate of every
            // vertex is sasZ * 0.01 and only the X and Y of the drawing are used.
            float sx = 0, sy = 0, sz = 0;
            float ex = 0, ey = 0, ez = 0;
            float cenx, ceny, rad, afterAngle1, afterAngle2;

            // These setting values are added to the drawing coordinates before the 0.01 scale, so
            // they shift the whole drawing in drawing units; the Y offset is held in asiY.
            float sasX = Properties.Settings.Default.D_DxfX;
            float asiY = Properties.Settings.Default.D_DxfY;
            float sasZ = Properties.Settings.Default.D_DxfZ;

            DxfDocument dxfDoc;
            // The file is read again on every call; an exception thrown by DxfTextChange inside
            // the first catch is not handled by the second catch and leaves this method.
            try
            {
                // DXFファイルを読込
                dxfDoc = DxfDocument.Load(sFileName);
            }
            catch (Exception ex2) when (ex2.Message.Contains("DXF file version not supported"))
            {
                // 対応していないバージョンの場合は変換して読込む
                dxfDoc = DxfTextChange(sFileName);
            }
            catch (Exception ex2)
            {
                // This return happens before GL.Begin, so a failed load emits no vertices and
                // leaves no Begin/End block open.
                MessageBox.Show($"DXF形式のファイルを読込む際にエラーが発生しました:\n{ex2.Message}", "エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Everything below goes into this single Lines batch, so each entity must emit
            // vertices in pairs; the caller needs a current GL context and must not already be
            // inside a Begin block.
            GL.LineWidth(1);
            GL.Color3(0.9, 0.5, 0.9);
            GL.Begin(BeginMode.Lines);

            // プリミティブ(直線)
            foreach (var dxfLine in dxfDoc.Entities.Lines)
            {
                // 0付近のみ0にする
                sx = Math.Abs((float)dxfLine.StartPoint.X) <= 0.000001f ? 0 : (float)dxfLine.StartPoint.X;
                // Each coordinate is compared after the cast to float: 5e-7 becomes 0, while 2e-6
                // is kept as it is.
                sy = Math.Abs((float)dxfLine.StartPoint.Y) <= 0.000001f ? 0 : (float)dxfLine.StartPoint.Y;
                ex = Math.Abs((float)dxfLine.EndPoint.X) <= 0.000001f ? 0 : (float)dxfLine.EndPoint.X;
                ey = Math.Abs((float)dxfLine.EndPoint.Y) <= 0.000001f ? 0 : (float)dxfLine.EndPoint.Y;

                // DXF寸法のパラメータから原点移動およびスケールしたぶん加算または減算
                GL.Vertex3((sz + sasZ) * 0.01f, (sx + sasX) * 0.01f, (sy + asiY) * 0.01f);
                // GL axes receive (Z, X, Y): drawing X goes to GL Y and drawing Y to GL Z, each
                // after its setting offset is added and the sum is scaled by 0.01. Example: X 100
                // with D_DxfX 0 becomes 1.0.
                GL.Vertex3((ez + sasZ) * 0.01f, (ex + sasX) * 0.01f, (ey + asiY) * 0.01f);
            }

            // プリミティブ(円弧)
            foreach (var dxfArc in dxfDoc.Entities.Arcs)
            {
                // 0付近のみ0にする
                cenx = Math.Abs((float)dxfArc.Center.X) <= 0.000001f ? 0 : (float)dxfArc.Center.X;
                // Center and radius get the same near-zero snapping as line end points; the arc is
                // drawn by increasing angle in degrees from StartAngle to EndAngle.
                ceny = Math.Abs((float)dxfArc.Center.Y) <= 0.000001f ? 0 : (float)dxfArc.Center.Y;
                rad = Math.Abs((float)dxfArc.Radius) <= 0.000001f ? 0 : (float)dxfArc.Radius;
                // 表示する円弧の開始角と終了角
                // 0付近のみ、0にする
                afterAngle1 = Math.Abs((float)dxfArc.StartAngle) <= 0.000001f ? 0 : (float)dxfArc.StartAngle;
                afterAngle2 = Math.Abs((float)dxfArc.EndAngle) <= 0.000001f ? 0 : (float)dxfArc.EndAngle;
                // 円弧の開始座標と終了座標
                sx = cenx + rad * (float)Math.Cos(afterAngle1 * Math.PI / 180);
                sy = ceny + rad * (float)Math.Sin(afterAngle1 * Math.PI / 180);
                ex = cenx + rad * (float)Math.Cos(afterAngle2 * Math.PI / 180);
                ey = ceny + rad * (float)Math.Sin(afterAngle2 * Math.PI / 180);

                sx = Math.Abs(sx) <= 0.000001f ? 0 : sx;
                sy = Math.Abs(sy) <= 0.000001f ? 0 : sy;
                ex = Math.Abs(ex) <= 0.000001f ? 0 : ex;
                ey = Math.Abs(ey) <= 0.000001f ? 0 : ey;

                // 開始角が終了角より小さい
                if (afterAngle1 < afterAngle2)
                {
                    // Kai is the sweep divided by 10, rounded down. Example: start 0, end 35 gives
                    // Kai 3, drawn as 0-10, 10-20, 20-30 and a closing 30-35 segment.
                    Kai = (int)((afterAngle2 - afterAngle1) / 10); //10度ごとの分割数
                    if (Kai != 0)
                    {
                        // The first chord runs from the start angle to 10 degrees past it;
                        // 0.1745329 is the 10-degree step in radians, and 3.14159 / 180 converts
                        // the stored degrees.
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329)) + ceny + asiY) * 0.01f);
                        // Chords i to i+1 for i = 1..Kai-1 continue the 10-degree steps; when Kai
                        // is 1 the loop body is skipped, but i is still set to 1.
                        for (i = 1; i < Kai; i++)
                        {
                            GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + ceny + asiY) * 0.01f);
                            GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * (i + 1))) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * (i + 1))) + ceny + asiY) * 0.01f);
                        }
                        // After the loop i equals Kai, so this closing chord runs from start +
                        // Kai*10 degrees to the exact end angle; when the sweep is a multiple of
                        // 10 the chord has zero length.
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + ceny + asiY) * 0.01f);
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle2 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle2 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                    }
                    else//10度未満の場合
                    {
                        // A sweep under 10 degrees is drawn as one straight chord between the two
                        // end points.
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle2 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle2 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                    }
                }
                else//終了角が開始角より小さいとき(0度を越えるとき)
                {
                    // This branch also takes equal angles, so start == end is drawn as a full
                    // 360-degree circle. Example: start 350, end 20 gives (360 - 350 + 20) / 10 =
                    // 3 steps.
                    Kai = (int)((360 - afterAngle1 + afterAngle2) / 10);
                    if (Kai != 0)
                    {
                        // Angles past 360 need no wrapping because cos and sin are periodic; 350 +
                        // 30 degrees lands at the same point as 20.
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329)) + ceny + asiY) * 0.01f);
                        for (i = 1; i < Kai; i++)
                        {
                            GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + ceny + asiY) * 0.01f);
                            GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * (i + 1))) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * (i + 1))) + ceny + asiY) * 0.01f);
                        }
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + ceny + asiY) * 0.01f);
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle2 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle2 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                    }
                    else//10度未満の場合
                    {
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                        GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle2 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle2 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                    }
                }
            }

            // プリミティブ(円)
            foreach (var dxfCircle in dxfDoc.Entities.Circles)
            {
                // 0付近のみ0にする
                cenx = Math.Abs((float)dxfCircle.Center.X) <= 0.000001f ? 0 : (float)dxfCircle.Center.X;
                ceny = Math.Abs((float)dxfCircle.Center.Y) <= 0.000001f ? 0 : (float)dxfCircle.Center.Y;
                rad = Math.Abs((float)dxfCircle.Radius) <= 0.000001f ? 0 : (float)dxfCircle.Radius;

                // 36分割で円表現
                sx = cenx + rad * (float)Math.Cos(0 * Math.PI / 180);
                sy = ceny + rad * (float)Math.Sin(0 * Math.PI / 180);
                // A full circle is drawn as 36 chords of 10 degrees starting at angle 0; the last
                // chord ends at 360 degrees, which meets the first point.
                for (i = 0; i < 36; i++)
                {
                    GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(0.1745329f * i)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(0.1745329f * i)) + ceny + asiY) * 0.01f);
                    GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(0.1745329f * (i + 1))) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(0.1745329f * (i + 1))) + ceny + asiY) * 0.01f);
                }
            }

            // プリミティブ(ポリライン)
            foreach (var polyline in dxfDoc.Entities.Polylines2D)
            {
                // isClosed decides whether the segment from the last vertex back to the first one
                // is drawn.
                bool isClosed = true;
                if (!polyline.IsClosed)
                    isClosed = false;

                for (int vIdx = 0; vIdx < polyline.Vertexes.Count; vIdx++)
                {
                    var vertex1 = polyline.Vertexes[vIdx];
                    // The modulo wraps the last index back to 0, so n vertices always give n
                    // segments, and the last one ends at the first vertex.
                    var vertex2 = polyline.Vertexes[(vIdx + 1) % polyline.Vertexes.Count];
                    sx = Math.Abs((float)vertex1.Position.X) <= 0.000001f ? 0 : (float)vertex1.Position.X;
                    sy = Math.Abs((float)vertex1.Position.Y) <= 0.000001f ? 0 : (float)vertex1.Position.Y;
                    ex = Math.Abs((float)vertex2.Position.X) <= 0.000001f ? 0 : (float)vertex2.Position.X;
                    ey = Math.Abs((float)vertex2.Position.Y) <= 0.000001f ? 0 : (float)vertex2.Position.Y;

                    // 直線を追加
                    if (vertex1.Bulge == 0)
                    {
                        if (isClosed)
                        {
                            GL.Vertex3((sz + sasZ) * 0.01f, (sx + sasX) * 0.01f, (sy + asiY) * 0.01f);
                            GL.Vertex3((ez + sasZ) * 0.01f, (ex + sasX) * 0.01f, (ey + asiY) * 0.01f);
                        }
                        else // 開いたポリラインでは始点へ戻る線を描かない
                        {
                            // Only the wrap-around segment is skipped; a segment of its own
                            // that returns to the start point is drawn.
                            if (vIdx < polyline.Vertexes.Count - 1)
                            {
                                GL.Vertex3((sz + sasZ) * 0.01f, (sx + sasX) * 0.01f, (sy + asiY) * 0.01f);
                                GL.Vertex3((ez + sasZ) * 0.01f, (ex + sasX) * 0.01f, (ey + asiY) * 0.01f);
                            }
                        }
                        // Straight segments stop here; the rest of the loop body handles a
                        // non-zero bulge on vertex1, which curves the segment from vertex1 to
                        // vertex2.
                        continue;
                    }
                    // 開いたポリラインでは始点へ戻る円弧も描かない
                    if (!isClosed && vIdx == polyline.Vertexes.Count - 1)
                        continue;

                    // 円弧を追加
                    #region 円弧を追加
                    {
                        // Bulge値取得
                        var bulge = vertex1.Bulge;

                        // 2点間の距離を求める
                        double distance = Math.Sqrt(Math.Pow(ex - sx, 2) + Math.Pow(ey - sy, 2));

                        // 弦の高さを求める
                        double arcTmpLen = (Math.Abs(bulge) * distance) / 2;

                        // The radius comes from chord length d and sagitta h = |bulge| * d / 2 as
                        // r = d²/(8h) + h/2. Example: bulge 1 and d 10 give h 5 and r = 100/40 +
                        // 2.5 = 5, a half circle.
                        rad = (float)((Math.Pow(distance, 2) / (8 * arcTmpLen) + (arcTmpLen * 0.5f)));

                        #region 円弧の中心座標を求める
                        // 中心は 2点の中点から垂直方向にずらして求める
                        double arcTmpCenterX = (sx + ex) / 2f;
                        double arcTmpCenterY = (sy + ey) / 2f;

                        // The center lies on the chord's perpendicular through its midpoint, at
                        // distance sqrt(r² - (d/2)²) along the unit left normal (-(ey-sy),
                        // ex-sx)/d; in the half-circle example that distance is sqrt(25 - 25) = 0,
                        // so the center is the midpoint.
                        // That distance is held at 0 where r, rounded to float, falls just under d/2.
                        double arcTmpCenterOffsetLinePointX = -(ey - sy) * ((Math.Sqrt(Math.Max(0, (rad * rad) - (distance / 2 * (distance / 2)))) / distance));
                        double arcTmpCenterOffsetLinePointY = (ex - sx) * ((Math.Sqrt(Math.Max(0, (rad * rad) - (distance / 2 * (distance / 2)))) / distance));

                        // The bulge sign picks the side of the chord, and the side flips again
                        // when |bulge| > 1 because the arc then spans more than half a circle.
                        double arcTmp1 = bulge < 0 ? -1 : 1;

                        if (Math.Abs(bulge) > 1)
                            arcTmp1 *= -1;

                        cenx = (float)(arcTmpCenterX + arcTmpCenterOffsetLinePointX * arcTmp1);
                        ceny = (float)(arcTmpCenterY + arcTmpCenterOffsetLinePointY * arcTmp1);
                        #endregion

                        // 開始地点と終了地点の算出
                        #region 終始角を求める
                        if (bulge < 0)
                        {
                            // For a negative bulge the end points are swapped so the arc can
                            // always be drawn by increasing angle from (sx, sy) to (ex, ey).
                            float tmp;
                            tmp = sx;
                            sx = ex;
                            ex = tmp;
                            tmp = sy;
                            sy = ey;
                            ey = tmp;
                        }

                        // 開始線と円の中心がつくる角度
                        double afterAngleTmp1 = Math.Atan2(sy - ceny, sx - cenx);
                        // 終了線と円の中心がつくる角度
                        double afterAngleTmp2 = Math.Atan2(ey - ceny, ex - cenx);

                        // Atan2 results in -180..180 degrees are moved into 0..360 so the two
                        // branches below can compare them directly.
                        afterAngle1 = (float)((afterAngleTmp1 * 180.0) / Math.PI);
                        afterAngle2 = (float)((afterAngleTmp2 * 180.0) / Math.PI);
                        if (afterAngle1 < 0)
                            afterAngle1 += 360;
                        if (afterAngle2 < 0)
                            afterAngle2 += 360;
                        #endregion

                        // 開始角が終了角より小さい場合
                        if (afterAngle1 < afterAngle2)
                        {
                            // This uses the same 10-degree chord subdivision as DXF arcs, with the
                            // center and radius derived from the bulge.
                            Kai = (int)((afterAngle2 - afterAngle1) / 10); // 10度ごとの分割数
                            if (Kai != 0)
                            {
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329)) + ceny + asiY) * 0.01f);
                                for (i = 1; i < Kai; i++)
                                {
                                    GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + ceny + asiY) * 0.01f);
                                    GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * (i + 1))) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * (i + 1))) + ceny + asiY) * 0.01f);
                                }
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + ceny + asiY) * 0.01f);
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle2 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle2 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                            }
                            else//10度未満の場合
                            {
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle2 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle2 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                            }
                        }
                        else//終了角が開始角より小さいとき(0度を超えるとき)
                        {
                            // An end angle not larger than the start angle is taken as a sweep
                            // through 0 degrees; equal angles give a full circle.
                            Kai = (int)((360 - afterAngle1 + afterAngle2) / 10);
                            if (Kai != 0)
                            {
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329)) + ceny + asiY) * 0.01f);
                                for (i = 1; i < Kai; i++)
                                {
                                    GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + ceny + asiY) * 0.01f);
                                    GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * (i + 1))) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * (i + 1))) + ceny + asiY) * 0.01f);
                                }
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180 + 0.1745329 * i)) + ceny + asiY) * 0.01f);
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle2 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle2 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                            }
                            else//10度未満の場合
                            {
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle1 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle1 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                                GL.Vertex3((ez + sasZ) * 0.01f, ((float)(rad * Math.Cos(afterAngle2 * 3.14159 / 180)) + cenx + sasX) * 0.01f, ((float)(rad * Math.Sin(afterAngle2 * 3.14159 / 180)) + ceny + asiY) * 0.01f);
                            }
                        }
                    }
                    #endregion
                }
            }

            // プリミティブ(楕円)
            foreach (var dxfEllipse in dxfDoc.Entities.Ellipses)
            {
                // 楕円の中心座標を取得
                netDxf.Vector2 ellipseCenter = new netDxf.Vector2(dxfEllipse.Center.X, dxfEllipse.Center.Y);

                // 楕円を描くための分割数
                int div = int.Parse(Properties.Settings.Default.D_F1tELL);

                // The ellipse's arc is split into div equal steps; int.Parse throws if
                // D_F1tELL is not an integer, and a div of 0 or less draws nothing.
                for (int j = 0; j < div; j++)
                {
                    // 開始角と終了角を求める
                    afterAngle1 = (float)EllipseArcParameter(dxfEllipse, (double)j / div);
                    // The div steps share the arc from StartAngle to EndAngle. Example: a full
                    // ellipse with div 36 gives 10-degree steps; step j covers j*10 to (j+1)*10
                    // degrees, and the last step ends at 360, so the outline closes.
                    afterAngle2 = (float)EllipseArcParameter(dxfEllipse, (double)(j + 1) / div);

                    // 楕円上の点を計算
                    netDxf.Vector2 p1 = GetEllipsePoint(ellipseCenter, dxfEllipse.MajorAxis, dxfEllipse.MinorAxis, afterAngle1, dxfEllipse.Rotation);
                    // GetEllipsePoint receives the angle in degrees together with the axes and
                    // Rotation; only the X and Y it returns are used.
                    netDxf.Vector2 p2 = GetEllipsePoint(ellipseCenter, dxfEllipse.MajorAxis, dxfEllipse.MinorAxis, afterAngle2, dxfEllipse.Rotation);
                    // 0付近のみ0にする
                    sx = Math.Abs((float)p1.X) <= 0.000001f ? 0 : (float)p1.X;
                    sy = Math.Abs((float)p1.Y) <= 0.000001f ? 0 : (float)p1.Y;
                    ex = Math.Abs((float)p2.X) <= 0.000001f ? 0 : (float)p2.X;
                    ey = Math.Abs((float)p2.Y) <= 0.000001f ? 0 : (float)p2.Y;

                    // 直線を近似的に追加
                    GL.Vertex3((sz + sasZ) * 0.01f, (sx + sasX) * 0.01f, (sy + asiY) * 0.01f);
                    GL.Vertex3((ez + sasZ) * 0.01f, (ex + sasX) * 0.01f, (ey + asiY) * 0.01f);
                }
            }

            // プリミティブ(スプライン曲線)
            foreach (var dxfSpline in dxfDoc.Entities.Splines)
            {
                // dt is the knot-parameter step from D_F1tSPL and must parse to a positive number,
                // since t_current only reaches end by adding it; double.Parse throws on text that
                // is not a number.
                double dt = double.Parse(Properties.Settings.Default.D_F1tSPL);
                List<netDxf.Vector2> splinePoints = new List<netDxf.Vector2>();

                // ノットの範囲
                double start = dxfSpline.Knots[0];
                // The curve is sampled across the whole knot range, from the first knot to the
                // last.
                double end = dxfSpline.Knots[dxfSpline.Knots.Length - 1];

                netDxf.Vector3 pStart = EvaluateSplinePoint(dxfSpline, start);
                splinePoints.Add(new netDxf.Vector2(pStart.X, pStart.Y));

                double t_current = start;
                netDxf.Vector3? p_last = pStart;

                while (t_current < end)
                {
                    t_current += dt;
                    // The last step is clamped to end, so the parameter never passes the final
                    // knot and the loop stops once it reaches end.
                    if (t_current > end) t_current = end;

                    netDxf.Vector3 newPoint = EvaluateSplinePoint(dxfSpline, t_current);

                    // 十分離れていれば追加
                    if (!p_last.HasValue || DistanceBetweenPoints(p_last.Value, newPoint) > 1e-6)
                    {
                        // A sample is kept only when DistanceBetweenPoints reports more than 1e-6
                        // from the last kept point, which drops repeats where the curve does not
                        // move.
                        splinePoints.Add(new netDxf.Vector2(newPoint.X, newPoint.Y));
                        p_last = newPoint;
                    }
                }

                // 終点が未追加なら追加
                netDxf.Vector3 pEnd = EvaluateSplinePoint(dxfSpline, end);
                // p_last always has a value because it starts as pStart; the loop has already
                // evaluated end, so this step usually finds the end point present and adds
                // nothing.
                if (DistanceBetweenPoints(p_last.Value, pEnd) > 1e-6)
                {
                    splinePoints.Add(new netDxf.Vector2(pEnd.X, pEnd.Y));
                }

                // 連続する点同士を直線で描画
                for (int j = 0; j < splinePoints.Count - 1; j++)
                {
                    var p1 = splinePoints[j];
                    var p2 = splinePoints[j + 1];
                    // Equal neighbours are skipped so no zero-length line pair is emitted; the Z
                    // values of the samples are dropped.
                    if (!p1.Equals(p2))
                    {
                        GL.Vertex3((sz + sasZ) * 0.01f, (p1.X + sasX) * 0.01f, (p1.Y + asiY) * 0.01f);
                        GL.Vertex3((ez + sasZ) * 0.01f, (p2.X + sasX) * 0.01f, (p2.Y + asiY) * 0.01f);
                    }
                }
            }

            // This closes the single Lines batch that was opened before the line entities.
            GL.End();
        }
        /// <summary>
        /// 直線をオフセットする
        /// </summary>
        /// <param name="sx">始点X</param>
        /// <param name="sy">始点Y</param>
        /// <param name="ex">終点X</param>
        /// <param name="ey">終点Y</param>
        /// <param name="offset">工具オフセット値</param>
        /// <param name="osx">オフセット後の始点X</param>
        /// <param name="osy">オフセット後の始点Y</param>
        /// <param name="oex">オフセット後の終点X</param>
        /// <param name="oey">オフセット後の終点Y</param>
        public static void OffsetLine(float sx, float sy, float ex, float ey, float offset,
            out float osx, out float osy, out float oex, out float oey)
        {
            // 始点と終点のベクトルを計算
            double direction_x = ex - sx;
            // The offset is applied at right angles to the direction from start to end.
            double direction_y = ey - sy;

            // ベクトルの正規化
            double magnitude = Math.Sqrt(direction_x * direction_x + direction_y * direction_y);
            // (-dy, dx) / length is the unit normal to the left of the direction, scaled by
            // offset, so a positive offset moves left and a negative one right. Example:
            // (0,0)-(10,0) with offset 2 gives the normal (0, 2). A zero-length line divides 0 by
            // 0 and yields NaN coordinates.
            double normal_x = -direction_y / magnitude * offset;
            double normal_y = direction_x / magnitude * offset;

            // オフセットした座標だけ加算
            osx = (float)(sx + normal_x);
            osy = (float)(sy + normal_y);
            // Both end points move by the same vector, so the result is parallel and keeps the
            // original length; the example gives (0,2)-(10,2).
            oex = (float)(ex + normal_x);
            oey = (float)(ey + normal_y);
        }

        /// <summary>
        /// 円弧をオフセットする
        /// </summary>
        /// <param name="cx">中心座標</param>
        /// <param name="cy">中心座標</param>
        /// <param name="radius">半径</param>
        /// <param name="startAngle">円弧開始角度</param>
        /// <param name="endAngle">円弧終了角度</param>
        /// <param name="offset">オフセット値</param>
        /// <param name="startX">オフセット後の円弧の開始座標</param>
        /// <param name="startY">オフセット後の円弧の開始座標</param>
        /// <param name="endX">オフセット後の円弧の終了座標</param>
        /// <param name="endY">オフセット後の円弧の終了座標</param>
        /// <param name="newRadius">オフセット後の円弧の半径</param>
        public static void OffsetArc(float cx, float cy, float radius, float startAngle, float endAngle, float offset,
        out float startX, out float startY, out float endX, out float endY, out float newRadius)
        {
            // 外側への半径
            newRadius = radius + offset;

            // 外側の円弧の始点と終点を計算
            startX = cx + newRadius * (float)Math.Cos(startAngle * Math.PI / 180);
            // The angles are kept and only the radius changes, so a positive offset grows the arc.
            // Example: center (0,0), radius 5, offset 1 and start 90 give start point (0, 6). An
            // offset below -radius makes the radius negative and places the points on the opposite
            // side of the center.
            startY = cy + newRadius * (float)Math.Sin(startAngle * Math.PI / 180);
            endX = cx + newRadius * (float)Math.Cos(endAngle * Math.PI / 180);
            endY = cy + newRadius * (float)Math.Sin(endAngle * Math.PI / 180);
        }

        /// <summary>
        /// 円指定の選択時のみ入力欄を表示する
        /// </summary>
        private void radioButtonCAM_Cen_CheckedChanged(object sender, EventArgs e)
        {
            // The circle input and its two labels are shown only while radioButtonCAM_Cir is
            // checked, and hidden for every other choice.
            if (radioButtonCAM_Cir.Checked)
            {
                textBoxCAM_Cir.Visible = true;
                labelCAM_Cir1.Visible = true;
                labelCAM_Cir2.Visible = true;
            }
            else
            {
                textBoxCAM_Cir.Visible = false;
                labelCAM_Cir1.Visible = false;
                labelCAM_Cir2.Visible = false;
            }
            return;
        }
        /// <summary>
        /// 　Form6を開く
        /// </summary>
        private void 置換ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // One Form6 is reused while it is open; a new one is created only when none exists yet
            // or the previous one has been closed and disposed.
            if (form6 == null || form6.IsDisposed)
            {
                form6 = new Form6();
                form6.MaximizeBox = false;
            }
            form6.Show();
            form6.Activate();
            // Each time the menu item is chosen, the current text of textBox1 is copied into the
            // replace window and into the D_F6textBox1First setting, replacing what was there
            // before.
            form6.F6textBox1.Text = this.textBox1.Text;

            Properties.Settings.Default.D_F6textBox1First = this.textBox1.Text;
            Form1Instance = this;
        }
        /// <summary>
        /// ２直線の交点座標
        /// </summary>
        public static System.Numerics.Vector2? FindLLIntersection(float sx1, float sy1, float ex1, float ey1, float sx2, float sy2, float ex2, float ey2)
        {
            // Both segments are treated as infinite lines, so the result is never limited to the
            // segment ends, and this method never returns null.
            System.Numerics.Vector2 A = new System.Numerics.Vector2(sx1, sy1);
            System.Numerics.Vector2 B = new System.Numerics.Vector2(ex1, ey1);
            System.Numerics.Vector2 C = new System.Numerics.Vector2(sx2, sy2);
            System.Numerics.Vector2 D = new System.Numerics.Vector2(ex2, ey2);

            System.Numerics.Vector2 AB = B - A;
            System.Numerics.Vector2 CD = D - C;

            // det is the 2D cross product of the two directions; it is zero when they are
            // parallel.
            float det = AB.X * CD.Y - AB.Y * CD.X;

            // The 1e-6 threshold is absolute, so it depends on segment length: two perpendicular
            // directions of length 0.0005 give det 2.5e-7 and also take this path.
            if (Math.Abs(det) < 1e-6)
            {
                // 平行な場合は2本目の直線の始点を返す
                return C;
            }

            System.Numerics.Vector2 AC = C - A;
            // t is where the crossing lies along A to B. Example: A(0,0), B(2,2), C(0,2), D(2,0)
            // give det -8 and cross(AC, CD) -4, so t is 0.5 and the point is (1,1).
            float t = (AC.X * CD.Y - AC.Y * CD.X) / det;

            System.Numerics.Vector2 intersection = A + t * AB;

            return intersection;
        }

        /// <summary>
        /// 直線と円弧の交点座標
        /// </summary>
        public static System.Numerics.Vector2? FindLAIntersection(float px, float py, float sx, float sy, float ex, float ey,
            float cx, float cy, float r)
        {
            // Exact equality of the X coordinates selects the vertical branch, where a slope would
            // divide by zero; both branches return the point nearer (px, py).
            if (sx == ex)
            {
                // 垂直な場合
                float intersectionX = sx;
                float a = 1f;
                float b = -2 * cy;
                // With x fixed, the circle equation becomes y² - 2*cy*y + c = 0, where c collects
                // (x - cx)² + cy² - r².
                float c = intersectionX * intersectionX - 2 * intersectionX * cx + cx * cx + cy * cy - r * r;
                float discriminant = b * b - 4 * a * c;
                // A negative discriminant means the line misses the circle; after it is clamped to
                // 0, both roots become y = cy, so the point (sx, cy) is returned.
                if (discriminant < 0f)
                    discriminant = 0f;

                // After the clamp this block runs for every finite input; only a NaN discriminant
                // skips it and reaches the null return.
                if (discriminant >= 0)
                {
                    float sqrt_discriminant = (float)Math.Sqrt(discriminant);
                    float intersectionY1 = (-b + sqrt_discriminant) / (2 * a);
                    float intersectionY2 = (-b - sqrt_discriminant) / (2 * a);
                    System.Numerics.Vector2 intersection1 = new System.Numerics.Vector2(intersectionX, intersectionY1);
                    System.Numerics.Vector2 intersection2 = new System.Numerics.Vector2(intersectionX, intersectionY2);

                    float afterAngle1 = (float)(Math.Atan2(intersectionY1 - cy, intersectionX - cx) * 180.0 / Math.PI);
                    if (afterAngle1 < 0)
                        afterAngle1 += 360;
                    float afterAngle2 = (float)(Math.Atan2(intersectionY2 - cy, intersectionX - cx) * 180.0 / Math.PI);
                    if (afterAngle2 < 0)
                        afterAngle2 += 360;

                    // The candidate whose angle about the center is closer to the direction of the
                    // point (px, py) is returned; ties go to the first candidate.
                    if (ArcIntersectionCheck(afterAngle1, afterAngle2, px, py, cx, cy, r))
                    {
                        return intersection1;
                    }
                    else
                    {
                        return intersection2;
                    }
                }
            }
            else
            {
                // 直線の端点から直線の式(Y = ax + b)を求める
                float directionX = ex - sx;
                float directionY = ey - sy;
                // 傾きa
                float a = directionY / directionX;
                // 式のY切片b
                float b = sy - a * sx;

                // 2次方程式の解の公式 x = (-b ± √(b^2 - 4ac)) / 2a
                float a_ = 1 + a * a;
                // Substituting y = ax + b into (x - cx)² + (y - cy)² = r² gives (1 + a²)x² + 2(ab
                // - a*cy - cx)x + (cx² + cy² + b² - 2b*cy - r²) = 0, whose three coefficients are
                // computed here.
                float b_ = 2 * (a * b - a * cy - cx);
                float c_ = cx * cx + cy * cy + b * b - 2 * b * cy - r * r;
                float discriminant = b_ * b_ - 4 * a_ * c_;
                // As in the vertical case, a miss is clamped to a zero discriminant, so a line
                // passing beside the circle returns the single point at x = -b_ / (2a_).
                if (discriminant < 0f)
                    discriminant = 0f;

                if (discriminant >= 0)
                {
                    float sqrt_discriminant = (float)Math.Sqrt(discriminant);
                    float x1 = (-b_ + sqrt_discriminant) / (2 * a_);
                    float x2 = (-b_ - sqrt_discriminant) / (2 * a_);

                    // 直線の式からy座標を算出
                    float y1 = a * x1 + b;
                    // Example: line (-10,0)-(10,0), center (0,0), r 5 give a 0, b 0, a_ 1, b_ 0,
                    // c_ -25, discriminant 100 and x = ±5; with (px, py) = (4, 1) the point (5, 0)
                    // is returned. Equal distances return the second point.
                    float y2 = a * x2 + b;

                    // 点(px, py)に近い方を返す
                    if (Math.Sqrt(Math.Pow(px - x1, 2) + Math.Pow(py - y1, 2)) < Math.Sqrt(Math.Pow(px - x2, 2) + Math.Pow(py - y2, 2)))
                        return new System.Numerics.Vector2(x1, y1);
                    else
                        return new System.Numerics.Vector2(x2, y2);
                }
            }
            return null; // 解が存在しない場合
        }
        /// <summary>
        /// 円弧と円弧の交点座標
        /// </summary>
        public static System.Numerics.Vector2? FindAAIntersection(float ex, float ey, float cx1, float cy1, float r1, float cx2, float cy2, float r2)
        {
            // dx, dy and d describe the vector and the distance from the first center to the
            // second.
            float dx = cx2 - cx1;
            float dy = cy2 - cy1;
            float dx2 = dx * dx;
            float dy2 = dy * dy;
            float d = (float)Math.Sqrt(dx2 + dy2);

            // smallValue lets circles that are up to 0.01 too far apart still count as touching.
            float smallValue = 0.01f;
            // 2つの円が同一の場合は、指定点の方向にある円周上の点を返す
            if (Math.Abs(r1 - r2) < 1e-5f && d < 1e-5f)
            {
                // Coincident circles share every point, so the point of the second circle in the
                // direction of (ex, ey) is returned; if (ex, ey) is exactly the center, d2 is 0
                // and the result is NaN.
                float x = ex - cx2;
                float y = ey - cy2;
                float d2 = (float)Math.Sqrt(x * x + y * y);
                float vx = x / d2;
                float vy = y / d2;
                return new System.Numerics.Vector2(cx2 + vx * r2, cy2 + vy * r2);
            }
            // 2円が交点を持たない場合、もしくはd=0(2円の中心座標が一致)
            if (r1 + r2 + smallValue < d || d < Math.Abs(r1 - r2) || d == 0)
            {
                // Null is returned when the centers are more than r1 + r2 + 0.01 apart, when one
                // circle lies inside the other, or when the centers coincide but the radii differ.
                return null; // 2つの円が交点を持たない場合は失敗
            }
            else
            {
                // a is the distance from the first center to the chord that joins the two points,
                // and h is half that chord's length. Example: centers (0,0) and (8,0) with radii 5
                // and 5 give d 8, a 4 and h 3, and the points (4,-3) and (4,3).
                float a = (r1 * r1 - r2 * r2 + d * d) / (2 * d);
                float h = (float)Math.Sqrt(r1 * r1 - a * a);
                // Within the 0.01 tolerance r1² - a² can be negative, and Sqrt then returns NaN;
                // setting h to 0 makes both results the same point on the line between the
                // centers.
                if (float.IsNaN(h)) h = 0;

                // 交点を結ぶ線と中心線の交わる点を計算
                float x = cx1 + a * (dx / d);
                float y = cy1 + a * (dy / d);

                // 交点1
                float xInt1 = x + h * (dy / d);
                // (dy/d, -dx/d) is the unit normal of the center line, and the two points lie h
                // away from it on either side.
                float yInt1 = y - h * (dx / d);
                // 交点2
                float xInt2 = x - h * (dy / d);
                float yInt2 = y + h * (dx / d);

                // Angles are measured about the first center, in 0..360 degrees, so they can be
                // compared with the angle of (ex, ey) about that same center.
                float aft1 = (float)(Math.Atan2(yInt1 - cy1, xInt1 - cx1) * 180.0 / Math.PI);
                if (aft1 < 0)
                    aft1 += 360;
                float aft2 = (float)(Math.Atan2(yInt2 - cy1, xInt2 - cx1) * 180.0 / Math.PI);
                if (aft2 < 0)
                    aft2 += 360;

                // 指定点の角度に近い方の交点を返す
                if (ArcIntersectionCheck(aft1, aft2, ex, ey, cx1, cy1, r1))
                {
                    return new System.Numerics.Vector2(xInt1, yInt1);
                }
                else
                {
                    return new System.Numerics.Vector2(xInt2, yInt2);
                }
            }
        }

        /// <summary>
        /// Returns true when the direction of (x, y) from (cx, cy) is at least as close to
        /// afterAngle1 as to afterAngle2, with angle differences measured around the circle.
        /// </summary>
        private static bool ArcIntersectionCheck(float afterAngle1, float afterAngle2, float x, float y, float cx, float cy, float r)
        {
            double dx = x - cx;
            double dy = y - cy;
            double angleRad = Math.Atan2(dy, dx);
            double angleInDegrees = angleRad * 180.0 / Math.PI;

            // 0~360度の範囲に合わせます。
            if (angleInDegrees < 0)
                angleInDegrees += 360;

            // 回転する向き関係なく、短い方の距離をもとめおく
            double dis1 = Math.Min(Math.Abs(afterAngle1 - angleInDegrees), 360 - Math.Abs(afterAngle1 - angleInDegrees));
            // Each distance takes the shorter way around, so it is at most 180. Example: angles 10
            // and 200 with the point at 350 give 20 and 150, so the result is true.
            double dis2 = Math.Min(Math.Abs(afterAngle2 - angleInDegrees), 360 - Math.Abs(afterAngle2 - angleInDegrees));

            // 1つ目の角度の方が近ければTrue
            return (dis1 <= dis2);
        }

        /// <summary>
        /// Tests the angle of (x, y) about arc.cx, arc.cy in degrees against arc.sa and arc.ea; the
        /// distance from the center is not checked.
        /// </summary>
        public bool IsWithinArcRange(DXFdata arc, float x, float y)
        {
            // 円の中心から交点へのベクトルの角度を計算
            float intersectionAngle = (float)(Math.Atan2(y - arc.cy, x - arc.cx) * (180.0 / Math.PI));

            // 0から360に正規化
            if (intersectionAngle < 0)
                intersectionAngle += 360;

            // When lac is 2, the accepted angles lie outside the span used by the other branch:
            // for sa < ea, below sa or from ea upward; for sa > ea, from ea through sa. Otherwise
            // sa > ea wraps through 0 (sa 300, ea 30 accepts 10 and 310 but not 100), and sa < ea
            // is a plain inclusive range. When sa equals ea, both branches return false.
            if (arc.lac == 2)
                // 逆方向の場合
                return (arc.sa < arc.ea && ((intersectionAngle >= 0 && intersectionAngle < arc.sa) || (intersectionAngle <= 360 && intersectionAngle >= arc.ea))) ||
                    (arc.sa > arc.ea && (intersectionAngle <= arc.sa && intersectionAngle >= arc.ea));
            else
                // 開始角が終了角より大きい場合
                return (arc.sa > arc.ea && ((intersectionAngle >= 0 && intersectionAngle <= arc.ea) || (intersectionAngle <= 360 && intersectionAngle >= arc.sa))) ||
                // 開始角が終了角より小さい場合
                (arc.sa < arc.ea && (intersectionAngle >= arc.sa && intersectionAngle <= arc.ea));
        }
    }
}
