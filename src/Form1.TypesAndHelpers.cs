using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        public static int errorMessageNum = 0;
        public static int F1Width = 500;
        public static bool F2chenge = false;
        public static bool F3chenge = false;
        public static int SPower = 0;
        public static bool bSplitText = false;
        public static string sSecondPart = "";

        #region DXF用
        /// <summary>
        /// lac chooses which fields carry meaning: the start and end points for a line or polyline
        /// piece, and centre, radius and angles for an arc or circle. Fields that do not apply to
        /// that kind are carried along unused.
        /// </summary>
        public struct DXFdata
        {
            // DXFデータ用構造体
            // lac:DXFデータの線属性
            //    1:線分 2:多角線 3:円弧 4:円
            // sx:始点X座標 sy:始点Y座標
            // ex:終点X座標 ey:終点Y座標
            // cx:中心X座標 cy:中心Y座標 r:半径
            // sa:開始角度 ea:終了角度
            public int lac;
            public float sx;
            public float sy;
            public float ex;
            public float ey;
            public float cx;
            public float cy;
            public float r;
            public float sa;
            public float ea;
            public DXFdata(int ilac, float fSx, float fSy, float fEx, float fEy,
                           float fCx, float fCy, float fr, float fSa, float fEa)
            {
                lac = ilac;
                sx = fSx;
                sy = fSy;
                ex = fEx;
                ey = fEy;
                cx = fCx;
                cy = fCy;
                r = fr;
                sa = fSa;
                ea = fEa;
            }
        }
    #endregion

    #region 2D軌条プロット構造体
    public struct XYp
        {
            // (x,y)の構造体
            public float x;
            public float y;
            public XYp(float Xp, float Yp)
            {
                x = Xp;
                y = Yp;
            }
        }
        #endregion

        #region 3D用構造体
        /// <summary>
        /// Holds a centre point and a radius in three dimensions.
        /// </summary>
        public struct XYZR
        {
            // xc:原点座標X
            // yc:原点座標Y
            // zc:原点座標Z
            // r:半径
            public float xc;
            public float yc;
            public float zc;
            public float r;
            public XYZR(float Xc, float Yc, float Zc, float R)
            {
                xc = Xc;
                yc = Yc;
                zc = Zc;
                r = R;
            }
        }
        #endregion

        #region パン・ズーム変数
        /// <summary>
        /// Auto layout lets the runtime order the fields, so this struct must not be passed to
        /// native code or depend on a fixed memory layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct PanZoom
        {
            public float moveX;
            public float scaleXY;
            public float maxY;
            public float moveY;
        }
        #endregion

        /// <summary>
        /// Returns 1 for a machining file, 2 for a drawing file and 0 otherwise. Matching is
        /// case-sensitive, so only the listed spellings count; "Dxf" gives 0.
        /// </summary>
        private int FileTypeCheck(string filePath)
        {
            //ncファイルかどうか判定するメソッド
            string[] ncExtensions = new string[] { "txt", "TXT", "dnc", "DNC", "csv", "CSV",
                "nc", "NC", "min", "MIN", "ssb", "SSB", "sub", "SUB", "bak", "BAK","t","tx",
                "txte","ncd","NCD"};
            string[] dxfExtensions = new string[] { "dxf", "DXF" };
            // Machining extensions are tested first, so a path that ends with one of them is
            // reported as 1 before the drawing list is tried.
            foreach (string ext in ncExtensions)
            {
                // Path.GetExtension() 。だと、ドット付きになる
                // Compares the extension after the last dot, so "t" matches "x.t" but not "x.dxt".
                if (filePath.EndsWith("." + ext, StringComparison.Ordinal))
                {
                    return 1; // ncファイルのとき1
                }
            }
            // Only reached when no machining extension matched.
            foreach (string ext in dxfExtensions)
            {
                if (filePath.EndsWith("." + ext, StringComparison.Ordinal))
                {
                    return 2; // dxfファイルのとき2

                }
            }
            return 0; //どちらでもないとき0
        }
        private int FileTypeCheck2(string filePath)
        {
            //ncファイルかどうか判定するメソッド
            string[] ncExtensions = new string[] { "txt", "TXT", "dnc", "DNC", "csv", "CSV",
                "nc", "NC", "min", "MIN", "ssb", "SSB", "sub", "SUB", "bak", "BAK","t","tx",
                "txte","ncd","NCD"};
            string[] dxfExtensions = new string[] { "dxf", "DXF" };
            foreach (string ext in ncExtensions)
            {
                // Path.GetExtension() 。だと、ドット付きになる
                dotLen = ext.Length;
                if (ext == filePath.Substring(filePath.Length - dotLen, dotLen))
                {
                    return 1; // ncファイルのとき1
                }
            }
            foreach (string ext in dxfExtensions)
            {
                dotLen = ext.Length;
                if (ext == filePath.Substring(filePath.Length - dotLen, dotLen))
                {
                    return 2; // dxfファイルのとき2

                }
            }
            return 0; //どちらでもないとき0
        }
        private int FileTypeCheck3(string filePath)
        {
            //ncファイルかどうか判定するメソッド
            string[] ncExtensions = new string[] { "txt", "TXT", "dnc", "DNC", "csv", "CSV",
                "nc", "NC", "min", "MIN", "ssb", "SSB", "sub", "SUB", "bak", "BAK","t","tx",
                "txte","ncd","NCD"};
            string[] dxfExtensions = new string[] { "dxf", "DXF" };
            foreach (string ext in ncExtensions)
            {
                // Path.GetExtension() 。だと、ドット付きになる
                dotLen = ext.Length;
                if (ext == filePath.Substring(filePath.Length - dotLen, dotLen))
                {
                    return 1; // ncファイルのとき1
                }
            }
            foreach (string ext in dxfExtensions)
            {
                dotLen = ext.Length;
                if (ext == filePath.Substring(filePath.Length - dotLen, dotLen))
                {
                    return 2; // dxfファイルのとき2

                }
            }
            return 0; //どちらでもないとき0
        }
        private int FileTypeCheck4(string filePath)
        {
            // NCプログラムのとき1、DXFのとき2 その他のとき0を返すメソッド
             
            // 拡張子を検証することで、ファイルのタイプを判断
            string[] ncExtensions = new string[] { "txt", "TXT", "dnc", "DNC", "csv", "CSV",
                "nc", "NC", "min", "MIN", "ssb", "SSB", "sub", "SUB", "bak", "BAK","t","tx",
                "txte","ncd","NCD"};
            string[] dxfExtensions = new string[] { "dxf", "DXF" };
            foreach (string ext in ncExtensions)
            {
                // Path.GetExtension() 。だと、ドット付きになる
                dotLen = ext.Length;
                if (ext == filePath.Substring(filePath.Length - dotLen, dotLen))
                {
                    return 1; // ncファイルのとき1
                }
            }
            foreach (string ext in dxfExtensions)
            {
                dotLen = ext.Length;
                if (ext == filePath.Substring(filePath.Length - dotLen, dotLen))
                {
                    return 2; // dxfファイルのとき2

                }
            }
            return 0; //どちらでもないとき0
        }
        /// <summary>
        /// The PanZoom is passed by ref only to avoid copying it; the method does not change it.
        /// </summary>
        private static PointF Pmove(PointF pt, ref PanZoom d)
        {
            //2D軌条専用
            //回転なし、パン・ズーム変数内蔵メソッド
            // 点のスクロール.拡大の変換　　座標点 PointF構造体の値を変換
            // pt 変換する点の座標　　　出力　変換後の座標
            // moveX moveY   x,y移動量(スクロール)
            // scaleXY    拡大率
            float x1 = (pt.X + d.moveX) * d.scaleXY;  //パン
            // Y is flipped about maxY because screen Y grows downward while drawing Y grows
            // upward. With maxY 100, moveY 0 and scale 2, a point at y=30 maps to (100-30)*2 =
            // 140.
            float y1 = ((d.maxY - pt.Y) + d.moveY) * d.scaleXY; //パン
            return new PointF(x1, y1);
        }
        /// <summary>
        /// Maps a point with a flipped Y axis using the same formula as Pmove, so the two give the
        /// same screen point for the same input.
        /// </summary>
        private static PointF PmoveFlipY(PointF pt, ref PanZoom d)
        {
            //スケールY方向反転
            //NC座標系を標準座標系にYの値のみ補正(反転)する。
            float x1 = (pt.X + d.moveX) * d.scaleXY;
            // The result is the same as Pmove's, (maxY - y + moveY) * scaleXY.
            float y1 = (d.maxY - pt.Y + d.moveY) * d.scaleXY;
            return new PointF(x1, y1);
        }
        /// <summary>
        /// Length of the vector (x, y); (3, 4) gives 5. The sum of squares is formed in float
        /// before Math.Sqrt, so very large components can overflow to infinity.
        /// </summary>
        internal static float VectorNormalize(float x, float y)
        {
            //ベクトルの大きさを求める
            return (float)(Math.Sqrt(x * x + y * y));
        }
        /// <summary>
        /// Euclidean distance between (x, y) and (px, py); (0, 0) to (3, 4) gives 5.
        /// </summary>
        internal static float Vector2points(float x, float y,
float px, float py)
        {
            // ２点間の距離を求めるメソッド
            // x,y 始点の座標　　px,py終点の座標
            return (float)(Math.Sqrt((x - px) * (x - px) + (y - py) * (y - py)));
        }
        /// <summary>
        /// The same computation as VectorNormalize.
        /// </summary>
        internal static float VectorNormalize3(float x, float y)
        {
            //ベクトルの大きさを求める
            return (float)(Math.Sqrt(x * x + y * y));
        }
        /// <summary>
        /// The same computation as Vector2points.
        /// </summary>
        internal static float Vector2points3(float x, float y,
float px, float py)
        {
            // ２点間の距離を求めるメソッド
            // x,y 始点の座標　　px,py終点の座標
            return (float)(Math.Sqrt((x - px) * (x - px) + (y - py) * (y - py)));
        }
        /// <summary>
        /// Z component of the 2D cross product a×b. It is positive when b turns counter-clockwise
        /// from a, negative when clockwise, and zero when they are parallel. (1,0)×(0,1) = 1.
        /// </summary>
        internal static float Cross(float fax, float fay,
                                        float fbx, float fby)
        {
            //外積クロス
            return fax * fby - fay * fbx;
        }
        /// <summary>
        /// True when (px, py) lies inside or on the axis-aligned box spanned by the segment ends,
        /// in either end order. It does not test whether the point is on the line itself.
        /// </summary>
        internal static bool SSoutCheck(float px, float py,
                     float sx, float sy, float ex, float ey)
        {
            // 図形判定の関数
            if (px >= Math.Min(sx, ex) && px <= Math.Max(sx, ex) &&
                py >= Math.Min(sy, ey) && py <= Math.Max(sy, ey))
                return true;
            return false;
        }
        /// <summary>
        /// True when the corner between line 1 and line 2 (line 1 walked back from its end, line 2
        /// walked on from its start) is below 90°; a right angle is not acute.
        /// </summary>
        private bool IsAcuteAngle(float sx1, float sy1, float ex1, float ey1, float sx2, float sy2, float ex2, float ey2)
        {
            // 内積が正なら鋭角
            return (sx1 - ex1) * (ex2 - sx2) + (sy1 - ey1) * (ey2 - sy2) > 0;
        }
        /// <summary>
        /// The same corner angle in radians, 0..π: π/2 for a right angle, π for a straight run.
        /// </summary>
        private double GetAcuteAngle(float sx1, float sy1, float ex1, float ey1, float sx2, float sy2, float ex2, float ey2)
        {
            return Math.Abs(Math.Atan2(Cross(sx1 - ex1, sy1 - ey1, ex2 - sx2, ey2 - sy2),
                (sx1 - ex1) * (ex2 - sx2) + (sy1 - ey1) * (ey2 - sy2)));
        }
        /// <summary>
        /// True when the two finite segments cross or touch.
        /// </summary>
        private bool AreSegmentsIntersecting(float sx1, float sy1, float ex1, float ey1, float sx2, float sy2, float ex2, float ey2)
        {
            // 線分の交差判定 (外積の符号、0は端点が相手の線分上にあるか)
            float d1 = Cross(ex1 - sx1, ey1 - sy1, sx2 - sx1, sy2 - sy1), d2 = Cross(ex1 - sx1, ey1 - sy1, ex2 - sx1, ey2 - sy1);
            float d3 = Cross(ex2 - sx2, ey2 - sy2, sx1 - sx2, sy1 - sy2), d4 = Cross(ex2 - sx2, ey2 - sy2, ex1 - sx2, ey1 - sy2);
            if (d1 * d2 < 0 && d3 * d4 < 0) return true;
            return (d1 == 0 && SSoutCheck(sx2, sy2, sx1, sy1, ex1, ey1)) || (d2 == 0 && SSoutCheck(ex2, ey2, sx1, sy1, ex1, ey1))
                || (d3 == 0 && SSoutCheck(sx1, sy1, sx2, sy2, ex2, ey2)) || (d4 == 0 && SSoutCheck(ex1, ey1, sx2, sy2, ex2, ey2));
        }
        /// <summary>
        /// The end point moved on along start→end by |len|; the line always gets longer, whatever
        /// the sign of the offset the length came from. A zero-length line keeps its end.
        /// </summary>
        private void ExtendLineEndPoint(float sx, float sy, float ex, float ey, float len, out float nx, out float ny)
        {
            float d = Vector2points(sx, sy, ex, ey);
            nx = d == 0 ? ex : ex + (ex - sx) / d * Math.Abs(len);
            ny = d == 0 ? ey : ey + (ey - sy) / d * Math.Abs(len);
        }
        /// <summary>
        /// The start point moved back, away from the end, by |len|.
        /// </summary>
        private void ExtendLineStartPoint(float sx, float sy, float ex, float ey, float len, out float nx, out float ny)
        {
            ExtendLineEndPoint(ex, ey, sx, sy, len, out nx, out ny);
        }
        /// <summary>
        /// The point of the ellipse at angleDeg (degrees). majorAxis and minorAxis are full axis
        /// lengths, and the major axis is turned by rotation degrees from +X.
        /// </summary>
        private netDxf.Vector2 GetEllipsePoint(netDxf.Vector2 center, double majorAxis, double minorAxis, double angleDeg, double rotation)
        {
            double t = angleDeg * Math.PI / 180.0, f = rotation * Math.PI / 180.0;
            double a = majorAxis * 0.5 * Math.Cos(t), b = minorAxis * 0.5 * Math.Sin(t);
            return new netDxf.Vector2(center.X + a * Math.Cos(f) - b * Math.Sin(f), center.Y + a * Math.Sin(f) + b * Math.Cos(f));
        }
        /// <summary>
        /// The spline's point at knot parameter t (de Boor on the weighted control points). t is
        /// held inside the curve's domain, so the last knot gives the end point.
        /// </summary>
        private netDxf.Vector3 EvaluateSplinePoint(netDxf.Entities.Spline spline, double t)
        {
            int p = spline.Degree, n = spline.ControlPoints.Length - 1, k = p;
            double[] u = spline.Knots;
            t = Math.Max(u[p], Math.Min(u[n + 1], t));
            // t を含む区間 u[k]～u[k+1] (終端では最後の区間)
            while (k < n && u[k + 1] <= t && u[k + 1] < u[n + 1]) k++;
            double[,] d = new double[p + 1, 4];
            for (int i = 0; i <= p; i++)
            {
                netDxf.Vector3 c = spline.ControlPoints[k - p + i];
                double w = spline.Weights[k - p + i];
                d[i, 0] = c.X * w; d[i, 1] = c.Y * w; d[i, 2] = c.Z * w; d[i, 3] = w;
            }
            for (int r = 1; r <= p; r++)
                for (int i = p; i >= r; i--)
                {
                    double den = u[i + 1 + k - r] - u[i + k - p], a = den == 0 ? 0 : (t - u[i + k - p]) / den;
                    for (int c = 0; c < 4; c++) d[i, c] = (1 - a) * d[i - 1, c] + a * d[i, c];
                }
            return new netDxf.Vector3(d[p, 0] / d[p, 3], d[p, 1] / d[p, 3], d[p, 2] / d[p, 3]);
        }
        private double DistanceBetweenPoints(netDxf.Vector3 p1, netDxf.Vector3 p2)
        {
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y) + (p1.Z - p2.Z) * (p1.Z - p2.Z));
        }
        /// <summary>
        /// Reads a drawing whose version DxfDocument.Load refuses (such as the R12 files Form3
        /// writes): the file's $ACADVER is rewritten to AC1015, or a header saying so is put in
        /// front, and the text is loaded from memory.
        /// </summary>
        private netDxf.DxfDocument DxfTextChange(string fileName)
        {
            // バイトをそのまま文字にして (ISO-8859-1)、レイヤ名などの文字コードは読込み側に任せる
            System.Text.Encoding latin1 = System.Text.Encoding.GetEncoding(28591);
            string text = File.ReadAllText(fileName, latin1);
            var ver = new System.Text.RegularExpressions.Regex(@"(\$ACADVER\s+1\s+)\S*");
            text = ver.IsMatch(text) ? ver.Replace(text, "${1}AC1015", 1)
                : "  0\r\nSECTION\r\n  2\r\nHEADER\r\n  9\r\n$ACADVER\r\n  1\r\nAC1015\r\n  0\r\nENDSEC\r\n" + text;
            return netDxf.DxfDocument.Load(new MemoryStream(latin1.GetBytes(text)));
        }
        /// <summary>
        /// Drops from each G00/G01 line the X and Y words that repeat where the tool already is
        /// (from (0,0)); a rapid to the current point is left as a bare "G00", which the callers
        /// remove. Arc lines keep their words.
        /// </summary>
        private string ProcessNCProgram(string sNC)
        {
            double[] pos = { 0, 0 };
            string[] lines = sNC.Split(new[] { "\r\n" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                bool move = lines[i].StartsWith("G00") || lines[i].StartsWith("G01");
                lines[i] = System.Text.RegularExpressions.Regex.Replace(lines[i], @"([XY])([-+0-9.,]+)", w =>
                {
                    int a = w.Groups[1].Value == "X" ? 0 : 1;
                    bool ok = double.TryParse(w.Groups[2].Value, out double v), same = ok && v == pos[a];
                    pos[a] = ok ? v : double.NaN;
                    return move && same ? "" : w.Value;
                });
            }
            return string.Join("\r\n", lines);
        }
        /// <summary>
        /// The ellipse chords, the spline step and the origin layer name reach their settings as
        /// they are typed. A value that does not read as a number (chords: a whole number above 0;
        /// step: a number above 0; offset: any number) is not taken and marks its box OrangeRed,
        /// which stops button1_Click, until it is mended.
        /// </summary>
        private void F1tELL_TextChanged(object sender, EventArgs e)
        {
            bool ok = int.TryParse(F1tELL.Text, out int n) && n > 0;
            if (ok) Properties.Settings.Default.D_F1tELL = F1tELL.Text;
            F1tELL.BackColor = ok ? SystemColors.Window : Color.OrangeRed;
        }
        private void F1tSPL_TextChanged(object sender, EventArgs e)
        {
            bool ok = double.TryParse(F1tSPL.Text, out double d) && d > 0;
            if (ok) Properties.Settings.Default.D_F1tSPL = F1tSPL.Text;
            F1tSPL.BackColor = ok ? SystemColors.Window : Color.OrangeRed;
        }
        private void tOriginName_TextChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.D_tOriginName = tOriginName.Text;
        }
        private void F1tOfset_TextChanged(object sender, EventArgs e)
        {
            F1tOfset.BackColor = float.TryParse(F1tOfset.Text, out float f) ? SystemColors.Window : Color.OrangeRed;
        }

        #region NCデータ解析用構造体
        /// <summary>
        /// The constructor parameter order differs from the field order: id and iG15 come after the
        /// radius. Check the order at each call site.
        /// </summary>
        public struct NCPlotAnalysis
        {
            //G17,G40,G00,Dデータがあるとき、そのNCデーターが有効かどうか判定する。
            public int g15;
            public int g17;
            public int g40;
            public int g0;
            public int d;
            public int etc;
            public float x;   //tool X coordinate
            public float y;   //tool Y coordinate
            public float z;   //tool Z coordinate
            public float cx;
            public float cy;
            public float cz;
            public float r;   //radius
            /// <summary>
            /// Every field must be assigned here because this is a struct constructor.
            /// </summary>
            public NCPlotAnalysis(int iG17, int iG40,int iG0,
                                    float fX, float fY, float fZ,
                                    float fCX,float fCY,float fCZ, float fR,
                                    int id, int iG15, int iEtc)
            {

                g17 = iG17;
                g40 = iG40;
                g0 = iG0;
                x = fX;
                y = fY;
                z = fZ;
                cx = fCX;
                cy = fCY;
                cz = fCZ;
                r = fR;
                d = id;
                g15 = iG15;
                etc = iEtc;
            }
        }
        #endregion
        #region 軸受軌条面1C(2C)プロット用構造体
        /// <summary>
        /// Start and end points of one segment for a scan plot.
        /// </summary>
        public struct ScanningLdata
        {
            public float sx;
            public float sy;
            public float ex;
            public float ey;
            public ScanningLdata(float fSx, float fSy, float fEx, float fEy)
            {
                sx = fSx;
                sy = fSy;
                ex = fEx;
                ey = fEy;

            }
        }
        #endregion
        #region ■三角形の内包判定に用いる構造体
        /// <summary>
        /// Start and end points of one triangle edge for the inside test.
        /// </summary>
        private struct LPoint
        {
            public float sx;
            public float sy;
            public float ex;
            public float ey;
            public LPoint(float Sx, float Sy, float Ex, float Ey)
            {
                sx = Sx;
                sy = Sy;
                ex = Ex;
                ey = Ey;
            }
        }

        #endregion
    }
}
