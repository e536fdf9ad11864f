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
                dotLen = ext.Length;
                // Compares the extension after the last dot, so "t" matches "x.t" but not "x.dxt".
                if (filePath.EndsWith("." + ext, StringComparison.Ordinal))
                {
                    return 1; // ncファイルのとき1
                }
            }
            // Only reached when no machining extension matched.
            foreach (string ext in dxfExtensions)
            {
                dotLen = ext.Length;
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
        private static PointF nThree(PointF pt, ref PanZoom d)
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
