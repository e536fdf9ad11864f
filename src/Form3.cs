/*
 * Holds the stock and DXF settings that Form1 draws with, and turns the G-code in Form1's editor
 * into a DXF drawing file. Each control handler stores its value in Properties.Settings.Default
 * and then calls F3Redraw, which posts one deferred draw of Form1 at a time and none before
 * Form1's first paint. DXF_Changed scans the editor text one character at a time. It keeps modal
 * state (absolute or incremental, motion code, R or centre-offset mode) and a previous and current
 * value for each axis. At each line end it turns the block into at most one LINE, ARC or CIRCLE
 * entity, then joins them between a fixed header and footer and writes the file the user picks.
 */
using System;
using System.Windows.Forms;
using static Microsoft.VisualBasic.Strings;
namespace SOLBENEX
{
	public partial class Form3:Form
	{
        /// <summary>
        /// A point of the program in X, Y and Z.
        /// </summary>
        public struct XYZp
        {
            public float x, y, z;
            public XYZp(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        }

        /// <summary>
        /// Owner form: its first-paint flag gates F3Redraw, its Graphic_OpenTK_DXF is the draw
        /// F3Redraw posts, and its textBox1 holds the G-code that DXF_Changed converts.
        /// </summary>
        private Form1 f1;
        // True from the moment a redraw of Form1 is asked for until it has ended. Form1 writes the
        // F3_TB_* boxes while it draws, and those writes must not ask for another one.
        private bool F3busy = false;

        /// <summary>
        /// f1 is set before InitializeComponent, so any handler raised while the controls are being
        /// built can already reach Form1 through F3Redraw.
        /// </summary>
        public Form3(Form1 form1)
        {
            f1 = form1;
            InitializeComponent();
        }

        /// <summary>
        /// Redraws Form1 after the running event (and any draw of Form1 that raised it) has ended.
        /// Before Form1's first paint nothing is drawn, since that paint draws with these settings.
        /// </summary>
        private void F3Redraw()
        {
            // A request made while a draw is still queued, or before Form1 has painted, is dropped
            // rather than queued a second time.
            if (F3busy || f1.gl_first) return;
            F3busy = true;
            // BeginInvoke puts the draw on this window's message queue, so it runs only after the
            // current handler has returned. The finally clears F3busy even if drawing throws;
            // without it, every later request would be dropped.
            BeginInvoke((MethodInvoker)delegate { try { f1.Graphic_OpenTK_DXF(); } finally { F3busy = false; } });
        }

        /// <summary>
        /// Turns a number's text into a DXF value: invariant decimal text, rounded to 6 places, and
        /// exactly "0" for any zero, which the removal of origin-to-origin rapids compares against.
        /// </summary>
        static string numerical_check(int kind, string value)
        {
            // double.Parse reads with the current culture, the same culture the callers'
            // float.ToString() wrote with. Rounding to six places trims float noise, so 1.2345678
            // becomes 1.234568.
            double d = Math.Round(double.Parse(value), 6);
            // A tiny negative such as -0.0000001 rounds to -0, which compares equal to 0, so it
            // comes out unsigned.
            if (d == 0) return "0";
            // The custom format keeps at most six decimals and drops trailing zeros: 2.5 gives 2.5
            // and 3 gives 3, always with a point as the decimal sign.
            return d.ToString("0.######", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Copies the saved settings into the controls. Each handler writes its own setting back,
        /// so loading the controls one by one loses none.
        /// </summary>
        private void Form3_Load(object sender, EventArgs e)
        {
            // The tab index is restored first. Every later assignment that changes a control
            // raises that control's handler, which stores the value again and may ask Form1 to
            // redraw.
            F3tabControlStock.SelectedIndex = Properties.Settings.Default.D_F3TabStock;
            F3RB_Box.Checked = Properties.Settings.Default.D_F3RB_Box;
            F3RB_Cylinder.Checked = Properties.Settings.Default.D_F3RB_Cylinder;
            F3RB_Ball.Checked = Properties.Settings.Default.D_F3RB_Ball;
            F3DxfLabelFile.Text = Properties.Settings.Default.D_F3FileName;
            // SelectedIndexChanged fires only if the saved index differs from the one the designer
            // set.
            F3DxfComboBoxXYZ.SelectedIndex = Properties.Settings.Default.D_DxfRotateXYZ;
            // The offsets are written as text in the current culture, which float.TryParse in
            // F3Dxf_TB_TextChanged reads back the same way.
            F3Dxf_TB_X.Text = Properties.Settings.Default.D_DxfX.ToString();
            F3Dxf_TB_Y.Text = Properties.Settings.Default.D_DxfY.ToString();
            F3Dxf_TB_Z.Text = Properties.Settings.Default.D_DxfZ.ToString();
        }

        /// <summary>
        /// Form1 creates this window once and shows it again later, so the user's close only hides it.
        /// </summary>
        private void Form3_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as the owner closing or Windows shutting down, are not
            // cancelled and close the form for real.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the window object and its control values alive, so the next
                // Show finds them as they were.
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Form1 fits the stock to the program only while the range is shown, so "fit" shows it.
        /// </summary>
        private void F3CB_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking fit leaves the range box as it is. Every other check box that shares this
            // handler only asks for a redraw.
            if (sender == F3labelFit && F3labelFit.Checked) F3CB_MaxMin.Checked = true;
            F3Redraw();
        }

        /// <summary>
        /// A stock box redraws only when its text is a number, so a half-typed "-" is not replaced
        /// by Form1's fallback value.
        /// </summary>
        private void F3_TB_TextChanged(object sender, EventArgs e)
        {
            float v;
            // The parsed value is discarded; only the test matters. Parsing uses the current
            // culture, so a comma decimal sign counts as a number only where the culture uses one.
            if (float.TryParse(((TextBox)sender).Text, out v)) F3Redraw();
        }

        private void F3tabControlStock_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tab index is kept so the next load opens the same stock tab.
            Properties.Settings.Default.D_F3TabStock = F3tabControlStock.SelectedIndex;
            F3Redraw();
        }

        private void F3RB_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one radio button unchecks the one that was on, so this handler runs twice.
            // Each call stores only its own sender's state, so all three settings end up current.
            // Any sender other than the box and cylinder buttons writes the ball setting.
            if (sender == F3RB_Box) Properties.Settings.Default.D_F3RB_Box = F3RB_Box.Checked;
            else if (sender == F3RB_Cylinder) Properties.Settings.Default.D_F3RB_Cylinder = F3RB_Cylinder.Checked;
            else Properties.Settings.Default.D_F3RB_Ball = F3RB_Ball.Checked;
            F3Redraw();
        }

        private void F3DxMkButton_Click(object sender, EventArgs e)
        {
            // Builds the DXF from the editor text and asks where to save it. Nothing is redrawn.
            DXF_Changed();
        }

        private void F3DxfButtonOpen_Click(object sender, EventArgs e)
        {
            // The filter limits the dialog to files with the .dxf extension.
            openFileDialog3.Filter = "DXFファイル(*.dxf)|*.dxf";
            if (openFileDialog3.ShowDialog() == DialogResult.OK)
            {
                // The chained assignment shows the chosen path and stores it for later sessions in
                // one step. A cancelled dialog changes neither.
                Properties.Settings.Default.D_F3FileName = F3DxfLabelFile.Text = openFileDialog3.FileName;
                F3Redraw();
            }
        }

        private void F3DxfButtonClear_Click(object sender, EventArgs e)
        {
            // The label and the saved name are cleared together so they stay in step.
            Properties.Settings.Default.D_F3FileName = F3DxfLabelFile.Text = "";
            F3Redraw();
        }

        private void F3DxfComboBoxXYZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen axis index is stored before the redraw, so the draw is made with it.
            Properties.Settings.Default.D_DxfRotateXYZ = F3DxfComboBoxXYZ.SelectedIndex;
            F3Redraw();
        }

        private void F3Dxf_TB_TextChanged(object sender, EventArgs e)
        {
            float v;
            // Text that is not a number, such as a lone minus sign while typing, keeps the last
            // stored offset and asks for no redraw.
            if (!float.TryParse(((TextBox)sender).Text, out v)) return;
            // Any sender other than the X and Y boxes is taken to be the Z box.
            if (sender == F3Dxf_TB_X) Properties.Settings.Default.D_DxfX = v;
            else if (sender == F3Dxf_TB_Y) Properties.Settings.Default.D_DxfY = v;
            else Properties.Settings.Default.D_DxfZ = v;
            F3Redraw();
        }

	 /// <summary>
	 /// Converts the editor's G-code into DXF text and saves it through a dialog. A block ends at a
	 /// line feed and fills the slot of its own line. When an R arc has no possible centre, the
	 /// method shows a message and returns without writing a file.
	 /// </summary>
	 void DXF_Changed (){

            // The editor's program, ended with a line feed, since an entity is written only at one.
            string path = "", str = "", ill = f1.textBox1.Text + "\n";
            
            int cnt_str_l=0;
            // Counts the pieces the text splits into at line feeds. The program G0X1Y2, a line
            // feed, G1X3, plus the added feed, gives 3. rec_str gets one slot per piece, and each
            // block writes into the slot of its line.
            cnt_str_l = ill.Split('\n').Length;   // 行数
            
            // The diameter box must hold a number. Otherwise the user is told and the box is set
            // to 20, so the radius parse further down cannot fail.
            try
            {
                float z_check = float.Parse(F3DxMkORIGIN_circle.Text);
            }
            catch
            {
                MessageBox.Show("数値（直径）を入力してください");
                F3DxMkORIGIN_circle.Text = "20";
            }
            
            int cnt_str_p, len_str;
            string head, bottom;
            // Fixed DXF text: header, line-type table and an empty BLOCKS section. It ends inside
            // ENTITIES with a 0 group code, so the next text must be an entity name. Every entity
            // string built below ends with its own 0 code, so entities can simply be joined.
            head = "  0\nSECTION\n  2\nHEADER\n  9\n$ACADVER\n  1\nAC1009\n  9\n$INSBASE\n 10\n0\n 20\n0\n 30\n0\n"
                + "  9\n$EXTMIN\n 10\n0\n 20\n0\n  9\n$EXTMAX\n 10\n420\n 20\n297\n"
                + "  9\n$LIMMIN\n 10\n0\n 20\n0\n  9\n$LIMMAX\n 10\n420\n 20\n297\n"
                + "  9\n$LTSCALE\n 40\n1\n"
                + "  0\nENDSEC\n  0\nSECTION\n  2\nTABLES\n  0\nTABLE\n  2\nLTYPE\n 70\n     6\n  0\nLTYPE\n  2\nCONTINUOUS\n 70\n    64\n  3\nSolid_Line\n 72\n    65\n"
                + " 73\n     0\n 40\n0.0\n  0\nLTYPE\n  2\nHIDDEN\n 70\n    64\n  3\n- - - - - - - - - -\n 72\n    65\n"
                + " 73\n     2\n 40\n0.375\n 49\n0.25\n 49\n-0.125\n  0\nLTYPE\n  2\nDASHED\n 70\n    64\n  3\n-- -- -- -- -- -- -- --\n 72\n    65\n"
                + " 73\n     2\n 40\n0.75\n 49\n0.5\n 49\n-0.25\n  0\nLTYPE\n  2\nCENTER\n 70\n    64\n  3\n---- - ---- - ---- - ----\n 72\n    65\n"
                + " 73\n     4\n 40\n2.0\n 49\n1.25\n 49\n-0.25\n 49\n0.25\n 49\n-0.25\n  0\nLTYPE\n  2\nDOT\n 70\n    64\n  3\n. . . . . . . . . .\n 72\n    65\n"
                + " 73\n     2\n 40\n0.25\n 49\n0\n 49\n-0.25\n  0\nLTYPE\n  2\nPHANTOM\n 70\n    64\n  3\n---- - - ---- - - ----\n 72\n    65\n"
                + " 73\n     6\n 40\n2.5\n 49\n1.25\n 49\n-0.25\n 49\n0.25\n 49\n-0.25\n 49\n0.25\n 49\n-0.25\n  0\nENDTAB"
                + "\n  0\nENDSEC\n  0\nSECTION\n  2\nBLOCKS\n  0\nENDSEC\n  0\nSECTION\n  2\nENTITIES\n  0\n";
            // ENDSEC follows the 0 code left by the last entity, or by head when the program made
            // no entity.
            bottom = "ENDSEC\n  0\nEOF\n";

            int cnt_str_k = 0;
            cnt_str_p = 0;
            len_str = 0;
            float para;

            // Arc scratch values: x_0,y_0 is the start, x_1,y_1 the end, x_h,y_h their difference,
            // and x_0_ff,y_0_ff the computed centre.
            float x_0,y_0,x_0_ff, y_0_ff, x_1, y_1, x_h, y_h;

            x_0 = 0;
            y_0 = 0;
            x_0_ff = 0;
            y_0_ff = 0;
            x_1 = 0;
            y_1 = 0;
            x_h = 0;
            y_h = 0;

            // Half the entered diameter is the origin circle's radius: 20 gives 10. para is reused
            // later as a chord length.
            para = float.Parse(F3DxMkORIGIN_circle.Text)/2;
            // When enabled, a circle on the CENTER line type is centred on 0,0. It is appended to
            // head, so it comes before every entity from the program.
            if (F3DxMkcheckBox_ORIGIN_Layer.Checked==true)
            {
            head = head + "CIRCLE\n  8\n" + F3DxMkORIGIN_Layer.Text + "\n 62\n    6\n  6\nCENTER\n 10\n0.0\n 20\n0.0\n 40\n" + para.ToString() + "\n 0\n";
            }
            // One slot per line. Lines that make no entity leave their slot null.
            string[] rec_str = new string[cnt_str_l];
            float dis = 0;
            
            float x_work, y_work, k_work;

            // Each int_ and _h variable holds the index where its word's letter sits. The number
            // is cut out from just after that letter up to where the digit scan stopped.
            int int_paren, int_G, int_X, int_Y, int_Z, int_R, i_h, j_h, k_h;
            string comment;

            // cir_x is the arc radius, taken from R or computed from the centre. i_std, j_std and
            // k_std first hold I, J and K. In the arc code, k_std and j_std are then reused as the
            // start and end angles, with i_std as swap space.
            float cir_x = 0, i_std = 0, j_std = 0, k_std = 0;

            // Position memory indexed [slot, a, b]. Slot 0 holds an axis's previous value and slot
            // 1 its current one. [.,1,2] is X, [.,1,3] is Y and [.,2,3] is Z, and no other cell is
            // read. Everything starts at 0, so the first move starts at the origin.
            float[,,] arr_G0_x_y_z = new float [2, 3 + 1, 3 + 1];
            arr_G0_x_y_z[0, 1, 2] = 0;
            arr_G0_x_y_z[0, 1, 3] = 0;
            arr_G0_x_y_z[0, 2, 3] = 0;
            arr_G0_x_y_z[1, 1, 2] = 0;
            arr_G0_x_y_z[1, 1, 3] = 0;
            arr_G0_x_y_z[1, 2, 3] = 0;

            byte abs_inc = 0, i_n_x = 0, i_n_y = 0, G0orG1 = 0, i_n_z = 0;
            int int_check_G0_G1 = 0, i_n_i = 0, i_n_j = 0;
            // True when the last centre word was R, false after I, J or K. Like the motion code,
            // it carries over from block to block.
            bool ck_dxf = false;

            // G90 and G91 become single marker characters before the scan. The G case then never
            // sees them, and they only switch abs_inc. The replacement shortens the text, which is
            // why len_str is taken after it.
            ill = ill.Replace("G90", "絶");
            ill = ill.Replace("G91", "相");

            len_str = ill.Length;

            // The inner loop consumes the whole text in one pass and advances cnt_str_k at each
            // line end. After that, this loop only counts cnt_str_k past cnt_str_l and stops.
            while (cnt_str_k <= cnt_str_l)
            {
                while (len_str - 1 >= cnt_str_p)
                {
                    // Mid counts from 1, so cnt_str_p + 1 reads the character at 0-based index
                    // cnt_str_p.
                    path = Mid(ill, cnt_str_p + 1, 1);
                    switch (path)
                    {
                        // Text in parentheses is skipped as a comment. The scan stops on the
                        // closing parenthesis, which the default case then steps over, or at
                        // the end of the text when the comment is never closed.
                        case "(":
                            int_paren = cnt_str_p;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            while (path != ")" && path != "")
                            {
                                cnt_str_p += 1;
                                path = Mid(ill, cnt_str_p + 1, 1);
                            }
                            // For (AB) with the parenthesis at index 5, the scan stops on ) at 8,
                            // and Mid(ill, 7, 2) gives AB.
                            comment = Mid(ill, int_paren + 2, cnt_str_p - int_paren - 1);
                            break;

                        case "絶":
                            // The G90 marker switches to absolute values for every later X, Y and
                            // Z word. The index is moved past the marker.
                            abs_inc = 0;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            break;
                        case "相":
                            // The G91 marker makes each later X, Y and Z word add to that axis's
                            // current value.
                            abs_inc = 1;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            break;
                        case "G":
                            int_G = cnt_str_p;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            // Only digits follow G, so G01.5 would stop at the point, and the
                            // point is then skipped as an unknown character.
                            while (path == "0" | path == "1" | path == "2" | path == "3" | path == "4" | path == "5" | path == "6" | path == "7" | path == "8" | path == "9")
                            {
                                cnt_str_p += 1;
                                path = Mid(ill, cnt_str_p + 1, 1);
                            }
                            // The digits are parsed as an integer, so G02 and G2 both give 2.
                            int_check_G0_G1 = int.Parse(Mid(ill, int_G + 2, cnt_str_p - int_G - 1));
                            // Only codes 0 to 3 change the motion mode. Others such as G17 or G54
                            // leave the mode as it was, so it stays modal across blocks.
                            if (int_check_G0_G1 == 0) G0orG1 = 0;
                            else if (int_check_G0_G1 == 1) G0orG1 = 1;
                            else if (int_check_G0_G1 == 2) G0orG1 = 2;
                            else if (int_check_G0_G1 == 3) G0orG1 = 3;
                            break;
                        case "X":
                            int_X = cnt_str_p;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            // A number may hold digits, points and minus signs in any order. The
                            // scan stops at the first other character, which the next pass of the
                            // loop then reads.
                            while (path == "0" | path == "1" | path == "2" | path == "3" | path == "4" | path == "5" | path == "6" | path == "7" | path == "8" | path == "9" | path == "." | path == "-")
                            {
                                cnt_str_p += 1;
                                path = Mid(ill, cnt_str_p + 1, 1);
                            }
                            // The old current X becomes the previous value in both modes, so the
                            // move runs from where X was to its new value.
                            if (abs_inc == 0)
                            {
                                arr_G0_x_y_z[0, 1, 2] = arr_G0_x_y_z[1, 1, 2];
                                // Absolute: the word is the new X. From X10, X4 gives previous 10
                                // and current 4.
                                arr_G0_x_y_z[1, 1, 2] = float.Parse(Mid(ill, int_X + 2, cnt_str_p - int_X - 1));
                            }
                            else
                            {
                                arr_G0_x_y_z[0, 1, 2] = arr_G0_x_y_z[1, 1, 2];
                                // Incremental: the word is added to the old value. From X10, X-2.5
                                // gives previous 10 and current 7.5.
                                arr_G0_x_y_z[1, 1, 2] = arr_G0_x_y_z[0, 1, 2] + float.Parse(Mid(ill, int_X + 2, cnt_str_p - int_X - 1));
                            }
                            // Marks X as named in this block. The block-end code picks its entity
                            // from these flags.
                            i_n_x = 1;
                            break;
                        case "Y":
                            int_Y = cnt_str_p;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            while (path == "0" | path == "1" | path == "2" | path == "3" | path == "4" | path == "5" | path == "6" | path == "7" | path == "8" | path == "9" | path == "." | path == "-")
                            {
                                cnt_str_p += 1;
                                path = Mid(ill, cnt_str_p + 1, 1);
                            }
                            // Y keeps its previous and current values the same way as X, in its
                            // own cells.
                            if (abs_inc == 0)
                            {
                                arr_G0_x_y_z[0, 1, 3] = arr_G0_x_y_z[1, 1, 3];
                                arr_G0_x_y_z[1, 1, 3] = float.Parse(Mid(ill, int_Y + 2, cnt_str_p - int_Y - 1));
                            }
                            else
                            {
                                arr_G0_x_y_z[0, 1, 3] = arr_G0_x_y_z[1, 1, 3];
                                arr_G0_x_y_z[1, 1, 3] = arr_G0_x_y_z[0, 1, 3] + float.Parse(Mid(ill, int_Y + 2, cnt_str_p - int_Y - 1));
                            }
                            // Marks Y as named in this block.
                            i_n_y = 1;
                            break;
                        case "Z":
                            int_Z = cnt_str_p;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            while (path == "0" | path == "1" | path == "2" | path == "3" | path == "4" | path == "5" | path == "6" | path == "7" | path == "8" | path == "9" | path == "." | path == "-")
                            {
                                cnt_str_p += 1;
                                path = Mid(ill, cnt_str_p + 1, 1);
                            }
                            // Z is shifted the same way. A block naming Z draws a sloped or
                            // vertical line instead of a flat one.
                            if (abs_inc == 0)
                            {
                                arr_G0_x_y_z[0, 2, 3] = arr_G0_x_y_z[1, 2, 3];
                                arr_G0_x_y_z[1, 2, 3] = float.Parse(Mid(ill, int_Z + 2, cnt_str_p - int_Z - 1));
                            }
                            else
                            {
                                arr_G0_x_y_z[0, 2, 3] = arr_G0_x_y_z[1, 2, 3];
                                arr_G0_x_y_z[1, 2, 3] = arr_G0_x_y_z[0, 2, 3] + float.Parse(Mid(ill, int_Z + 2, cnt_str_p - int_Z - 1));
                            }
                            // Marks Z as named in this block.
                            i_n_z = 1;
                            break;
                        case "R":
                            int_R = cnt_str_p;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            while (path == "0" | path == "1" | path == "2" | path == "3" | path == "4" | path == "5" | path == "6" | path == "7" | path == "8" | path == "9" | path == "." | path == "-")
                            {
                                cnt_str_p += 1;
                                path = Mid(ill, cnt_str_p + 1, 1);
                            }
                            // R gives the radius. Its sign chooses which of the two possible
                            // centres is used.
                            cir_x = float.Parse(Mid(ill, int_R + 2, cnt_str_p - int_R - 1));
                            // The next arc finds its centre from the chord and this radius.
                            ck_dxf = true;//GxxX(x)Y(-y)I0J0R(10)
                            break;
                        case "I":
                            i_h = cnt_str_p;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            while (path == "0" | path == "1" | path == "2" | path == "3" | path == "4" | path == "5" | path == "6" | path == "7" | path == "8" | path == "9" | path == "." | path == "-")
                            {
                                cnt_str_p += 1;
                                path = Mid(ill, cnt_str_p + 1, 1);
                            }
                            i_std = float.Parse(Mid(ill, i_h + 2, cnt_str_p - i_h - 1));
                            // cir_x is zeroed so a radius from an earlier R block is not used. The
                            // arc code computes it again from the centre.
                            cir_x = 0;
                            ck_dxf = false;//GxxX(x)Y(-y)I0J0R(10)  GxxX(x)Y(-y)I(10)J(20)
                            i_n_i = 1;
                            break;
                        case "J":
                            j_h = cnt_str_p;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            while (path == "0" | path == "1" | path == "2" | path == "3" | path == "4" | path == "5" | path == "6" | path == "7" | path == "8" | path == "9" | path == "." | path == "-")
                            {
                                cnt_str_p += 1;
                                path = Mid(ill, cnt_str_p + 1, 1);
                            }
                            // J is the centre's Y offset from the arc start.
                            j_std = float.Parse(Mid(ill, j_h + 2, cnt_str_p - j_h - 1));
                            cir_x = 0;
                            ck_dxf = false;//GxxX(x)Y(-y)I0J0R(10)  GxxX(x)Y(-y)I(10)J(20)
                            // Marks J as named for the circle-only case.
                            i_n_j = 1;
                            break;
                        case "K":
                            k_h = cnt_str_p;
                            cnt_str_p += 1;
                            path = Mid(ill, cnt_str_p + 1, 1);
                            while (path == "0" | path == "1" | path == "2" | path == "3" | path == "4" | path == "5" | path == "6" | path == "7" | path == "8" | path == "9" | path == "." | path == "-")
                            {
                                cnt_str_p += 1;
                                path = Mid(ill, cnt_str_p + 1, 1);
                            }
                            k_std = float.Parse(Mid(ill, k_h + 2, cnt_str_p - k_h - 1));
                            cir_x = 0;
                            ck_dxf = false;//GxxX(x)Y(-y)I0J0R(10)  GxxX(x)Y(-y)I(10)J(20)
                            break;

                        default:
                            // Letters and characters without a case, such as N, F, S, M, spaces
                            // and a closing parenthesis, are stepped over one at a time.
                            cnt_str_p += 1;
                            break;
                    }//switch文終了

                    // IndexOf from cnt_str_p returns cnt_str_p exactly when the character there is
                    // a line feed, that is, when the block has just ended. Each case leaves
                    // cnt_str_p on the character after its word, so a feed right after a number is
                    // caught here.
                    dis = ill.IndexOf('\n', cnt_str_p);
                    if (dis == cnt_str_p)//行末に達したら
                    {
                        if (i_n_x == 1 && i_n_y == 1)
                        {
                            // X, Y and Z all named: a 3D line from the previous point to the
                            // current one.
                            if (i_n_z == 1)
                            {
                                // A rapid is drawn only while the G00 box is checked. When the box
                                // is unchecked, the rapid writes nothing, since the branch below
                                // needs a nonzero code.
                                if (G0orG1 == 0 && F3DxMkCheckBox_G00_Layer.Checked == true)
                                {
                                    // Group 8 is the layer, 6 the line type, 62 the colour,
                                    // 10/20/30 the start and 11/21/31 the end. From (0,0,5) to
                                    // (10,0,-1) gives 10 0, 20 0, 30 5, 11 10, 21 0, 31 -1.
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG00XY_Layer.Text + "\n  6\nHIDDEN\n 62\n    4\n 10\n" + numerical_check(1, arr_G0_x_y_z[0, 1, 2].ToString()) + "\n 20\n" +
                                                  numerical_check(1, arr_G0_x_y_z[0, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[0, 2, 3].ToString()) + "\n 11\n" +
                                                  numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                  numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                                else if (G0orG1 != 0)
                                {
                                    // Any nonzero code is written here as a straight line, because
                                    // the arc path further down is reached only when Z is not
                                    // named.
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, arr_G0_x_y_z[0, 1, 2].ToString()) + "\n 20\n" +
                                                  numerical_check(1, arr_G0_x_y_z[0, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[0, 2, 3].ToString()) + "\n 11\n" +
                                                  numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                  numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }

                            }
                            else
                            {
                                // Z not named: both ends take the current Z, so the line lies flat
                                // at the depth last set.
                                if (G0orG1 == 0 && F3DxMkCheckBox_G00_Layer.Checked == true)
                                {
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG00XY_Layer.Text + "\n  6\nHIDDEN\n 62\n    4\n 10\n" + numerical_check(1, arr_G0_x_y_z[0, 1, 2].ToString()) + "\n 20\n" +
                                                   numerical_check(1, arr_G0_x_y_z[0, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 11\n" +
                                                   numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                   numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                                else if (G0orG1 == 1)
                                {
                                    // A G01 feed on the continuous layer. Arc codes fall through
                                    // to the branch below.
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, arr_G0_x_y_z[0, 1, 2].ToString()) + "\n 20\n" +
                                                   numerical_check(1, arr_G0_x_y_z[0, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 11\n" +
                                                   numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                   numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                                else if (G0orG1 >= 2)
                                {
                                    // Picks the arc ends. An axis named in the block runs from its
                                    // previous to its current value. An axis left out keeps its
                                    // current value at both ends.
                                    if (i_n_x == 1 && i_n_y == 1)
                                    {
                                        x_0 = arr_G0_x_y_z[0, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[0, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    else if (i_n_x == 1 && i_n_y == 0)
                                    {
                                        x_0 = arr_G0_x_y_z[0, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[1, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    else if (i_n_x == 0 && i_n_y == 1)
                                    {
                                        x_0 = arr_G0_x_y_z[1, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[0, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    else if (i_n_x == 0 && i_n_y == 0)
                                    {
                                        x_0 = arr_G0_x_y_z[1, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[1, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    // The chord components, used only by the half-circle test.
                                    x_h = x_1 - x_0;
                                    y_h = y_1 - y_0;
                                    if (ck_dxf == true)
                                    {
                                        // Rの時は中心を求める
                                        if (G0orG1 == 2)
                                        {
                                            // When the diameter equals the chord, rounded to two
                                            // places, the centre is the chord's midpoint. (0,0) to
                                            // (10,0) with R5 gives 10 against 10 and centre (5,0).
                                            if (Math.Abs(cir_x) * 2 == (float)Math.Round(Math.Pow(Math.Pow(x_h, 2) + Math.Pow(y_h, 2), 0.5), 2))
                                            {
                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0, 2);
                                            }
                                            else if (cir_x > 0)
                                            {
                                                // para is the chord length d.
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                // The distance h from the chord's midpoint to the
                                                // centre is the square root of R squared minus (d/2)
                                                // squared.
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                // y_work and k_work split h along the chord
                                                // direction: dx·h/d and dy·h/d. The centre lies h
                                                // away along the perpendicular to the chord.
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                // G02 with positive R puts the centre to the right
                                                // of the travel, at midpoint + (k_work, −y_work).
                                                // (0,0) to (10,0) with R13 gives d 10, h 12, y_work
                                                // 12, k_work 0 and centre (5,−12).
                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 + k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 - y_work, 2);
                                            }
                                            else
                                            {
                                                // A negative R on G02 takes the centre on the other
                                                // side. The same move with R-13 gives (5,12).
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 - k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 + y_work, 2);
                                            }
                                        }
                                        else
                                        {
                                            // G03 uses the same test and arithmetic, with the
                                            // sides reversed.
                                            if (Math.Abs(cir_x) * 2 == (float)Math.Round(Math.Pow(Math.Pow(x_h, 2) + Math.Pow(y_h, 2), 0.5), 2))
                                            {
                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0, 2);
                                            }
                                            else if (cir_x > 0)
                                            {
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                // G03 with positive R puts the centre to the left of
                                                // the travel. (0,0) to (10,0) with R13 gives (5,12).
                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 - k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 + y_work, 2);
                                            }
                                            else
                                            {
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                // A negative R on G03 gives the right-hand centre,
                                                // (5,−12) for the same move.
                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 + k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 - y_work, 2);
                                            }
                                        }
                                        // When R is shorter than half the chord, the square root
                                        // gets a negative argument and gives NaN: (0,0) to (10,0)
                                        // with R3 has 9 − 25 < 0. A zero chord with a nonzero R
                                        // also gives NaN, through 0 times infinity. Either way the
                                        // user is told and the method returns before any file is
                                        // saved.
                                        if (Double.IsNaN(x_0_ff) == true)
                                        {
                                            MessageBox.Show("G02,G03 の 中心 x , y が計算出来ません");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        x_0_ff = x_0 + i_std;
                                        y_0_ff = y_0 + j_std;
                                        cir_x = (float)Math.Pow(Math.Pow(x_1 - x_0_ff, 2) + Math.Pow(y_1 - y_0_ff, 2), 0.5);
                                    }
                                    // The angles of start and end around the centre are converted
                                    // to degrees. Atan2 gives −180 to 180, and adding 360 to
                                    // negatives maps them to 0 to 360, so a point straight below
                                    // the centre gives −90, stored as 270.
                                    k_std = (float)Math.Atan2(y_0 - y_0_ff, x_0 - x_0_ff) * (float)180 / 3.1415925f;
                                    j_std = (float)Math.Atan2(y_1 - y_0_ff, x_1 - x_0_ff) * (float)180 / 3.1415925f;
                                    if (k_std < 0) k_std = 360 + k_std;
                                    if (j_std < 0) j_std = 360 + j_std;
                                    // A DXF ARC runs counter-clockwise from group 50 to group 51,
                                    // so a clockwise G02 swaps the two angles, with i_std as the
                                    // spare. G02 from (0,5) to (5,0) around (0,0) has angles 90
                                    // and 0, written as 50 = 0 and 51 = 90.
                                    if (G0orG1 == 2)
                                    {
                                        i_std = k_std;
                                        k_std = j_std;
                                        j_std = i_std;
                                    }
                                    // When start and end have the same X and Y, a full CIRCLE is
                                    // written instead of a zero-length arc. G02 X0 Y0 I5 from the
                                    // origin gives a circle around (5,0) with radius 5.
                                    if (!(arr_G0_x_y_z[0, 1, 2] != arr_G0_x_y_z[1, 1, 2] || arr_G0_x_y_z[0, 1, 3] != arr_G0_x_y_z[1, 1, 3]) || x_0 == x_1 && y_0 == y_1)
                                    {
                                        // The circle is drawn at the current Z with radius cir_x.
                                        rec_str[cnt_str_k] =
                                        "CIRCLE\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, x_0_ff.ToString()) + "\n 20\n" + numerical_check(1, y_0_ff.ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 40\n" + numerical_check(1, cir_x.ToString())
                                        + "\n  0\n";
                                    }
                                    else
                                    {
                                        // The radius is written as an absolute value because R may
                                        // be negative. The centre's height is the current Z.
                                        rec_str[cnt_str_k] = "ARC\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, x_0_ff.ToString()) + "\n 20\n" + numerical_check(1, y_0_ff.ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 40\n" + numerical_check(1, Math.Abs(cir_x).ToString()) + "\n 50\n" + numerical_check(1, k_std.ToString()) + "\n 51\n" + numerical_check(1, j_std.ToString())
                                        + "\n  0\n";
                                    }
                                }
                            }
                            // The per-block flags are cleared so the next block starts fresh. The
                            // positions, the motion code, abs_inc and the R or centre mode carry
                            // on.
                            i_n_x = 0;
                            i_n_y = 0;
                            i_n_z = 0;
                            i_n_i = 0;
                            i_n_j = 0;
                            i_std = 0;
                            j_std = 0;
                        }
                        else if (i_n_x == 1)
                        {
                            // Only X named: Y is the current Y at both ends, so the move runs
                            // parallel to the X axis.
                            if (i_n_z == 1)
                            {
                                if (G0orG1 == 0 && F3DxMkCheckBox_G00_Layer.Checked == true)
                                {
                                    // A Z move in the same block makes a line sloped in X and Z.
                                    // From (0,2,5) with X10 Z0, it runs to (10,2,0).
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG00XY_Layer.Text + "\n  6\nHIDDEN\n 62\n    4\n 10\n" + numerical_check(1, arr_G0_x_y_z[0, 1, 2].ToString()) + "\n 20\n" +
                                                  numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[0, 2, 3].ToString()) + "\n 11\n" +
                                                  numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                  numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                                else if (G0orG1 != 0)
                                {
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, arr_G0_x_y_z[0, 1, 2].ToString()) + "\n 20\n" +
                                                  numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[0, 2, 3].ToString()) + "\n 11\n" +
                                                  numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                  numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }

                            }
                            else
                            {
                                // Z not named: the line is flat at the current Z, from the
                                // previous X to the current one.
                                if (G0orG1 == 0 && F3DxMkCheckBox_G00_Layer.Checked == true)
                                {
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG00XY_Layer.Text + "\n  6\nHIDDEN\n 62\n    4\n 10\n" + numerical_check(1, arr_G0_x_y_z[0, 1, 2].ToString()) + "\n 20\n" +
                                                   numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 11\n" +
                                                   numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                   numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                                else if (G0orG1 == 1)
                                {
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, arr_G0_x_y_z[0, 1, 2].ToString()) + "\n 20\n" +
                                                   numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 11\n" +
                                                   numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                   numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                                else if (G0orG1 >= 2)
                                {
                                    // The same arc path as in the X and Y branch. Y was not named
                                    // here, so both arc ends share the current Y.
                                    if (i_n_x == 1 && i_n_y == 1)
                                    {
                                        x_0 = arr_G0_x_y_z[0, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[0, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    else if (i_n_x == 1 && i_n_y == 0)
                                    {
                                        x_0 = arr_G0_x_y_z[0, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[1, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    else if (i_n_x == 0 && i_n_y == 1)
                                    {
                                        x_0 = arr_G0_x_y_z[1, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[0, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    else if (i_n_x == 0 && i_n_y == 0)
                                    {
                                        x_0 = arr_G0_x_y_z[1, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[1, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    x_h = x_1 - x_0;
                                    y_h = y_1 - y_0;
                                    if (ck_dxf == true)
                                    {
                                        // Rの時は中心を求める
                                        if (G0orG1 == 2)
                                        {
                                            if (Math.Abs(cir_x) * 2 == (float)Math.Round(Math.Pow(Math.Pow(x_h, 2) + Math.Pow(y_h, 2), 0.5), 2))
                                            {
                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0, 2);
                                            }
                                            else if (cir_x > 0)
                                            {
                                                // With Y fixed the chord lies along X, so k_work is
                                                // 0 and the centre moves only in Y. G02 from (0,0)
                                                // to (10,0) with R13 gives (5,−12).
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 + k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 - y_work, 2);
                                            }
                                            else
                                            {
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 - k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 + y_work, 2);
                                            }
                                        }
                                        else
                                        {
                                            if (Math.Abs(cir_x) * 2 == (float)Math.Round(Math.Pow(Math.Pow(x_h, 2) + Math.Pow(y_h, 2), 0.5), 2))
                                            {
                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0, 2);
                                            }
                                            else if (cir_x > 0)
                                            {
                                                // G03 on a chord along X puts the centre on the +Y
                                                // side for a positive R: (5,12) for the same move.
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para); ;

                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 - k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 + y_work, 2);
                                            }
                                            else
                                            {
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 + k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 - y_work, 2);
                                            }
                                        }
                                        // As above, a radius shorter than half the X travel stops
                                        // the export with a message.
                                        if (Double.IsNaN(x_0_ff) == true)
                                        {
                                            MessageBox.Show("G02,G03 の 中心 x , y が計算出来ません");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        x_0_ff = x_0 + i_std;
                                        y_0_ff = y_0 + j_std;
                                        cir_x = (float)Math.Pow(Math.Pow(x_1 - x_0_ff, 2) + Math.Pow(y_1 - y_0_ff, 2), 0.5);
                                    }
                                    // G03 from (0,0) to (10,0) around (5,0) gives start 180 and
                                    // end 0. These are written as they are, so the arc runs
                                    // counter-clockwise through 270, below the chord.
                                    k_std = (float)Math.Atan2(y_0 - y_0_ff, x_0 - x_0_ff) * (float)180 / 3.1415925f;
                                    j_std = (float)Math.Atan2(y_1 - y_0_ff, x_1 - x_0_ff) * (float)180 / 3.1415925f;
                                    if (k_std < 0) k_std = 360 + k_std;
                                    if (j_std < 0) j_std = 360 + j_std;
                                    if (G0orG1 == 2)
                                    {
                                        i_std = k_std;
                                        k_std = j_std;
                                        j_std = i_std;
                                    }
                                    // Here a circle results when the named X equals the previous
                                    // X, so the start and end coincide.
                                    if (!(arr_G0_x_y_z[0, 1, 2] != arr_G0_x_y_z[1, 1, 2] || arr_G0_x_y_z[0, 1, 3] != arr_G0_x_y_z[1, 1, 3]) || x_0 == x_1 && y_0 == y_1)
                                    {
                                        rec_str[cnt_str_k] =
                                        "CIRCLE\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, x_0_ff.ToString()) + "\n 20\n" + numerical_check(1, y_0_ff.ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 40\n" + numerical_check(1, cir_x.ToString())
                                        + "\n  0\n";
                                    }
                                    else
                                    {
                                        rec_str[cnt_str_k] = "ARC\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, x_0_ff.ToString()) + "\n 20\n" + numerical_check(1, y_0_ff.ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 40\n" + numerical_check(1, Math.Abs(cir_x).ToString()) + "\n 50\n" + numerical_check(1, k_std.ToString()) + "\n 51\n" + numerical_check(1, j_std.ToString())
                                        + "\n  0\n";
                                    }
                                }
                            }
                            // The flags are cleared so a later block naming only Z or only Y is
                            // not taken for an X move.
                            i_n_x = 0;
                            i_n_y = 0;
                            i_n_z = 0;
                            i_n_i = 0;
                            i_n_j = 0;
                            i_std = 0;
                            j_std = 0;
                        }
                        else if (i_n_y == 1)
                        {
                            // Only Y named: X is the current X at both ends, so the move runs
                            // parallel to the Y axis.
                            if (i_n_z == 1)
                            {
                                if (G0orG1 == 0 && F3DxMkCheckBox_G00_Layer.Checked == true)
                                {
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG00XY_Layer.Text + "\n  6\nHIDDEN\n 62\n    4\n 10\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 20\n" +
                                                       numerical_check(1, arr_G0_x_y_z[0, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[0, 2, 3].ToString()) + "\n 11\n" +
                                                       numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                       numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                                else if (G0orG1 != 0)
                                {
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 20\n" +
                                                       numerical_check(1, arr_G0_x_y_z[0, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[0, 2, 3].ToString()) + "\n 11\n" +
                                                       numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                       numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                            }
                            else
                            {
                                // Z not named: a flat line at the current Z from the previous Y to
                                // the current one.
                                if (G0orG1 == 0 && F3DxMkCheckBox_G00_Layer.Checked == true)
                                {
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG00XY_Layer.Text + "\n  6\nHIDDEN\n 62\n    4\n 10\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 20\n" +
                                                       numerical_check(1, arr_G0_x_y_z[0, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 11\n" +
                                                       numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                       numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                                else if (G0orG1 == 1)
                                {
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 20\n" +
                                                       numerical_check(1, arr_G0_x_y_z[0, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 11\n" +
                                                       numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                       numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                                else if (G0orG1 >= 2)
                                {
                                    // The arc path again. X was not named here, so both ends share
                                    // the current X.
                                    if (i_n_x == 1 && i_n_y == 1)
                                    {
                                        x_0 = arr_G0_x_y_z[0, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[0, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    else if (i_n_x == 1 && i_n_y == 0)
                                    {
                                        x_0 = arr_G0_x_y_z[0, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[1, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    else if (i_n_x == 0 && i_n_y == 1)
                                    {
                                        x_0 = arr_G0_x_y_z[1, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[0, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    else if (i_n_x == 0 && i_n_y == 0)
                                    {
                                        x_0 = arr_G0_x_y_z[1, 1, 2];
                                        x_1 = arr_G0_x_y_z[1, 1, 2];
                                        y_0 = arr_G0_x_y_z[1, 1, 3];
                                        y_1 = arr_G0_x_y_z[1, 1, 3];
                                    }
                                    x_h = x_1 - x_0;
                                    y_h = y_1 - y_0;
                                    if (ck_dxf == true)
                                    {
                                        // Rの時は中心を求める
                                        if (G0orG1 == 2)
                                        {
                                            if (Math.Abs(cir_x) * 2 == (float)Math.Round(Math.Pow(Math.Pow(x_h, 2) + Math.Pow(y_h, 2), 0.5), 2))
                                            {
                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0, 2);
                                            }
                                            else if (cir_x > 0)
                                            {
                                                // With X fixed the chord lies along Y, so y_work is
                                                // 0 and the centre moves only in X. G02 from (0,0)
                                                // to (0,10) with R13 gives d 10, h 12, k_work 12 and
                                                // centre (12,5).
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 + k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 - y_work, 2);
                                            }
                                            else
                                            {
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 - k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 + y_work, 2);
                                            }
                                        }
                                        else
                                        {
                                            if (Math.Abs(cir_x) * 2 == (float)Math.Round(Math.Pow(Math.Pow(x_h, 2) + Math.Pow(y_h, 2), 0.5), 2))
                                            {
                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0, 2);
                                            }
                                            else if (cir_x > 0)
                                            {
                                                // G03 on a chord along Y with positive R puts the
                                                // centre at (−12,5) for the same move.
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 - k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 + y_work, 2);
                                            }
                                            else
                                            {
                                                para = (float)Math.Pow(Math.Pow(x_1 - x_0, 2) + Math.Pow(y_1 - y_0, 2), 0.5);
                                                x_work = (float)Math.Pow(Math.Pow(cir_x, 2) - Math.Pow(0.5 * para, 2), 0.5);
                                                y_work = (x_1 - x_0) * (x_work / para);
                                                k_work = (y_1 - y_0) * (x_work / para);

                                                x_0_ff = (float)Math.Round(0.5f * (x_1 - x_0) + x_0 + k_work, 2);
                                                y_0_ff = (float)Math.Round(0.5f * (y_1 - y_0) + y_0 - y_work, 2);
                                            }
                                        }
                                        // A radius shorter than half the Y travel again ends the
                                        // export here with a message.
                                        if (Double.IsNaN(x_0_ff) == true)
                                        {
                                            MessageBox.Show("G02,G03 の 中心 x , y が計算出来ません");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        x_0_ff = x_0 + i_std;
                                        y_0_ff = y_0 + j_std;
                                        cir_x = (float)Math.Pow(Math.Pow(x_1 - x_0_ff, 2) + Math.Pow(y_1 - y_0_ff, 2), 0.5);
                                    }
                                    // For the centre (12,5), the start (0,0) has angle −157.4,
                                    // stored as 202.6, and the end (0,10) has 157.4. The G02 swap
                                    // below writes 50 = 157.4 and 51 = 202.6, the short arc on the
                                    // left.
                                    k_std = (float)Math.Atan2(y_0 - y_0_ff, x_0 - x_0_ff) * (float)180 / 3.1415925f;
                                    j_std = (float)Math.Atan2(y_1 - y_0_ff, x_1 - x_0_ff) * (float)180 / 3.1415925f;
                                    if (k_std < 0) k_std = 360 + k_std;
                                    if (j_std < 0) j_std = 360 + j_std;
                                    if (G0orG1 == 2)
                                    {
                                        i_std = k_std;
                                        k_std = j_std;
                                        j_std = i_std;
                                    }
                                    // A circle is written when the named Y equals the previous Y.
                                    if (!(arr_G0_x_y_z[0, 1, 2] != arr_G0_x_y_z[1, 1, 2] || arr_G0_x_y_z[0, 1, 3] != arr_G0_x_y_z[1, 1, 3]) || x_0 == x_1 && y_0 == y_1)
                                    {
                                        rec_str[cnt_str_k] =
                                        "CIRCLE\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, x_0_ff.ToString()) + "\n 20\n" + numerical_check(1, y_0_ff.ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 40\n" + numerical_check(1, cir_x.ToString())
                                        + "\n  0\n";
                                    }
                                    else
                                    {
                                        rec_str[cnt_str_k] = "ARC\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, x_0_ff.ToString()) + "\n 20\n" + numerical_check(1, y_0_ff.ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 40\n" + numerical_check(1, Math.Abs(cir_x).ToString()) + "\n 50\n" + numerical_check(1, k_std.ToString()) + "\n 51\n" + numerical_check(1, j_std.ToString())
                                        + "\n  0\n";
                                    }
                                }
                            }
                            i_n_x = 0;
                            i_n_y = 0;
                            i_n_z = 0;
                            i_n_i = 0;
                            i_n_j = 0;
                            i_std = 0;
                            j_std = 0;
                        }
                        else if (i_n_z == 1)
                        {
                            // Z moves alone are drawn only while the Z-layer box is checked. They
                            // become vertical lines at the current X and Y: at (3,4), going from
                            // Z5 to Z−2 gives (3,4,5) to (3,4,−2).
                            if (F3DxMkCheckBox_Z_Layer.Checked == true)
                            {
                                // Rapid plunges and retracts go on the G00 Z layer as hidden
                                // lines, and only while the G00 box is checked.
                                if (G0orG1 == 0 && F3DxMkCheckBox_G00_Layer.Checked == true)
                                {
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG00Z_Layer.Text + "\n  6\nHIDDEN\n 62\n    4\n 10\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 20\n" +
                                                      numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[0, 2, 3].ToString()) + "\n 11\n" +
                                                      numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                      numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                                // Codes 1 to 3 all give a straight vertical line on the G01 Z
                                // layer. This test and the one above cannot both hold, so at most
                                // one line is written.
                                if (G0orG1 >= 1)
                                {
                                    rec_str[cnt_str_k] =
                                    "LINE\n  8\n" + F3DxMkG01Z_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 20\n" +
                                                      numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[0, 2, 3].ToString()) + "\n 11\n" +
                                                      numerical_check(1, arr_G0_x_y_z[1, 1, 2].ToString()) + "\n 21\n" + numerical_check(1, arr_G0_x_y_z[1, 1, 3].ToString()) + "\n 31\n" +
                                                      numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n  0\n";
                                }
                            }
                            i_n_z = 0;
                            i_n_i = 0;
                            i_n_j = 0;
                        }
                        else if (i_n_i + i_n_j > 0)
                        {
                            if (i_n_x == 0 && i_n_y == 0)
                            {
                                x_0 = arr_G0_x_y_z[1, 1, 2];
                                x_1 = arr_G0_x_y_z[1, 1, 2];
                                y_0 = arr_G0_x_y_z[1, 1, 3];
                                y_1 = arr_G0_x_y_z[1, 1, 3];
                                x_h = x_1 - x_0;
                                y_h = y_1 - y_0;
                                x_0_ff = x_0 + i_std;
                                y_0_ff = y_0 + j_std;
                                cir_x = (float)Math.Pow(Math.Pow(x_1 - x_0_ff, 2) + Math.Pow(y_1 - y_0_ff, 2), 0.5);
                                rec_str[cnt_str_k] = "CIRCLE\n  8\n" + F3DxMkG01XY_Layer.Text + "\n  6\nCONTINUOUS\n 62\n    7\n 10\n" + numerical_check(1, x_0_ff.ToString()) + "\n 20\n" + numerical_check(1, y_0_ff.ToString()) + "\n 30\n" + numerical_check(1, arr_G0_x_y_z[1, 2, 3].ToString()) + "\n 40\n" + numerical_check(1, cir_x.ToString())
                                + "\n  0\n";
                            }
                            // The flags are cleared so the next block does not draw the circle
                            // again.
                            i_n_i = 0;
                            i_n_j = 0;
                        }
                        // I and J are not modal: a block that leaves one out takes it as 0.
                        i_std = 0; j_std = 0;
                        // The slot index follows the line number, so the next block writes one
                        // slot further on. The extra step on cnt_str_p moves past the line feed,
                        // so it is not taken as another block end.
                        cnt_str_k += 1;
                        cnt_str_p += 1;
                    }
                }//while文終了
                // Runs once per outer pass. Once the scan has finished, this only moves the count
                // past cnt_str_l so the loop stops.
                cnt_str_k += 1;
            }
            // Slots of lines that made no entity are null, which string.Join writes as nothing.
            str = string.Join("", rec_str);
            str = str.Replace("LINE\n  8\n" + F3DxMkG00XY_Layer.Text + "\n  6\nHIDDEN\n 62\n    4\n 10\n0\n 20\n0\n 11\n0\n 21\n0\n  0\n", "");
            // A rapid from 0,0,0 to 0,0,0, such as a first G00 X0 Y0 Z0 from the zeroed start, is
            // cut from the joined text. Only an exact text match of layer, line type, colour and
            // coordinates is removed.
            str = str.Replace("LINE\n  8\n" + F3DxMkG00XY_Layer.Text + "\n  6\nHIDDEN\n 62\n    4\n 10\n0\n 20\n0\n 30\n0\n 11\n0\n 21\n0\n 31\n0\n  0\n", "");
            // The full file: head (with the origin circle if enabled), the entities, then the
            // closing section.
            ill = head + str + bottom;
            path = "";
            //ファイル保存ダイアログを表示する
            saveFileDialog3.Filter = "DXFファイル(*.dxf)|*.dxf";
            //保存ダイアログを表示し、戻り値が[OK]の場合は、選択したファイル名を取得
            if (saveFileDialog3.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is used as given. A cancelled dialog ends the method with
                // nothing written.
                path = saveFileDialog3.FileName;
            }
            else
            {
                return;
            }
            System.IO.StreamWriter sw;
            // Passing false overwrites any existing file. The text is encoded with code page 932.
            sw = new System.IO.StreamWriter(path, false, System.Text.Encoding.GetEncoding(932));//変換の仕様かエンコードとして指定する
            sw.Write(ill);
            // Close flushes the buffered text to the file and releases it.
            sw.Close();
        }
	}
}
