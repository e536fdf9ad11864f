/*
 * Checks that Form5 writes its options to the settings when it closes and shows the stored values
 * when it opens. Where needed, a test saves a starting value, shows a Form5, changes or reads one
 * control and closes it. It then calls Reload so the assertion sees what was stored. Values that
 * later tests depend on are saved back at the end.
 */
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

        [Fact]
        public void ReopeningKeepsTheG336Option()
        {
            Ui.Run(() =>
            {
                Settings.Default.D_G336Check = false;
                Settings.Default.Save();
                using (var form5 = new Form5())
                {
                    form5.Show();
                    Application.DoEvents();
                    Assert.False(Ui.Get<CheckBox>(form5, "F5checkBoxG336").Checked);
                    form5.Close();
                }
                Settings.Default.Reload();
                Assert.False(Settings.Default.D_G336Check);
                // Set back to true and saved, so the stored option is true again after this test.
                Settings.Default.D_G336Check = true;
                Settings.Default.Save();
            });
        }

        [Fact]
        public void ClosingWithAnEmptyLoopLimitSavesTen()
        {
            Ui.Run(() =>
            {
                using (var form5 = new Form5())
                {
                    form5.Show();
                    Application.DoEvents();
                    // An empty limit isn't stored empty: closing with it empty saves 10 instead.
                    form5.F5_TB_LoopMax.Text = "";
                    form5.Close();
                }
                Settings.Default.Reload();
                Assert.Equal("10", Settings.Default.D_F5_TB_LoopMax);
                // Back to the default, which Form1Tests expects.
                Settings.Default.D_F5_TB_LoopMax = "1000";
                Settings.Default.Save();
            });
        }
    }
}
