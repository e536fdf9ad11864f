/*
 * Reads a DXF file with netDxf and sends every supported entity into one OpenGL GL_LINES batch, so
 * every two Vertex3 calls form one segment and each branch must emit its vertices in pairs. When
 * the load fails with the version message, the document from DxfTextChange is used instead. Any
 * other load failure returns before any GL call. Lines, ellipses and splines emit their sampled
 * points directly. Arcs, circles and bulged polyline segments share one scheme that walks the
 * curve in 10-degree chords from a center, a radius and angles in degrees. Each coordinate gets
 * the configured offset added and is then scaled by 0.01, and all vertices share one Z taken from
 * the Z offset.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Windows.Forms;
using WS = Microsoft.VisualBasic.FileIO;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using netDxf;
using netDxf.Entities;
using Vector2 = netDxf.Vector2;
using Vector3 = netDxf.Vector3;
using SOLBENEX.Properties;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        /******************************************************************************/
        /* プロシージャ処理                                                           */
        /*  機　能： ＤＸＦファイルの読み込んで表示する                               */
        /*  補　足： ピンク表示は直線、円弧、円、楕円を表示します                     */
        /******************************************************************************/
        public void DxfOpenPinkG17(string sFileName)
        {
            //===直線・円・円弧・ポリラインの変数を定義
            int i, j;
			// These locals are reused by every entity loop below: mx and mpy hold a center, mpx a
			// radius, sa and sc start and end angles in degrees, and sx to ey the segment end
			// points. GA3MOZ and ey4MOZ are never reassigned, so every vertex Z is ZDXFOFSTZ *
			// 0.01.
			float sa, sc, spx, spy, epx, epy;
            float GA3MOZ = 0;
			float sx, sy, ex, ey;
			float ey4MOZ = 0;
			float mpx, mpy, mx;
            // Offsets are read once per call and added before the 0.01 scale; for example X = 250
            // with D_DxfX = 50 gives (250 + 50) * 0.01 = 3.0 in view units.
            float ZDXFOFSTX = Settings.Default.D_DxfX;
            float ZDXFOFSTY = Settings.Default.D_DxfY;
            float ZDXFOFSTZ = Settings.Default.D_DxfZ;


            //===CAD以外で出力のとき読込エラー回避処理
            DxfDocument dxfObj;
            // Load throws when the file cannot be read. The first catch is chosen by its message
            // text, and because catch clauses are tried in order, the general handler below only
            // sees the remaining failures.
            try {
                dxfObj = DxfDocument.Load(sFileName);
            }
            catch (Exception err) when (err.Message.Contains("DXF file version not supported"))
        {
                // エラーメッセージの内容で、特定の処理を分岐させます
                dxfObj = DxfTextChange(sFileName);
            }
            catch (Exception err) 
            {
                // バージョン不足以外の理由で読み込めなかった場合
                MessageBox.Show("DXF形式のファイルを読込む際にエラーが発生しました:\n" + err.Message,
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Returning here happens before GL.Begin, so no Begin/End pair is left open and
                // nothing is drawn.
                return;
            }



            //===線幅を１に設定
            GL.LineWidth(1.0f);

            //===ピンク色を設定
            GL.Color3(0.9, 0.5, 0.9);

            //===線で結ぶ
            GL.Begin(PrimitiveType.Lines);

            //===DXFファイルから直線の読込んで表示する
            foreach (netDxf.Entities.Line ln in dxfObj.Entities.Lines)
            {
                //===追加22.11.10======================
                sx = Math.Abs((float)ln.StartPoint.X) <= 0.000001f ? 0 : (float)ln.StartPoint.X;
                // Like the line above, each coordinate within 1e-6 of zero is forced to exactly 0,
                // so float noise such as -3e-9 does not reach the view; the same test is repeated
                // for arcs, circles, polylines and ellipses.
                sy = Math.Abs((float)ln.StartPoint.Y) <= 0.000001f ? 0 : (float)ln.StartPoint.Y;
                ex = Math.Abs((float)ln.EndPoint.X) <= 0.000001f ? 0 : (float)ln.EndPoint.X;
                ey = Math.Abs((float)ln.EndPoint.Y) <= 0.000001f ? 0 : (float)ln.EndPoint.Y;
                //===ここまで===================================
                GL.Vertex3((sx + ZDXFOFSTX) * 0.01f, (sy + ZDXFOFSTY) * 0.01f, (GA3MOZ + ZDXFOFSTZ) * 0.01f);
                // The two Vertex3 calls give one GL_LINES segment per Line entity; only X and Y
                // come from the file, and Z is the shared offset.
                GL.Vertex3((ex + ZDXFOFSTX) * 0.01f, (ey + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
            }

            //===DXFファイルから円弧の読込んで表示する
            foreach (netDxf.Entities.Arc arc in dxfObj.Entities.Arcs)
            {
                //===追加22.11.10======================
                mx = Math.Abs((float)arc.Center.X) <= 0.000001f ? 0 : (float)arc.Center.X;
                mpy = Math.Abs((float)arc.Center.Y) <= 0.000001f ? 0 : (float)arc.Center.Y;
                // mpx carries the radius and mx, mpy the center; these three plus sa and sc are
                // all that the chord code below reads.
                mpx = Math.Abs((float)arc.Radius) <= 0.000001f ? 0 : (float)arc.Radius;
                sa = Math.Abs((float)arc.StartAngle) <= 0.000001f ? 0 : (float)arc.StartAngle;
                // Start and end angles are taken as degrees, and every later use converts them
                // with a factor of pi / 180.
                sc = Math.Abs((float)arc.EndAngle) <= 0.000001f ? 0 : (float)arc.EndAngle;
                //===ここまで===================================

                spx = mx + mpx * (float)Math.Cos(sa * Math.PI / 180);
                spy = mpy + mpx * (float)Math.Sin(sa * Math.PI / 180);
                epx = mx + mpx * (float)Math.Cos(sc * Math.PI / 180);
                epy = mpy + mpx * (float)Math.Sin(sc * Math.PI / 180);

                //===追加22.11.10======================
                spx = Math.Abs(spx) <= 0.000001f ? 0 : spx;
                spy = Math.Abs(spy) <= 0.000001f ? 0 : spy;
                epx = Math.Abs(epx) <= 0.000001f ? 0 : epx;
                epy = Math.Abs(epy) <= 0.000001f ? 0 : epy;
                //===ここまで===================================

                //===MGNGLの方法で========
                if (sa < sc)              //===逆回り、あるいは順回りの場合
                {
                    // Each chord spans 10 degrees, so i is the number of whole steps. Example: sa
                    // = 30, sc = 75 gives i = 4; the chord 30-40 comes first, then 40-50, 50-60
                    // and 60-70 in the loop, then 70-75 after it, five chords in all.
                    i = (int)((sc - sa) / 10);      //（ラジアンにしない方でカウントダウンして0になれば終わり）

                    if (i != 0)             //===円弧直線1分割以上の場合
                    {
                        GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                        // 0.1745329 is 10 degrees in radians, so this second vertex closes the
                        // first chord at sa + 10.
                        GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);

                        // Each pass emits one chord from step j to step j + 1, and when the loop
                        // ends j equals i, which the trailing chord relies on. When i is 1 the
                        // loop is skipped and j stays 1.
                        for (j = 1; j < i; j++)
                        {
                            GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * j) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * j) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                            GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * (j + 1)) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * (j + 1)) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                        }

                        // The remainder chord runs from sa + 10·i degrees to exactly sc; it is
                        // shorter than 10 degrees, and zero length when the span is a multiple of
                        // 10.
                        GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * j) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * j) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                        GL.Vertex3((mpx * (float)Math.Cos(sc * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sc * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                    }
                    else                    //===円弧直線1分割以下の場合
                    {
                        // A span under 10 degrees yields i = 0 and is drawn as one straight chord
                        // from sa to sc.
                        GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                        GL.Vertex3((mpx * (float)Math.Cos(sc * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sc * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                    }
                }
                else                      //===STアングルとFNアングル同じ場合
                {
                    // Here sa is at least sc, so the sweep passes through 0 degrees. Example: sa =
                    // 350, sc = 20 gives (360 - 350 + 20) / 10 = 3; the chords are 350-360,
                    // 360-370 and 370-380, then 380 to 20, which lands on the same point. Equal
                    // angles give 360 degrees and i = 36, a full circle.
                    i = (int)((360 - sa + sc) / 10);    //（ラジアンにしない方でカウントダウンして0になれば終わり）

                    // Vertex emission below matches the sa < sc branch; only the step count
                    // differs.
                    if (i != 0)             //===円弧直線1分割以上の場合
                    {
                        GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                        GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);

                        for (j = 1; j < i; j++)
                        {
                            GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * j) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * j) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                            GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * (j + 1)) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * (j + 1)) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                        }

                        GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * j) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * j) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                        GL.Vertex3((mpx * (float)Math.Cos(sc * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sc * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                    }
                    else                  //===円弧直線1分割以下の場合
                    {
                        GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                        GL.Vertex3((mpx * (float)Math.Cos(sc * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sc * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);

                    }
                }
            }

            //===DXFファイルから円の読込んで表示する
            foreach (netDxf.Entities.Circle cl in dxfObj.Entities.Circles)
            {
                //===追加22.11.10======================
                mx = Math.Abs((float)cl.Center.X) <= 0.000001f ? 0 : (float)cl.Center.X;
                mpy = Math.Abs((float)cl.Center.Y) <= 0.000001f ? 0 : (float)cl.Center.Y;
                // A circle uses the same center and radius variables as an arc but no angles.
                mpx = Math.Abs((float)cl.Radius) <= 0.000001f ? 0 : (float)cl.Radius;
                //===ここまで===================================

                spx = mx + mpx * (float)Math.Cos(0 * Math.PI / 180);
                spy = mpy + mpx * (float)Math.Sin(0 * Math.PI / 180);

                //===MGNGLの方法で============
                for (j = 0; j < 36; j++)
                {
                    // 36 chords of 10 degrees run from 0 up to j + 1 = 36, which is 360 degrees,
                    // and close the ring at its starting point; this detail is fixed and not read
                    // from settings.
                    GL.Vertex3((mpx * (float)Math.Cos(0.1745329f * j) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(0.1745329f * j) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                    GL.Vertex3((mpx * (float)Math.Cos(0.1745329f * (j + 1)) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(0.1745329f * (j + 1)) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                }
            }

            //===DXFファイルからポリラインを読込んで表示する
            foreach (netDxf.Entities.Polyline2D pl in dxfObj.Entities.Polylines2D)
            {
                // iscl decides below whether the segment that wraps from the last vertex back to
                // the first is drawn.
                bool iscl = true;
                if (!pl.IsClosed)
                    iscl = false;
                // ポリラインは頂点リストでできています
                for (int i1 = 0; i1 < pl.Vertexes.Count; i1++)
                {
                    // 「次の頂点」を計算（0→1→2→...→最後→0の順番になります）
                    // (i1 + 1) % pl.Vertexes.Count の書き方で、循環リストを実現しています
                    var v1 = pl.Vertexes[i1];
                    // For the last vertex the modulo gives index 0; with 4 vertices, i1 = 3 pairs
                    // vertex 3 with vertex 0, and a polyline with one vertex pairs it with itself.
                    var v2 = pl.Vertexes[(i1 + 1) % pl.Vertexes.Count];

                    // 始点と終点の座標
                    sx = Math.Abs((float)v1.Position.X) <= 0.000001f ? 0 : (float)v1.Position.X;
                    sy = Math.Abs((float)v1.Position.Y) <= 0.000001f ? 0 : (float)v1.Position.Y;
                    ex = Math.Abs((float)v2.Position.X) <= 0.000001f ? 0 : (float)v2.Position.X;
                    ey = Math.Abs((float)v2.Position.Y) <= 0.000001f ? 0 : (float)v2.Position.Y;
                    // btlgの値が「0」の場合は「直線」なので、結ぶだけで終了です
                    if (v1.Bulge == 0)
                    {
                        // A closed polyline draws every straight segment, including the wrapping
                        // one from the last vertex to the first.
                        if (iscl)
                        {
                            GL.Vertex3((sx + ZDXFOFSTX) * 0.01f, (sy + ZDXFOFSTY) * 0.01f, (GA3MOZ + ZDXFOFSTZ) * 0.01f);
                            GL.Vertex3((ex + ZDXFOFSTX) * 0.01f, (ey + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                        }
                        else
                        {
                            // An open polyline skips the wrapping segment, straight or bulged:
                            // with vertices A, B, C, D the pair D to A is dropped, while a
                            // segment C to A of a polyline A, B, C, A is drawn.
                            if (i1 < pl.Vertexes.Count - 1)
                            {
                                GL.Vertex3((sx + ZDXFOFSTX) * 0.01f, (sy + ZDXFOFSTY) * 0.01f, (GA3MOZ + ZDXFOFSTZ) * 0.01f);
                                GL.Vertex3((ex + ZDXFOFSTX) * 0.01f, (ey + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                            }
                        }
                    }
                    // btlgの値が「0」でない場合は「円弧」なので、btlgの値と始点、終点の位置関係から「円」を区切ります
                    else if (iscl || i1 < pl.Vertexes.Count - 1)
                    {

                    // A bulged segment is turned into a center, a radius and degree angles, then
                    // drawn with the same 10-degree chord scheme as Arc entities.
                    double bulge = v1.Bulge;
                    double length = Math.Sqrt(Math.Pow(ex - sx, 2) + Math.Pow(ey - sy, 2)); // 始点と終点の距離
                    // Sagitta is the arc height over the chord midpoint. Example: (0,0) to (10,0)
                    // with bulge 0.5 gives length 10 and sagitta 2.5.
                    double sagitta = Math.Abs(bulge) * length / 2; // 矢高 (sagitta)

                    // 円の半径 r を計算
                    mpx = (float)((Math.Pow(length, 2) / (8 * sagitta)) + (sagitta * 0.5));

                    // 円弧の中心座標 (mx, mpy) を計算
                    double midX = (sx + ex) / 2f;
                    // With length 10 and sagitta 2.5 the radius above is 100 / 20 + 1.25 = 6.25;
                    // bulge 1 gives sagitta 5 and radius 5, which is a half circle.
                    double midY = (sy + ey) / 2f;

                    // 始点と終点の垂直二等分線上にある中心を求める
                    // d は始点から円の中心までの距離で、r^2 = (length/2)^2 + d^2 の関係から計算できます
                    // Held at 0 where the radius, rounded to float, falls just under length / 2.
                    double d = Math.Sqrt(Math.Max(0, mpx * mpx - (length / 2) * (length / 2)));

                    // 垂直二等分線の単位ベクトル
                    double perpX = -(ey - sy) * (d / length);
                    // perpX, perpY is the chord direction turned 90 degrees counterclockwise and
                    // scaled to length d, not 1. In the example d = sqrt(6.25² - 5²) = 3.75, so
                    // the vector is (0, 3.75); for a half circle d is 0 and the center is the
                    // chord midpoint.
                    double perpY = (ex - sx) * (d / length);

                    // bulgeの符号により、円の中心位置を決定
                    // bulgeが負の場合は始点と終点の位置が入れ替わるため、反転処理を行います
                    double direction = (bulge < 0) ? -1 : 1;
                    // Past |bulge| = 1 the arc is more than half a circle, so the center moves to
                    // the other side of the chord.
                    if (Math.Abs(bulge) > 1)
                        direction *= -1;
                    
                    // Example: midpoint (5,0) plus (0, 3.75) with direction 1 places the center at
                    // (5, 3.75), which is 6.25 from both ends.
                    mx = (float)(midX + perpX * direction);
                    mpy = (float)(midY + perpY * direction);

                    // 始点と終点の角度を計算 (ラジアン)
                    // ※ bulge < 0 の場合は、始点と終点を入れ替えてから計算します
                    if (bulge < 0)
                    {
                        // 始点・終点の値を入れ替え
                        float tmpX = sx; float tmpY = sy;
                        // After the swap the arc always runs counterclockwise from sa to sc, the
                        // only direction the chord code below draws.
                        sx = ex; sy = ey;
                        ex = tmpX; ey = tmpY;
                    }

                    // Atan2 returns -180 to 180 degrees. In the example the start is atan2(-3.75,
                    // -5), about -143.13 degrees, and the end is atan2(-3.75, 5), about -36.87
                    // degrees.
                    double startRad = Math.Atan2(sy - mpy, sx - mx);
                    double endRad = Math.Atan2(ey - mpy, ex - mx);

                    // ラジアンを度数法（Degree）に変換
                    sa = (float)(startRad * 180 / Math.PI);
                    sc = (float)(endRad * 180 / Math.PI);

                    // 負の値を0〜360度の範囲に補正
                    if (sa < 0) sa += 360;
                    // Both example angles become 216.87 and 323.13, so sa < sc and i = 10. The
                    // drawn arc passes 270 degrees at (5, -2.5), 2.5 below the chord, which
                    // matches the sagitta.
                    if (sc < 0) sc += 360;


                        //===MGNGLの方法で========
                        if (sa < sc)              //===逆回り、あるいは順回りの場合
                        {
                            // From here the step count and vertex pairs follow the Arc entity code
                            // exactly, using the center and radius derived above.
                            i = (int)((sc - sa) / 10);      //（ラジアンにしない方でカウントダウンして0になれば終わり）

                            if (i != 0)             //===円弧直線1分割以上の場合
                            {
                                GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                                GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);

                                for (j = 1; j < i; j++)
                                {
                                    GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * j) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * j) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                                    GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * (j + 1)) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * (j + 1)) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                                }

                                GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * j) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * j) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                                GL.Vertex3((mpx * (float)Math.Cos(sc * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sc * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                            }
                            else                    //===円弧直線1分割以下の場合
                            {
                                GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                                GL.Vertex3((mpx * (float)Math.Cos(sc * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sc * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                            }
                        }
                        else                      //===STアングルとFNアングル同じ場合
                        {
                            // A sweep whose end angle is not above its start, after the 0 to 360
                            // correction, wraps through 0 degrees here.
                            i = (int)((360 - sa + sc) / 10);    //（ラジアンにしない方でカウントダウンして0になれば終わり）

                            if (i != 0)             //===円弧直線1分割以上の場合
                            {
                                GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                                GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);

                                for (j = 1; j < i; j++)
                                {
                                    GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * j) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * j) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                                    GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * (j + 1)) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * (j + 1)) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                                }

                                GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f + 0.1745329f * j) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f + 0.1745329f * j) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                                GL.Vertex3((mpx * (float)Math.Cos(sc * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sc * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                            }
                            else                  //===円弧直線1分割以下の場合
                            {
                                GL.Vertex3((mpx * (float)Math.Cos(sa * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sa * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                                GL.Vertex3((mpx * (float)Math.Cos(sc * 3.14159f / 180f) + mx + ZDXFOFSTX) * 0.01f, (mpx * (float)Math.Sin(sc * 3.14159f / 180f) + mpy + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);

                            }
                        }

                    }
                }
            }

            //===DXFファイルから楕円の読込んで表示する
            foreach (netDxf.Entities.Ellipse ell in dxfObj.Entities.Ellipses)
            {
                // 楕円の中心点と長軸・短軸ベクトルを取得
							Vector2 ellipseCenter = new Vector2(ell.Center.X, ell.Center.Y);

							// int.Parse throws if the setting is not a whole number, and a value
							// of 0 or less makes the loop below draw nothing for the ellipse.
							int steps = int.Parse(Settings.Default.D_F1tELL);

                for (int s = 0; s < steps; s++)
                {
                    // 角度は 始点から終点まで分割 (全周は 0 度から 360 度)
                    sa = (float)EllipseArcParameter(ell, (double)s / steps);
                    // Each segment covers 1 / steps of the arc from StartAngle to EndAngle; for a
                    // full ellipse with steps = 72, s = 5 spans 25 to 30 degrees.
                    sc = (float)EllipseArcParameter(ell, (double)(s + 1) / steps);

                    // 各角度に対応する座標を計算
                    Vector2 v1 = GetEllipsePoint(ellipseCenter, ell.MajorAxis, ell.MinorAxis, sa, ell.Rotation);
                    // Vector2 here is the netDxf type through the alias at the top, not
                    // System.Numerics. Each end point is evaluated separately, so the point shared
                    // by neighbouring segments is computed twice.
                    Vector2 v2 = GetEllipsePoint(ellipseCenter, ell.MajorAxis, ell.MinorAxis, sc, ell.Rotation);

                    // 座標のゼロ補正
                    sx = Math.Abs((float)v1.X) <= 0.000001f ? 0 : (float)v1.X;
                    sy = Math.Abs((float)v1.Y) <= 0.000001f ? 0 : (float)v1.Y;
                    ex = Math.Abs((float)v2.X) <= 0.000001f ? 0 : (float)v2.X;
                    ey = Math.Abs((float)v2.Y) <= 0.000001f ? 0 : (float)v2.Y;

                    // OpenGLの頂点として追加
                    GL.Vertex3((sx + ZDXFOFSTX) * 0.01f, (sy + ZDXFOFSTY) * 0.01f, (GA3MOZ + ZDXFOFSTZ) * 0.01f);
                    // No extra closing pair is emitted; for a full ellipse the last segment ends
                    // at 360 degrees, which is the same angle as the start at 0.
                    GL.Vertex3((ex + ZDXFOFSTX) * 0.01f, (ey + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                }
            }

            //===DXFファイルからスプラインの読込んで表示する

            foreach (netDxf.Entities.Spline sp in dxfObj.Entities.Splines)
            {
                // どのくらいの細かさで線を描くかを指定します（設定値）
                double t_step = double.Parse(Settings.Default.D_F1tSPL);

                // 頂点座標を入れるためのリストを作ります
                List<Vector2> c_point = new List<Vector2>();

                // 曲線の始点と終点のパラメータ（数値）を取得します
                double start_t = sp.Knots[0];
                // The first and last knots bound the evaluated parameter range, and t_step must be
                // positive for the loop below to reach end_t.
                double end_t = sp.Knots[sp.Knots.Length - 1];

                // 最初に計算した点を初期値としてリストに加えます
                Vector3 prevPos = EvaluateSplinePoint(sp, start_t);
                // Only X and Y of the evaluated point are kept; the drawn Z comes from the offset,
                // as for every other entity.
                c_point.Add(new Vector2(prevPos.X, prevPos.Y));
                double currentT = start_t;

                // 曲線を少しずつ進めながら座標を計算して追加していきます
                while (currentT < end_t)
                {
                    // The clamp makes the final evaluation land exactly on end_t. Example: knots 0
                    // to 1 with t_step 0.3 evaluate at 0.3, 0.6, 0.9 and then 1.0.
                    currentT += t_step;
                    // パラメータが終点を超えないように
                    if (currentT > end_t) currentT = end_t;

                    Vector3 nextPos = EvaluateSplinePoint(sp, currentT);

                    // もし「1つ前に計算した座標」と「今計算した座標」がほとんど同じ場所なら追加しない
                    if (DistanceBetweenPoints(prevPos, nextPos) > 0.000001)
                    {
                        c_point.Add(new Vector2(nextPos.X, nextPos.Y));
                        // prevPos moves only when a point is kept, so a run of near-identical
                        // points is measured against the last accepted point rather than the last
                        // evaluated one.
                        prevPos = nextPos;
                    }
                }
                Vector3 lastPos = EvaluateSplinePoint(sp, end_t);
                // 終点とリストの最後が違う場所ならあらためて追加
                if (DistanceBetweenPoints(prevPos, lastPos) > 0.000001)
                {
                    c_point.Add(new Vector2(lastPos.X, lastPos.Y));
                }


                // リストに入っている座標を「2つずつセット」にして線の開始と終了を紐つける処理
                for (int i1 = 0; i1 < c_point.Count - 1; i1++)
                {
                    // Consecutive kept points become one GL_LINES pair each, so n points give n -
                    // 1 segments and a spline with a single point draws nothing.
                    var p1 = c_point[i1];      // 今の頂点
                    var p2 = c_point[i1 + 1];  // 次の頂点

                    // 自分の隣の頂点と全く同じ場所なら（線の長さがゼロなら）描画しません
                    if (p1.Equals(p2)) continue;

                    // GL.Vertex3 で【1組の線を構成する2つの頂点】をボードへ送ります
                    // ここがペアになっているため「点が飛ぶ」ことがありません
                    GL.Vertex3((p1.X + ZDXFOFSTX) * 0.01f, (p1.Y + ZDXFOFSTY) * 0.01f, (GA3MOZ + ZDXFOFSTZ) * 0.01f);
                    GL.Vertex3((p2.X + ZDXFOFSTX) * 0.01f, (p2.Y + ZDXFOFSTY) * 0.01f, (ey4MOZ + ZDXFOFSTZ) * 0.01f);
                }

            }

            //===ＧＬ処理終了
            GL.End();
        }
    }
}
