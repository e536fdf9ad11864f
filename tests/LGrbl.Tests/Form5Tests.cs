using System.Windows.Forms;
using SOLBENEX;
using SOLBENEX.Properties;
using Xunit;

namespace LGrbl.Tests
{
    public class Form5Tests
    {
        [Fact]
        public void ClosingSavesTheFirstPositionOption()
        {
            Ui.Run(() =>
            {
                Settings.Default.D_F5checkBoxFirstZ = true;
                Settings.Default.Save();
                using (var form5 = new Form5())
                {
                    form5.Show();
                    Application.DoEvents();
                    Ui.Get<CheckBox>(form5, "F5checkBoxFirstZ").Checked = false;
                    form5.Close();
                }
                Settings.Default.Reload();
                Assert.False(Settings.Default.D_F5checkBoxFirstZ);
            });
        }
    }
}
