/*
 * Drives the editor side of Form1 through its menu, drag-and-drop and background-worker handlers,
 * then checks the text box, title, saved bytes and settings they leave behind. Each test runs
 * inside WithForm1, which builds and shows a fresh Form1 and closes it after the body. Some
 * handlers open modal dialogs or message boxes, and the handler call blocks inside that box's own
 * message loop. Those tests therefore start a WinForms Timer first, because only its ticks can
 * fill in and dismiss the box. Files are written to the temp folder under fixed names and are
 * written or compared as Shift_JIS bytes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SOLBENEX;
using SOLBENEX.Properties;
using Xunit;

namespace LGrbl.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// Shift_JIS is the encoding these tests expect the editor to load and save, so the
        /// Japanese text inside the G-code comments must round-trip byte for byte.
        /// </summary>
        static readonly Encoding Sjis = Encoding.GetEncoding("Shift_JIS");

        /// <summary>
        /// D_OSP is set false before Form1 is constructed, so every editor test starts from the
        /// same value whatever an earlier test left. The single DoEvents lets the messages from
        /// Show be handled before the body touches any controls.
        /// </summary>
        static void WithForm1(Action<Form1> body) => Ui.Run(() =>
        {
            Settings.Default.D_OSP = false;
            var form1 = new Form1();
            form1.Show();
            Application.DoEvents();
            body(form1);
            form1.Close();
        });

        [Fact]
        public void DroppedFileIsLoadedAndTitled() => WithForm1(form1 =>
        {
            string path = Path.Combine(Path.GetTempPath(), "editor_drop.nc");
            // The file is written as Shift_JIS with CRLF endings, so the assertion below shows
            // that the drop handler decoded it as Shift_JIS and kept the line breaks unchanged.
            File.WriteAllBytes(path, Sjis.GetBytes("G01X1.(穴)\r\nM30"));
            // The data object is a FileDrop holding a one-element path array, with Copy as both
            // the allowed and the current effect; the key state and coordinates are all zero.
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            Ui.Call(form1, "textBox1_DragDrop", form1.textBox1, drop);
            Assert.Equal("G01X1.(穴)\r\nM30", form1.textBox1.Text);
            // The title is the program name, a spaced hyphen, and the file name without its
            // folder.
            Assert.Equal("LGrbl - editor_drop.nc", form1.Text);
        });

        [Fact]
        public void LockedFileGivesTheInUseMessageOnOpenDropAndSaveAs() => WithForm1(form1 =>
        {
            string path = Path.Combine(Path.GetTempPath(), "editor_locked.nc");
            File.WriteAllBytes(path, Sjis.GetBytes("G01X1.\r\nM30"));
            // The count covers modal boxes that have no editable file-name combo box, that is
            // questions and messages but not the file dialogs.
            int messages = 0;
            // Types the name into the file dialogs and answers every question and message with OK.
            var timer = new Timer { Interval = 200, Enabled = true };
            timer.Tick += (s, e) =>
            {
                // The last modal form in OpenForms is taken, so a message raised over a file
                // dialog is answered before the dialog beneath it.
                var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box == null) return;
                // A file dialog is recognised by its DropDown-style name combo; boxes without one
                // fall to the else branch and are counted.
                var name = Descendants(box).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null) name.Text = path;
                else messages++;
                // Clicked after this tick returns, as the save dialog asks its overwrite question inside the click.
                var ok = box.AcceptButton ?? Descendants(box).OfType<Button>().First();
                box.BeginInvoke((MethodInvoker)ok.PerformClick);
            };
            // FileShare.None keeps the file exclusively open for the whole block, so every open,
            // read or write Form1 tries on it is refused.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // The open dialog gets the path typed in and is accepted; the in-use message is
                // the one counted box, and sDXFfileName stays empty.
                Ui.Call(form1, "開くToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(1, messages);
                Assert.Equal("", form1.sDXFfileName);
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                // A drop shows the message directly with no dialog in front of it, taking the
                // count from 1 to 2.
                Ui.Call(form1, "textBox1_DragDrop", form1.textBox1, drop);
                Assert.Equal(2, messages);
                Assert.Equal("", form1.sDXFfileName);
                // Save As to the locked file: the overwrite question, then the failure message.
                form1.textBox1.Text = "G00X0Y0";
                // Presetting FileName gives the dialog the same path the tick types, so either way
                // the save lands on the locked file.
                Ui.Get<SaveFileDialog>(form1, "saveFileDialog1").FileName = path;
                Ui.Call(form1, "名前を付けて保存ToolStripMenuItem_Click", null, EventArgs.Empty);
                // The count goes from 2 to 4 because the save adds two boxes; the save dialog
                // itself isn't counted since it has the name combo.
                Assert.Equal(4, messages);
            }
            timer.Stop();
        });

        /// <summary>
        /// Lists every control nested under c, each one followed by its own children, with c itself
        /// left out.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Descendants(Control c) =>
            c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Descendants(k)));

        [Fact]
        public void LongTextWithLineFeedsOnlyIsCheckedInWholeLines() => WithForm1(form1 =>
        {
            var worker = Ui.Get<System.ComponentModel.BackgroundWorker>(form1, "backgroundWorker1");
            int chunks = 0;
            // Counts each progress report the worker raises while checking text1Copy.
            worker.ProgressChanged += (s, e) => chunks++;
            // 30003 characters with line feeds only: a few chunks, not one per character.
            form1.text1Copy = string.Concat(Enumerable.Repeat("G01X1.Y2.\n", 3000)) + "M30";
            // DoWork is called directly on the UI thread with a null argument; the text it checks
            // is the one set in text1Copy above.
            Ui.Call(form1, "BackgroundWorker1_DoWork", worker, new System.ComponentModel.DoWorkEventArgs(null));
            // The upper bound of 5 fails a split that reports once per line (3001) or once per
            // character (30003).
            Assert.InRange(chunks, 1, 5);
        });

        [Fact]
        public void OverwriteSaveWritesShiftJis() => WithForm1(form1 =>
        {
            string path = Path.Combine(Path.GetTempPath(), "editor_save.nc");
            // With sSavefileName set directly, the overwrite save needs no file dialog; only its
            // confirmation has to be answered.
            form1.sSavefileName = path;
            form1.textBox1.Text = "G00X0Y0(原点)\r\nM30";
            // Answers the overwrite question with OK.
            var timer = new Timer { Interval = 200, Enabled = true };
            timer.Tick += (s, e) =>
            {
                // Any form other than form1 that has an AcceptButton is taken as the question; the
                // timer is stopped before the click, so it answers only once.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.AcceptButton != null && f != form1);
                if (box != null) { timer.Stop(); ((Button)box.AcceptButton).PerformClick(); }
            };
            Ui.Call(form1, "上書き保存ToolStripMenuItem_Click", null, EventArgs.Empty);
            // Comparing bytes rather than text is what checks the encoding: the two kanji must
            // come out as Shift_JIS double-byte codes, and the CRLF must stay.
            Assert.Equal(Sjis.GetBytes("G00X0Y0(原点)\r\nM30"), File.ReadAllBytes(path));
        });

        [Fact]
        public void TextBackgroundTurnsBlackAndIsKept() => WithForm1(form1 =>
        {
            // Starting from false makes the first click the one that turns the background black.
            Settings.Default.D_F1WBcheck = false;
            Ui.Call(form1, "テキスト背景ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(Color.Black, form1.textBox1.BackColor);
            Assert.True(Settings.Default.D_F1WBcheck);
            Ui.Call(form1, "テキスト背景ToolStripMenuItem_Click", null, EventArgs.Empty);
        });

        [Fact]
        public void CommentThenUncommentGivesTheLinesBack() => WithForm1(form1 =>
        {
            form1.textBox1.Text = "G00X0\r\n\r\nG01X1.\r\nM30";
            // Ten characters from index 3 run from the X of G00X0, through the blank line, to the
            // X of G01X1. Both of those lines are wrapped, while the empty line and M30, which
            // lies outside the selection, are left as they are.
            form1.textBox1.Select(3, 10);
            Ui.Call(form1, "コメントToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("(G00X0)\r\n\r\n(G01X1.)\r\nM30", form1.textBox1.Text);
            // Uncomment is run over the whole text, so it must strip the parentheses only from the
            // wrapped lines and leave M30 and the blank line alone.
            form1.textBox1.SelectAll();
            Ui.Call(form1, "コメントを解除ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("G00X0\r\n\r\nG01X1.\r\nM30", form1.textBox1.Text);
        });

        [Fact]
        public void ReplaceWindowReplacesAndPutsTheFirstTextBack() => WithForm1(form1 =>
        {
            form1.textBox1.Text = "G01X1.\r\nG01Y2.";
            // After the replace menu handler runs, form1's form6 field holds the replace window
            // used below.
            Ui.Call(form1, "置換ToolStripMenuItem_Click_1", null, EventArgs.Empty);
            var form6 = Ui.Get<Form6>(form1, "form6");
            // F6textBox2 takes the search text and F6textBox3 the replacement; both G01s change,
            // so a single Replace covers every match.
            Ui.Get<TextBox>(form6, "F6textBox2").Text = "G01";
            Ui.Get<TextBox>(form6, "F6textBox3").Text = "G00";
            Ui.Call(form6, "F6buttonReplace_Click", null, EventArgs.Empty);
            Assert.Equal("G00X1.\r\nG00Y2.", form1.textBox1.Text);
            Assert.Equal("G00X1.\r\nG00Y2.", form6.F6textBox1.Text);
            // The First button brings back the text as it was when the window opened, undoing the
            // replace in form1.
            Ui.Call(form6, "F6buttonFirst_Click", null, EventArgs.Empty);
            Assert.Equal("G01X1.\r\nG01Y2.", form1.textBox1.Text);
            form6.Close();
        });

        [Fact]
        public void SettingsMenuOpensForm5() => WithForm1(form1 =>
        {
            Ui.Call(form1, "設定ToolStripMenuItem_Click", null, EventArgs.Empty);
            Application.DoEvents();
            // Single() fails both when no Form5 opened and when more than one is open.
            Application.OpenForms.OfType<Form5>().Single().Close();
        });
    }
}
