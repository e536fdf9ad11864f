// Temporary bodies so Form1 compiles; issue 8 replaces them.
using System;
using System.Windows.Forms;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void buttonErase_Click(object sender, EventArgs e)
        {
        }

        private void buttonOL_Click(object sender, EventArgs e)
        {
        }

        private void buttonOLs_Click(object sender, EventArgs e)
        {
        }

        private void buttonOLe_Click(object sender, EventArgs e)
        {
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void DxfATextOpen(netDxf.DxfDocument dxfDoc)
        {
        }
    }
}
