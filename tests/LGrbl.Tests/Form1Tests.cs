using System.Drawing;
using System.Windows.Forms;
using SOLBENEX;
using SOLBENEX.Properties;
using Xunit;

namespace LGrbl.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void StartsAndSavesItsSizeOnClose()
        {
            Ui.Run(() =>
            {
                Settings.Default.D_Form1Size = new Size(900, 650);
                Settings.Default.Save();
                var form1 = new Form1();
                form1.Show();
                Application.DoEvents();
                Assert.Equal("LGrbl", form1.Text);
                form1.Size = new Size(1000, 700);
                form1.Close();
                Settings.Default.Reload();
                Assert.Equal(new Size(1000, 700), Settings.Default.D_Form1Size);
            });
        }
    }
}
