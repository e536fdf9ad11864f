using System.Windows.Forms;

namespace SOLBENEX
{
    public partial class Form7 : Form
    {
    }
}
