/*
 * Backs the editor side of the main form. Menus and drag-and-drop load a file: a DXF
 * (FileTypeCheck code 2) is either converted through Scanning or only drawn, and other files are
 * read into textBox1 as Shift_JIS. Both save paths write the editor text back in Shift_JIS. Each
 * caret move or edit rebuilds text1Copy from the start of the text through the caret's line, and
 * TextCheng hands it to backgroundWorker1. The worker passes the text in chunks to NCpOSP or
 * NCpFanuc, as D_OSP selects, and when it completes, the code it leaves in errorMessageNum is
 * shown in label3 and the drawing is refreshed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using SOLBENEX.Properties;

namespace SOLBENEX {
  public partial class Form1 : System.Windows.Forms.Form {

    /// <summary>
    /// All the work happens in FileOpen, so the open menu and any other caller behave alike.
    /// </summary>
    private void 開くToolStripMenuItem_Click(object sender, System.EventArgs e) {
      FileOpen();
    }

    /// <summary>
    /// Cancelling the dialog returns before anything changes. After a pick, FileTypeCheck decides
    /// the path: code 2 asks whether to run Scanning or only draw the DXF, and any other code loads
    /// the file as text into the editor.
    /// </summary>
    private void FileOpen() {
      // Clearing FileName stops the dialog from preselecting the previously opened file.
      openFileDialog1.FileName = "";

      try {
        if (openFileDialog1.ShowDialog() == DialogResult.OK) {
          // sDXFfileName holds the opened path whatever its type. Save-as later builds its
          // "source->target" title from it.
          sDXFfileName = openFileDialog1.FileName;
          // D_OSP selects the OSP dialect everywhere in this file: the title prefix, the save
          // filters, the checker in the worker and the message table.
          if (Settings.Default.D_OSP) {
            this.Text = "LGrbl (OSP) - " + System.IO.Path.GetFileName(sDXFfileName);
          }
          else {
            this.Text = "LGrbl - " + System.IO.Path.GetFileName(sDXFfileName);
          }
        }
        else return;
      }
      catch {
        System.Windows.Forms.MessageBox.Show(sDXFfileName + " は、\n別のプロセスで使用されているため、アクセスできませんでした。");
        sDXFfileName = "";
      }

      // button3 is hidden for every newly chosen file, whatever its type.
      button3.Visible = false;

      // The code is stored in dotLen. Here only 2 is singled out, and it takes the DXF route.
      dotLen = FileTypeCheck(sDXFfileName);
      if (dotLen == 2) {
        System.Windows.Forms.DialogResult result;
        result = MessageBox.Show("DXFデータに対して、\r\n変換 を実行しますか？", "確認",
        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        if (result == DialogResult.Yes) {
          // bottan1ON makes the next textBox1_TextChanged move the caret to the end and force a
          // full check. That handler then clears the flag again.
          bottan1ON = true;
          Scanning(null);
        }
        else Graphic_OpenTK_DXF();
      }
      else {
        // Clearing raises TextChanged, which with empty text resets errorMessageNum and label3
        // before the new text arrives.
        textBox1.Clear();
        try {
          // Both save paths use Shift_JIS as well, so a file keeps its encoding through a load and
          // save.
          System.IO.StreamReader sr = new System.IO.StreamReader(sDXFfileName,
          System.Text.Encoding.GetEncoding("Shift_JIS"));
          textBox1.Text = sr.ReadToEnd();
          sr.Close();
        }
        catch {
          System.Windows.Forms.MessageBox.Show(sDXFfileName + " は、\n別のプロセスで使用されているため、アクセスできませんでした。");
          sDXFfileName = "";
          return;
        }

        // Overwrite save is enabled only after a text file loads. The DXF route leaves the menu
        // item as it was.
        上書き保存ToolStripMenuItem.Enabled = true;
      }
    }

    /// <summary>
    /// Writes the editor text to sSavefileName, asking for a target first if none is set yet. An
    /// empty editor does nothing. Every overwrite needs OK in the confirmation box, and Cancel
    /// leaves the file untouched.
    /// </summary>
    private void 上書き保存ToolStripMenuItem_Click(object sender, System.EventArgs e) {
      if (textBox1.Text == "") return;
      // Once set, sSavefileName is kept, so later overwrites skip the file dialog and go straight
      // to the confirmation.
      if (sSavefileName == "") {
        if (Settings.Default.D_OSP) {
          saveFileDialog1.Filter =
              "MINファイル (*.MIN)|*.MIN|テキストファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
        }
        else {
          saveFileDialog1.Filter =
              "NCファイル (*.nc)|*.nc|テキストファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
        }
        if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
          sSavefileName = saveFileDialog1.FileName;
        }
        else return;
      }


      try {
        System.Windows.Forms.DialogResult result;
        result = MessageBox.Show(System.IO.Path.GetFileName(sSavefileName)
        + " に上書きします。",
        "上書き確認", MessageBoxButtons.OKCancel);
        if (result == DialogResult.OK) {
          // The false argument truncates and replaces the file rather than appending to it.
          using (System.IO.StreamWriter sw_1 = new System.IO.StreamWriter(
              sSavefileName, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
            sw_1.Write(textBox1.Text);
        }
      }
      catch {
        System.Windows.Forms.MessageBox.Show(System.IO.Path.GetFileName(sSavefileName) + " は、アクセス中のため、上書きに失敗しました。\n名前を付けて保存してください。");
      }
    }

    /// <summary>
    /// Unlike the overwrite path, this always asks for a target and then writes without the extra
    /// OK/Cancel step. An empty editor only shows a message.
    /// </summary>
    private void 名前を付けて保存ToolStripMenuItem_Click(object sender, System.EventArgs e) {
      if (textBox1.Text == "") {
        System.Windows.Forms.MessageBox.Show("保存するデータがありません。");
        return;
      }
      if (Settings.Default.D_OSP) {
        saveFileDialog1.Filter =
            "MINファイル (*.MIN)|*.MIN|テキストファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
      }
      else {
        saveFileDialog1.Filter =
            "NCファイル (*.nc)|*.nc|テキストファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
      }

      if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
        sSavefileName = saveFileDialog1.FileName;

        // With an opened source file, the title shows both names, e.g. "part.dxf->part.nc";
        // otherwise it shows only the target.
        if (sDXFfileName != "") {
          if (Settings.Default.D_OSP) {
            this.Text = "LGrbl (OSP) - " + System.IO.Path.GetFileName(sDXFfileName) + "->" + System.IO.Path.GetFileName(sSavefileName);
          }
          else {
            this.Text = "LGrbl - " + System.IO.Path.GetFileName(sDXFfileName) + "->" + System.IO.Path.GetFileName(sSavefileName);
          }

        }
        else

        {
          if (Settings.Default.D_OSP) {
            this.Text = "LGrbl (OSP) - " + System.IO.Path.GetFileName(sSavefileName);
          }
          else {
            this.Text = "LGrbl - " + System.IO.Path.GetFileName(sSavefileName);
          }
        }
        // After a save-as, the overwrite menu item writes to this same file.
        上書き保存ToolStripMenuItem.Enabled = true;
      }
      else return;


      // A write failure only shows a message, as in the overwrite path.
      try {
        using (System.IO.StreamWriter sw_1 = new System.IO.StreamWriter(
                sSavefileName, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
          sw_1.Write(textBox1.Text);
      }
      catch {
        System.Windows.Forms.MessageBox.Show(System.IO.Path.GetFileName(sSavefileName) + " は、アクセス中のため、保存に失敗しました。");
      }
    }

    private void 終了ToolStripMenuItem_Click(object sender, System.EventArgs e) {
      // closing
      Close();
    }


    /// <summary>
    /// Uses the same routing as FileOpen, with two differences: only the first dropped path is
    /// used, and only code 1 is read as text. Any code other than 1 or 2 leaves the editor empty.
    /// </summary>
    private void textBox1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
      // The editor is emptied first, so every drop replaces the current text even if the file is
      // never read.
      textBox1.Text = "";
      try {
        // any file on form to drag and drop !
        sDXFfileName = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
      }
      catch {
        System.Windows.Forms.MessageBox.Show(sDXFfileName + " は、\n別のプロセスで使用されているため、アクセスできませんでした。");
        sDXFfileName = "";
      }
      // The title is set even when reading the drop failed and sDXFfileName was cleared.
      if (Settings.Default.D_OSP)
        this.Text = "LGrbl (OSP) - " + System.IO.Path.GetFileName(sDXFfileName);
      else
        this.Text = "LGrbl - " + System.IO.Path.GetFileName(sDXFfileName);

      dotLen = FileTypeCheck(sDXFfileName);
      if (dotLen == 2) {
        System.Windows.Forms.DialogResult result;
        result = MessageBox.Show("DXFデータに対して、\r\n変換 を実行しますか？", "確認",
        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        if (result == DialogResult.Yes) {
          bottan1ON = true;
          Scanning(null);
        }
        else Graphic_OpenTK_DXF();
      }
      else if (dotLen == 1) {
        textBox1.Clear();
        try {
          System.IO.StreamReader sr = new System.IO.StreamReader(sDXFfileName, System.Text.Encoding.GetEncoding("Shift_JIS"));
          textBox1.Text = sr.ReadToEnd();
          sr.Close();
        }
        catch {
          System.Windows.Forms.MessageBox.Show(sDXFfileName + " は、\n別のプロセスで使用されているため、アクセスできませんでした。");
          sDXFfileName = "";
          return;
        }
        上書き保存ToolStripMenuItem.Enabled = true;        
      }
    }


    /// <summary>
    /// Only the gl_first flag is raised; nothing is redrawn in this handler.
    /// </summary>
    private void Form1_SizeChanged(object sender, EventArgs e) {
      gl_first = true;    
    }

    /// <summary>
    /// Data without a file list gets None, so DragDrop is raised only for files.
    /// </summary>
    private void textBox1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
      // when file is dragged to the form
      e.Effect = e.Data.GetData(DataFormats.FileDrop) == null ? DragDropEffects.None : DragDropEffects.Copy;
    }

    /// <summary>
    /// MouseEnt limits the Ctrl+wheel zoom in textBox1_MouseWheel to when the pointer is over the
    /// editor.
    /// </summary>
    private void textBox1_MouseEnter(object sender, System.EventArgs e) {
      MouseEnt = true;
    }

    private void textBox1_MouseLeave(object sender, System.EventArgs e) {
      MouseEnt = false;
    }

    #region /* struct Textif */
    /// <summary>
    /// A mouse click can move the caret to another line, and the checked text ends at the caret's
    /// line, so a click may start a new check.
    /// </summary>
    private void TextBox1_Click(object sender, System.EventArgs e) {
      GetTextIfo_Text1();
      TextCheng();
    }

    /// <summary>
    /// Every key release clears ContrlButton, and any key press with Control down sets it again.
    /// The zoom keys and the wheel therefore work only while Control is held.
    /// </summary>
    private void TextBox1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {

      GetTextIfo_Text1();
      TextCheng();
      ContrlButton = false;
    }

    private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      if (e.Control)
        ContrlButton = true;

      // Keys.Add and Keys.Subtract are the numeric keypad plus and minus. Each press steps 0.5 pt,
      // clamped to 1..100; e.g. 99.8 becomes 100.3 and is clamped to 100. The new Font takes only
      // the family and size, so its style is regular.
      if (ContrlButton && e.KeyCode == System.Windows.Forms.Keys.Add) {
        fTextSize += 0.5f;
        if (fTextSize > 100)
          fTextSize = 100;
        if (fTextSize < 1)
          fTextSize = 1;
        textBox1.Font = new System.Drawing.Font(textBox1.Font.FontFamily, fTextSize);

      }
      else if (ContrlButton && e.KeyCode == System.Windows.Forms.Keys.Subtract) {
        fTextSize -= 0.5f;
        if (fTextSize > 100)
          fTextSize = 100;
        if (fTextSize < 1)
          fTextSize = 1;
        textBox1.Font = new System.Drawing.Font(textBox1.Font.FontFamily, fTextSize);

      }
      GetTextIfo_Text1();
    }

    /// <summary>
    /// Setting text1CopyPre to "#" forces a new check. Moving the caret to the end makes text1Copy
    /// the whole text, so clicking the line counter checks the full program.
    /// </summary>
    private void label1_Click(object sender, System.EventArgs e) {
      text1CopyPre = "#";
      textBox1.SelectionStart = textBox1.Text.Length;
      textBox1.ScrollToCaret();

      GetTextIfo_Text1();
      TextCheng();
    }

    /// <summary>
    /// Starts a check only when the text differs from the last checked text and no check is
    /// running. Setting text1CopyPre to "#" elsewhere forces the next call to check again. While a
    /// check is running, the label only reports that the checker is busy; the end of that check
    /// calls this again.
    /// </summary>
    private void TextCheng() {
      // Empty text starts no check; it only clears the error code and label3.
      if (text1Copy == "") {
        errorMessageNum = 0;
        label3.Text = "";
      }
      else if (!this.backgroundWorker1.IsBusy && text1CopyPre != text1Copy) {
        label3.Text = "";
        text1CopyPre = text1Copy;
        backgroundWorker1.RunWorkerAsync();
      }
      else if (this.backgroundWorker1.IsBusy) {
        label3.Text = "処理：解析中（ビジー状態）";
      }
    }

    /// <summary>
    /// Computes the caret's 1-based line number and shows "line / total" in label1. It also builds
    /// text1Copy, the text the checker sees: everything from the start through the end of the
    /// caret's line, with leading white space removed.
    /// </summary>
    private void GetTextIfo_Text1() {
      index_Now = textBox1.Text.Substring(
          0, textBox1.SelectionStart).Split('\n').Length;

      // Empty text has zero Lines, so the total is shown as 1 and never reads 0.
      if (textBox1.Lines.Length == 0) {
        label1.Text = index_Now.ToString() + " 行目 / " + (textBox1.Lines.Length + 1).ToString() + " 行";
      }
      else label1.Text = index_Now.ToString() + " 行目 / " + (textBox1.Lines.Length).ToString() + " 行";

      // The cut stops just before the first '\n' at or after the caret, so a '\r' before it stays.
      // With no later '\n', the whole text is taken.
      if (textBox1.Text.IndexOf('\n', textBox1.SelectionStart) == -1)
        text1Copy = textBox1.Text.TrimStart();
      else text1Copy = textBox1.Text.Substring(0, textBox1.Text.IndexOf('\n', textBox1.SelectionStart)).TrimStart();

      // Only an M30 followed by '\r' is rewritten, so an M30 at the very end of text1Copy stays as
      // it is.
      text1Copy = text1Copy.Replace("M30\r", "M02\r");

      // Example: "(PASS-12)" becomes "G00Z-12.", carrying the digits over unchanged.
      text1Copy = Regex.Replace(text1Copy, @"\(PASS-(\d+)\)", match => "G00Z-" + match.Groups[1].Value + ".");
      // NCpOSP.F1textBox1_A is emptied every time text1Copy is rebuilt.
      NCpOSP.F1textBox1_A = "";
    }
    #endregion



    /// <summary>
    /// Runs on the worker thread. It splits the text into chunks that end on line breaks and passes
    /// each chunk to CommentCut. bSplitText stays false until the first chunk is done. text1Copy is
    /// read only once, into sSecondPart, so edits made during the run do not change what this run
    /// checks; the completed handler calls TextCheng to pick them up.
    /// </summary>
    private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
      // The window is 10000 characters, or 15000 for text over 2,000,000 characters, giving fewer
      // passes on very large programs.
      int maxLength = 10000;
      int safeIndex = 0;
      if(text1Copy.Length > 2000000)
        maxLength = 15000;

      sSecondPart = text1Copy;
      bSplitText = false;
      while (true){
        string sFirstPart;
        if (sSecondPart.Length > maxLength){
          sFirstPart = sSecondPart.Substring(0, maxLength);
          // Cuts back to the last line feed inside the window. For example, if the last "\r\n" in
          // the first 10000 characters starts at index 9990, the chunk is characters 0 to 9991 and
          // the next pass starts at 9992. A window with no line feed runs on to the line's end.
          safeIndex = sFirstPart.LastIndexOf('\n');
          if (safeIndex == -1) safeIndex = sSecondPart.IndexOf('\n');
          if (safeIndex == -1) safeIndex = sSecondPart.Length - 1;
          sFirstPart = sSecondPart.Substring(0, safeIndex + 1);
          sSecondPart = sSecondPart.Substring(safeIndex + 1);
        }
        else
        {
          sFirstPart = sSecondPart;
          sSecondPart = "";
        }

        // Each chunk reports 100, so the bar shows full while the check runs. The completed
        // handler sets it back to 0.
        backgroundWorker1.ReportProgress(100);

        // With D_OSP, the return value of NCpOSP.CommentCut is not kept. Otherwise
        // backgroundWorkText takes the NCpFanuc result, and each chunk replaces the previous one.
        if (Settings.Default.D_OSP)
          NCpOSP.CommentCut(sFirstPart);
        else
          backgroundWorkText = NCpFanuc.CommentCut(sFirstPart);

        bSplitText = true;
        // Code 9988 is tested after each chunk, and once it is set the remaining chunks are
        // skipped.
        if (sSecondPart == "" || errorMessageNum == 9988)
          return;
      }
    }

    /// <summary>
    /// Resizing the split panes redraws the view at once.
    /// </summary>
    private void splitContainer1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e) {
      Graphic_OpenTK_DXF();
    }

    /// <summary>
    /// Reuses the existing form3 rather than creating a new one. It brings the form forward fully
    /// opaque and on its first tab.
    /// </summary>
    private void F1labelMagentaXYZmax_Click(object sender, System.EventArgs e) {
      form3.Opacity = 1;
      form3.Show();
      form3.Activate();
      form3.F3tabControl.SelectedIndex = 0;
    }

    /// <summary>
    /// Starts the text editor as a separate process with no file. A failure only shows a message.
    /// </summary>
    private void メモ帳ToolStripMenuItem1_Click(object sender, System.EventArgs e) {
      try {
        System.Diagnostics.Process.Start("notepad.exe");
      }
      catch {
        System.Windows.Forms.MessageBox.Show("Windows NotePad の 起動に失敗しました。");
      }
    }

    private void 置換ToolStripMenuItem_Click(object sender, EventArgs e) {

    }

    /// <summary>
    /// The chosen font is kept in D_font1 when the program closes; fTextSize follows it so the
    /// Ctrl zoom starts from the new size.
    /// </summary>
    private void フォントToolStripMenuItem_Click(object sender, EventArgs e) {
      fontDialog1.Font = textBox1.Font;
      if (fontDialog1.ShowDialog() == DialogResult.OK) {
        textBox1.Font = fontDialog1.Font;
        fTextSize = textBox1.Font.Size;
      }
    }

    /// <summary>
    /// Toggles the black editor background, colours the editor as Form1_Load does and keeps the
    /// choice in D_F1WBcheck.
    /// </summary>
    private void テキスト背景ToolStripMenuItem_Click(object sender, EventArgs e) {
      テキスト背景ToolStripMenuItem.Checked = !テキスト背景ToolStripMenuItem.Checked;
      Settings.Default.D_F1WBcheck = テキスト背景ToolStripMenuItem.Checked;
      if (テキスト背景ToolStripMenuItem.Checked) {
        textBox1.BackColor = Color.Black;
        textBox1.ForeColor = Color.White;
      }
      else {
        textBox1.BackColor = SystemColors.Window;
        textBox1.ForeColor = SystemColors.WindowText;
      }
    }

    /// <summary>
    /// Each click creates a new Form5, so several can be open at the same time.
    /// </summary>
    private void 設定ToolStripMenuItem_Click(object sender, EventArgs e) {
      new Form5().Show();
    }

    private void 描画ToolStripMenuItem_Click(object sender, EventArgs e) {
      Graphic_OpenTK_DXF();
    }

    /// <summary>
    /// Behaves exactly like clicking the line counter: a forced check of the whole text.
    /// </summary>
    private void 全解析ToolStripMenuItem_Click(object sender, EventArgs e) {
      label1_Click(sender, e);
    }

    private void コメントToolStripMenuItem_Click(object sender, EventArgs e) {
      CommentLines(true);
    }

    private void コメントを解除ToolStripMenuItem_Click(object sender, EventArgs e) {
      CommentLines(false);
    }

    /// <summary>
    /// Wraps each line the selection touches in "( )", the comment the checker strips, or takes
    /// one such pair off again. Empty lines stay as they are; the changed lines stay selected.
    /// </summary>
    private void CommentLines(bool comment) {
      string s = textBox1.Text;
      // SelectedText gives the length, since Mono's SelectionLength miscounts line breaks.
      int selEnd = textBox1.SelectionStart + textBox1.SelectedText.Length;
      // A selection ending just after a line break does not take in the next line.
      if (selEnd > textBox1.SelectionStart && s[selEnd - 1] == '\n')
        selEnd--;
      // Example: in "A\r\nB\r\nC" with only "B" selected (start 3, end 4), start stays 3. IndexOf
      // finds '\n' at 5 and the '\r' at 4 is stepped over, so end is 4 and the block is "B", which
      // becomes "(B)".
      int start = textBox1.SelectionStart == 0 ? 0 : s.LastIndexOf('\n', textBox1.SelectionStart - 1) + 1;
      int end = s.IndexOf('\n', selEnd);
      if (end < 0)
        end = s.Length;
      else if (end > start && s[end - 1] == '\r')
        end--;
      // Splitting on '\n' leaves each '\r' on its line. The next two lines move it into cr so the
      // parentheses go inside the line break.
      string[] lines = s.Substring(start, end - start).Split('\n');
      for (int i = 0; i < lines.Length; i++) {
        string line = lines[i].TrimEnd('\r');
        string cr = lines[i].Substring(line.Length);
        // Leading spaces go inside the parentheses, e.g. "  G01" becomes "(  G01)".
        if (comment && line.Trim() != "")
          line = "(" + line + ")";
        else if (!comment && line.Length > 1 && line.StartsWith("(") && line.EndsWith(")"))
          line = line.Substring(1, line.Length - 2);
        lines[i] = line + cr;
      }
      string block = string.Join("\n", lines);
      // The whole touched range is replaced in one SelectedText assignment. The new selection then
      // covers the block, which is two characters longer or shorter for each changed line.
      textBox1.Select(start, end - start);
      textBox1.SelectedText = block;
      textBox1.Select(start, block.Length);
    }

    private void 切り取りToolStripMenuItem_Click(object sender, EventArgs e) {
      textBox1.Cut();
    }

    private void コピーToolStripMenuItem_Click(object sender, EventArgs e) {
      textBox1.Copy();
    }

    private void 貼り付けToolStripMenuItem_Click(object sender, EventArgs e) {
      textBox1.Paste();
    }

    private void すべて選択ToolStripMenuItem_Click(object sender, EventArgs e) {
      textBox1.SelectAll();
    }

    private void 戻るToolStripMenuItem_Click(object sender, EventArgs e) {
      textBox1.Undo();
    }

    /// <summary>
    /// Each wheel event steps 0.5 pt whatever the size of Delta, clamped to 1..100. wheelPrevious
    /// keeps the last Delta.
    /// </summary>
    private void textBox1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e) {
      if (MouseEnt && ContrlButton) {
        if (e.Delta > 0) fTextSize += 0.5f;
        else fTextSize -= 0.5f;

        if (fTextSize > 100)
          fTextSize = 100;
        if (fTextSize < 1)
          fTextSize = 1;
        wheelPrevious = e.Delta;

        textBox1.Font = new Font(textBox1.Font.FontFamily, fTextSize);
      }
    }

    private void BackgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e) {
      this.progressBar1.Value = e.ProgressPercentage;
    }

    /// <summary>
    /// The bar is reset first. ErrorMessage then shows the code the worker left and zeroes it, the
    /// view is redrawn, and TextCheng runs last to start a check for any text that changed during
    /// the run.
    /// </summary>
    private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
      this.progressBar1.Value = 0;
      ErrorMessage();
      Graphic_OpenTK_DXF();
      // Text changed while the check ran is checked now.
      TextCheng();
    }
    #region /*    Message     */
    /// <summary>
    /// Maps errorMessageNum to the text in label3, using one table with D_OSP and another without
    /// it. The same code can mean different things in the two tables, e.g. 3 and 6110. Zero and
    /// unknown codes clear the label.
    /// </summary>
    private void ErrorMessage() {
      if (Settings.Default.D_OSP) {
        switch (errorMessageNum) {
          case 1:
            label3.Text = "構文エラー : ( ) の組み合わせ ？";
            break;
          case 2:
            label3.Text = "構文エラー : O , N のアドレスに値を代入？";
            break;

          case 3:
            label3.Text = "オフセット計算が失敗しました。<(＿ ＿)>";
            break;

          case 6010:
            label3.Text = "未対応 : 領域加工（追加分）　PCIR";
            break;
          case 6011:
            label3.Text = "未対応 : 領域加工（追加分）　RCIRO";
            break;
          case 6012:
            label3.Text = "未対応 : 領域加工（追加分）　RCIRI";
            break;
          case 6013:
            label3.Text = "未対応 : 領域加工（追加分）　RSQRO";
            break;
          case 6014:
            label3.Text = "未対応 : 領域加工（追加分）　RSQRI";
            break;
          case 6015:
            label3.Text = "未対応 : 領域加工（追加分）　RSQCO";
            break;

          case 6020:
            label3.Text = "未対応 : 任意角度　AG";
            break;

          case 6021:
            label3.Text = "COPY COPYE の 定義 に 誤り？";
            break;
          case 6022:
            label3.Text = "G11 Q ？（ 繰り返しは COPY - COPYE ）";
            break;
          case 6023:
            label3.Text = "G10 P ？（ 繰り返しは COPY - COPYE ）";
            break;
          case 6024:
            label3.Text = "G11 または COPY が終わってない？";
            break;
          case 6025:
            label3.Text = "COPY →　G11 または COPY は　処理不可能な手順";
            break;
          case 6026:
            label3.Text = "G51 →　G11 または COPY は　処理不可能な手順";
            break;

          case 6031:
            label3.Text = "未対応 : ミラーイメージ　M87　M88　M89";
            break;
          case 6110:
            label3.Text = "G11-G10 or COPY-COPYE の数が合わない？";
            break;
          case 6111:
            label3.Text = "G51 など が 呼ばれてない？";
            break;
          case 6112:
            label3.Text = "G51 の 定義 に 誤り？（ 拡大、縮小の倍率 : 0.000001 ～ 99.999999）";
            break;
          case 6113:
            label3.Text = "G62 の 定義 に 誤り？";
            break;
          case 6114:
            label3.Text = "G50 の 定義 に 誤り？";
            break;
          case 6115:
            label3.Text = "任意角度（AG=)：文法 が 不適切？";
            break;
          case 6116:
            label3.Text = "任意角度（AG=)：平面内の移動指令が 2軸 ある？";
            break;
          case 6117:
            label3.Text = "任意角度（AG=)：角度が±360を超える。または、X軸に平行？";
            break;
          case 6118:
            label3.Text = "任意角度（AG=)：角度が±360を超える。または、Y軸に平行？";
            break;
          case 6119:
            label3.Text = "任意角度（AG=)：角度が±360を超える。または、Z軸に平行？";
            break;
          case 6120:
            label3.Text = "CHFR　コーナR　 L ≦ 0？";
            break;
          case 6121:
            label3.Text = "CHFC　コーナ面取  L ≦ 0？";
            break;
          case 6122:
            label3.Text = "CHFC の次の指令が、平面以外？";
            break;
          case 6123:
            label3.Text = "CHFR CHFC の 次の移動量が無い ？";
            break;
          case 6124:
            label3.Text = "CHFR CHFC に 円 は 非対応";
            break;
          case 6125:
            label3.Text = "CHFR CHFC の G02、G03 IJKR なし ?";
            break;
          case 6126:
            label3.Text = "CHFR 交点が出来ない ？";
            break;
          case 6127:
            label3.Text = "CHFC の コーナに L 以上の長さが無い？";
            break;
          case 6128:
            label3.Text = "CHFC の 計算が出来ませんでした。（コーナが無い？）";
            break;
          case 6129:
            label3.Text = "CHFC の 計算が出来ませんでした。（鋭角すぎ？）";
            break;
          case 6130:
            label3.Text = "CHFC の L の値 大きすぎる？";
            break;
          case 6131:
            label3.Text = "CHFR CHFC に G00 は 非対応";
            break;
          case 6132:
            label3.Text = "CHFR 平面以外の指令（G17 Z_, G18 Y_, G19 X_）？ ";
            break;
          case 6133:
            label3.Text = "CHFC 平面以外の指令（G17 Z_, G18 Y_, G19 X_）？";
            break;
          case 6140:
            label3.Text = "真円固定サイクル　G336 G337：文法 が 不適切？";
            break;
          case 6141:
            label3.Text = "真円固定サイクル　G336 G337：真円半径 I > 0 ？";
            break;
          case 6142:
            label3.Text = "真円固定サイクル　G336 G337：アプローチ半径 A > 0 ？";
            break;
          case 6143:
            label3.Text = "真円固定サイクル　G336 G337：I > A (真円半径 > アプローチ半径)？";
            break;
          case 6144:
            label3.Text = "真円固定サイクル　G336 G337：A > D (アプローチ半径 > 補正値)？";
            break;
          case 6145:
            label3.Text = "真円固定サイクル　G336 G337：切削送り速度 F > 0 ？";
            break;
          case 6146:
            label3.Text = "真円固定サイクル　G336 G337：G17以外？";
            break;
          case 6201:
            label3.Text = "未対応 : Gコードマクロ機能 G100～G120";
            break;
          case 6202:
            label3.Text = "未対応 : Mコードマクロ機能 M201～M210";
            break;
          case 6901:
            label3.Text = "未対応 : MODIN 中 の CALL　<(＿ ＿)>";
            break;
          case 7001:
            label3.Text = "構文エラー : 全角文字？";
            break;
          case 8001:
            label3.Text = ".の位置の誤り";
            break;
          case 8002:
            label3.Text = "VCn 変数　オーバー";
            break;
          case 8003:
            label3.Text = "計算結果にエラーがあります。";
            break;
          case 8004:
            label3.Text = "16進数のABCDEF表記になり、未対応です。";
            break;
          case 8005:
            label3.Text = "] 左カッコ もしくは ＝ イコール が足りません ？";
            break;
          case 8006:
            label3.Text = "領域加工で 工具径 0 エラー ？";
            break;
          case 8007:
            label3.Text = "RMILI エラー： 2 * ( D + Q +  5) >= I、Jの短辺　は ダメ ";
            break;
          case 9000:
            label3.Text = "G02、G03 の 指令に　I J K と R が混在している？";
            break;
          case 9970:
            label3.Text = "LGrbl では CALL RTS 対応してません　<(＿ ＿)>";
            break;
          case 9971:
            label3.Text = "LGrbl では 対応してない指令があります　<(＿ ＿)>";
            break;
          // 9988 is also the code that makes the DoWork loop stop before its remaining chunks.
          case 9988:
            label3.Text = "処理：解析の強制終了";
            break;
          case 9991:
            label3.Text = "構文エラー : N（シーケンス名）が見つからない ？";
            break;
          case 9992:
            label3.Text = "構文エラー : CALL or MODIN 先が見つからない ？";
            break;
          case 9984:
            label3.Text = "構文エラー : 予約語が行の先頭でない ？（ N名 予約語 の 順序 は 許可）";
            break;
          case 9993:
            label3.Text = "構文エラー : ] の数が合わない？（スタック 空）";
            break;
          case 9994:
            label3.Text = "構文エラー : （スタック オーバー）";
            break;
          case 9995:
            label3.Text = "構文エラー : 演算子 +-*/=　の次がアドレス ？　もしくは　] の数が合わない　？";
            break;
          case 9996:
            label3.Text = "構文エラー : 単体アドレス A-Z ？";
            break;
          case 9997:
            label3.Text = "構文エラー : 演算子 +-*/= ？";
            break;
          case 9999:
            label3.Text = "構文エラー : 不完全な文法 ？";
            break;
          default:
            label3.Text = "";
            break;
        }
      }
      else {
        // This is the NCpFanuc table; codes 2 and 9984 from the OSP table have no entry here and
        // clear the label.
        switch (errorMessageNum) {
          case 1:
            label3.Text = "構文エラー : ( ) [ ] の組み合わせ ？";
            break;

          case 3:
            label3.Text = "構文エラー :　アドレス ＝　値　は不可 ？";
            break;
          case 4:
            label3.Text = "構文エラー :　# + 文字　or 予約語以外 ？";
            break;
          case 5:
            label3.Text = "構文エラー : [ ]の文が不成立 ？";
            break;
          case 6:
            label3.Text = "構文エラー : [ , ]の文 ？";
            break;
          case 7:
            label3.Text = "構文エラー :　EN + 文字 ？";
            break;
          case 8:
            label3.Text = "構文エラー :　WHIL + 文字 ？";
            break;

          case 6000:
            label3.Text = "未対応 : OR AND XOR";
            break;
          case 6100:
            label3.Text = "G50. G51. G50.0 G51.0 などは Gコードとして扱えません ( G50 G51 G50.1 G51.1 )";
            break;
          case 6101:
            label3.Text = "G51,G51.1,G68, →　G52 は　処理不可能な手順";
            break;
          case 6102:
            label3.Text = "G52 の 定義 に 誤り？";
            break;
          case 6103:
            label3.Text = "G68 → G51 または　G51.1 → G51　は 処理不可能な手順";
            break;
          case 6104:
            label3.Text = "G51 の 定義 に 誤り？ 拡大、縮小の倍率（0.000001 ～ 99.999999倍）";
            break;
          case 6105:
            label3.Text = "G51 が 呼ばれてない";
            break;
          case 6106:
            label3.Text = "G51.1 →　G68 は　処理不可能な手順";
            break;
          case 6107:
            label3.Text = "G68 の 定義 に 誤り？";
            break;
          case 6108:
            label3.Text = "G68 が 呼ばれてない";
            break;
          case 6109:
            label3.Text = "G51 または G68 → G51.1　は 処理不可能な手順";
            break;
          case 6110:
            label3.Text = "G51.1 の 定義 に 誤り？ ";
            break;
          case 6111:
            label3.Text = "G51.1　が 呼ばれてない";
            break;

          case 6112:
            label3.Text = "G50.1 の 定義 に 誤り？ ";
            break;

          case 6113:
            label3.Text = ",R　コーナR ≦ 0？ ";
            break;
          case 6114:
            label3.Text = ",R ,C（コーナR、コーナ面取）　G02、G03 の IJKR 無い？";
            break;
          case 6115:
            label3.Text = ",R　コーナR G02、G03 交点が出来ない";
            break;
          case 6116:
            label3.Text = ",R　コーナR の コーナに R以上の長さが無い？";
            break;

          case 6117:
            label3.Text = ",C　コーナ面取 ≦ 0？ ";
            break;
          case 6118:
            label3.Text = ",C　コーナ面取 の コーナに C以上の長さが無い？";
            break;
          case 6119:
            label3.Text = ",C　コーナ面取  Cの値 大きすぎる？";
            break;

          case 6120:
            label3.Text = ",R ,C コーナR、面取 に 円 は 非対応";
            break;

          case 6121:
            label3.Text = ",C コーナ面取 の 計算が出来ませんでした。（鋭角すぎ？）";
            break;
          case 6122:
            label3.Text = ",C コーナ面取 の 計算が出来ませんでした。（接線？）";
            break;

          case 6123:
            label3.Text = ",R  平面以外の指令（G17 Z_,R_, G18 Y_,R_, G19 X_,R_）？ ";
            break;
          case 6124:
            label3.Text = ",C  平面以外の指令（G17 Z_,C_, G18 Y_,C_, G19 X_,C_）？ ";
            break;
          case 6125:
            label3.Text = ",R ,C の 次の指令に 平面以外の移動（G17 → Z とか）？ ";
            break;
          case 6126:
            label3.Text = ",R ,C コーナR、面取 に G00 は 非対応 ";
            break;
          case 6127:
            label3.Text = ",R ,C コーナR、面取 の 次の移動量が無い ？";
            break;

          case 6128:
            label3.Text = "G92 の 定義 に 誤り？";
            break;
          case 6129:
            label3.Text = "G92 指令 単独 ？";
            break;

          case 6201:
            label3.Text = "未対応 : Gコードマクロ機能 G100～G120";
            break;
          case 6202:
            label3.Text = "未対応 : Mコードマクロ機能 M201～M210";
            break;
          case 6901:
            label3.Text = "未対応 : G66、G66.1 中 の M98　<(＿ ＿)>";
            break;
          case 7001:
            label3.Text = "構文エラー : 全角文字 ？";
            break;
          case 7002:
            label3.Text = "構文エラー : IF[ ]GOTO n , IF[ ]THEN 式 ？";
            break;
          case 7003:
            label3.Text = "構文エラー: DO 1～3 ？";
            break;
          case 7004:
            label3.Text = "構文エラー: END 1～3 ？";
            break;
          case 7005:
            label3.Text = "構文エラー: WHILE[ ]DO 1～3 ？";
            break;
          case 7006:
            label3.Text = "構文エラー:  ,  （ ,R :コーナR  ,C :コーナ面取　 以外) ？";
            break;
          case 8001:
            label3.Text = ". の位置の誤り ？";
            break;
          case 8002:
            label3.Text = "#34 - #99 (定義不可) ？";
            break;
          case 8003:
            label3.Text = "計算結果にエラーがあります。";
            break;
          case 8004:
            label3.Text = "16進数のABCDEF表記になり、未対応です。";
            break;
          case 8005:
            label3.Text = "左カッコが足りません ？";
            break;
          case 8006:
            label3.Text = "径補正番号 D の値 が　少数 ？";
            break;
          case 9000:
            label3.Text = "G02、G03 の 指令に　I J K と R が混在している？";
            break;
          case 9981:
            label3.Text = "構文エラー : 「DO m（認識番号）」 or 「サブプロの構造」が分からない ？";
            break;
          case 9982:
            label3.Text = "構文エラー : サブプロ名が 番号でない ？";
            break;
          case 9983:
            label3.Text = "構文エラー : サブプロ名が 5 桁 以上 ？";
            break;
          case 9970:
            label3.Text = "LGrbl では M98 M99 対応してません　<(＿ ＿)>";
            break;
          case 9971:
            label3.Text = "LGrbl では G65 G66 G66.1 G67 対応してません　<(＿ ＿)>";
            break;
          case 9972:
            label3.Text = "LGrbl では G52 G51 G68 G67 対応してません　<(＿ ＿)>";
            break;
          case 9973:
            label3.Text = "LGrbl では G51.1 G50.1 G68 G69 対応してません　<(＿ ＿)>";
            break;
          case 9974:
            label3.Text = "LGrbl では G51. G50. G51.0 G50.0 対応してません　<(＿ ＿)>";
            break;
          case 9975:
            label3.Text = "LGrbl では ,R ,C 対応してません　<(＿ ＿)>";
            break;
          case 9976:
            label3.Text = "LGrbl では GOTO IF 対応してません　<(＿ ＿)>";
            break;
          case 9977:
            label3.Text = "LGrbl では IF 対応してません　<(＿ ＿)>";
            break;
          case 9978:
            label3.Text = "LGrbl では DO END 対応してません　<(＿ ＿)>";
            break;
          case 9979:
            label3.Text = "LGrbl では WHILE 対応してません　<(＿ ＿)>";
            break;
          case 9988:
            label3.Text = "処理：解析の強制終了";
            break;
          case 9990:
            label3.Text = "構文エラー:  ；（セミコロン）？";
            break;
          case 9991:
            label3.Text = "構文エラー : N（シーケンス番号）が見つからない ？";
            break;
          case 9992:
            label3.Text = "構文エラー : M98 G65 G66 G66.1 サブプロ が見つからない ？";
            break;
          case 9993:
            label3.Text = "内部エラー : （スタック 空）";
            break;
          case 9994:
            label3.Text = "内部エラー : （スタック オーバー）";
            break;
          case 9995:
            label3.Text = "構文エラー : 演算子 +-*/=　の次がアドレス ？";
            break;
          case 9996:
            label3.Text = "構文エラー : 単体アドレス A-Z ？";
            break;
          case 9997:
            label3.Text = "構文エラー : 演算子 +-*/= ？";
            break;
          case 9999:
            label3.Text = "内部 or 構文エラー : 不完全な文法かな ？";
            break;
          default:
            label3.Text = "";
            break;
        }
      }
      // Zeroing means a message is shown once per check, and the next check starts without the old
      // code.
      errorMessageNum = 0;
    }

    #endregion                          

    /// <summary>
    /// A normal edit refreshes the counter and may start a check. The first change after bottan1ON
    /// was set instead moves the caret to the end, forces a full check and clears the flag.
    /// </summary>
    private void textBox1_TextChanged(object sender, EventArgs e) {
      if (!bottan1ON){
        GetTextIfo_Text1();
        TextCheng();
      }        
      else
      {
        text1CopyPre = "#";
        textBox1.SelectionStart = textBox1.Text.Length;
        textBox1.ScrollToCaret();

        GetTextIfo_Text1();
        TextCheng();
        bottan1ON = false;
      }
   }

    private void button1_Click(object sender, EventArgs e) {
      // An OrangeRed background in any of the three fields blocks the conversion. Otherwise the
      // button, label2 and F1tOfset text go back to black and regular before Scanning starts.
      if ( F1tOfset.BackColor != Color.OrangeRed && F1tELL.BackColor != Color.OrangeRed && F1tSPL.BackColor != Color.OrangeRed ) {
        bottan1ON = true;
        button1.ForeColor = Color.Black;
        label2.ForeColor = Color.Black;
        F1tOfset.ForeColor = Color.Black;
        button1.Font = new Font(button1.Font.FontFamily, button1.Font.Size, FontStyle.Regular);
        Scanning(null);
      }
      else
        System.Windows.Forms.MessageBox.Show("入力設定が不完全です。");
    }

    /// <summary>
    /// KeyPress filter for numeric entry fields. Only digits, Backspace (char 8) and the characters
    /// '.', '+', '-', '*' and '/' get through; e.g. '5' and '*' pass while 'a' and a space are
    /// dropped.
    /// </summary>
    private void TextBoxNumberKeyChecker(object sender, System.Windows.Forms.KeyPressEventArgs e) {
      // ModifierKeys is read at the moment of the key press, and with Control held every key
      // passes so the Ctrl shortcuts keep working.
      if( ( ModifierKeys & Keys.Control) == Keys.Control ){
        return;
      }
      if (char.IsLetter(e.KeyChar) || (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8/*BackSpaceのキーコード*/ && e.KeyChar != '.' & e.KeyChar != '+' & e.KeyChar != '-' & e.KeyChar != '*' & e.KeyChar != '/')){
        e.Handled = true;
      }
    }
  }

}
