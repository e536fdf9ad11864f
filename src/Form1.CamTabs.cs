using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using netDxf;
using netDxf.Entities;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// DXF出力: saves the offset preview of the last closed-offset conversion as a DXF file.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = "";
            saveFileDialog1.Filter = "DXFファイル(*.DXF *.dxf)|*.DXF;*.dxf";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                ExportToDXF(LdxfOffset, saveFileDialog1.FileName);
        }

        /// <summary>
        /// 消去: takes the converted drawing and its offset preview out of the view.
        /// </summary>
        private void buttonErase_Click(object sender, EventArgs e)
        {
            sDXFfileName = "";
            LdxfOffset.Clear();
            Graphic_OpenTK_DXF();
            buttonErase.Visible = false;
            button3.Visible = false;
        }

        /// <summary>
        /// The font list of the text tab is filled the first time that tab is shown.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 2 && previousTabIndex != 2 && !isFontLoaded)
            {
                foreach (FontFamily ff in new InstalledFontCollection().Families)
                    F1comboBox1.Items.Add(ff.Name);
                if (F1comboBox1.Items.Count > 0) F1comboBox1.SelectedIndex = 0;
                isFontLoaded = true;
            }
            previousTabIndex = tabControl1.SelectedIndex;
        }

        /// <summary>
        /// アウトライン: turns the text into the glyph outlines of the chosen font, flattened into
        /// closed polylines, with the lower left corner of the text at (0,0).
        /// </summary>
        private void buttonOL_Click(object sender, EventArgs e)
        {
            if (F1textAL.Text == "") return;
            float h;
            try { h = float.Parse(F1tTextW.Text); }
            catch { h = 10.0f; F1tTextW.Text = "10"; }

            DxfDocument doc = new DxfDocument();
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(F1textAL.Text, new FontFamily(F1comboBox1.Text), (int)FontStyle.Regular, h, new PointF(0, 0), StringFormat.GenericDefault);
                // Curves become straight segments that stay within 0.01 of the glyph.
                path.Flatten(null, 0.01f);
                PointF[] pts = path.PathPoints;
                RectangleF b = path.GetBounds();
                GraphicsPathIterator it = new GraphicsPathIterator(path);
                int s, en;
                bool closed;
                // Every glyph contour is a closed figure, whether or not the path marks it so. The
                // path's Y runs downwards, so it is turned over.
                while (it.NextSubpath(out s, out en, out closed) > 0)
                {
                    Polyline2D poly = new Polyline2D(true);
                    for (int k = s; k <= en; k++)
                        poly.Vertexes.Add(new Polyline2DVertex { Position = new netDxf.Vector2(pts[k].X - b.Left, b.Bottom - pts[k].Y) });
                    doc.Entities.Add(poly);
                }
            }
            dxfAText = doc;
            Graphic_OpenTK_DXF();
        }

        /// <summary>
        /// 変換: converts the text outline to G-code, in the closed-offset mode of this tab.
        /// </summary>
        private void buttonOLs_Click(object sender, EventArgs e)
        {
            if (dxfAText == null) return;
            this.Text = "LGrbl - " + F1textAL.Text;
            Scanning(dxfAText);
        }

        /// <summary>
        /// 消去: takes the text outline out of the view.
        /// </summary>
        private void buttonOLe_Click(object sender, EventArgs e)
        {
            dxfAText = null;
            Graphic_OpenTK_DXF();
        }
    }
}
