// Temporary bodies so Form1 compiles; issue 9 replaces them.
using System;
using System.Windows.Forms;

namespace SOLBENEX
{
    public partial class Form6 : Form
    {
        public TextBox F6textBox1 = new TextBox();
    }

    public partial class Form1 : Form
    {
        private void フォントToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void テキスト背景ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 設定の初期化ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 描画操作ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void nC言語ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 描画ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 全解析ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void コメントToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void コメントを解除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 切り取りToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 貼り付けToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void すべて選択ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 戻るToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
