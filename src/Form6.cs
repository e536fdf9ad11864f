using System;
using System.Windows.Forms;

namespace SOLBENEX
{
    public partial class Form6: Form
    {
        public TextBox F6textBox1;
        private Label F6label1;
        private Label F6label2;
        private TextBox F6textBox2;
        private TextBox F6textBox3;
        private Button F6buttonReplace;
        private Button F6buttonFirst;

        public Form6()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Replaces every match of the search text with the replacement text, in this copy and in
        /// the editor of Form1 (Form1Instance is set when the window is opened).
        /// </summary>
        private void F6buttonReplace_Click(object sender, EventArgs e)
        {
            if (F6textBox2.Text == "") return;
            F6textBox1.Text = F6textBox1.Text.Replace(F6textBox2.Text, F6textBox3.Text);
            Form1.Form1Instance.textBox1.Text = Form1.Form1Instance.textBox1.Text.Replace(F6textBox2.Text, F6textBox3.Text);
        }

        /// <summary>
        /// Puts back the text the editor had when this window was opened.
        /// </summary>
        private void F6buttonFirst_Click(object sender, EventArgs e)
        {
            F6textBox1.Text = Properties.Settings.Default.D_F6textBox1First;
            Form1.Form1Instance.textBox1.Text = F6textBox1.Text;
        }
    }
}
