/*
 * Settings dialog that mirrors values held in Properties.Settings.Default. Form5_Load copies the
 * stored values into the controls. Most CheckedChanged handlers then write each toggle straight
 * back into the in-memory settings and relabel their box. SETEI_Save runs on mouse leave and on
 * closing; it clamps the loop limit and persists everything with Settings.Save. Form5_Activated
 * re-reads the all-lines-analysis flag each time the form is activated. The loop-limit box is
 * filtered at key press so that typed input stays digits that parse as an int.
 */
using System;
using System.Windows.Forms;

namespace SOLBENEX
{
    public partial class Form5: Form
    {
        private Label F5label1;
        /// <summary>
        /// Public, unlike the other controls, so code outside the form can read the loop limit; its
        /// text is kept numeric while typing and clamped on save.
        /// </summary>
        public TextBox F5_TB_LoopMax;
        private CheckBox F5checkBox1;
        private CheckBox F5checkBoxSlash;
        private CheckBox F5checkBoxG51;
        private CheckBox F5checkBoxFirstZ;
        private CheckBox F5checkBoxG336;
        private CheckBox F5checkBoxAllAnalysis;
        private CheckBox F5checkBoxOSP;
        private CheckBox F5checkBox2;
        private CheckBox F5checkBox4;
        private ToolTip F5toolTip;

        public Form5()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Accepts only digits and backspace unless Ctrl is held. Shortcuts such as Ctrl+C and
        /// Ctrl+V therefore reach the box unfiltered, and any text let in that way is corrected by
        /// the clamp in SETEI_Save.
        /// </summary>
        private void F5_TB_LoopMax_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control) //CTRLキーが押されているなら押下キー閉じ込みを行わない。
            {
                if ((e.KeyChar < '0' || '9' < e.KeyChar) && e.KeyChar != '\b')  //keycharが数字か制駒キー以外かどうか
                {
                    e.Handled = true; //keycharが数字か制駒キー以外なら、押下キー閉じ込み有にする。
                }
                else if (e.KeyChar != '\b') //制駒キーでないとき
                {
                    // A digit is refused when the resulting text cannot parse as an int. For
                    // example, typing one more digit after 2147483647 overflows, so the key is
                    // dropped.
                    try
                    {
                        TextBox sndr = sender as TextBox;
                        // The parse only tests the would-be text, with the digit put in place of
                        // the selection at the caret; the value is discarded.
                        int g = int.Parse(sndr.Text.Remove(sndr.SelectionStart, sndr.SelectionLength).Insert(sndr.SelectionStart, e.KeyChar.ToString()));
                    }
                    catch
                    {
                        e.Handled = true; //制駒キー以外での押下キー閉じ込み。多ちくなるか調整している。
                    }
                }
            }
        }




        /// <summary>
        /// Setting Checked raises the matching CheckedChanged handler only when the stored value
        /// differs from the designer state. That is what switches a label to its OFF wording; when
        /// the values match, the designer text already fits the checked state.
        /// </summary>
        private void Form5_Load(object sender, EventArgs e)
        {

            F5_TB_LoopMax.Text  = Properties.Settings.Default.D_F5_TB_LoopMax;
            F5checkBox1.Checked = Properties.Settings.Default.D_F5checkBox1;
            F5checkBoxSlash.Checked = Properties.Settings.Default.D_F5checkBoxSlash;
            F5checkBoxG51.Checked = Properties.Settings.Default.D_F5checkBoxG51;
            F5checkBoxFirstZ.Checked = Properties.Settings.Default.D_F5checkBoxFirstZ;
            F5checkBoxG336.Checked = Properties.Settings.Default.D_G336Check;
            // checkBox2 is not loaded here, so it starts from its designer state.
            F5checkBoxAllAnalysis.Checked = Properties.Settings.Default.D_AllAnalysis;

            F5checkBoxOSP.Checked = Properties.Settings.Default.D_OSP;
            F5checkBox4.Checked = Properties.Settings.Default.D_F5checkBox4;
        }



        /// <summary>
        /// Saves every time the pointer leaves the form, so settings are persisted without waiting
        /// for the form to close.
        /// </summary>
        private void Form5_MouseLeave(object sender, EventArgs e)
        {
            SETEI_Save();
        }



        //設定画面の保存
        private void SETEI_Save()
        {
            // Clamps the loop limit to 10..20000 before saving, e.g. "5" becomes "10" and "25000"
            // becomes "20000". An empty box or one that is not a number also becomes "10".
            if (!int.TryParse(F5_TB_LoopMax.Text, out int loopMax) || loopMax < 10) F5_TB_LoopMax.Text = "10"; else if (loopMax >= 20000) F5_TB_LoopMax.Text = "20000";
            
          
            // Runs after the clamp, so the value stored is the corrected text rather than what was
            // typed.
            Properties.Settings.Default.D_F5_TB_LoopMax = F5_TB_LoopMax.Text;
            Properties.Settings.Default.D_F5checkBox1 = F5checkBox1.Checked;
            Properties.Settings.Default.D_F5checkBoxSlash = F5checkBoxSlash.Checked;
            Properties.Settings.Default.D_F5checkBoxG51 = F5checkBoxG51.Checked;
            Properties.Settings.Default.D_F5checkBoxFirstZ = F5checkBoxFirstZ.Checked;
            Properties.Settings.Default.D_G336Check = F5checkBoxG336.Checked;
            Properties.Settings.Default.D_AllAnalysis = F5checkBoxAllAnalysis.Checked;
            Properties.Settings.Default.D_OSP = F5checkBoxOSP.Checked;
            Properties.Settings.Default.D_F5checkBox4 = F5checkBox4.Checked;

            // Writes the user settings out. The CheckedChanged handlers alone only change the
            // in-memory values, which persist once this call runs.
            Properties.Settings.Default.Save();
        }

        private void F5checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.D_F5checkBox1 = F5checkBox1.Checked;
        }

        /// <summary>
        /// The label states the current mode, so each toggle rewrites the text between its ON and
        /// OFF wording; the G51, FirstZ and G336 handlers follow the same pattern.
        /// </summary>
        private void F5checkBoxSlash_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.D_F5checkBoxSlash = F5checkBoxSlash.Checked;
            if (F5checkBoxSlash.Checked) {
                F5checkBoxSlash.Text = "オプショナルブロックスキップ（ ／ ）： ON";
            }
            else {
                F5checkBoxSlash.Text = "オプショナルブロックスキップ（ ／ ）： OFF";
            }

        }

        private void F5checkBoxG51_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.D_F5checkBoxG51 = F5checkBoxG51.Checked;
            if (F5checkBoxG51.Checked)
            {
                F5checkBoxG51.Text = "G51（拡大縮小） ： 平面以外 は 無視する";
            }
            else
            {
                F5checkBoxG51.Text = "G51（拡大縮小） ： 平面以外 も 拡大縮小する";
            }
        }

        private void F5checkBoxFirstZ_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.D_F5checkBoxFirstZ = F5checkBoxFirstZ.Checked;
            if (F5checkBoxFirstZ.Checked)
            {
                F5checkBoxFirstZ.Text = "XYZの初期位置 ： NCプログラム";
            }
            else
            {
                F5checkBoxFirstZ.Text = "XYZの初期位置 ： X0 Y0 Z0";
            }

        }

        private void F5checkBoxG336_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.D_G336Check = F5checkBoxG336.Checked;
            if (F5checkBoxG336.Checked)
            {
                F5checkBoxG336.Text = "G336、G337 ： 実際の動作（サイクル内のD無視）";
            }
            else
            {
                F5checkBoxG336.Text = "G336、G337 ： NCxT独自（サイクル内のD、Z対応）";
            }
        }

        private void Form5_FormClosing(object sender, FormClosingEventArgs e)
        {
            SETEI_Save();
        }

        /// <summary>
        /// Colour marks the state: OrangeRed while checked, the default control colour otherwise.
        /// Form5_Activated applies the same rule.
        /// </summary>
        private void F5checkBoxAllAnalysis_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.D_AllAnalysis = F5checkBoxAllAnalysis.Checked;
            if (F5checkBoxAllAnalysis.Checked)
            {
                F5checkBoxAllAnalysis.BackColor =  System.Drawing.Color.OrangeRed;
            }
            else
            {
                F5checkBoxAllAnalysis.BackColor  = System.Windows.Forms.Control.DefaultBackColor; 
            }
        }

        /// <summary>
        /// Assigning Checked re-enters the CheckedChanged handler only when the value actually
        /// changes. BackColor is therefore also set directly here, so the colour is right even when
        /// no event fires.
        /// </summary>
        private void Form5_Activated(object sender, EventArgs e)
        {
            //表示されるたび実行の場所
            if (Properties.Settings.Default.D_AllAnalysis)
            {
                F5checkBoxAllAnalysis.Checked = true;
                F5checkBoxAllAnalysis.BackColor = System.Drawing.Color.OrangeRed;
            }
            else 
            {
                F5checkBoxAllAnalysis.Checked = false;
                F5checkBoxAllAnalysis.BackColor = System.Windows.Forms.Control.DefaultBackColor;
            }
        }

        private void F5checkBoxOSP_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Like the other handlers, this only updates the in-memory setting; the value reaches disk
        /// when SETEI_Save calls Settings.Save.
        /// </summary>
        private void F5checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.D_F5checkBox2 = F5checkBox2.Checked;
        }

        private void F5checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.D_F5checkBox4 = F5checkBox4.Checked;

        }
    }
}
