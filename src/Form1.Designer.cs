namespace SOLBENEX
{
    partial class Form1
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上書き保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前を付けて保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.フォントToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.テキスト背景ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.置換ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.メモToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nC説明ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nC言語ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.描画操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nCくDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定の初期化ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nCくDreadmetxtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.描画ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全解析ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.コメントToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コメントを解除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.切り取りToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.貼り付けToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.すべて選択ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.戻るToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.F1timer = new System.Windows.Forms.Timer(this.components);
            this.F1FormMoveT = new System.Windows.Forms.Timer(this.components);
            this.F1toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.buttonErase = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.F2labelX = new System.Windows.Forms.Label();
            this.F2labelY = new System.Windows.Forms.Label();
            this.F2labelZ = new System.Windows.Forms.Label();
            this.labelSPower = new System.Windows.Forms.Label();
            this.F2labelToolNum = new System.Windows.Forms.Label();
            this.F2labelOFFSET = new System.Windows.Forms.Label();
            this.F1PlayButton = new System.Windows.Forms.Button();
            this.F1StopLabel = new System.Windows.Forms.Label();
            this.F2labelMagentaXYZmax = new System.Windows.Forms.Label();
            this.F2labelMagentaXYZmin = new System.Windows.Forms.Label();
            this.F2labelXYZ = new System.Windows.Forms.Label();
            this.glControl1 = new OpenTK.GLControl();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxCAM_L = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxCAM_F = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxCAM_Ps = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxCAM_Dw = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.F1tOfset = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxE = new System.Windows.Forms.CheckBox();
            this.checkBoxOffset = new System.Windows.Forms.CheckBox();
            this.groupBoxOffset = new System.Windows.Forms.GroupBox();
            this.radioButtonClose = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.radioButtonOpen = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonCAM_Near = new System.Windows.Forms.RadioButton();
            this.radioButtonCAM_Cen = new System.Windows.Forms.RadioButton();
            this.radioButtonCAM_Cir = new System.Windows.Forms.RadioButton();
            this.labelCAM_Cir1 = new System.Windows.Forms.Label();
            this.textBoxCAM_Cir = new System.Windows.Forms.TextBox();
            this.labelCAM_Cir2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.comboBoxSerialPorts = new System.Windows.Forms.ComboBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.DisconnectButton = new System.Windows.Forms.Button();
            this.sendButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.tGrblX = new System.Windows.Forms.Label();
            this.tGrblY = new System.Windows.Forms.Label();
            this.labelSend = new System.Windows.Forms.Label();
            this.buttonUL = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonUR = new System.Windows.Forms.Button();
            this.buttonL = new System.Windows.Forms.Button();
            this.buttonG00X0Y0 = new System.Windows.Forms.Button();
            this.buttonR = new System.Windows.Forms.Button();
            this.buttonDL = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonDR = new System.Windows.Forms.Button();
            this.buttonSG = new System.Windows.Forms.Button();
            this.buttonQ = new System.Windows.Forms.Button();
            this.buttonSX = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxMoveLength = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxLaserOutput = new System.Windows.Forms.TextBox();
            this.buttonM3 = new System.Windows.Forms.Button();
            this.buttonM5 = new System.Windows.Forms.Button();
            this.buttonG92 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxUL = new System.Windows.Forms.CheckBox();
            this.checkBoxUR = new System.Windows.Forms.CheckBox();
            this.checkBoxDL = new System.Windows.Forms.CheckBox();
            this.checkBoxDR = new System.Windows.Forms.CheckBox();
            this.labeGrblU = new System.Windows.Forms.Label();
            this.labeGrblD = new System.Windows.Forms.Label();
            this.buttonCenterGo = new System.Windows.Forms.Button();
            this.buttonSRe = new System.Windows.Forms.Button();
            this.labelGrblCenter = new System.Windows.Forms.Label();
            this.labelGrblRe = new System.Windows.Forms.Label();
            this.textBoxGrblRe = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxCAM_LA = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxCAM_FA = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxCAM_PsA = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxCAM_DwA = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.F1tOfsetA = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.checkBoxEA = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.F1textAL = new System.Windows.Forms.TextBox();
            this.F1comboBox1 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.F1tTextW = new System.Windows.Forms.TextBox();
            this.buttonOL = new System.Windows.Forms.Button();
            this.buttonOLs = new System.Windows.Forms.Button();
            this.buttonOLe = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.F1tELL = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.F1tSPL = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.tOriginName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.F1tMovX = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.F1tMovY = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBoxBezier = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxBezierV = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.glControl1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxOffset.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.表示ToolStripMenuItem,
            this.設定ToolStripMenuItem,
            this.置換ToolStripMenuItem,
            this.メモToolStripMenuItem,
            this.nC説明ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.開くToolStripMenuItem,
            this.上書き保存ToolStripMenuItem,
            this.名前を付けて保存ToolStripMenuItem,
            this.終了ToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // 開くToolStripMenuItem
            // 
            this.開くToolStripMenuItem.Name = "開くToolStripMenuItem";
            this.開くToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.開くToolStripMenuItem.Text = "開く";
            this.開くToolStripMenuItem.Click += new System.EventHandler(this.開くToolStripMenuItem_Click);
            // 
            // 上書き保存ToolStripMenuItem
            // 
            this.上書き保存ToolStripMenuItem.Enabled = false;
            this.上書き保存ToolStripMenuItem.Name = "上書き保存ToolStripMenuItem";
            this.上書き保存ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.上書き保存ToolStripMenuItem.Text = "上書き保存";
            this.上書き保存ToolStripMenuItem.Click += new System.EventHandler(this.上書き保存ToolStripMenuItem_Click);
            // 
            // 名前を付けて保存ToolStripMenuItem
            // 
            this.名前を付けて保存ToolStripMenuItem.Name = "名前を付けて保存ToolStripMenuItem";
            this.名前を付けて保存ToolStripMenuItem.Text = "名前を付けて保存";
            this.名前を付けて保存ToolStripMenuItem.Click += new System.EventHandler(this.名前を付けて保存ToolStripMenuItem_Click);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Text = "終了";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
            // 
            // 表示ToolStripMenuItem
            // 
            this.表示ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.フォントToolStripMenuItem,
            this.テキスト背景ToolStripMenuItem});
            this.表示ToolStripMenuItem.Name = "表示ToolStripMenuItem";
            this.表示ToolStripMenuItem.Text = "表示(&V)";
            // 
            // フォントToolStripMenuItem
            // 
            this.フォントToolStripMenuItem.Name = "フォントToolStripMenuItem";
            this.フォントToolStripMenuItem.Text = "フォント";
            this.フォントToolStripMenuItem.Click += new System.EventHandler(this.フォントToolStripMenuItem_Click);
            // 
            // テキスト背景ToolStripMenuItem
            // 
            this.テキスト背景ToolStripMenuItem.Name = "テキスト背景ToolStripMenuItem";
            this.テキスト背景ToolStripMenuItem.Text = "テキスト背景 黒";
            this.テキスト背景ToolStripMenuItem.Click += new System.EventHandler(this.テキスト背景ToolStripMenuItem_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Text = "設定";
            this.設定ToolStripMenuItem.Click += new System.EventHandler(this.設定ToolStripMenuItem_Click);
            // 
            // 置換ToolStripMenuItem
            // 
            this.置換ToolStripMenuItem.Name = "置換ToolStripMenuItem";
            this.置換ToolStripMenuItem.Text = "置換";
            this.置換ToolStripMenuItem.Click += new System.EventHandler(this.置換ToolStripMenuItem_Click_1);
            // 
            // メモToolStripMenuItem
            // 
            this.メモToolStripMenuItem.Name = "メモToolStripMenuItem";
            this.メモToolStripMenuItem.Text = "メモ帳";
            this.メモToolStripMenuItem.Click += new System.EventHandler(this.メモ帳ToolStripMenuItem1_Click);
            // 
            // nC説明ToolStripMenuItem
            // 
            this.nC説明ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nC言語ToolStripMenuItem,
            this.描画操作ToolStripMenuItem,
            this.nCくDToolStripMenuItem,
            this.nCくDreadmetxtToolStripMenuItem,
            this.設定の初期化ToolStripMenuItem});
            this.nC説明ToolStripMenuItem.Name = "nC説明ToolStripMenuItem";
            this.nC説明ToolStripMenuItem.Text = "説明(&H)";
            // 
            // nC言語ToolStripMenuItem
            // 
            this.nC言語ToolStripMenuItem.Name = "nC言語ToolStripMenuItem";
            this.nC言語ToolStripMenuItem.Text = "NC言語";
            this.nC言語ToolStripMenuItem.Click += new System.EventHandler(this.nC言語ToolStripMenuItem_Click);
            // 
            // 描画操作ToolStripMenuItem
            // 
            this.描画操作ToolStripMenuItem.Name = "描画操作ToolStripMenuItem";
            this.描画操作ToolStripMenuItem.Text = "描画操作";
            this.描画操作ToolStripMenuItem.Click += new System.EventHandler(this.描画操作ToolStripMenuItem_Click);
            // 
            // nCくDToolStripMenuItem
            // 
            this.nCくDToolStripMenuItem.Name = "nCくDToolStripMenuItem";
            this.nCくDToolStripMenuItem.Text = "説明書 (PDF)";
            this.nCくDToolStripMenuItem.Click += new System.EventHandler(this.nCくDToolStripMenuItem_Click);
            // 
            // nCくDreadmetxtToolStripMenuItem
            // 
            this.nCくDreadmetxtToolStripMenuItem.Name = "nCくDreadmetxtToolStripMenuItem";
            this.nCくDreadmetxtToolStripMenuItem.Text = "ReadMe.txt";
            this.nCくDreadmetxtToolStripMenuItem.Click += new System.EventHandler(this.nCくDreadmetxtToolStripMenuItem_Click);
            // 
            // 設定の初期化ToolStripMenuItem
            // 
            this.設定の初期化ToolStripMenuItem.Name = "設定の初期化ToolStripMenuItem";
            this.設定の初期化ToolStripMenuItem.Text = "設定の初期化";
            this.設定の初期化ToolStripMenuItem.Click += new System.EventHandler(this.設定の初期化ToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.描画ToolStripMenuItem,
            this.全解析ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.コメントToolStripMenuItem,
            this.コメントを解除ToolStripMenuItem,
            this.toolStripSeparator1,
            this.切り取りToolStripMenuItem,
            this.コピーToolStripMenuItem,
            this.貼り付けToolStripMenuItem,
            this.toolStripSeparator2,
            this.すべて選択ToolStripMenuItem,
            this.toolStripSeparator3,
            this.戻るToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // 描画ToolStripMenuItem
            // 
            this.描画ToolStripMenuItem.Name = "描画ToolStripMenuItem";
            this.描画ToolStripMenuItem.Text = "描画";
            this.描画ToolStripMenuItem.Click += new System.EventHandler(this.描画ToolStripMenuItem_Click);
            // 
            // 全解析ToolStripMenuItem
            // 
            this.全解析ToolStripMenuItem.Name = "全解析ToolStripMenuItem";
            this.全解析ToolStripMenuItem.Text = "全解析";
            this.全解析ToolStripMenuItem.Click += new System.EventHandler(this.全解析ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // コメントToolStripMenuItem
            // 
            this.コメントToolStripMenuItem.Name = "コメントToolStripMenuItem";
            this.コメントToolStripMenuItem.Text = "コメント";
            this.コメントToolStripMenuItem.Click += new System.EventHandler(this.コメントToolStripMenuItem_Click);
            // 
            // コメントを解除ToolStripMenuItem
            // 
            this.コメントを解除ToolStripMenuItem.Name = "コメントを解除ToolStripMenuItem";
            this.コメントを解除ToolStripMenuItem.Text = "コメントを解除";
            this.コメントを解除ToolStripMenuItem.Click += new System.EventHandler(this.コメントを解除ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // 切り取りToolStripMenuItem
            // 
            this.切り取りToolStripMenuItem.Name = "切り取りToolStripMenuItem";
            this.切り取りToolStripMenuItem.Text = "切り取り";
            this.切り取りToolStripMenuItem.Click += new System.EventHandler(this.切り取りToolStripMenuItem_Click);
            // 
            // コピーToolStripMenuItem
            // 
            this.コピーToolStripMenuItem.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem.Text = "コピー";
            this.コピーToolStripMenuItem.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // 貼り付けToolStripMenuItem
            // 
            this.貼り付けToolStripMenuItem.Name = "貼り付けToolStripMenuItem";
            this.貼り付けToolStripMenuItem.Text = "貼り付け";
            this.貼り付けToolStripMenuItem.Click += new System.EventHandler(this.貼り付けToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // すべて選択ToolStripMenuItem
            // 
            this.すべて選択ToolStripMenuItem.Name = "すべて選択ToolStripMenuItem";
            this.すべて選択ToolStripMenuItem.Text = "すべて選択";
            this.すべて選択ToolStripMenuItem.Click += new System.EventHandler(this.すべて選択ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // 戻るToolStripMenuItem
            // 
            this.戻るToolStripMenuItem.Name = "戻るToolStripMenuItem";
            this.戻るToolStripMenuItem.Text = "元に戻す";
            this.戻るToolStripMenuItem.Click += new System.EventHandler(this.戻るToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "NC/DXF|*.nc;*.NC;*.txt;*.TXT;*.min;*.MIN;*.dnc;*.DNC;*.ncd;*.NCD;*.dxf;*.DXF|すべてのファイル (*.*)|*.*";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // 
            // F1timer
            // 
            this.F1timer.Tick += new System.EventHandler(this.F1timer_Tick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.textBox1);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.progressBar1);
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.Controls.Add(this.F1PlayButton);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.glControl1);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(984, 637);
            this.splitContainer1.SplitterDistance = 380;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // textBox1
            // 
            this.textBox1.AllowDrop = true;
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.ContextMenu = null;
            this.textBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.textBox1.HideSelection = false;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.MaxLength = 2147483647;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(380, 565);
            this.textBox1.WordWrap = false;
            this.textBox1.Click += new System.EventHandler(this.TextBox1_Click);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox1_DragDrop);
            this.textBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox1_DragEnter);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox1_KeyUp);
            this.textBox1.MouseEnter += new System.EventHandler(this.textBox1_MouseEnter);
            this.textBox1.MouseLeave += new System.EventHandler(this.textBox1_MouseLeave);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Location = new System.Drawing.Point(3, 573);
            this.label1.Name = "label1";
            this.label1.Text = "1 行目 / 1 行";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar1.Location = new System.Drawing.Point(110, 572);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(80, 14);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(196, 568);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 22);
            this.button1.Text = "変換";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(8, 172);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(64, 22);
            this.button3.Text = "DXF出力";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonErase
            // 
            this.buttonErase.Location = new System.Drawing.Point(76, 172);
            this.buttonErase.Name = "buttonErase";
            this.buttonErase.Size = new System.Drawing.Size(52, 22);
            this.buttonErase.Text = "消去";
            this.buttonErase.UseVisualStyleBackColor = true;
            this.buttonErase.Visible = false;
            this.buttonErase.Click += new System.EventHandler(this.buttonErase_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(3, 594);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(318, 40);
            // 
            // F1PlayButton
            // 
            this.F1PlayButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.F1PlayButton.Location = new System.Drawing.Point(324, 594);
            this.F1PlayButton.Name = "F1PlayButton";
            this.F1PlayButton.Size = new System.Drawing.Size(52, 22);
            this.F1PlayButton.Text = "再生";
            this.F1PlayButton.UseVisualStyleBackColor = true;
            this.F1PlayButton.Click += new System.EventHandler(this.F1PlayButton_Click);
            // 
            // F1StopLabel
            // 
            this.F1StopLabel.AutoSize = true;
            this.F1StopLabel.BackColor = System.Drawing.Color.Black;
            this.F1StopLabel.ForeColor = System.Drawing.Color.Red;
            this.F1StopLabel.Location = new System.Drawing.Point(3, 87);
            this.F1StopLabel.Name = "F1StopLabel";
            this.F1StopLabel.Text = "再生中";
            this.F1StopLabel.Visible = false;
            // 
            // F2labelX
            // 
            this.F2labelX.AutoSize = true;
            this.F2labelX.BackColor = System.Drawing.Color.Black;
            this.F2labelX.ForeColor = System.Drawing.Color.White;
            this.F2labelX.Location = new System.Drawing.Point(3, 3);
            this.F2labelX.Name = "F2labelX";
            this.F2labelX.Text = "X";
            // 
            // F2labelY
            // 
            this.F2labelY.AutoSize = true;
            this.F2labelY.BackColor = System.Drawing.Color.Black;
            this.F2labelY.ForeColor = System.Drawing.Color.White;
            this.F2labelY.Location = new System.Drawing.Point(3, 17);
            this.F2labelY.Name = "F2labelY";
            this.F2labelY.Text = "Y";
            // 
            // F2labelZ
            // 
            this.F2labelZ.AutoSize = true;
            this.F2labelZ.BackColor = System.Drawing.Color.Black;
            this.F2labelZ.ForeColor = System.Drawing.Color.White;
            this.F2labelZ.Location = new System.Drawing.Point(3, 31);
            this.F2labelZ.Name = "F2labelZ";
            this.F2labelZ.Text = "PASS";
            // 
            // labelSPower
            // 
            this.labelSPower.AutoSize = true;
            this.labelSPower.BackColor = System.Drawing.Color.Black;
            this.labelSPower.ForeColor = System.Drawing.Color.White;
            this.labelSPower.Location = new System.Drawing.Point(3, 45);
            this.labelSPower.Name = "labelSPower";
            // 
            // F2labelToolNum
            // 
            this.F2labelToolNum.AutoSize = true;
            this.F2labelToolNum.BackColor = System.Drawing.Color.Black;
            this.F2labelToolNum.ForeColor = System.Drawing.Color.White;
            this.F2labelToolNum.Location = new System.Drawing.Point(3, 59);
            this.F2labelToolNum.Name = "F2labelToolNum";
            // 
            // F2labelOFFSET
            // 
            this.F2labelOFFSET.AutoSize = true;
            this.F2labelOFFSET.BackColor = System.Drawing.Color.Black;
            this.F2labelOFFSET.ForeColor = System.Drawing.Color.White;
            this.F2labelOFFSET.Location = new System.Drawing.Point(3, 73);
            this.F2labelOFFSET.Name = "F2labelOFFSET";
            // 
            // F2labelMagentaXYZmax
            // 
            this.F2labelMagentaXYZmax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.F2labelMagentaXYZmax.AutoSize = true;
            this.F2labelMagentaXYZmax.BackColor = System.Drawing.Color.Black;
            this.F2labelMagentaXYZmax.Cursor = System.Windows.Forms.Cursors.Hand;
            this.F2labelMagentaXYZmax.ForeColor = System.Drawing.Color.Magenta;
            this.F2labelMagentaXYZmax.Location = new System.Drawing.Point(3, 342);
            this.F2labelMagentaXYZmax.Name = "F2labelMagentaXYZmax";
            this.F2labelMagentaXYZmax.Click += new System.EventHandler(this.F1labelMagentaXYZmax_Click);
            // 
            // F2labelMagentaXYZmin
            // 
            this.F2labelMagentaXYZmin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.F2labelMagentaXYZmin.AutoSize = true;
            this.F2labelMagentaXYZmin.BackColor = System.Drawing.Color.Black;
            this.F2labelMagentaXYZmin.ForeColor = System.Drawing.Color.Magenta;
            this.F2labelMagentaXYZmin.Location = new System.Drawing.Point(3, 355);
            this.F2labelMagentaXYZmin.Name = "F2labelMagentaXYZmin";
            // 
            // F2labelXYZ
            // 
            this.F2labelXYZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.F2labelXYZ.AutoSize = true;
            this.F2labelXYZ.BackColor = System.Drawing.Color.Black;
            this.F2labelXYZ.ForeColor = System.Drawing.Color.White;
            this.F2labelXYZ.Location = new System.Drawing.Point(3, 368);
            this.F2labelXYZ.Name = "F2labelXYZ";
            // 
            // glControl1
            // 
            this.glControl1.BackColor = System.Drawing.Color.Black;
            this.glControl1.Controls.Add(this.F2labelX);
            this.glControl1.Controls.Add(this.F2labelY);
            this.glControl1.Controls.Add(this.F2labelZ);
            this.glControl1.Controls.Add(this.labelSPower);
            this.glControl1.Controls.Add(this.F2labelToolNum);
            this.glControl1.Controls.Add(this.F2labelOFFSET);
            this.glControl1.Controls.Add(this.F2labelMagentaXYZmax);
            this.glControl1.Controls.Add(this.F2labelMagentaXYZmin);
            this.glControl1.Controls.Add(this.F2labelXYZ);
            this.glControl1.Controls.Add(this.F1StopLabel);
            this.glControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl1.Location = new System.Drawing.Point(0, 0);
            this.glControl1.Name = "glControl1";
            this.glControl1.Size = new System.Drawing.Size(600, 387);
            this.glControl1.VSync = false;
            this.glControl1.DoubleClick += new System.EventHandler(this.GlControl1_DoubleClick);
            this.glControl1.MouseEnter += new System.EventHandler(this.GlControl1_MouseEnter);
            this.glControl1.MouseLeave += new System.EventHandler(this.GlControl1_MouseLeave);
            this.glControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlControl1_MouseMove);
            this.glControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlControl1_MouseUp);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(0, 387);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(600, 250);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.textBoxCAM_L);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.textBoxCAM_F);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.textBoxCAM_Ps);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.textBoxCAM_Dw);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.F1tOfset);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.checkBoxE);
            this.tabPage1.Controls.Add(this.button3);
            this.tabPage1.Controls.Add(this.buttonErase);
            this.tabPage1.Controls.Add(this.checkBoxOffset);
            this.tabPage1.Controls.Add(this.groupBoxOffset);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(592, 224);
            this.tabPage1.Text = "レーザ加工";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 10);
            this.label9.Name = "label9";
            this.label9.Text = "出力 S";
            // 
            // textBoxCAM_L
            // 
            this.textBoxCAM_L.Location = new System.Drawing.Point(80, 6);
            this.textBoxCAM_L.Name = "textBoxCAM_L";
            this.textBoxCAM_L.Size = new System.Drawing.Size(60, 19);
            this.textBoxCAM_L.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 36);
            this.label10.Name = "label10";
            this.label10.Text = "送り F";
            // 
            // textBoxCAM_F
            // 
            this.textBoxCAM_F.Location = new System.Drawing.Point(80, 32);
            this.textBoxCAM_F.Name = "textBoxCAM_F";
            this.textBoxCAM_F.Size = new System.Drawing.Size(60, 19);
            this.textBoxCAM_F.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 62);
            this.label20.Name = "label20";
            this.label20.Text = "回数";
            // 
            // textBoxCAM_Ps
            // 
            this.textBoxCAM_Ps.Location = new System.Drawing.Point(80, 58);
            this.textBoxCAM_Ps.Name = "textBoxCAM_Ps";
            this.textBoxCAM_Ps.Size = new System.Drawing.Size(60, 19);
            this.textBoxCAM_Ps.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 88);
            this.label21.Name = "label21";
            this.label21.Text = "待機 秒";
            // 
            // textBoxCAM_Dw
            // 
            this.textBoxCAM_Dw.Location = new System.Drawing.Point(80, 84);
            this.textBoxCAM_Dw.Name = "textBoxCAM_Dw";
            this.textBoxCAM_Dw.Size = new System.Drawing.Size(60, 19);
            this.textBoxCAM_Dw.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 114);
            this.label2.Name = "label2";
            this.label2.Text = "オフセット";
            // 
            // F1tOfset
            // 
            this.F1tOfset.Location = new System.Drawing.Point(80, 110);
            this.F1tOfset.Name = "F1tOfset";
            this.F1tOfset.Size = new System.Drawing.Size(60, 19);
            this.F1tOfset.TextChanged += new System.EventHandler(this.F1tOfset_TextChanged);
            this.F1tOfset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(144, 114);
            this.label6.Name = "label6";
            this.label6.Text = "mm";
            // 
            // checkBoxE
            // 
            this.checkBoxE.AutoSize = true;
            this.checkBoxE.Location = new System.Drawing.Point(8, 140);
            this.checkBoxE.Name = "checkBoxE";
            this.checkBoxE.Text = "角を延長";
            this.checkBoxE.UseVisualStyleBackColor = true;
            // 
            // checkBoxOffset
            // 
            this.checkBoxOffset.AutoSize = true;
            this.checkBoxOffset.Location = new System.Drawing.Point(186, 8);
            this.checkBoxOffset.Name = "checkBoxOffset";
            this.checkBoxOffset.Text = "オフセット加工";
            this.checkBoxOffset.UseVisualStyleBackColor = true;
            // 
            // groupBoxOffset
            // 
            this.groupBoxOffset.Controls.Add(this.label13);
            this.groupBoxOffset.Controls.Add(this.radioButtonClose);
            this.groupBoxOffset.Controls.Add(this.label11);
            this.groupBoxOffset.Controls.Add(this.radioButtonOpen);
            this.groupBoxOffset.Controls.Add(this.label12);
            this.groupBoxOffset.Location = new System.Drawing.Point(186, 30);
            this.groupBoxOffset.Name = "groupBoxOffset";
            this.groupBoxOffset.Size = new System.Drawing.Size(230, 84);
            this.groupBoxOffset.TabStop = false;
            this.groupBoxOffset.Text = "経路";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 16);
            this.label13.Name = "label13";
            this.label13.Text = "オフセットする図形";
            // 
            // radioButtonClose
            // 
            this.radioButtonClose.AutoSize = true;
            this.radioButtonClose.Location = new System.Drawing.Point(10, 34);
            this.radioButtonClose.Name = "radioButtonClose";
            this.radioButtonClose.Size = new System.Drawing.Size(44, 20);
            this.radioButtonClose.Text = "閉";
            this.radioButtonClose.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(56, 36);
            this.label11.Name = "label11";
            this.label11.Text = "閉じた輪郭";
            // 
            // radioButtonOpen
            // 
            this.radioButtonOpen.AutoSize = true;
            this.radioButtonOpen.Location = new System.Drawing.Point(10, 58);
            this.radioButtonOpen.Name = "radioButtonOpen";
            this.radioButtonOpen.Size = new System.Drawing.Size(44, 20);
            this.radioButtonOpen.Text = "開";
            this.radioButtonOpen.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(56, 60);
            this.label12.Name = "label12";
            this.label12.Text = "開いた線";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.radioButtonCAM_Near);
            this.panel1.Controls.Add(this.radioButtonCAM_Cen);
            this.panel1.Controls.Add(this.radioButtonCAM_Cir);
            this.panel1.Controls.Add(this.labelCAM_Cir1);
            this.panel1.Controls.Add(this.textBoxCAM_Cir);
            this.panel1.Controls.Add(this.labelCAM_Cir2);
            this.panel1.Location = new System.Drawing.Point(186, 122);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(230, 78);
            // 
            // radioButtonCAM_Near
            // 
            this.radioButtonCAM_Near.AutoSize = true;
            this.radioButtonCAM_Near.Location = new System.Drawing.Point(4, 4);
            this.radioButtonCAM_Near.Name = "radioButtonCAM_Near";
            this.radioButtonCAM_Near.Text = "近い順";
            this.radioButtonCAM_Near.UseVisualStyleBackColor = true;
            this.radioButtonCAM_Near.CheckedChanged += new System.EventHandler(this.radioButtonCAM_Cen_CheckedChanged);
            // 
            // radioButtonCAM_Cen
            // 
            this.radioButtonCAM_Cen.AutoSize = true;
            this.radioButtonCAM_Cen.Location = new System.Drawing.Point(4, 27);
            this.radioButtonCAM_Cen.Name = "radioButtonCAM_Cen";
            this.radioButtonCAM_Cen.Text = "原点から";
            this.radioButtonCAM_Cen.UseVisualStyleBackColor = true;
            this.radioButtonCAM_Cen.CheckedChanged += new System.EventHandler(this.radioButtonCAM_Cen_CheckedChanged);
            // 
            // radioButtonCAM_Cir
            // 
            this.radioButtonCAM_Cir.AutoSize = true;
            this.radioButtonCAM_Cir.Location = new System.Drawing.Point(4, 50);
            this.radioButtonCAM_Cir.Name = "radioButtonCAM_Cir";
            this.radioButtonCAM_Cir.Text = "小円を先に";
            this.radioButtonCAM_Cir.UseVisualStyleBackColor = true;
            this.radioButtonCAM_Cir.CheckedChanged += new System.EventHandler(this.radioButtonCAM_Cen_CheckedChanged);
            // 
            // labelCAM_Cir1
            // 
            this.labelCAM_Cir1.AutoSize = true;
            this.labelCAM_Cir1.Location = new System.Drawing.Point(104, 53);
            this.labelCAM_Cir1.Name = "labelCAM_Cir1";
            this.labelCAM_Cir1.Text = "φ";
            this.labelCAM_Cir1.Visible = false;
            // 
            // textBoxCAM_Cir
            // 
            this.textBoxCAM_Cir.Location = new System.Drawing.Point(122, 49);
            this.textBoxCAM_Cir.Name = "textBoxCAM_Cir";
            this.textBoxCAM_Cir.Size = new System.Drawing.Size(48, 19);
            this.textBoxCAM_Cir.Visible = false;
            this.textBoxCAM_Cir.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // labelCAM_Cir2
            // 
            this.labelCAM_Cir2.AutoSize = true;
            this.labelCAM_Cir2.Location = new System.Drawing.Point(174, 53);
            this.labelCAM_Cir2.Name = "labelCAM_Cir2";
            this.labelCAM_Cir2.Text = "mm以下";
            this.labelCAM_Cir2.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.comboBoxSerialPorts);
            this.tabPage2.Controls.Add(this.connectButton);
            this.tabPage2.Controls.Add(this.DisconnectButton);
            this.tabPage2.Controls.Add(this.sendButton);
            this.tabPage2.Controls.Add(this.StopButton);
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.Controls.Add(this.tGrblX);
            this.tabPage2.Controls.Add(this.tGrblY);
            this.tabPage2.Controls.Add(this.labelSend);
            this.tabPage2.Controls.Add(this.buttonUL);
            this.tabPage2.Controls.Add(this.buttonUp);
            this.tabPage2.Controls.Add(this.buttonUR);
            this.tabPage2.Controls.Add(this.buttonL);
            this.tabPage2.Controls.Add(this.buttonG00X0Y0);
            this.tabPage2.Controls.Add(this.buttonR);
            this.tabPage2.Controls.Add(this.buttonDL);
            this.tabPage2.Controls.Add(this.buttonDown);
            this.tabPage2.Controls.Add(this.buttonDR);
            this.tabPage2.Controls.Add(this.buttonSG);
            this.tabPage2.Controls.Add(this.buttonQ);
            this.tabPage2.Controls.Add(this.buttonSX);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.textBoxMoveLength);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.textBoxLaserOutput);
            this.tabPage2.Controls.Add(this.buttonM3);
            this.tabPage2.Controls.Add(this.buttonM5);
            this.tabPage2.Controls.Add(this.buttonG92);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.labelGrblRe);
            this.tabPage2.Controls.Add(this.textBoxGrblRe);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(592, 224);
            this.tabPage2.Text = "Grbl";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // comboBoxSerialPorts
            // 
            this.comboBoxSerialPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSerialPorts.Location = new System.Drawing.Point(6, 6);
            this.comboBoxSerialPorts.Name = "comboBoxSerialPorts";
            this.comboBoxSerialPorts.Size = new System.Drawing.Size(110, 20);
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(122, 5);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(60, 23);
            this.connectButton.Text = "接続";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // DisconnectButton
            // 
            this.DisconnectButton.Location = new System.Drawing.Point(122, 5);
            this.DisconnectButton.Name = "DisconnectButton";
            this.DisconnectButton.Size = new System.Drawing.Size(60, 23);
            this.DisconnectButton.Text = "切断";
            this.DisconnectButton.UseVisualStyleBackColor = true;
            this.DisconnectButton.Visible = false;
            this.DisconnectButton.Click += new System.EventHandler(this.DisconnectButton_Click);
            // 
            // sendButton
            // 
            this.sendButton.Enabled = false;
            this.sendButton.Location = new System.Drawing.Point(188, 5);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(60, 23);
            this.sendButton.Text = "送信";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.SendButton_Click);
            // 
            // StopButton
            // 
            this.StopButton.ForeColor = System.Drawing.Color.Red;
            this.StopButton.Location = new System.Drawing.Point(254, 5);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(60, 23);
            this.StopButton.Text = "停止";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Visible = false;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(322, 9);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // tGrblX
            // 
            this.tGrblX.AutoSize = true;
            this.tGrblX.Location = new System.Drawing.Point(6, 34);
            this.tGrblX.Name = "tGrblX";
            this.tGrblX.Text = "X: 0.000";
            this.tGrblX.Visible = false;
            // 
            // tGrblY
            // 
            this.tGrblY.AutoSize = true;
            this.tGrblY.Location = new System.Drawing.Point(90, 34);
            this.tGrblY.Name = "tGrblY";
            this.tGrblY.Text = "Y: 0.000";
            this.tGrblY.Visible = false;
            // 
            // labelSend
            // 
            this.labelSend.AutoSize = true;
            this.labelSend.Enabled = false;
            this.labelSend.Location = new System.Drawing.Point(180, 34);
            this.labelSend.Name = "labelSend";
            this.labelSend.Text = "指令：";
            // 
            // buttonUL
            // 
            this.buttonUL.BackColor = System.Drawing.Color.LightGray;
            this.buttonUL.Enabled = false;
            this.buttonUL.Location = new System.Drawing.Point(6, 54);
            this.buttonUL.Name = "buttonUL";
            this.buttonUL.Size = new System.Drawing.Size(40, 30);
            this.buttonUL.Text = "↖";
            this.buttonUL.UseVisualStyleBackColor = false;
            this.buttonUL.Click += new System.EventHandler(this.buttonUL_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.BackColor = System.Drawing.Color.LightGray;
            this.buttonUp.Enabled = false;
            this.buttonUp.Location = new System.Drawing.Point(48, 54);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(40, 30);
            this.buttonUp.Text = "↑";
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonUR
            // 
            this.buttonUR.BackColor = System.Drawing.Color.LightGray;
            this.buttonUR.Enabled = false;
            this.buttonUR.Location = new System.Drawing.Point(90, 54);
            this.buttonUR.Name = "buttonUR";
            this.buttonUR.Size = new System.Drawing.Size(40, 30);
            this.buttonUR.Text = "↗";
            this.buttonUR.UseVisualStyleBackColor = false;
            this.buttonUR.Click += new System.EventHandler(this.buttonUR_Click);
            // 
            // buttonL
            // 
            this.buttonL.BackColor = System.Drawing.Color.LightGray;
            this.buttonL.Enabled = false;
            this.buttonL.Location = new System.Drawing.Point(6, 86);
            this.buttonL.Name = "buttonL";
            this.buttonL.Size = new System.Drawing.Size(40, 30);
            this.buttonL.Text = "←";
            this.buttonL.UseVisualStyleBackColor = false;
            this.buttonL.Click += new System.EventHandler(this.buttonL_Click);
            // 
            // buttonG00X0Y0
            // 
            this.buttonG00X0Y0.BackColor = System.Drawing.Color.LightGray;
            this.buttonG00X0Y0.Enabled = false;
            this.buttonG00X0Y0.Location = new System.Drawing.Point(48, 86);
            this.buttonG00X0Y0.Name = "buttonG00X0Y0";
            this.buttonG00X0Y0.Size = new System.Drawing.Size(40, 30);
            this.buttonG00X0Y0.Text = "原点";
            this.buttonG00X0Y0.UseVisualStyleBackColor = false;
            this.buttonG00X0Y0.Click += new System.EventHandler(this.buttonG00X0Y0_Click);
            // 
            // buttonR
            // 
            this.buttonR.BackColor = System.Drawing.Color.LightGray;
            this.buttonR.Enabled = false;
            this.buttonR.Location = new System.Drawing.Point(90, 86);
            this.buttonR.Name = "buttonR";
            this.buttonR.Size = new System.Drawing.Size(40, 30);
            this.buttonR.Text = "→";
            this.buttonR.UseVisualStyleBackColor = false;
            this.buttonR.Click += new System.EventHandler(this.buttonR_Click);
            // 
            // buttonDL
            // 
            this.buttonDL.BackColor = System.Drawing.Color.LightGray;
            this.buttonDL.Enabled = false;
            this.buttonDL.Location = new System.Drawing.Point(6, 118);
            this.buttonDL.Name = "buttonDL";
            this.buttonDL.Size = new System.Drawing.Size(40, 30);
            this.buttonDL.Text = "↙";
            this.buttonDL.UseVisualStyleBackColor = false;
            this.buttonDL.Click += new System.EventHandler(this.buttonDL_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.BackColor = System.Drawing.Color.LightGray;
            this.buttonDown.Enabled = false;
            this.buttonDown.Location = new System.Drawing.Point(48, 118);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(40, 30);
            this.buttonDown.Text = "↓";
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonDR
            // 
            this.buttonDR.BackColor = System.Drawing.Color.LightGray;
            this.buttonDR.Enabled = false;
            this.buttonDR.Location = new System.Drawing.Point(90, 118);
            this.buttonDR.Name = "buttonDR";
            this.buttonDR.Size = new System.Drawing.Size(40, 30);
            this.buttonDR.Text = "↘";
            this.buttonDR.UseVisualStyleBackColor = false;
            this.buttonDR.Click += new System.EventHandler(this.buttonDR_Click);
            // 
            // buttonSG
            // 
            this.buttonSG.Enabled = false;
            this.buttonSG.Location = new System.Drawing.Point(6, 154);
            this.buttonSG.Name = "buttonSG";
            this.buttonSG.Size = new System.Drawing.Size(40, 23);
            this.buttonSG.Text = "$G";
            this.buttonSG.UseVisualStyleBackColor = true;
            this.buttonSG.Click += new System.EventHandler(this.buttonSG_Click);
            // 
            // buttonQ
            // 
            this.buttonQ.Enabled = false;
            this.buttonQ.Location = new System.Drawing.Point(48, 154);
            this.buttonQ.Name = "buttonQ";
            this.buttonQ.Size = new System.Drawing.Size(40, 23);
            this.buttonQ.Text = "?";
            this.buttonQ.UseVisualStyleBackColor = true;
            this.buttonQ.Click += new System.EventHandler(this.buttonQ_Click);
            // 
            // buttonSX
            // 
            this.buttonSX.Enabled = false;
            this.buttonSX.Location = new System.Drawing.Point(90, 154);
            this.buttonSX.Name = "buttonSX";
            this.buttonSX.Size = new System.Drawing.Size(40, 23);
            this.buttonSX.Text = "$X";
            this.buttonSX.UseVisualStyleBackColor = true;
            this.buttonSX.Click += new System.EventHandler(this.buttonSX_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Enabled = false;
            this.label14.Location = new System.Drawing.Point(140, 60);
            this.label14.Name = "label14";
            this.label14.Text = "移動量";
            // 
            // textBoxMoveLength
            // 
            this.textBoxMoveLength.Enabled = false;
            this.textBoxMoveLength.Location = new System.Drawing.Point(190, 56);
            this.textBoxMoveLength.Name = "textBoxMoveLength";
            this.textBoxMoveLength.Size = new System.Drawing.Size(48, 19);
            this.textBoxMoveLength.Text = "1.0";
            this.textBoxMoveLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Enabled = false;
            this.label7.Location = new System.Drawing.Point(140, 86);
            this.label7.Name = "label7";
            this.label7.Text = "出力 S";
            // 
            // textBoxLaserOutput
            // 
            this.textBoxLaserOutput.Enabled = false;
            this.textBoxLaserOutput.Location = new System.Drawing.Point(190, 82);
            this.textBoxLaserOutput.Name = "textBoxLaserOutput";
            this.textBoxLaserOutput.Size = new System.Drawing.Size(48, 19);
            this.textBoxLaserOutput.Text = "10";
            this.textBoxLaserOutput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // buttonM3
            // 
            this.buttonM3.Enabled = false;
            this.buttonM3.ForeColor = System.Drawing.Color.Black;
            this.buttonM3.Location = new System.Drawing.Point(140, 108);
            this.buttonM3.Name = "buttonM3";
            this.buttonM3.Size = new System.Drawing.Size(48, 23);
            this.buttonM3.Text = "M3";
            this.buttonM3.UseVisualStyleBackColor = true;
            this.buttonM3.Click += new System.EventHandler(this.buttonM3_Click);
            // 
            // buttonM5
            // 
            this.buttonM5.Enabled = false;
            this.buttonM5.Location = new System.Drawing.Point(190, 108);
            this.buttonM5.Name = "buttonM5";
            this.buttonM5.Size = new System.Drawing.Size(48, 23);
            this.buttonM5.Text = "M5";
            this.buttonM5.UseVisualStyleBackColor = true;
            this.buttonM5.Click += new System.EventHandler(this.buttonM5_Click);
            // 
            // buttonG92
            // 
            this.buttonG92.BackColor = System.Drawing.Color.LightGray;
            this.buttonG92.Enabled = false;
            this.buttonG92.Location = new System.Drawing.Point(140, 136);
            this.buttonG92.Name = "buttonG92";
            this.buttonG92.Size = new System.Drawing.Size(98, 23);
            this.buttonG92.Text = "G92 原点設定";
            this.buttonG92.UseVisualStyleBackColor = false;
            this.buttonG92.Click += new System.EventHandler(this.buttonG92_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxUL);
            this.groupBox2.Controls.Add(this.checkBoxUR);
            this.groupBox2.Controls.Add(this.checkBoxDL);
            this.groupBox2.Controls.Add(this.checkBoxDR);
            this.groupBox2.Controls.Add(this.labeGrblU);
            this.groupBox2.Controls.Add(this.labeGrblD);
            this.groupBox2.Controls.Add(this.buttonCenterGo);
            this.groupBox2.Controls.Add(this.buttonSRe);
            this.groupBox2.Controls.Add(this.labelGrblCenter);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(250, 30);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(250, 100);
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "中心出し";
            // 
            // checkBoxUL
            // 
            this.checkBoxUL.AutoSize = true;
            this.checkBoxUL.Enabled = false;
            this.checkBoxUL.Location = new System.Drawing.Point(8, 18);
            this.checkBoxUL.Name = "checkBoxUL";
            this.checkBoxUL.Size = new System.Drawing.Size(56, 16);
            this.checkBoxUL.Text = "左上";
            this.checkBoxUL.UseVisualStyleBackColor = true;
            this.checkBoxUL.CheckedChanged += new System.EventHandler(this.checkBoxUL_CheckedChanged);
            // 
            // checkBoxUR
            // 
            this.checkBoxUR.AutoSize = true;
            this.checkBoxUR.Enabled = false;
            this.checkBoxUR.Location = new System.Drawing.Point(64, 18);
            this.checkBoxUR.Name = "checkBoxUR";
            this.checkBoxUR.Size = new System.Drawing.Size(56, 16);
            this.checkBoxUR.Text = "右上";
            this.checkBoxUR.UseVisualStyleBackColor = true;
            this.checkBoxUR.CheckedChanged += new System.EventHandler(this.checkBoxUR_CheckedChanged);
            // 
            // checkBoxDL
            // 
            this.checkBoxDL.AutoSize = true;
            this.checkBoxDL.Enabled = false;
            this.checkBoxDL.Location = new System.Drawing.Point(8, 42);
            this.checkBoxDL.Name = "checkBoxDL";
            this.checkBoxDL.Size = new System.Drawing.Size(56, 16);
            this.checkBoxDL.Text = "左下";
            this.checkBoxDL.UseVisualStyleBackColor = true;
            this.checkBoxDL.CheckedChanged += new System.EventHandler(this.checkBoxDL_CheckedChanged);
            // 
            // checkBoxDR
            // 
            this.checkBoxDR.AutoSize = true;
            this.checkBoxDR.Enabled = false;
            this.checkBoxDR.Location = new System.Drawing.Point(64, 42);
            this.checkBoxDR.Name = "checkBoxDR";
            this.checkBoxDR.Size = new System.Drawing.Size(56, 16);
            this.checkBoxDR.Text = "右下";
            this.checkBoxDR.UseVisualStyleBackColor = true;
            this.checkBoxDR.CheckedChanged += new System.EventHandler(this.checkBoxDR_CheckedChanged);
            // 
            // labeGrblU
            // 
            this.labeGrblU.AutoSize = true;
            this.labeGrblU.Location = new System.Drawing.Point(124, 19);
            this.labeGrblU.Name = "labeGrblU";
            this.labeGrblU.Text = "0.00,0.00 / 0.00,0.00";
            // 
            // labeGrblD
            // 
            this.labeGrblD.AutoSize = true;
            this.labeGrblD.Location = new System.Drawing.Point(124, 43);
            this.labeGrblD.Name = "labeGrblD";
            this.labeGrblD.Text = "0.00,0.00 / 0.00,0.00";
            // 
            // buttonCenterGo
            // 
            this.buttonCenterGo.BackColor = System.Drawing.Color.LightGray;
            this.buttonCenterGo.Enabled = false;
            this.buttonCenterGo.Location = new System.Drawing.Point(6, 68);
            this.buttonCenterGo.Name = "buttonCenterGo";
            this.buttonCenterGo.Size = new System.Drawing.Size(56, 23);
            this.buttonCenterGo.Text = "中心へ";
            this.buttonCenterGo.UseVisualStyleBackColor = false;
            this.buttonCenterGo.Click += new System.EventHandler(this.buttonCenterGo_Click);
            // 
            // buttonSRe
            // 
            this.buttonSRe.Location = new System.Drawing.Point(64, 68);
            this.buttonSRe.Name = "buttonSRe";
            this.buttonSRe.Size = new System.Drawing.Size(56, 23);
            this.buttonSRe.Text = "リセット";
            this.buttonSRe.UseVisualStyleBackColor = true;
            this.buttonSRe.Click += new System.EventHandler(this.buttonSRe_Click);
            // 
            // labelGrblCenter
            // 
            this.labelGrblCenter.AutoSize = true;
            this.labelGrblCenter.Location = new System.Drawing.Point(124, 73);
            this.labelGrblCenter.Name = "labelGrblCenter";
            this.labelGrblCenter.Text = "0.000 , 0.000";
            // 
            // labelGrblRe
            // 
            this.labelGrblRe.AutoSize = true;
            this.labelGrblRe.Enabled = false;
            this.labelGrblRe.Location = new System.Drawing.Point(250, 140);
            this.labelGrblRe.Name = "labelGrblRe";
            this.labelGrblRe.Text = "応答";
            // 
            // textBoxGrblRe
            // 
            this.textBoxGrblRe.Enabled = false;
            this.textBoxGrblRe.Location = new System.Drawing.Point(250, 156);
            this.textBoxGrblRe.Multiline = true;
            this.textBoxGrblRe.Name = "textBoxGrblRe";
            this.textBoxGrblRe.ReadOnly = true;
            this.textBoxGrblRe.Size = new System.Drawing.Size(250, 62);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label22);
            this.tabPage3.Controls.Add(this.textBoxCAM_LA);
            this.tabPage3.Controls.Add(this.label25);
            this.tabPage3.Controls.Add(this.textBoxCAM_FA);
            this.tabPage3.Controls.Add(this.label27);
            this.tabPage3.Controls.Add(this.textBoxCAM_PsA);
            this.tabPage3.Controls.Add(this.label28);
            this.tabPage3.Controls.Add(this.textBoxCAM_DwA);
            this.tabPage3.Controls.Add(this.label29);
            this.tabPage3.Controls.Add(this.F1tOfsetA);
            this.tabPage3.Controls.Add(this.label31);
            this.tabPage3.Controls.Add(this.checkBoxEA);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.F1textAL);
            this.tabPage3.Controls.Add(this.F1comboBox1);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Controls.Add(this.F1tTextW);
            this.tabPage3.Controls.Add(this.buttonOL);
            this.tabPage3.Controls.Add(this.buttonOLs);
            this.tabPage3.Controls.Add(this.buttonOLe);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(592, 224);
            this.tabPage3.Text = "文字加工";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 10);
            this.label22.Name = "label22";
            this.label22.Text = "出力 S";
            // 
            // textBoxCAM_LA
            // 
            this.textBoxCAM_LA.Location = new System.Drawing.Point(80, 6);
            this.textBoxCAM_LA.Name = "textBoxCAM_LA";
            this.textBoxCAM_LA.Size = new System.Drawing.Size(60, 19);
            this.textBoxCAM_LA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 36);
            this.label25.Name = "label25";
            this.label25.Text = "送り F";
            // 
            // textBoxCAM_FA
            // 
            this.textBoxCAM_FA.Location = new System.Drawing.Point(80, 32);
            this.textBoxCAM_FA.Name = "textBoxCAM_FA";
            this.textBoxCAM_FA.Size = new System.Drawing.Size(60, 19);
            this.textBoxCAM_FA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 62);
            this.label27.Name = "label27";
            this.label27.Text = "回数";
            // 
            // textBoxCAM_PsA
            // 
            this.textBoxCAM_PsA.Location = new System.Drawing.Point(80, 58);
            this.textBoxCAM_PsA.Name = "textBoxCAM_PsA";
            this.textBoxCAM_PsA.Size = new System.Drawing.Size(60, 19);
            this.textBoxCAM_PsA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 88);
            this.label28.Name = "label28";
            this.label28.Text = "待機 秒";
            // 
            // textBoxCAM_DwA
            // 
            this.textBoxCAM_DwA.Location = new System.Drawing.Point(80, 84);
            this.textBoxCAM_DwA.Name = "textBoxCAM_DwA";
            this.textBoxCAM_DwA.Size = new System.Drawing.Size(60, 19);
            this.textBoxCAM_DwA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 114);
            this.label29.Name = "label29";
            this.label29.Text = "オフセット";
            // 
            // F1tOfsetA
            // 
            this.F1tOfsetA.Location = new System.Drawing.Point(80, 110);
            this.F1tOfsetA.Name = "F1tOfsetA";
            this.F1tOfsetA.Size = new System.Drawing.Size(60, 19);
            this.F1tOfsetA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(144, 114);
            this.label31.Name = "label31";
            this.label31.Text = "mm";
            // 
            // checkBoxEA
            // 
            this.checkBoxEA.AutoSize = true;
            this.checkBoxEA.Location = new System.Drawing.Point(8, 140);
            this.checkBoxEA.Name = "checkBoxEA";
            this.checkBoxEA.Text = "角を延長";
            this.checkBoxEA.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(186, 10);
            this.label17.Name = "label17";
            this.label17.Text = "文字";
            // 
            // F1textAL
            // 
            this.F1textAL.Location = new System.Drawing.Point(250, 6);
            this.F1textAL.Name = "F1textAL";
            this.F1textAL.Size = new System.Drawing.Size(220, 19);
            // 
            // F1comboBox1
            // 
            this.F1comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.F1comboBox1.Location = new System.Drawing.Point(250, 32);
            this.F1comboBox1.Name = "F1comboBox1";
            this.F1comboBox1.Size = new System.Drawing.Size(220, 20);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(186, 62);
            this.label18.Name = "label18";
            this.label18.Text = "文字高さ";
            // 
            // F1tTextW
            // 
            this.F1tTextW.Location = new System.Drawing.Point(250, 58);
            this.F1tTextW.Name = "F1tTextW";
            this.F1tTextW.Size = new System.Drawing.Size(60, 19);
            this.F1tTextW.Text = "10";
            this.F1tTextW.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // buttonOL
            // 
            this.buttonOL.Location = new System.Drawing.Point(186, 90);
            this.buttonOL.Name = "buttonOL";
            this.buttonOL.Size = new System.Drawing.Size(90, 23);
            this.buttonOL.Text = "アウトライン";
            this.buttonOL.UseVisualStyleBackColor = true;
            this.buttonOL.Click += new System.EventHandler(this.buttonOL_Click);
            // 
            // buttonOLs
            // 
            this.buttonOLs.Location = new System.Drawing.Point(282, 90);
            this.buttonOLs.Name = "buttonOLs";
            this.buttonOLs.Size = new System.Drawing.Size(90, 23);
            this.buttonOLs.Text = "変換";
            this.buttonOLs.UseVisualStyleBackColor = true;
            this.buttonOLs.Click += new System.EventHandler(this.buttonOLs_Click);
            // 
            // buttonOLe
            // 
            this.buttonOLe.Location = new System.Drawing.Point(378, 90);
            this.buttonOLe.Name = "buttonOLe";
            this.buttonOLe.Size = new System.Drawing.Size(90, 23);
            this.buttonOLe.Text = "消去";
            this.buttonOLe.UseVisualStyleBackColor = true;
            this.buttonOLe.Click += new System.EventHandler(this.buttonOLe_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox1);
            this.tabPage4.Controls.Add(this.groupBox3);
            this.tabPage4.Controls.Add(this.groupBox4);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(592, 224);
            this.tabPage4.Text = "DXF設定";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.F1tELL);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.F1tSPL);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(220, 72);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "曲線の分割";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 22);
            this.label16.Name = "label16";
            this.label16.Text = "楕円 分割数";
            // 
            // F1tELL
            // 
            this.F1tELL.Location = new System.Drawing.Point(120, 18);
            this.F1tELL.Name = "F1tELL";
            this.F1tELL.Size = new System.Drawing.Size(80, 19);
            this.F1tELL.TextChanged += new System.EventHandler(this.F1tELL_TextChanged);
            this.F1tELL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 48);
            this.label4.Name = "label4";
            this.label4.Text = "スプライン 刻み";
            // 
            // F1tSPL
            // 
            this.F1tSPL.Location = new System.Drawing.Point(120, 44);
            this.F1tSPL.Name = "F1tSPL";
            this.F1tSPL.Size = new System.Drawing.Size(80, 19);
            this.F1tSPL.TextChanged += new System.EventHandler(this.F1tSPL_TextChanged);
            this.F1tSPL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox2);
            this.groupBox3.Controls.Add(this.tOriginName);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.F1tMovX);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.F1tMovY);
            this.groupBox3.Location = new System.Drawing.Point(232, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(270, 72);
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "原点";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(8, 20);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Text = "原点円のレイヤ名";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // tOriginName
            // 
            this.tOriginName.Location = new System.Drawing.Point(150, 18);
            this.tOriginName.Name = "tOriginName";
            this.tOriginName.Size = new System.Drawing.Size(110, 19);
            this.tOriginName.TextChanged += new System.EventHandler(this.tOriginName_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 48);
            this.label8.Name = "label8";
            this.label8.Text = "X 移動";
            // 
            // F1tMovX
            // 
            this.F1tMovX.Location = new System.Drawing.Point(60, 44);
            this.F1tMovX.Name = "F1tMovX";
            this.F1tMovX.Size = new System.Drawing.Size(70, 19);
            this.F1tMovX.Text = "0";
            this.F1tMovX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(140, 48);
            this.label19.Name = "label19";
            this.label19.Text = "Y 移動";
            // 
            // F1tMovY
            // 
            this.F1tMovY.Location = new System.Drawing.Point(190, 44);
            this.F1tMovY.Name = "F1tMovY";
            this.F1tMovY.Size = new System.Drawing.Size(70, 19);
            this.F1tMovY.Text = "0";
            this.F1tMovY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkBoxBezier);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.textBoxBezierV);
            this.groupBox4.Location = new System.Drawing.Point(6, 84);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(220, 50);
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "ベジェ";
            // 
            // checkBoxBezier
            // 
            this.checkBoxBezier.AutoSize = true;
            this.checkBoxBezier.Location = new System.Drawing.Point(8, 20);
            this.checkBoxBezier.Name = "checkBoxBezier";
            this.checkBoxBezier.Text = "ベジェ";
            this.checkBoxBezier.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(84, 22);
            this.label5.Name = "label5";
            this.label5.Text = "値";
            // 
            // textBoxBezierV
            // 
            this.textBoxBezierV.Location = new System.Drawing.Point(120, 18);
            this.textBoxBezierV.Name = "textBoxBezierV";
            this.textBoxBezierV.Size = new System.Drawing.Size(80, 19);
            this.textBoxBezierV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumberKeyChecker);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "LGrbl";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.glControl1.ResumeLayout(false);
            this.glControl1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBoxOffset.ResumeLayout(false);
            this.groupBoxOffset.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
