using System.Windows.Forms;

namespace SOLBENEX
{
    partial class Form3 : Form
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
            this.F3tabControl = new System.Windows.Forms.TabControl();
            this.F3tabPageStock = new System.Windows.Forms.TabPage();
            this.F3tabPageDxMk = new System.Windows.Forms.TabPage();
            this.F3tabPageDxf = new System.Windows.Forms.TabPage();
            this.F3tabControlStock = new System.Windows.Forms.TabControl();
            this.F3tabPageMinMax = new System.Windows.Forms.TabPage();
            this.F3labelXYZ1 = new System.Windows.Forms.Label();
            this.F3_TB_NX = new System.Windows.Forms.TextBox();
            this.F3_TB_PX = new System.Windows.Forms.TextBox();
            this.F3_TB_NY = new System.Windows.Forms.TextBox();
            this.F3_TB_PY = new System.Windows.Forms.TextBox();
            this.F3_TB_NZ = new System.Windows.Forms.TextBox();
            this.F3_TB_PZ = new System.Windows.Forms.TextBox();
            this.F3tabPageSizeCenter = new System.Windows.Forms.TabPage();
            this.F3labelXYZ2 = new System.Windows.Forms.Label();
            this.F3_TB_SX = new System.Windows.Forms.TextBox();
            this.F3_TB_CX = new System.Windows.Forms.TextBox();
            this.F3_TB_SY = new System.Windows.Forms.TextBox();
            this.F3_TB_CY = new System.Windows.Forms.TextBox();
            this.F3_TB_SZ = new System.Windows.Forms.TextBox();
            this.F3_TB_CZ = new System.Windows.Forms.TextBox();
            this.F3tabPageSizeMax = new System.Windows.Forms.TabPage();
            this.F3labelXYZ3 = new System.Windows.Forms.Label();
            this.F3_TB_SX2 = new System.Windows.Forms.TextBox();
            this.F3_TB_PX2 = new System.Windows.Forms.TextBox();
            this.F3_TB_SY2 = new System.Windows.Forms.TextBox();
            this.F3_TB_PY2 = new System.Windows.Forms.TextBox();
            this.F3_TB_SZ2 = new System.Windows.Forms.TextBox();
            this.F3_TB_PZ2 = new System.Windows.Forms.TextBox();
            this.F3RB_Box = new System.Windows.Forms.RadioButton();
            this.F3RB_Cylinder = new System.Windows.Forms.RadioButton();
            this.F3RB_Ball = new System.Windows.Forms.RadioButton();
            this.F3labelFit = new System.Windows.Forms.CheckBox();
            this.F3CB_MaxMin = new System.Windows.Forms.CheckBox();
            this.F3CB_ORIGN = new System.Windows.Forms.CheckBox();
            this.F3DxMklabel1 = new System.Windows.Forms.Label();
            this.F3DxMkCheckBox_Z_Layer = new System.Windows.Forms.CheckBox();
            this.F3DxMkCheckBox_G00_Layer = new System.Windows.Forms.CheckBox();
            this.F3DxMkG00XY_Layer = new System.Windows.Forms.TextBox();
            this.F3DxMkG00Z_Layer = new System.Windows.Forms.TextBox();
            this.F3DxMklabel2 = new System.Windows.Forms.Label();
            this.F3DxMkG01XY_Layer = new System.Windows.Forms.TextBox();
            this.F3DxMkG01Z_Layer = new System.Windows.Forms.TextBox();
            this.F3DxMkcheckBox_ORIGIN_Layer = new System.Windows.Forms.CheckBox();
            this.F3DxMkORIGIN_Layer = new System.Windows.Forms.TextBox();
            this.F3DxMklabel3 = new System.Windows.Forms.Label();
            this.F3DxMkORIGIN_circle = new System.Windows.Forms.TextBox();
            this.F3DxMkButton = new System.Windows.Forms.Button();
            this.F3DxfButtonOpen = new System.Windows.Forms.Button();
            this.F3DxfButtonClear = new System.Windows.Forms.Button();
            this.F3DxfLabelFile = new System.Windows.Forms.Label();
            this.F3DxfComboBoxXYZ = new System.Windows.Forms.ComboBox();
            this.F3DxflabelXYZ = new System.Windows.Forms.Label();
            this.F3Dxf_TB_X = new System.Windows.Forms.TextBox();
            this.F3Dxf_TB_Y = new System.Windows.Forms.TextBox();
            this.F3Dxf_TB_Z = new System.Windows.Forms.TextBox();
            this.saveFileDialog3 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog3 = new System.Windows.Forms.OpenFileDialog();
            this.F3tabControl.SuspendLayout();
            this.F3tabPageStock.SuspendLayout();
            this.F3tabControlStock.SuspendLayout();
            this.F3tabPageMinMax.SuspendLayout();
            this.F3tabPageSizeCenter.SuspendLayout();
            this.F3tabPageSizeMax.SuspendLayout();
            this.F3tabPageDxMk.SuspendLayout();
            this.F3tabPageDxf.SuspendLayout();
            this.SuspendLayout();
            // 
            // F3tabControl
            // 
            this.F3tabControl.Controls.Add(this.F3tabPageStock);
            this.F3tabControl.Controls.Add(this.F3tabPageDxMk);
            this.F3tabControl.Controls.Add(this.F3tabPageDxf);
            this.F3tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.F3tabControl.Location = new System.Drawing.Point(0, 0);
            this.F3tabControl.Name = "F3tabControl";
            this.F3tabControl.SelectedIndex = 0;
            this.F3tabControl.Size = new System.Drawing.Size(300, 280);
            // 
            // F3tabPageStock
            // 
            this.F3tabPageStock.Controls.Add(this.F3tabControlStock);
            this.F3tabPageStock.Controls.Add(this.F3RB_Box);
            this.F3tabPageStock.Controls.Add(this.F3RB_Cylinder);
            this.F3tabPageStock.Controls.Add(this.F3RB_Ball);
            this.F3tabPageStock.Controls.Add(this.F3labelFit);
            this.F3tabPageStock.Controls.Add(this.F3CB_MaxMin);
            this.F3tabPageStock.Controls.Add(this.F3CB_ORIGN);
            this.F3tabPageStock.Location = new System.Drawing.Point(4, 22);
            this.F3tabPageStock.Name = "F3tabPageStock";
            this.F3tabPageStock.Padding = new System.Windows.Forms.Padding(3);
            this.F3tabPageStock.Size = new System.Drawing.Size(292, 254);
            this.F3tabPageStock.Text = "素材";
            this.F3tabPageStock.UseVisualStyleBackColor = true;
            // 
            // F3tabPageDxMk
            // 
            this.F3tabPageDxMk.Controls.Add(this.F3DxMklabel1);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMkCheckBox_Z_Layer);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMkCheckBox_G00_Layer);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMkG00XY_Layer);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMkG00Z_Layer);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMklabel2);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMkG01XY_Layer);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMkG01Z_Layer);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMkcheckBox_ORIGIN_Layer);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMkORIGIN_Layer);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMklabel3);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMkORIGIN_circle);
            this.F3tabPageDxMk.Controls.Add(this.F3DxMkButton);
            this.F3tabPageDxMk.Location = new System.Drawing.Point(4, 22);
            this.F3tabPageDxMk.Name = "F3tabPageDxMk";
            this.F3tabPageDxMk.Padding = new System.Windows.Forms.Padding(3);
            this.F3tabPageDxMk.Size = new System.Drawing.Size(292, 254);
            this.F3tabPageDxMk.Text = "DXF 作成";
            this.F3tabPageDxMk.UseVisualStyleBackColor = true;
            // 
            // F3tabPageDxf
            // 
            this.F3tabPageDxf.Controls.Add(this.F3DxfButtonOpen);
            this.F3tabPageDxf.Controls.Add(this.F3DxfButtonClear);
            this.F3tabPageDxf.Controls.Add(this.F3DxfLabelFile);
            this.F3tabPageDxf.Controls.Add(this.F3DxfComboBoxXYZ);
            this.F3tabPageDxf.Controls.Add(this.F3DxflabelXYZ);
            this.F3tabPageDxf.Controls.Add(this.F3Dxf_TB_X);
            this.F3tabPageDxf.Controls.Add(this.F3Dxf_TB_Y);
            this.F3tabPageDxf.Controls.Add(this.F3Dxf_TB_Z);
            this.F3tabPageDxf.BackColor = System.Drawing.Color.Pink;
            this.F3tabPageDxf.Location = new System.Drawing.Point(4, 22);
            this.F3tabPageDxf.Name = "F3tabPageDxf";
            this.F3tabPageDxf.Padding = new System.Windows.Forms.Padding(3);
            this.F3tabPageDxf.Size = new System.Drawing.Size(292, 254);
            this.F3tabPageDxf.Text = "DXF 表示";
            // 
            // F3tabControlStock
            // 
            this.F3tabControlStock.Controls.Add(this.F3tabPageMinMax);
            this.F3tabControlStock.Controls.Add(this.F3tabPageSizeCenter);
            this.F3tabControlStock.Controls.Add(this.F3tabPageSizeMax);
            this.F3tabControlStock.Location = new System.Drawing.Point(6, 6);
            this.F3tabControlStock.Name = "F3tabControlStock";
            this.F3tabControlStock.SelectedIndex = 0;
            this.F3tabControlStock.Size = new System.Drawing.Size(280, 110);
            this.F3tabControlStock.SelectedIndexChanged += new System.EventHandler(this.F3tabControlStock_SelectedIndexChanged);
            // 
            // F3tabPageMinMax
            // 
            this.F3tabPageMinMax.Controls.Add(this.F3labelXYZ1);
            this.F3tabPageMinMax.Controls.Add(this.F3_TB_NX);
            this.F3tabPageMinMax.Controls.Add(this.F3_TB_PX);
            this.F3tabPageMinMax.Controls.Add(this.F3_TB_NY);
            this.F3tabPageMinMax.Controls.Add(this.F3_TB_PY);
            this.F3tabPageMinMax.Controls.Add(this.F3_TB_NZ);
            this.F3tabPageMinMax.Controls.Add(this.F3_TB_PZ);
            this.F3tabPageMinMax.Location = new System.Drawing.Point(4, 22);
            this.F3tabPageMinMax.Name = "F3tabPageMinMax";
            this.F3tabPageMinMax.Padding = new System.Windows.Forms.Padding(3);
            this.F3tabPageMinMax.Size = new System.Drawing.Size(272, 84);
            this.F3tabPageMinMax.Text = "最小 ～ 最大";
            this.F3tabPageMinMax.UseVisualStyleBackColor = true;
            // 
            // F3labelXYZ1
            // 
            this.F3labelXYZ1.AutoSize = true;
            this.F3labelXYZ1.Location = new System.Drawing.Point(10, 9);
            this.F3labelXYZ1.Name = "F3labelXYZ1";
            this.F3labelXYZ1.Text = "X\r\n\r\nY\r\n\r\nZ";
            // 
            // F3_TB_NX
            // 
            this.F3_TB_NX.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_NX.Location = new System.Drawing.Point(30, 6);
            this.F3_TB_NX.Name = "F3_TB_NX";
            this.F3_TB_NX.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_NX.Text = "-50";
            this.F3_TB_NX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_NX.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_PX
            // 
            this.F3_TB_PX.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_PX.Location = new System.Drawing.Point(150, 6);
            this.F3_TB_PX.Name = "F3_TB_PX";
            this.F3_TB_PX.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_PX.Text = "50";
            this.F3_TB_PX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_PX.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_NY
            // 
            this.F3_TB_NY.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_NY.Location = new System.Drawing.Point(30, 30);
            this.F3_TB_NY.Name = "F3_TB_NY";
            this.F3_TB_NY.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_NY.Text = "-50";
            this.F3_TB_NY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_NY.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_PY
            // 
            this.F3_TB_PY.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_PY.Location = new System.Drawing.Point(150, 30);
            this.F3_TB_PY.Name = "F3_TB_PY";
            this.F3_TB_PY.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_PY.Text = "50";
            this.F3_TB_PY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_PY.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_NZ
            // 
            this.F3_TB_NZ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_NZ.Location = new System.Drawing.Point(30, 54);
            this.F3_TB_NZ.Name = "F3_TB_NZ";
            this.F3_TB_NZ.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_NZ.Text = "-50";
            this.F3_TB_NZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_NZ.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_PZ
            // 
            this.F3_TB_PZ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_PZ.Location = new System.Drawing.Point(150, 54);
            this.F3_TB_PZ.Name = "F3_TB_PZ";
            this.F3_TB_PZ.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_PZ.Text = "50";
            this.F3_TB_PZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_PZ.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3tabPageSizeCenter
            // 
            this.F3tabPageSizeCenter.Controls.Add(this.F3labelXYZ2);
            this.F3tabPageSizeCenter.Controls.Add(this.F3_TB_SX);
            this.F3tabPageSizeCenter.Controls.Add(this.F3_TB_CX);
            this.F3tabPageSizeCenter.Controls.Add(this.F3_TB_SY);
            this.F3tabPageSizeCenter.Controls.Add(this.F3_TB_CY);
            this.F3tabPageSizeCenter.Controls.Add(this.F3_TB_SZ);
            this.F3tabPageSizeCenter.Controls.Add(this.F3_TB_CZ);
            this.F3tabPageSizeCenter.Location = new System.Drawing.Point(4, 22);
            this.F3tabPageSizeCenter.Name = "F3tabPageSizeCenter";
            this.F3tabPageSizeCenter.Padding = new System.Windows.Forms.Padding(3);
            this.F3tabPageSizeCenter.Size = new System.Drawing.Size(272, 84);
            this.F3tabPageSizeCenter.Text = "サイズ ・ 中心";
            this.F3tabPageSizeCenter.UseVisualStyleBackColor = true;
            // 
            // F3labelXYZ2
            // 
            this.F3labelXYZ2.AutoSize = true;
            this.F3labelXYZ2.Location = new System.Drawing.Point(10, 9);
            this.F3labelXYZ2.Name = "F3labelXYZ2";
            this.F3labelXYZ2.Text = "X\r\n\r\nY\r\n\r\nZ";
            // 
            // F3_TB_SX
            // 
            this.F3_TB_SX.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_SX.Location = new System.Drawing.Point(30, 6);
            this.F3_TB_SX.Name = "F3_TB_SX";
            this.F3_TB_SX.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_SX.Text = "100";
            this.F3_TB_SX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_SX.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_CX
            // 
            this.F3_TB_CX.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_CX.Location = new System.Drawing.Point(150, 6);
            this.F3_TB_CX.Name = "F3_TB_CX";
            this.F3_TB_CX.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_CX.Text = "0";
            this.F3_TB_CX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_CX.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_SY
            // 
            this.F3_TB_SY.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_SY.Location = new System.Drawing.Point(30, 30);
            this.F3_TB_SY.Name = "F3_TB_SY";
            this.F3_TB_SY.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_SY.Text = "100";
            this.F3_TB_SY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_SY.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_CY
            // 
            this.F3_TB_CY.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_CY.Location = new System.Drawing.Point(150, 30);
            this.F3_TB_CY.Name = "F3_TB_CY";
            this.F3_TB_CY.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_CY.Text = "0";
            this.F3_TB_CY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_CY.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_SZ
            // 
            this.F3_TB_SZ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_SZ.Location = new System.Drawing.Point(30, 54);
            this.F3_TB_SZ.Name = "F3_TB_SZ";
            this.F3_TB_SZ.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_SZ.Text = "100";
            this.F3_TB_SZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_SZ.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_CZ
            // 
            this.F3_TB_CZ.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_CZ.Location = new System.Drawing.Point(150, 54);
            this.F3_TB_CZ.Name = "F3_TB_CZ";
            this.F3_TB_CZ.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_CZ.Text = "0";
            this.F3_TB_CZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_CZ.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3tabPageSizeMax
            // 
            this.F3tabPageSizeMax.Controls.Add(this.F3labelXYZ3);
            this.F3tabPageSizeMax.Controls.Add(this.F3_TB_SX2);
            this.F3tabPageSizeMax.Controls.Add(this.F3_TB_PX2);
            this.F3tabPageSizeMax.Controls.Add(this.F3_TB_SY2);
            this.F3tabPageSizeMax.Controls.Add(this.F3_TB_PY2);
            this.F3tabPageSizeMax.Controls.Add(this.F3_TB_SZ2);
            this.F3tabPageSizeMax.Controls.Add(this.F3_TB_PZ2);
            this.F3tabPageSizeMax.Location = new System.Drawing.Point(4, 22);
            this.F3tabPageSizeMax.Name = "F3tabPageSizeMax";
            this.F3tabPageSizeMax.Padding = new System.Windows.Forms.Padding(3);
            this.F3tabPageSizeMax.Size = new System.Drawing.Size(272, 84);
            this.F3tabPageSizeMax.Text = "サイズ ・ 最大";
            this.F3tabPageSizeMax.UseVisualStyleBackColor = true;
            // 
            // F3labelXYZ3
            // 
            this.F3labelXYZ3.AutoSize = true;
            this.F3labelXYZ3.Location = new System.Drawing.Point(10, 9);
            this.F3labelXYZ3.Name = "F3labelXYZ3";
            this.F3labelXYZ3.Text = "X\r\n\r\nY\r\n\r\nZ";
            // 
            // F3_TB_SX2
            // 
            this.F3_TB_SX2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_SX2.Location = new System.Drawing.Point(30, 6);
            this.F3_TB_SX2.Name = "F3_TB_SX2";
            this.F3_TB_SX2.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_SX2.Text = "100";
            this.F3_TB_SX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_SX2.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_PX2
            // 
            this.F3_TB_PX2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_PX2.Location = new System.Drawing.Point(150, 6);
            this.F3_TB_PX2.Name = "F3_TB_PX2";
            this.F3_TB_PX2.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_PX2.Text = "50";
            this.F3_TB_PX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_PX2.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_SY2
            // 
            this.F3_TB_SY2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_SY2.Location = new System.Drawing.Point(30, 30);
            this.F3_TB_SY2.Name = "F3_TB_SY2";
            this.F3_TB_SY2.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_SY2.Text = "100";
            this.F3_TB_SY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_SY2.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_PY2
            // 
            this.F3_TB_PY2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_PY2.Location = new System.Drawing.Point(150, 30);
            this.F3_TB_PY2.Name = "F3_TB_PY2";
            this.F3_TB_PY2.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_PY2.Text = "50";
            this.F3_TB_PY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_PY2.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_SZ2
            // 
            this.F3_TB_SZ2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_SZ2.Location = new System.Drawing.Point(30, 54);
            this.F3_TB_SZ2.Name = "F3_TB_SZ2";
            this.F3_TB_SZ2.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_SZ2.Text = "100";
            this.F3_TB_SZ2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_SZ2.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3_TB_PZ2
            // 
            this.F3_TB_PZ2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3_TB_PZ2.Location = new System.Drawing.Point(150, 54);
            this.F3_TB_PZ2.Name = "F3_TB_PZ2";
            this.F3_TB_PZ2.Size = new System.Drawing.Size(80, 19);
            this.F3_TB_PZ2.Text = "50";
            this.F3_TB_PZ2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3_TB_PZ2.TextChanged += new System.EventHandler(this.F3_TB_TextChanged);
            // 
            // F3RB_Box
            // 
            this.F3RB_Box.Checked = true;
            this.F3RB_Box.Location = new System.Drawing.Point(12, 124);
            this.F3RB_Box.Name = "F3RB_Box";
            this.F3RB_Box.Size = new System.Drawing.Size(80, 16);
            this.F3RB_Box.Text = "直方体";
            this.F3RB_Box.UseVisualStyleBackColor = true;
            this.F3RB_Box.CheckedChanged += new System.EventHandler(this.F3RB_CheckedChanged);
            // 
            // F3RB_Cylinder
            // 
            this.F3RB_Cylinder.Location = new System.Drawing.Point(102, 124);
            this.F3RB_Cylinder.Name = "F3RB_Cylinder";
            this.F3RB_Cylinder.Size = new System.Drawing.Size(80, 16);
            this.F3RB_Cylinder.Text = "円柱";
            this.F3RB_Cylinder.UseVisualStyleBackColor = true;
            this.F3RB_Cylinder.CheckedChanged += new System.EventHandler(this.F3RB_CheckedChanged);
            // 
            // F3RB_Ball
            // 
            this.F3RB_Ball.Location = new System.Drawing.Point(192, 124);
            this.F3RB_Ball.Name = "F3RB_Ball";
            this.F3RB_Ball.Size = new System.Drawing.Size(80, 16);
            this.F3RB_Ball.Text = "球";
            this.F3RB_Ball.UseVisualStyleBackColor = true;
            this.F3RB_Ball.CheckedChanged += new System.EventHandler(this.F3RB_CheckedChanged);
            // 
            // F3labelFit
            // 
            this.F3labelFit.AutoSize = true;
            this.F3labelFit.Location = new System.Drawing.Point(12, 150);
            this.F3labelFit.Name = "F3labelFit";
            this.F3labelFit.Text = "プログラムの範囲に合わせる";
            this.F3labelFit.UseVisualStyleBackColor = true;
            this.F3labelFit.CheckedChanged += new System.EventHandler(this.F3CB_CheckedChanged);
            // 
            // F3CB_MaxMin
            // 
            this.F3CB_MaxMin.AutoSize = true;
            this.F3CB_MaxMin.Location = new System.Drawing.Point(12, 172);
            this.F3CB_MaxMin.Name = "F3CB_MaxMin";
            this.F3CB_MaxMin.Text = "範囲 ( Min ～ Max ) を表示";
            this.F3CB_MaxMin.UseVisualStyleBackColor = true;
            this.F3CB_MaxMin.CheckedChanged += new System.EventHandler(this.F3CB_CheckedChanged);
            // 
            // F3CB_ORIGN
            // 
            this.F3CB_ORIGN.AutoSize = true;
            this.F3CB_ORIGN.Checked = true;
            this.F3CB_ORIGN.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F3CB_ORIGN.Location = new System.Drawing.Point(12, 194);
            this.F3CB_ORIGN.Name = "F3CB_ORIGN";
            this.F3CB_ORIGN.Text = "原点の矢印を表示";
            this.F3CB_ORIGN.UseVisualStyleBackColor = true;
            this.F3CB_ORIGN.CheckedChanged += new System.EventHandler(this.F3CB_CheckedChanged);
            // 
            // F3DxMklabel1
            // 
            this.F3DxMklabel1.AutoSize = true;
            this.F3DxMklabel1.Location = new System.Drawing.Point(98, 12);
            this.F3DxMklabel1.Name = "F3DxMklabel1";
            this.F3DxMklabel1.Text = "XY のレイヤー";
            // 
            // F3DxMkCheckBox_Z_Layer
            // 
            this.F3DxMkCheckBox_Z_Layer.AutoSize = true;
            this.F3DxMkCheckBox_Z_Layer.Location = new System.Drawing.Point(188, 10);
            this.F3DxMkCheckBox_Z_Layer.Name = "F3DxMkCheckBox_Z_Layer";
            this.F3DxMkCheckBox_Z_Layer.Text = "Z だけの移動";
            this.F3DxMkCheckBox_Z_Layer.UseVisualStyleBackColor = true;
            // 
            // F3DxMkCheckBox_G00_Layer
            // 
            this.F3DxMkCheckBox_G00_Layer.AutoSize = true;
            this.F3DxMkCheckBox_G00_Layer.Checked = true;
            this.F3DxMkCheckBox_G00_Layer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F3DxMkCheckBox_G00_Layer.Location = new System.Drawing.Point(12, 34);
            this.F3DxMkCheckBox_G00_Layer.Name = "F3DxMkCheckBox_G00_Layer";
            this.F3DxMkCheckBox_G00_Layer.Text = "G00";
            this.F3DxMkCheckBox_G00_Layer.UseVisualStyleBackColor = true;
            // 
            // F3DxMkG00XY_Layer
            // 
            this.F3DxMkG00XY_Layer.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3DxMkG00XY_Layer.Location = new System.Drawing.Point(98, 32);
            this.F3DxMkG00XY_Layer.Name = "F3DxMkG00XY_Layer";
            this.F3DxMkG00XY_Layer.Size = new System.Drawing.Size(80, 19);
            this.F3DxMkG00XY_Layer.Text = "G00";
            this.F3DxMkG00XY_Layer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // F3DxMkG00Z_Layer
            // 
            this.F3DxMkG00Z_Layer.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3DxMkG00Z_Layer.Location = new System.Drawing.Point(188, 32);
            this.F3DxMkG00Z_Layer.Name = "F3DxMkG00Z_Layer";
            this.F3DxMkG00Z_Layer.Size = new System.Drawing.Size(80, 19);
            this.F3DxMkG00Z_Layer.Text = "G00Z";
            this.F3DxMkG00Z_Layer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // F3DxMklabel2
            // 
            this.F3DxMklabel2.AutoSize = true;
            this.F3DxMklabel2.Location = new System.Drawing.Point(30, 60);
            this.F3DxMklabel2.Name = "F3DxMklabel2";
            this.F3DxMklabel2.Text = "G01";
            // 
            // F3DxMkG01XY_Layer
            // 
            this.F3DxMkG01XY_Layer.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3DxMkG01XY_Layer.Location = new System.Drawing.Point(98, 57);
            this.F3DxMkG01XY_Layer.Name = "F3DxMkG01XY_Layer";
            this.F3DxMkG01XY_Layer.Size = new System.Drawing.Size(80, 19);
            this.F3DxMkG01XY_Layer.Text = "G01";
            this.F3DxMkG01XY_Layer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // F3DxMkG01Z_Layer
            // 
            this.F3DxMkG01Z_Layer.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3DxMkG01Z_Layer.Location = new System.Drawing.Point(188, 57);
            this.F3DxMkG01Z_Layer.Name = "F3DxMkG01Z_Layer";
            this.F3DxMkG01Z_Layer.Size = new System.Drawing.Size(80, 19);
            this.F3DxMkG01Z_Layer.Text = "G01Z";
            this.F3DxMkG01Z_Layer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // F3DxMkcheckBox_ORIGIN_Layer
            // 
            this.F3DxMkcheckBox_ORIGIN_Layer.AutoSize = true;
            this.F3DxMkcheckBox_ORIGIN_Layer.Checked = true;
            this.F3DxMkcheckBox_ORIGIN_Layer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.F3DxMkcheckBox_ORIGIN_Layer.Location = new System.Drawing.Point(12, 84);
            this.F3DxMkcheckBox_ORIGIN_Layer.Name = "F3DxMkcheckBox_ORIGIN_Layer";
            this.F3DxMkcheckBox_ORIGIN_Layer.Text = "原点円";
            this.F3DxMkcheckBox_ORIGIN_Layer.UseVisualStyleBackColor = true;
            // 
            // F3DxMkORIGIN_Layer
            // 
            this.F3DxMkORIGIN_Layer.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3DxMkORIGIN_Layer.Location = new System.Drawing.Point(98, 82);
            this.F3DxMkORIGIN_Layer.Name = "F3DxMkORIGIN_Layer";
            this.F3DxMkORIGIN_Layer.Size = new System.Drawing.Size(80, 19);
            this.F3DxMkORIGIN_Layer.Text = "ORIGIN";
            this.F3DxMkORIGIN_Layer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // F3DxMklabel3
            // 
            this.F3DxMklabel3.AutoSize = true;
            this.F3DxMklabel3.Location = new System.Drawing.Point(30, 110);
            this.F3DxMklabel3.Name = "F3DxMklabel3";
            this.F3DxMklabel3.Text = "直径";
            // 
            // F3DxMkORIGIN_circle
            // 
            this.F3DxMkORIGIN_circle.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3DxMkORIGIN_circle.Location = new System.Drawing.Point(98, 107);
            this.F3DxMkORIGIN_circle.Name = "F3DxMkORIGIN_circle";
            this.F3DxMkORIGIN_circle.Size = new System.Drawing.Size(80, 19);
            this.F3DxMkORIGIN_circle.Text = "20";
            this.F3DxMkORIGIN_circle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // F3DxMkButton
            // 
            this.F3DxMkButton.Location = new System.Drawing.Point(98, 140);
            this.F3DxMkButton.Name = "F3DxMkButton";
            this.F3DxMkButton.Size = new System.Drawing.Size(170, 23);
            this.F3DxMkButton.Text = "DXF ファイルを作る...";
            this.F3DxMkButton.UseVisualStyleBackColor = true;
            this.F3DxMkButton.Click += new System.EventHandler(this.F3DxMkButton_Click);
            // 
            // F3DxfButtonOpen
            // 
            this.F3DxfButtonOpen.Location = new System.Drawing.Point(10, 10);
            this.F3DxfButtonOpen.Name = "F3DxfButtonOpen";
            this.F3DxfButtonOpen.Size = new System.Drawing.Size(140, 23);
            this.F3DxfButtonOpen.Text = "DXF ファイルを選ぶ...";
            this.F3DxfButtonOpen.UseVisualStyleBackColor = true;
            this.F3DxfButtonOpen.Click += new System.EventHandler(this.F3DxfButtonOpen_Click);
            // 
            // F3DxfButtonClear
            // 
            this.F3DxfButtonClear.Location = new System.Drawing.Point(160, 10);
            this.F3DxfButtonClear.Name = "F3DxfButtonClear";
            this.F3DxfButtonClear.Size = new System.Drawing.Size(80, 23);
            this.F3DxfButtonClear.Text = "消す";
            this.F3DxfButtonClear.UseVisualStyleBackColor = true;
            this.F3DxfButtonClear.Click += new System.EventHandler(this.F3DxfButtonClear_Click);
            // 
            // F3DxfLabelFile
            // 
            this.F3DxfLabelFile.Location = new System.Drawing.Point(10, 40);
            this.F3DxfLabelFile.Name = "F3DxfLabelFile";
            this.F3DxfLabelFile.Size = new System.Drawing.Size(270, 36);
            // 
            // F3DxfComboBoxXYZ
            // 
            this.F3DxfComboBoxXYZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.F3DxfComboBoxXYZ.FormattingEnabled = true;
            this.F3DxfComboBoxXYZ.Items.AddRange(new object[] {
            "G17 ( XY )",
            "G18 ( ZX )",
            "G19 ( YZ )"});
            this.F3DxfComboBoxXYZ.Location = new System.Drawing.Point(10, 82);
            this.F3DxfComboBoxXYZ.Name = "F3DxfComboBoxXYZ";
            this.F3DxfComboBoxXYZ.Size = new System.Drawing.Size(120, 20);
            this.F3DxfComboBoxXYZ.SelectedIndexChanged += new System.EventHandler(this.F3DxfComboBoxXYZ_SelectedIndexChanged);
            // 
            // F3DxflabelXYZ
            // 
            this.F3DxflabelXYZ.AutoSize = true;
            this.F3DxflabelXYZ.Location = new System.Drawing.Point(10, 112);
            this.F3DxflabelXYZ.Name = "F3DxflabelXYZ";
            this.F3DxflabelXYZ.Text = "ずらす量 X ・ Y ・ Z";
            // 
            // F3Dxf_TB_X
            // 
            this.F3Dxf_TB_X.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3Dxf_TB_X.Location = new System.Drawing.Point(10, 130);
            this.F3Dxf_TB_X.Name = "F3Dxf_TB_X";
            this.F3Dxf_TB_X.Size = new System.Drawing.Size(80, 19);
            this.F3Dxf_TB_X.Text = "0";
            this.F3Dxf_TB_X.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3Dxf_TB_X.TextChanged += new System.EventHandler(this.F3Dxf_TB_TextChanged);
            // 
            // F3Dxf_TB_Y
            // 
            this.F3Dxf_TB_Y.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3Dxf_TB_Y.Location = new System.Drawing.Point(100, 130);
            this.F3Dxf_TB_Y.Name = "F3Dxf_TB_Y";
            this.F3Dxf_TB_Y.Size = new System.Drawing.Size(80, 19);
            this.F3Dxf_TB_Y.Text = "0";
            this.F3Dxf_TB_Y.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3Dxf_TB_Y.TextChanged += new System.EventHandler(this.F3Dxf_TB_TextChanged);
            // 
            // F3Dxf_TB_Z
            // 
            this.F3Dxf_TB_Z.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.F3Dxf_TB_Z.Location = new System.Drawing.Point(190, 130);
            this.F3Dxf_TB_Z.Name = "F3Dxf_TB_Z";
            this.F3Dxf_TB_Z.Size = new System.Drawing.Size(80, 19);
            this.F3Dxf_TB_Z.Text = "0";
            this.F3Dxf_TB_Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.F3Dxf_TB_Z.TextChanged += new System.EventHandler(this.F3Dxf_TB_TextChanged);
            // 
            // Form3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 280);
            this.Controls.Add(this.F3tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "素材 ・ DXF";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form3_FormClosing);
            this.Load += new System.EventHandler(this.Form3_Load);
            this.F3tabControl.ResumeLayout(false);
            this.F3tabPageStock.ResumeLayout(false);
            this.F3tabPageStock.PerformLayout();
            this.F3tabControlStock.ResumeLayout(false);
            this.F3tabPageMinMax.ResumeLayout(false);
            this.F3tabPageMinMax.PerformLayout();
            this.F3tabPageSizeCenter.ResumeLayout(false);
            this.F3tabPageSizeCenter.PerformLayout();
            this.F3tabPageSizeMax.ResumeLayout(false);
            this.F3tabPageSizeMax.PerformLayout();
            this.F3tabPageDxMk.ResumeLayout(false);
            this.F3tabPageDxMk.PerformLayout();
            this.F3tabPageDxf.ResumeLayout(false);
            this.F3tabPageDxf.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public TabControl F3tabControl;
        private TabPage F3tabPageStock;
        private TabPage F3tabPageDxMk;
        private TabPage F3tabPageDxf;
        private TabControl F3tabControlStock;
        private TabPage F3tabPageMinMax;
        private Label F3labelXYZ1;
        public TextBox F3_TB_NX;
        public TextBox F3_TB_PX;
        public TextBox F3_TB_NY;
        public TextBox F3_TB_PY;
        public TextBox F3_TB_NZ;
        public TextBox F3_TB_PZ;
        private TabPage F3tabPageSizeCenter;
        private Label F3labelXYZ2;
        public TextBox F3_TB_SX;
        public TextBox F3_TB_CX;
        public TextBox F3_TB_SY;
        public TextBox F3_TB_CY;
        public TextBox F3_TB_SZ;
        public TextBox F3_TB_CZ;
        private TabPage F3tabPageSizeMax;
        private Label F3labelXYZ3;
        public TextBox F3_TB_SX2;
        public TextBox F3_TB_PX2;
        public TextBox F3_TB_SY2;
        public TextBox F3_TB_PY2;
        public TextBox F3_TB_SZ2;
        public TextBox F3_TB_PZ2;
        private RadioButton F3RB_Box;
        private RadioButton F3RB_Cylinder;
        private RadioButton F3RB_Ball;
        public CheckBox F3labelFit;
        public CheckBox F3CB_MaxMin;
        public CheckBox F3CB_ORIGN;
        private Label F3DxMklabel1;
        private CheckBox F3DxMkCheckBox_Z_Layer;
        private CheckBox F3DxMkCheckBox_G00_Layer;
        private TextBox F3DxMkG00XY_Layer;
        private TextBox F3DxMkG00Z_Layer;
        private Label F3DxMklabel2;
        private TextBox F3DxMkG01XY_Layer;
        private TextBox F3DxMkG01Z_Layer;
        private CheckBox F3DxMkcheckBox_ORIGIN_Layer;
        private TextBox F3DxMkORIGIN_Layer;
        private Label F3DxMklabel3;
        private TextBox F3DxMkORIGIN_circle;
        private Button F3DxMkButton;
        private Button F3DxfButtonOpen;
        private Button F3DxfButtonClear;
        private Label F3DxfLabelFile;
        private ComboBox F3DxfComboBoxXYZ;
        private Label F3DxflabelXYZ;
        private TextBox F3Dxf_TB_X;
        private TextBox F3Dxf_TB_Y;
        private TextBox F3Dxf_TB_Z;
        private SaveFileDialog saveFileDialog3;
        private OpenFileDialog openFileDialog3;
    }
}
