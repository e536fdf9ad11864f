/*
 * Draws the checked NC program into the 3D view and plays it block by block. FANUCNCplot walks the
 * checker's result (backgroundWorkText, or the OSP checker's F1textBox1_A when D_OSP is set), one
 * block per line with no comments or blanks, and draws it at 0.01 scene units per program unit:
 * G00 in G00LINE, G01 and the arcs in G01LINE, arcs as 10-degree chords in the G17/G18/G19 plane,
 * the drilling cycles at each hole in their own colours, and the path under G41/G42 in
 * G41G42YellowL with its points in G41G42YellowD. It leaves PtPnow (the position at the caret's
 * line), MinV and MaxV (the extents of all drawn, all zero when nothing is drawn), ToolNum and
 * OffsetNum for Graphic_OpenTK_DXF and the double-click fit. F1timer and F1PlayButton move the
 * caret one line at a time and check up to it, as a click there does, so the path grows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Draws the checked program up to the caret's line. No text in the editor draws nothing.
        /// </summary>
        private void FANUCNCplot()
        {
            string text = Properties.Settings.Default.D_OSP ? NCpOSP.F1textBox1_A : backgroundWorkText;
            if (string.IsNullOrEmpty(text1Copy) || text == null)
                text = "";
            PtPnow = MinV = MaxV = new Form3.XYZp(0, 0, 0);
            bool drawn = false;
            // 現在位置 X Y Z。初期位置が NCプログラム のときは、各軸 最初に指令された値 がその軸の初期位置
            float[] p = new float[3];
            bool[] known = new bool[3];
            if (!Properties.Settings.Default.D_F5checkBoxFirstZ)
                known = new bool[] { true, true, true };
            int g = 0, plane = 17, cyc = 0;
            bool inc = false, g98 = true, comp = false;
            float init = 0, rLevel = 0, bottom = 0;
            // 点（G41 G42 の点、穴底、R点）は線の後でまとめて描く
            List<KeyValuePair<Color, float[]>> dots = new List<KeyValuePair<Color, float[]>>();

            void Line(Color c, float[] a, float[] b)
            {
                if (a[0] == b[0] && a[1] == b[1] && a[2] == b[2])
                    return;
                GL.Color3(c);
                foreach (float[] v in new float[][] { a, b })
                {
                    GL.Vertex3(v[0] * 0.01f, v[1] * 0.01f, v[2] * 0.01f);
                    if (!drawn)
                        MinV = MaxV = new Form3.XYZp(v[0], v[1], v[2]);
                    drawn = true;
                    MinV = new Form3.XYZp(Math.Min(MinV.x, v[0]), Math.Min(MinV.y, v[1]), Math.Min(MinV.z, v[2]));
                    MaxV = new Form3.XYZp(Math.Max(MaxV.x, v[0]), Math.Max(MaxV.y, v[1]), Math.Max(MaxV.z, v[2]));
                }
            }

            GL.LineWidth(1.0f);
            GL.Begin(PrimitiveType.Lines);
            try
            {
                foreach (string block in text.Split('\n'))
                {
                    float?[] t = new float?[3];
                    float[] ijk = new float[3];
                    float r = 0;
                    bool any = false, hasR = false, cycNow = false, wasCyc = cyc != 0;
                    int noMove = 0;
                    foreach (Match m in Regex.Matches(block, @"([A-Z])([-+]?[0-9.]*)"))
                    {
                        // OSP の N名 O名 の英字は値を持たない
                        if (m.Groups[2].Value == "")
                            continue;
                        float v = float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
                        int n = (int)v;
                        switch (m.Groups[1].Value[0])
                        {
                            case 'G':
                                if (n <= 3) { g = n; cyc = 0; }
                                else if (n == 4 || n == 92) noMove = n;
                                else if (n >= 17 && n <= 19) plane = n;
                                else if (n == 40) comp = false;
                                else if (n == 41 || n == 42) comp = true;
                                else if (n == 80) cyc = 0;
                                else if (n == 73 || n == 74 || n == 76 || n >= 81 && n <= 89) { cyc = n; cycNow = true; }
                                else if (n == 90 || n == 91) inc = n == 91;
                                else if (n == 98 || n == 99) g98 = n == 98;
                                break;
                            case 'X': t[0] = v; any = true; break;
                            case 'Y': t[1] = v; any = true; break;
                            case 'Z': t[2] = v; any = true; break;
                            case 'I': ijk[0] = v; any = true; break;
                            case 'J': ijk[1] = v; any = true; break;
                            case 'K': ijk[2] = v; any = true; break;
                            case 'R': r = v; hasR = true; break;
                            case 'T': ToolNum = n; break;
                            case 'D': case 'H': OffsetNum = n; break;
                        }
                    }
                    // G92 は現在位置をその値にする。G04 の X P は時間
                    if (noMove == 92)
                        for (int i = 0; i < 3; i++)
                            if (t[i] != null) { p[i] = t[i].Value; known[i] = true; }
                    if (noMove != 0)
                        continue;

                    if (cyc != 0)
                    {
                        // 固定サイクル : Z は穴底、R は R点（G91 では イニシャル点 と R点 からの増分）
                        if (!wasCyc)
                            init = p[2];
                        if (hasR) rLevel = inc ? init + r : r;
                        if (t[2] != null) bottom = inc ? rLevel + t[2].Value : t[2].Value;
                        if (!cycNow && t[0] == null && t[1] == null)
                            continue;
                        t[2] = null;
                    }
                    else if (!any)
                        continue;

                    float[] e = new float[3];
                    for (int i = 0; i < 3; i++)
                    {
                        e[i] = t[i] == null ? p[i] : inc ? p[i] + t[i].Value : t[i].Value;
                        if (t[i] != null && !known[i]) { p[i] = e[i]; known[i] = true; }
                    }
                    Color col = comp ? G41G42YellowL : g == 0 || cyc != 0 ? G00LINE : G01LINE;

                    if (cyc != 0)
                    {
                        // 穴位置へ位置決め、R点 まで早送り、穴底 まで切削。復帰は G98 イニシャル点、G99 R点
                        Line(col, p, e);
                        float[] pr = new float[] { e[0], e[1], rLevel }, pb = new float[] { e[0], e[1], bottom };
                        Line(Approach, e, pr);
                        Line(cyc == 81 || cyc == 82 ? SpotWhite : cyc == 73 || cyc == 83 ? DrillYellowL : cyc == 74 || cyc == 84 ? TappPurple : BolingBlue, pr, pb);
                        dots.Add(new KeyValuePair<Color, float[]>(RPoint, pr));
                        dots.Add(new KeyValuePair<Color, float[]>(cyc == 74 || cyc == 84 ? TappRed : DrillYellowD, pb));
                        e[2] = g98 ? init : rLevel;
                    }
                    else if (g == 2 || g == 3)
                    {
                        // 円弧 : 平面の 2軸 a b（G17 XY, G18 ZX, G19 YZ）と 直交軸 c（ヘリカル）
                        int a = plane == 17 ? 0 : plane == 18 ? 2 : 1, b = plane == 17 ? 1 : plane == 18 ? 0 : 2, c = 3 - a - b;
                        float ca = p[a] + ijk[a], cb = p[b] + ijk[b];
                        if (hasR)
                        {
                            // R : 弦の中点から 左(G03) か 右(G02) に中心、R が負なら 180°を超える円弧
                            float dx = e[a] - p[a], dy = e[b] - p[b], d = (float)Math.Sqrt(dx * dx + dy * dy);
                            float h = d == 0 ? 0 : (float)Math.Sqrt(Math.Max(0, r * r - d * d / 4)) / d * (g == 3 ? 1 : -1) * Math.Sign(r);
                            ca = (p[a] + e[a]) / 2 - h * dy;
                            cb = (p[b] + e[b]) / 2 + h * dx;
                        }
                        double sa = Math.Atan2(p[b] - cb, p[a] - ca), sw = Math.Atan2(e[b] - cb, e[a] - ca) - sa;
                        double rad = Math.Sqrt((p[a] - ca) * (p[a] - ca) + (p[b] - cb) * (p[b] - cb));
                        // 始点 = 終点 は 全周
                        if (g == 3 && sw <= 1e-5) sw += 2 * Math.PI;
                        if (g == 2 && sw >= -1e-5) sw -= 2 * Math.PI;
                        float step = g == 3 ? PIs180I10 : PIs180I_10;
                        float[] q = p;
                        for (double k = step; Math.Abs(k) < Math.Abs(sw) - 1e-4; k += step)
                        {
                            float[] v = new float[3];
                            v[a] = ca + (float)(rad * Math.Cos(sa + k));
                            v[b] = cb + (float)(rad * Math.Sin(sa + k));
                            v[c] = p[c] + (e[c] - p[c]) * (float)(k / sw);
                            Line(col, q, v);
                            q = v;
                        }
                        Line(col, q, e);
                    }
                    else
                        Line(col, p, e);
                    if (comp)
                        dots.Add(new KeyValuePair<Color, float[]>(G41G42YellowD, e));
                    p = (float[])e.Clone();
                }
            }
            finally
            {
                GL.End();
            }
            GL.PointSize(4f);
            GL.Begin(PrimitiveType.Points);
            foreach (KeyValuePair<Color, float[]> d in dots)
            {
                GL.Color3(d.Key);
                GL.Vertex3(d.Value[0] * 0.01f, d.Value[1] * 0.01f, d.Value[2] * 0.01f);
            }
            GL.End();
            PtPnow = new Form3.XYZp(p[0], p[1], p[2]);
            F2labelToolNum.Text = ToolNum != 0 ? "T " + ToolNum : "";
            F2labelOFFSET.Text = OffsetNum != 0 ? "OFFSET " + OffsetNum : "";
        }

        /// <summary>
        /// Moves the caret from animationCont to the start of the next line and checks up to it, as
        /// a click there does. It waits while a check runs and stops at the end of the text.
        /// </summary>
        private void F1timer_Tick(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
                return;
            animationCont = textBox1.Text.IndexOf('\n', Math.Min(animationCont, textBox1.Text.Length)) + 1;
            if (animationCont == 0)
            {
                F1timer.Enabled = false;
                F1StopLabel.Visible = false;
                return;
            }
            textBox1.SelectionStart = animationCont;
            textBox1.ScrollToCaret();
            GetTextIfo_Text1();
            TextCheng();
        }

        /// <summary>
        /// Plays the animation from the caret to the end of the text; a second press stops it.
        /// </summary>
        private void F1PlayButton_Click(object sender, EventArgs e)
        {
            animationCont = textBox1.SelectionStart;
            F1timer.Enabled = !F1timer.Enabled;
            F1StopLabel.Visible = F1timer.Enabled;
        }
    }
}
