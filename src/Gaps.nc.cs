// Temporary bodies so Form1 compiles; issue 6 replaces them.
using System;
using System.Windows.Forms;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        private void FANUCNCplot()
        {
        }

        private void F1timer_Tick(object sender, EventArgs e)
        {
        }

        private void F1PlayButton_Click(object sender, EventArgs e)
        {
        }
    }
}
