/*
 * Main window that loads NC text or drawing files, shows them in an OpenTK view and holds the
 * state for a serial connection whose sends are tracked by a queue, a lock and flags. The
 * constructor wires the GL control's events, places the window at the top right of the primary
 * screen, checks the command-line arguments for a file to open and creates Form3 without showing
 * it. Form1_Load copies saved settings into the controls, and Form1_FormClosed writes them back
 * and saves them. The mouse handlers share rotate, delta_M, zoom and the MouseEnt flag, and most
 * changes redraw at once through Graphic_OpenTK_DXF. The middle button instead prepares a copy of
 * the text, calls TextCheng and runs F1timer until the button is released.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using Microsoft.VisualBasic;
using OpenTK;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {
        private Form7 form7;
        private Form6 form6;
        /// <summary>
        /// Only form3 is assigned in this class; the constructor creates it with this form as its
        /// argument and keeps it hidden.
        /// </summary>
        private Form3 form3;
        private Form2 form2;

        /// <summary>
        /// Multiply radians by this to get degrees: π/2 × 57.29578 ≈ 90.
        /// </summary>
        public const float PIs180 = 57.29578f;   // =180/π
        public const float PIs180I = 0.017453292f; // =π/180
        /// <summary>
        /// Ten degrees in radians, about 0.17453, so a full circle takes 360 / 10 = 36 steps; the
        /// negative twin below steps the other way.
        /// </summary>
        public const float PIs180I10 = PIs180I * 10f; //円弧の補完10°ごと
        public const float PIs180I_10 = -PIs180I * 10f; //円弧の補完10°ごと

        /// <summary>
        /// Set on a middle click from textBox1.Text with "M30\r" turned into "M02\r" and each
        /// (PASS-n) turned into a G00 Z move; textBox1 itself is left unchanged.
        /// </summary>
        public string text1Copy; //座標入力時に使用(textBox1.Textのコピー)
        public string text1CopyPre = "";
        private int index_Now;
        public string backgroundWorkText;
        public string sDXFfileName = "", sSavefileName = "";
        public float fTextSize;
        /// <summary>
        /// MouseDown sets MouseButtan_select to 0 for the left button, 1 for the right and 2 for
        /// the middle. animationCont takes textBox1's caret index on a middle click.
        /// </summary>
        public int MouseButtan_select = 0, animationCont = 0;
        /// <summary>
        /// Pan step of one mouse move, with screen axes remapped to model axes by iViewG17_19
        /// before it is added to delta_M.
        /// </summary>
        public Vector3 vXYZchenge;
        public static Form1 Form1Instance; //これでF1をコントロール可能

        private NCTextStepOSP NCpOSP = new NCTextStepOSP();
        private NCTextStepFanuc NCpFanuc = new NCTextStepFanuc();

        public NCPlotAnalysis[] GDO;
        public Form3.XYZp[] PlotN;

        private netDxf.DxfDocument dxfAText;

        SerialPort serialPort;
        string[] lines;
        public List<DXFdata> LdxfOffset = new List<DXFdata>();

        /// <summary>
        /// Tooltip text: each line pairs a token category code with its meaning.
        /// </summary>
        public string F1tipOSP_F = "NC: NC指令\nNC&: 代入型のNC指令\n" +
            "RK: 予約語\nRK-G: G予約語\nOPE: 記号\nNUM： 数値\nCom：コモン変数\nLocal：ローカル変数\nSys：システム変数";

        /// <summary>
        /// Last wheel Delta seen while the pointer was over the GL view.
        /// </summary>
        public float wheelPrevious = 0f;

        /// <summary>
        /// MouseEnt is true only between the GL control's MouseEnter and MouseLeave. Rotating,
        /// panning and zooming all start only while it is true.
        /// </summary>
        public bool MouseEnt = false, ContrlButton = false;
        /// <summary>
        /// Pointer positions in pixels from two successive MouseMove events; their difference
        /// drives one step of rotation.
        /// </summary>
        public Vector2 current_Rotate = Vector2.Zero, previous_Rotate = Vector2.Zero;
        public bool isCameraRotating = false;
        /// <summary>
        /// current_Move stores Y negated, so moving the pointer down gives a negative Y step.
        /// delta_M is the pan offset built up over all right-button drags.
        /// </summary>
        public Vector3 current_Move = Vector3.Zero, previous_Move = Vector3.Zero, delta_M = Vector3.Zero;
        private bool isCameraMoving = false;
        /// <summary>
        /// Orientation built up over every left-button drag; each drag step multiplies a new
        /// quaternion rotation into it.
        /// </summary>
        public Matrix4 rotate = Matrix4.Identity;
        /// <summary>
        /// Starts at 2, moves in steps of 0.5 and is clamped to 0.11–100 in GlControl1_MouseWheel.
        /// Pan speed is divided by it.
        /// </summary>
        public float zoom = 2f;
        /// <summary>
        /// Lets the first Paint draw the scene once. Later Paint events do nothing, and redraws
        /// come from the mouse handlers.
        /// </summary>
        public bool gl_first = true;
        public bool ShfitButton = false, AltButton = false;
        /// <summary>
        /// Chooses how screen drags map to model axes in GlControl1_MouseMove: 17 and 18 each have
        /// a mapping, and any other value falls to the third one.
        /// </summary>
        public int iViewG17_19 = 17;

        public Color G00LINE = Color.FromArgb(255, 69, 0); //G00
        public Color G01LINE = Color.FromArgb(0, 255, 0); //G01
        public Color Approach = Color.FromArgb(139, 69, 19); //R点から垂直下方向R点1現在位置xy
        public Color RPoint = Color.FromArgb(0, 255, 0); //R点から下向き垂直下現在位置z
        public Color SpotWhite = Color.FromArgb(230, 230, 250); //R点から穴位置z
        public Color DrillYellowL = Color.FromArgb(255, 255, 0); //穴位置zから穴底位置z
        public Color DrillYellowD = Color.FromArgb(255, 215, 0); //穴底z
        public Color TappPurple = Color.FromArgb(199, 21, 133); //穴底位置zから穴底位置z
        public Color TappRed = Color.FromArgb(255, 0, 0); //穴底z
        public Color BolingBlue = Color.FromArgb(0, 0, 255);  //穴位置zから穴底位置z
        public Color G41G42YellowL = Color.FromArgb(205, 205, 0);  //線
        public Color G41G42YellowD = Color.FromArgb(127, 127, 51);  //点

        public int ToolNum = 0, OffsetNum = 0;
        public float OffsetDiameter = 0f;
        public Form3.XYZp MaxV = new Form3.XYZp(0, 0, 0);
        public Form3.XYZp MinV = new Form3.XYZp(0, 0, 0);
        public Form3.XYZp PtPnow = new Form3.XYZp(0, 0, 0);
        /// <summary>
        /// Result of FileTypeCheck for the last accepted argument: 2 takes the drawing path, and
        /// any other positive value is read into textBox1 as Shift_JIS text.
        /// </summary>
        public int dotLen = 0;
        /// <summary>
        /// Set together when the user agrees to convert a drawing at startup. Form1_Load clears
        /// bDragStart when it runs Scanning, and bottan1ON is left set.
        /// </summary>
        public bool bottan1ON = false, bDragStart = false;

        private int previousTabIndex = -1;
        private bool isFontLoaded = false;

        private float fGrblOffsetX = 0f, fGrblOffsetY = 0f, fGrblMachineX = 0f, fGrblMachineY = 0f,
            fURX = 0f, fURY = 0f, fULX = 0f, fULY = 0f, fDLX = 0f, fDLY = 0f, fDRX = 0f, fDRY = 0f;

        private bool G92checkON = false, LaserON = false;
        /// <summary>
        /// While true, Form1_FormClosing cancels the close and shows a warning.
        /// </summary>
        private bool SendButtonON = false;
        private int iGrbl = -1;
        private bool FormFirstCheck = true;
        private StringBuilder receivedDataBuffer = new StringBuilder();
        private Queue<string> commandQueue = new Queue<string>(); // コマンドを保持するキュー
        private bool isSending = false;  // コマンド送信中かどうかを示すフラグ
        private object lockObject = new object(); // キュー処理用のロック
        private string completeDataPP = "", completeDataP = "";

        private System.ComponentModel.IContainer components = null;
        private OpenTK.GLControl glControl1;
        private System.Windows.Forms.Button button1;
        public System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem 開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上書き保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 名前を付けて保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.Label F2labelXYZ;
        private System.Windows.Forms.Label F2labelMagentaXYZmin;
        private System.Windows.Forms.Label F2labelMagentaXYZmax;
        private System.Windows.Forms.Label F2labelOFFSET;
        private System.Windows.Forms.Label F2labelToolNum;
        private System.Windows.Forms.Label F2labelZ;
        private System.Windows.Forms.Label F2labelY;
        private System.Windows.Forms.Label F2labelX;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolStripMenuItem 表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem フォントToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem テキスト背景ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem メモToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nC説明ToolStripMenuItem;
        public System.ComponentModel.BackgroundWorker backgroundWorker1;
        public System.Windows.Forms.TextBox F1tOfset;
        private System.Windows.Forms.Timer F1timer;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem 描画ToolStripMenuItem;
        private System.Windows.Forms.Button F1PlayButton;
        private System.Windows.Forms.Label F1StopLabel;
        private System.Windows.Forms.ToolStripMenuItem 全解析ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem コメントToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コメントを解除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 切り取りToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 貼り付けToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem すべて選択ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 戻るToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nC言語ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 描画操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nCくDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 設定の初期化ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nCくDreadmetxtToolStripMenuItem;
        private System.Windows.Forms.ToolTip F1toolTip;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox F1tSPL;
        public System.Windows.Forms.TextBox F1tELL;
        private System.Windows.Forms.Timer F1FormMoveT;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox F1textAL;
        private System.Windows.Forms.Button buttonOL;
        private System.Windows.Forms.ComboBox F1comboBox1;
        public System.Windows.Forms.TextBox F1tTextW;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button buttonOLe;
        private System.Windows.Forms.Button buttonOLs;
        private System.Windows.Forms.ComboBox comboBoxSerialPorts;
        private System.Windows.Forms.Button DisconnectButton;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.Label labelSend;
        private System.Windows.Forms.Button buttonDL;
        private System.Windows.Forms.Button buttonG92;
        private System.Windows.Forms.Button buttonDR;
        private System.Windows.Forms.Button buttonG00X0Y0;
        private System.Windows.Forms.Button buttonUR;
        private System.Windows.Forms.Button buttonR;
        private System.Windows.Forms.Button buttonUL;
        private System.Windows.Forms.Button buttonL;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonM3;
        private System.Windows.Forms.TextBox textBoxLaserOutput;
        private System.Windows.Forms.Button buttonM5;
        private System.Windows.Forms.Button buttonSG;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox textBoxCAM_F;
        private System.Windows.Forms.TextBox textBoxCAM_L;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelGrblRe;
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxMoveLength;
        private System.Windows.Forms.Button buttonCenterGo;
        private System.Windows.Forms.Button buttonSRe;
        private System.Windows.Forms.CheckBox checkBoxDR;
        private System.Windows.Forms.CheckBox checkBoxUR;
        private System.Windows.Forms.CheckBox checkBoxDL;
        private System.Windows.Forms.CheckBox checkBoxUL;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox F1tMovY;
        private System.Windows.Forms.TextBox F1tMovX;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxCAM_Ps;
        private System.Windows.Forms.TextBox textBoxCAM_Dw;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TextBox tOriginName;
        public System.Windows.Forms.TextBox F1tOfsetA;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.RadioButton radioButtonCAM_Near;
        private System.Windows.Forms.RadioButton radioButtonCAM_Cen;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBoxCAM_FA;
        private System.Windows.Forms.TextBox textBoxCAM_LA;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox textBoxCAM_DwA;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxCAM_PsA;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.CheckBox checkBoxE;
        private System.Windows.Forms.CheckBox checkBoxEA;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBoxBezier;
        public System.Windows.Forms.TextBox textBoxBezierV;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label labelGrblCenter;
        public System.Windows.Forms.Label labeGrblD;
        public System.Windows.Forms.Label labeGrblU;
        public System.Windows.Forms.Label tGrblY;
        public System.Windows.Forms.Label tGrblX;
        private System.Windows.Forms.TextBox textBoxGrblRe;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Button buttonQ;
        private System.Windows.Forms.CheckBox checkBoxOffset;
        private System.Windows.Forms.GroupBox groupBoxOffset;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton radioButtonOpen;
        private System.Windows.Forms.RadioButton radioButtonClose;
        private System.Windows.Forms.Button buttonErase;
        private System.Windows.Forms.Label labelSPower;
        private System.Windows.Forms.Button buttonSX;
        private System.Windows.Forms.RadioButton radioButtonCAM_Cir;
        private System.Windows.Forms.TextBox textBoxCAM_Cir;
        private System.Windows.Forms.Label labelCAM_Cir1;
        private System.Windows.Forms.Label labelCAM_Cir2;
        private System.Windows.Forms.ToolStripMenuItem 置換ToolStripMenuItem;

        public Form1()
        {
            // Must run first: the handlers below attach to glControl1 and textBox1, which
            // InitializeComponent creates.
            InitializeComponent();
            LoadSerialPorts();

            // The GL view's wheel goes to the zoom handler, and textBox1 gets its own wheel
            // handler.
            this.glControl1.MouseWheel += new MouseEventHandler(this.GlControl1_MouseWheel);  //OpenTk用
            this.textBox1.MouseWheel += new MouseEventHandler(this.textBox1_MouseWheel); //テキスト用新規
            this.MinimumSize = new System.Drawing.Size(550, 500);

            //  Initialize OpenTK - http://www.opentk.com/node/648
            this.glControl1.Load += new EventHandler(this.GlControl1_Load);
            // Paint, Resize and MouseDown are attached here. Enter, Leave, Move and Up must be
            // attached elsewhere for MouseEnt and the drag flags to change.
            this.glControl1.Paint += new PaintEventHandler(this.GlControl1_Paint);
            this.glControl1.Resize += new EventHandler(this.GlControl1_Resize);
            this.glControl1.MouseDown += new MouseEventHandler(this.GlControl1_MouseDown);

            // Manual placement makes the Location set below take effect instead of a position
            // chosen by the system.
            this.StartPosition = FormStartPosition.Manual;
            int screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
            int formWidth = this.Width;
            // With a 1920-pixel working area and an 800-pixel form, X = 1120, so the right edge
            // meets the screen edge at the top. The width here is the one before Form1_Load
            // restores the saved size.
            int pointX = screenWidth - formWidth;
            int pointY = 0;
            this.Location = new System.Drawing.Point(pointX, pointY);

            // Every command-line argument is checked, including the executable path itself, so
            // only names that FileTypeCheck accepts (result > 0) are loaded. If several
            // files are passed, the last one wins.
            foreach (string s in Environment.GetCommandLineArgs())
            {
                dotLen = FileTypeCheck(s);
                if (dotLen > 0)
                {
                    sDXFfileName = s;
                    // The title shows "(OSP)" when the D_OSP setting is on, followed by the bare
                    // file name.
                    if (Properties.Settings.Default.D_OSP)
                    {
                        this.Text = "LGrbl (OSP) - " + Path.GetFileName(sDXFfileName);
                    }
                    else
                    {
                        this.Text = "LGrbl - " + Path.GetFileName(sDXFfileName);
                    }
                    // Overwrite-save is enabled because a file name is now known.
                    上書き保存ToolStripMenuItem.Enabled = true;

                    // When the type code is 2, the file is treated as a drawing. If the user
                    // agrees to convert it, flags are set so that Form1_Load runs Scanning after
                    // the controls are loaded. Otherwise the first Paint only previews the drawing.
                    if (dotLen == 2)
                    {
                        DialogResult result = MessageBox.Show("DXFデータに対して、\r\n変換 を実行しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            bottan1ON = true;
                            bDragStart = true;
                        }
                    }
                    else
                    {
                        this.textBox1.Clear();
                        // The whole file is read as Shift_JIS into textBox1. If opening or reading
                        // throws, the exception leaves the constructor.
                        StreamReader sr = new StreamReader(s, Encoding.GetEncoding("Shift_JIS"));
                        textBox1.Text = sr.ReadToEnd();
                        sr.Close();
                    }
                }
            }

            form3 = new Form3(this);
            // Form3 is placed 150 px below and 250 px to the right of this form's current top-left
            // corner.
            form3.Top = this.Top + 150;
            form3.Left = this.Left + 250;
            // Showing it at zero opacity and hiding it at once makes the form create its handle
            // and run its Load without appearing on screen.
            form3.Opacity = 0;
            form3.Show();
            form3.Hide();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // fTextSize keeps the size of the restored font.
            textBox1.Font = Properties.Settings.Default.D_font1;
            fTextSize = textBox1.Font.Size;
            テキスト背景ToolStripMenuItem.Checked = Properties.Settings.Default.D_F1WBcheck;
            // When checked, the editor uses white text on black; otherwise it uses the system
            // window colours.
            if (テキスト背景ToolStripMenuItem.Checked)
            {
                this.textBox1.BackColor = System.Drawing.Color.Black;
                this.textBox1.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                this.textBox1.BackColor = System.Drawing.SystemColors.Window;
                this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            // The saved size replaces the designer size used for the top-right placement in the
            // constructor.
            this.Size = Properties.Settings.Default.D_Form1Size;
            // These two settings are forced to the same values at every start, whatever was saved.
            Properties.Settings.Default.D_G336Check = true;
            Properties.Settings.Default.D_AllAnalysis = false;
            // The three labels are stacked 13 px apart from the bottom of the GL view: with a
            // height of 600 they sit at y = 555, 568 and 581.
            F2labelMagentaXYZmax.Location = new System.Drawing.Point(F2labelMagentaXYZmax.Location.X, glControl1.Height - 45);
            F2labelMagentaXYZmin.Location = new System.Drawing.Point(F2labelMagentaXYZmin.Location.X, glControl1.Height - 32);
            F2labelXYZ.Location = new System.Drawing.Point(F2labelXYZ.Location.X, glControl1.Height - 19);
            F1tOfset.Text = Properties.Settings.Default.D_F1tOfset;
            textBoxCAM_L.Text = Properties.Settings.Default.D_textBoxCAM_L;
            textBoxCAM_F.Text = Properties.Settings.Default.D_textBoxCAM_F;
            textBoxCAM_Ps.Text = Properties.Settings.Default.D_textBoxCAM_Ps;
            textBoxCAM_Dw.Text = Properties.Settings.Default.D_textBoxCAM_Dw;
            // The "A" fields start as copies of the main CAM fields. Only the main fields are
            // saved on close, so the two sets always start out equal.
            textBoxCAM_LA.Text = textBoxCAM_L.Text;
            textBoxCAM_FA.Text = textBoxCAM_F.Text;
            textBoxCAM_PsA.Text = textBoxCAM_Ps.Text;
            textBoxCAM_DwA.Text = textBoxCAM_Dw.Text;
            F1tOfsetA.Text = F1tOfset.Text;
            tOriginName.Text = Properties.Settings.Default.D_tOriginName;
            checkBoxE.Checked = Properties.Settings.Default.D_checkBoxE;
            if (Properties.Settings.Default.D_WindowStateMax) this.WindowState = FormWindowState.Maximized;

            this.Text = "LGrbl";
            button1.ForeColor = System.Drawing.Color.Black;
            button1.Font = new Font(button1.Font.FontFamily, button1.Font.Size, FontStyle.Regular);
            F1tELL.Text = Properties.Settings.Default.D_F1tELL;
            F1tSPL.Text = Properties.Settings.Default.D_F1tSPL;

            // D_F1comboBoxIndexNum holds the tab index, as written from tabControl1 in
            // Form1_FormClosed.
            this.tabControl1.SelectedIndex = Properties.Settings.Default.D_F1comboBoxIndexNum;
            textBoxBezierV.Text = Properties.Settings.Default.D_textBoxBezierV;
            checkBoxBezier.Checked = Properties.Settings.Default.D_checkBoxBezier;
            checkBoxOffset.Checked = Properties.Settings.Default.D_checkBoxOffset;
            radioButtonClose.Checked = Properties.Settings.Default.D_radioButtonClose;
            radioButtonOpen.Checked = Properties.Settings.Default.D_radioButtonOpen;
            radioButtonCAM_Cen.Checked = Properties.Settings.Default.D_radioButtonCAM_Cen;
            radioButtonCAM_Near.Checked = Properties.Settings.Default.D_radioButtonCAM_Near;
            radioButtonCAM_Cir.Checked = Properties.Settings.Default.D_radioButtonCAM_Cir;
            // The circle option decides whether its text box and two labels are visible. The saved
            // text below is restored either way.
            if (radioButtonCAM_Cir.Checked)
            {
                textBoxCAM_Cir.Visible = true;
                labelCAM_Cir1.Visible = true;
                labelCAM_Cir2.Visible = true;
            }
            else
            {
                textBoxCAM_Cir.Visible = false;
                labelCAM_Cir1.Visible = false;
                labelCAM_Cir2.Visible = false;
            }
            textBoxCAM_Cir.Text = Properties.Settings.Default.D_textBoxCAM_Cir;
            // The conversion requested at startup runs here, after the saved settings have been
            // applied to the controls, and only once: 設定の初期化 runs this method again.
            if (bDragStart) { bDragStart = false; Scanning(null); }
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while a send is running. Setting e.Cancel keeps the form open, so
            // Form1_FormClosed and its settings save don't run.
            if (SendButtonON)
            {
                MessageBox.Show("送信を停止してからフォームを閉じてください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true; // フォームを閉じる操作をキャンセル
            }
        }
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Texts of up to 11000 lines are saved whole. A longer one, say 11001 lines, saves
            // only sDXFfileName, which is "" if no file was opened.
            if (textBox1.Lines.Length <= 11000) Properties.Settings.Default.D_textbox1 = textBox1.Text;
            else Properties.Settings.Default.D_textbox1 = sDXFfileName;
            Properties.Settings.Default.D_font1 = textBox1.Font;
            // These values and D_F3FileName are cleared on every close, so they never carry over
            // to the next start.
            Properties.Settings.Default.D_NCPpreText = "";
            Properties.Settings.Default.D_NCPpreNum = 0;
            Properties.Settings.Default.D_Form1Size = this.Size;
            Properties.Settings.Default.D_textBoxCAM_L = textBoxCAM_L.Text;
            Properties.Settings.Default.D_textBoxCAM_F = textBoxCAM_F.Text;
            Properties.Settings.Default.D_textBoxCAM_Ps = textBoxCAM_Ps.Text;
            Properties.Settings.Default.D_textBoxCAM_Dw = textBoxCAM_Dw.Text;
            Properties.Settings.Default.D_F1tOfset = F1tOfset.Text;
            Properties.Settings.Default.D_tOriginName = tOriginName.Text;
            // A minimized window leaves D_WindowStateMax as it was.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.D_WindowStateMax = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.D_WindowStateMax = false;
            }
            Properties.Settings.Default.D_F3FileName = "";
            Properties.Settings.Default.D_F1tELL = F1tELL.Text;
            Properties.Settings.Default.D_F1tSPL = F1tSPL.Text;
            Properties.Settings.Default.D_checkBoxE = checkBoxE.Checked;
            Properties.Settings.Default.D_F1comboBoxIndexNum = tabControl1.SelectedIndex;
            Properties.Settings.Default.D_textBoxBezierV = textBoxBezierV.Text;
            Properties.Settings.Default.D_checkBoxBezier = checkBoxBezier.Checked;
            Properties.Settings.Default.D_checkBoxOffset = checkBoxOffset.Checked;
            Properties.Settings.Default.D_radioButtonClose = radioButtonClose.Checked;
            Properties.Settings.Default.D_radioButtonOpen = radioButtonOpen.Checked;
            Properties.Settings.Default.D_radioButtonCAM_Cen = radioButtonCAM_Cen.Checked;
            Properties.Settings.Default.D_radioButtonCAM_Near = radioButtonCAM_Near.Checked;
            Properties.Settings.Default.D_radioButtonCAM_Cir = radioButtonCAM_Cir.Checked;
            Properties.Settings.Default.D_textBoxCAM_Cir = textBoxCAM_Cir.Text;

            // Without this call, none of the values set above would persist past exit.
            Properties.Settings.Default.Save();
        }
        private void GlControl1_Load(object sender, EventArgs e)
        {
            // Set once the GL context exists. Every later clear uses black.
            GL.ClearColor(Color.Black);
        }
        private void GlControl1_Resize(object sender, EventArgs e)
        {
            // The viewport follows the control's size. The projection is a fixed cube from -1 to 1
            // on each axis, so only coordinates in that range are visible.
            GL.Viewport(0, 0, glControl1.Width, glControl1.Height);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            GL.Ortho(-1.0, 1.0, -1.0, 1.0, -1.0, 1.0);
        }
        private void GlControl1_Paint(object sender, PaintEventArgs e)
        {
            // Draws the scene on the first Paint only.
            if (gl_first)
            {
                Graphic_OpenTK_DXF();
                gl_first = false;
            }
        }
        private void GlControl1_MouseEnter(object sender, EventArgs e)
        {
            MouseEnt = true;
        }
        private void GlControl1_MouseLeave(object sender, EventArgs e)
        {
            MouseEnt = false;
        }
        private void GlControl1_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // Rotation starts only when the pointer is over the view. MouseButtan_select
                    // is still set to 0 either way.
                    if(MouseEnt)
                    {
                        isCameraRotating = true;
                        current_Rotate = new Vector2(e.X, e.Y);
                    }
                    MouseButtan_select = 0;
                    break;
                case MouseButtons.Middle:
                    MouseButtan_select = 2;
                    // Stores the caret index before the text copy is prepared, so the caret
                    // position at the middle click is kept.
                    animationCont = this.textBox1.SelectionStart;
                    text1Copy = this.textBox1.Text.Replace("M30\r", "M02\r");
                    // 正規表現を使用して (PASS-x) を置換
                    text1Copy = System.Text.RegularExpressions.Regex.Replace(
                        text1Copy,
                        @"\(PASS-(\d+)\)",
                        match => "G00Z-" + match.Groups[1].Value + "."
                    );
                    // TextCheng works on the prepared copy, and F1timer then runs until the middle
                    // button is released in GlControl1_MouseUp.
                    TextCheng();
                    F1timer.Enabled = true;
                    break;
                case MouseButtons.Right:
                    if (MouseEnt)
                    {
                        isCameraMoving = true;
                        // Y is stored negated to match the sign used in GlControl1_MouseMove.
                        // MouseButtan_select becomes 1 even when the pointer is outside the view.
                        current_Move = new Vector3(e.X, -e.Y, 0);
                    }
                    MouseButtan_select = 1;
                    break;
            }
        }
        private void GlControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (isCameraRotating == true)
            {
                previous_Rotate = current_Rotate;
                current_Rotate = new Vector2(e.X, e.Y);

                Vector2 delta = current_Rotate - previous_Rotate;
                // The step is scaled by the form's diagonal, not the GL control's. For an 800×600
                // form the diagonal is 1000, so a 100 px drag to the right gives delta (0.1, 0)
                // and d = 0.1.
                delta /= (float)Math.Sqrt(this.Width * this.Width + this.Height * this.Height);
                float d = delta.Length;  //マウス移動距離

                // Skipping d = 0 avoids dividing by zero in rs and avoids a redraw when nothing
                // moved.
                if (d > 0f)  //マウスが移動したら
                {
                    float r = d * (float)Math.PI;
                    float rs = (float)Math.Sin(r) / d;
                    // The vector part has length sin r and w = cos r, so the quaternion is unit
                    // length and turns by 2r. In the example above, r = 0.1π, so the turn is 36°.
                    // Horizontal drags turn about the Y axis and vertical drags about the X axis.
                    Quaternion rotateQuaternion = new Quaternion(delta.Y * rs, delta.X * rs, 0f, (float)Math.Cos(r));
                    rotate *= Matrix4.Rotate(rotateQuaternion);
                    Graphic_OpenTK_DXF();
                }
            }
            if (isCameraMoving == true)
            {
                previous_Move = current_Move;
                current_Move = new Vector3(e.X, -1f * e.Y, 0);

                // Plane 17 maps screen X and Y to model X and Y. Plane 18 sends screen Y to Z. Any
                // other value sends screen X to Y and screen Y to Z, and X gets the Z difference,
                // which is always 0 because current_Move.Z is always 0.
                if (iViewG17_19 == 17)
                {
                    vXYZchenge.X = current_Move.X - previous_Move.X;
                    vXYZchenge.Y = current_Move.Y - previous_Move.Y;
                    vXYZchenge.Z = current_Move.Z - previous_Move.Z;
                }
                else if (iViewG17_19 == 18)
                {
                    vXYZchenge.X = current_Move.X - previous_Move.X;
                    vXYZchenge.Y = current_Move.Z - previous_Move.Z;
                    vXYZchenge.Z = current_Move.Y - previous_Move.Y;
                }
                else
                {
                    vXYZchenge.X = current_Move.Z - previous_Move.Z;
                    vXYZchenge.Y = current_Move.X - previous_Move.X;
                    vXYZchenge.Z = current_Move.Y - previous_Move.Y;
                }
                // Dividing by 100 × zoom keeps panning in step with magnification: a 50 px drag
                // moves 0.25 units at zoom 2 but only 0.05 at zoom 10.
                delta_M += vXYZchenge / (100 * zoom);
                Graphic_OpenTK_DXF();
            }
        }
        private void GlControl1_MouseUp(object sender, MouseEventArgs e)
        {
            // Each button release ends only the mode that button started. The middle release stops
            // F1timer.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    isCameraRotating = false;
                    break;
                case MouseButtons.Right:
                    isCameraMoving = false;
                    break;
                case MouseButtons.Middle:
                    F1timer.Enabled = false;
                    break;
            }
        }
        private void GlControl1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (MouseEnt)
            {
                // Only the sign of Delta counts, and 0 counts as zooming out. Starting from 0.5,
                // one step out gives 0, which is clamped to 0.11, and the next step in gives 0.61.
                if (e.Delta > 0) zoom += 0.5f;
                else zoom -= 0.5f;
                if (zoom > 100) zoom = 100;
                if (zoom < 0.11) zoom = 0.11f;
                wheelPrevious = e.Delta;
                Graphic_OpenTK_DXF();
            }
        }

    }
}
