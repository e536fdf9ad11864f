using System.ComponentModel;
using System.Windows.Forms;

namespace SOLBENEX
{
    partial class Form6 : Form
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
            this.F6label1 = new System.Windows.Forms.Label();
            this.F6label2 = new System.Windows.Forms.Label();
            this.F6textBox2 = new System.Windows.Forms.TextBox();
            this.F6textBox3 = new System.Windows.Forms.TextBox();
            this.F6buttonReplace = new System.Windows.Forms.Button();
            this.F6buttonFirst = new System.Windows.Forms.Button();
            this.F6textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // F6label1
            // 
            this.F6label1.AutoSize = true;
            this.F6label1.Location = new System.Drawing.Point(12, 15);
            this.F6label1.Name = "F6label1";
            this.F6label1.Text = "検索 ：";
            // 
            // F6label2
            // 
            this.F6label2.AutoSize = true;
            this.F6label2.Location = new System.Drawing.Point(12, 41);
            this.F6label2.Name = "F6label2";
            this.F6label2.Text = "置換後 ：";
            // 
            // F6textBox2
            // 
            this.F6textBox2.Location = new System.Drawing.Point(70, 12);
            this.F6textBox2.Name = "F6textBox2";
            this.F6textBox2.Size = new System.Drawing.Size(140, 19);
            this.F6textBox2.TabIndex = 0;
            // 
            // F6textBox3
            // 
            this.F6textBox3.Location = new System.Drawing.Point(70, 38);
            this.F6textBox3.Name = "F6textBox3";
            this.F6textBox3.Size = new System.Drawing.Size(140, 19);
            this.F6textBox3.TabIndex = 1;
            // 
            // F6buttonReplace
            // 
            this.F6buttonReplace.Location = new System.Drawing.Point(220, 10);
            this.F6buttonReplace.Name = "F6buttonReplace";
            this.F6buttonReplace.Size = new System.Drawing.Size(90, 23);
            this.F6buttonReplace.TabIndex = 2;
            this.F6buttonReplace.Text = "すべて置換";
            this.F6buttonReplace.UseVisualStyleBackColor = true;
            this.F6buttonReplace.Click += new System.EventHandler(this.F6buttonReplace_Click);
            // 
            // F6buttonFirst
            // 
            this.F6buttonFirst.Location = new System.Drawing.Point(220, 36);
            this.F6buttonFirst.Name = "F6buttonFirst";
            this.F6buttonFirst.Size = new System.Drawing.Size(90, 23);
            this.F6buttonFirst.TabIndex = 3;
            this.F6buttonFirst.Text = "最初に戻す";
            this.F6buttonFirst.UseVisualStyleBackColor = true;
            this.F6buttonFirst.Click += new System.EventHandler(this.F6buttonFirst_Click);
            // 
            // F6textBox1
            // 
            this.F6textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.F6textBox1.Location = new System.Drawing.Point(12, 68);
            this.F6textBox1.MaxLength = 2147483647;
            this.F6textBox1.Multiline = true;
            this.F6textBox1.Name = "F6textBox1";
            this.F6textBox1.ReadOnly = true;
            this.F6textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.F6textBox1.Size = new System.Drawing.Size(298, 280);
            this.F6textBox1.TabIndex = 4;
            this.F6textBox1.WordWrap = false;
            // 
            // Form6
            // 
            this.AcceptButton = this.F6buttonReplace;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 360);
            this.Controls.Add(this.F6textBox1);
            this.Controls.Add(this.F6buttonFirst);
            this.Controls.Add(this.F6buttonReplace);
            this.Controls.Add(this.F6textBox3);
            this.Controls.Add(this.F6textBox2);
            this.Controls.Add(this.F6label2);
            this.Controls.Add(this.F6label1);
            this.MinimizeBox = false;
            this.Name = "Form6";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "置換";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
