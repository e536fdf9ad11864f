/*
 * Checks that Form1 writes its settings when it closes: the window size chosen during the session,
 * a value the session never touched, and a reset made from the settings menu. Each test changes
 * something, closes the form, then calls Reload so the assertions read the stored values rather
 * than the ones in memory.
 */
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
                // Saved first, so the stored size differs from the one asserted after close and
                // the close itself must have written the new size.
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
                // A setting the session left alone keeps its default.
                Assert.Equal("1000", Settings.Default.D_F5_TB_LoopMax);
            });
        }

        [Fact]
        public void SettingsResetHoldsAfterClose()
        {
            Ui.Run(() =>
            {
                var form1 = new Form1();
                form1.Show();
                Application.DoEvents();
                Ui.Get<TextBox>(form1, "textBoxCAM_F").Text = "250";
                Ui.Call(form1, "設定の初期化ToolStripMenuItem_Click", null, System.EventArgs.Empty);
                form1.Close();
                Settings.Default.Reload();
                Assert.Equal("100", Settings.Default.D_textBoxCAM_F);
            });
        }
    }
}
