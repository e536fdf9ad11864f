using System.ComponentModel;
using System.Windows.Forms;

namespace SOLBENEX
{
    partial class Form5 : Form
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.F5label1 = new System.Windows.Forms.Label();
            F5_TB_LoopMax = new System.Windows.Forms.TextBox();
            this.F5checkBox1 = new System.Windows.Forms.CheckBox();
            this.F5checkBoxSlash = new System.Windows.Forms.CheckBox();
            this.F5checkBoxG51 = new System.Windows.Forms.CheckBox();
            this.F5checkBoxFirstZ = new System.Windows.Forms.CheckBox();
            this.F5checkBoxG336 = new System.Windows.Forms.CheckBox();
            this.F5checkBoxAllAnalysis = new System.Windows.Forms.CheckBox();
            this.F5checkBoxOSP = new System.Windows.Forms.CheckBox();
            this.F5checkBox2 = new System.Windows.Forms.CheckBox();
            this.F5checkBox4 = new System.Windows.Forms.CheckBox();
            this.F5toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // F5label1
            // 
            this.F5label1.AutoSize = true;
            this.F5label1.Location = new System.Drawing.Point(14, 330);
            this.F5label1.Name = "F5label1";
            this.F5label1.Size = new System.Drawing.Size(172, 12);
            this.F5label1.TabIndex = 0;
            this.F5label1.Text = "ループの限界設定 （10～20000） ：";
            this.F5label1.Visible = false;
            // 
            // F5_TB_LoopMax
            // 
            this.F5_TB_LoopMax.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F5_TB_LoopMax.Location = new System.Drawing.Point(196, 327);
            this.F5_TB_LoopMax.Name = "F5_TB_LoopMax";
            this.F5_TB_LoopMax.Size = new System.Drawing.Size(52, 19);
            this.F5_TB_LoopMax.TabIndex = 5;
            this.F5_TB_LoopMax.Text = "1000";
            this.F5_TB_LoopMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.F5toolTip.SetToolTip(this.F5_TB_LoopMax, "ループするようなプログラムがあれば、\r\n制限回数以下で制限します。");
            this.F5_TB_LoopMax.Visible = false;
            this.F5_TB_LoopMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.F5_TB_LoopMax_KeyPress);
            // 
            // F5checkBox1
            // 
            this.F5checkBox1.AutoSize = true;
            this.F5checkBox1.Checked = true;
            this.F5checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F5checkBox1.Location = new System.Drawing.Point(14, 236);
            this.F5checkBox1.Name = "F5checkBox1";
            this.F5checkBox1.Size = new System.Drawing.Size(172, 16);
            this.F5checkBox1.TabIndex = 6;
            this.F5checkBox1.Text = "起動時に前回のテキストを表示";
            this.F5checkBox1.UseVisualStyleBackColor = true;
            this.F5checkBox1.Visible = false;
            this.F5checkBox1.CheckedChanged += new System.EventHandler(this.F5checkBox1_CheckedChanged);
            // 
            // F5checkBoxSlash
            // 
            this.F5checkBoxSlash.AutoSize = true;
            this.F5checkBoxSlash.Checked = true;
            this.F5checkBoxSlash.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F5checkBoxSlash.Location = new System.Drawing.Point(12, 149);
            this.F5checkBoxSlash.Name = "F5checkBoxSlash";
            this.F5checkBoxSlash.Size = new System.Drawing.Size(204, 16);
            this.F5checkBoxSlash.TabIndex = 7;
            this.F5checkBoxSlash.Text = "オプショナルブロックスキップ（ ／ ）： ON";
            this.F5toolTip.SetToolTip(this.F5checkBoxSlash, "ブロックの先頭に／がある行の取り扱いを替えます。");
            this.F5checkBoxSlash.UseVisualStyleBackColor = true;
            this.F5checkBoxSlash.Visible = false;
            this.F5checkBoxSlash.CheckedChanged += new System.EventHandler(this.F5checkBoxSlash_CheckedChanged);
            // 
            // F5checkBoxG51
            // 
            this.F5checkBoxG51.AutoSize = true;
            this.F5checkBoxG51.Checked = true;
            this.F5checkBoxG51.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F5checkBoxG51.Location = new System.Drawing.Point(14, 258);
            this.F5checkBoxG51.Name = "F5checkBoxG51";
            this.F5checkBoxG51.Size = new System.Drawing.Size(227, 16);
            this.F5checkBoxG51.TabIndex = 8;
            this.F5checkBoxG51.Text = "G51（拡大縮小） ： 平面以外 は 無視する";
            this.F5checkBoxG51.UseVisualStyleBackColor = true;
            this.F5checkBoxG51.Visible = false;
            this.F5checkBoxG51.CheckedChanged += new System.EventHandler(this.F5checkBoxG51_CheckedChanged);
            // 
            // F5checkBoxFirstZ
            // 
            this.F5checkBoxFirstZ.AutoSize = true;
            this.F5checkBoxFirstZ.Checked = true;
            this.F5checkBoxFirstZ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F5checkBoxFirstZ.Location = new System.Drawing.Point(12, 12);
            this.F5checkBoxFirstZ.Name = "F5checkBoxFirstZ";
            this.F5checkBoxFirstZ.Size = new System.Drawing.Size(178, 16);
            this.F5checkBoxFirstZ.TabIndex = 8;
            this.F5checkBoxFirstZ.Text = "XYZの初期位置 ： NCプログラム";
            this.F5toolTip.SetToolTip(this.F5checkBoxFirstZ, "NCプログラムの最初の位置の考え方を替えます。");
            this.F5checkBoxFirstZ.UseVisualStyleBackColor = true;
            this.F5checkBoxFirstZ.CheckedChanged += new System.EventHandler(this.F5checkBoxFirstZ_CheckedChanged);
            // 
            // F5checkBoxG336
            // 
            this.F5checkBoxG336.AutoSize = true;
            this.F5checkBoxG336.Checked = true;
            this.F5checkBoxG336.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F5checkBoxG336.Location = new System.Drawing.Point(14, 280);
            this.F5checkBoxG336.Name = "F5checkBoxG336";
            this.F5checkBoxG336.Size = new System.Drawing.Size(259, 16);
            this.F5checkBoxG336.TabIndex = 8;
            this.F5checkBoxG336.Text = "G336、G337 ： 実際の動作（サイクル内のD無視）";
            this.F5checkBoxG336.UseVisualStyleBackColor = true;
            this.F5checkBoxG336.Visible = false;
            this.F5checkBoxG336.CheckedChanged += new System.EventHandler(this.F5checkBoxG336_CheckedChanged);
            // 
            // F5checkBoxAllAnalysis
            // 
            this.F5checkBoxAllAnalysis.AutoSize = true;
            this.F5checkBoxAllAnalysis.Location = new System.Drawing.Point(14, 302);
            this.F5checkBoxAllAnalysis.Name = "F5checkBoxAllAnalysis";
            this.F5checkBoxAllAnalysis.Size = new System.Drawing.Size(243, 16);
            this.F5checkBoxAllAnalysis.TabIndex = 9;
            this.F5checkBoxAllAnalysis.Text = "常に全行解析する ( カーソル位置に無関係 ) \r\n";
            this.F5checkBoxAllAnalysis.UseVisualStyleBackColor = true;
            this.F5checkBoxAllAnalysis.Visible = false;
            this.F5checkBoxAllAnalysis.CheckedChanged += new System.EventHandler(this.F5checkBoxAllAnalysis_CheckedChanged);
            // 
            // F5checkBoxOSP
            // 
            this.F5checkBoxOSP.AutoSize = true;
            this.F5checkBoxOSP.BackColor = System.Drawing.Color.Aquamarine;
            this.F5checkBoxOSP.Checked = true;
            this.F5checkBoxOSP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F5checkBoxOSP.Location = new System.Drawing.Point(12, 214);
            this.F5checkBoxOSP.Name = "F5checkBoxOSP";
            this.F5checkBoxOSP.Size = new System.Drawing.Size(140, 16);
            this.F5checkBoxOSP.TabIndex = 6;
            this.F5checkBoxOSP.Text = "NC制御装置 ： OSP 系";
            this.F5toolTip.SetToolTip(this.F5checkBoxOSP, "NCプログラムの解釈を替えます。");
            this.F5checkBoxOSP.UseVisualStyleBackColor = false;
            this.F5checkBoxOSP.Visible = false;
            this.F5checkBoxOSP.CheckedChanged += new System.EventHandler(this.F5checkBoxOSP_CheckedChanged);
            // 
            // F5checkBox2
            // 
            this.F5checkBox2.AutoSize = true;
            this.F5checkBox2.Checked = true;
            this.F5checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F5checkBox2.Location = new System.Drawing.Point(12, 192);
            this.F5checkBox2.Name = "F5checkBox2";
            this.F5checkBox2.Size = new System.Drawing.Size(210, 16);
            this.F5checkBox2.TabIndex = 10;
            this.F5checkBox2.Text = "固定サイクル の 回数指定 を K も許す";
            this.F5toolTip.SetToolTip(this.F5checkBox2, "固定サイクルの回数 L のほか\r\n K も考慮するかを替えます。");
            this.F5checkBox2.UseVisualStyleBackColor = true;
            this.F5checkBox2.Visible = false;
            this.F5checkBox2.CheckedChanged += new System.EventHandler(this.F5checkBox2_CheckedChanged);
            // 
            // F5checkBox4
            // 
            this.F5checkBox4.AutoSize = true;
            this.F5checkBox4.Checked = true;
            this.F5checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F5checkBox4.Location = new System.Drawing.Point(12, 171);
            this.F5checkBox4.Name = "F5checkBox4";
            this.F5checkBox4.Size = new System.Drawing.Size(253, 16);
            this.F5checkBox4.TabIndex = 11;
            this.F5checkBox4.Text = "EOB（エンドオブブロック） の ; （セミコロン）を 無視";
            this.F5toolTip.SetToolTip(this.F5checkBox4, "プログラムエンド；を無視するかしないかを替えます。");
            this.F5checkBox4.UseVisualStyleBackColor = true;
            this.F5checkBox4.Visible = false;
            this.F5checkBox4.CheckedChanged += new System.EventHandler(this.F5checkBox4_CheckedChanged);
            // 
            // F5toolTip
            // 
            this.F5toolTip.AutoPopDelay = 10000;
            this.F5toolTip.InitialDelay = 500;
            this.F5toolTip.ReshowDelay = 100;
            // 
            // Form5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 361);
            this.Controls.Add(this.F5checkBox4);
            this.Controls.Add(this.F5checkBox2);
            this.Controls.Add(this.F5checkBoxAllAnalysis);
            this.Controls.Add(this.F5checkBoxG336);
            this.Controls.Add(this.F5checkBoxFirstZ);
            this.Controls.Add(this.F5checkBoxG51);
            this.Controls.Add(this.F5checkBoxSlash);
            this.Controls.Add(this.F5checkBoxOSP);
            this.Controls.Add(this.F5checkBox1);
            this.Controls.Add(F5_TB_LoopMax);
            this.Controls.Add(this.F5label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form5";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "基本設定";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.Form5_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form5_FormClosing);
            this.Load += new System.EventHandler(this.Form5_Load);
            this.MouseLeave += new System.EventHandler(this.Form5_MouseLeave);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
