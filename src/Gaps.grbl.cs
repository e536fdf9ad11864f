// Temporary bodies so Form1 compiles; issue 10 replaces them.
using System.Windows.Forms;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        private void SendTextData()
        {
        }

        private void SendNextCommand()
        {
        }
    }
}
