using System.Windows.Forms;

namespace SOLBENEX
{
    public partial class Form2 : Form
    {
    }
}
