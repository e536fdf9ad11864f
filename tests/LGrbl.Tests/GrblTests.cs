/*
 * Runs Form1 against the grbl.py process through a serial port name that the process creates. The
 * tests check connect, jog, streaming, error handling and disconnect through what the process
 * prints and through the form's labels and buttons. Connected starts one process per test on its
 * own port, connects Form1 once both position labels read zero, and waits a further 300 ms before
 * the body. Its finally block kills the process and deletes the port file even when the body
 * fails. In the printed log, << marks a line Form1 sent and >> the reply to it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SOLBENEX;
using Xunit;

namespace LGrbl.Tests
{
    // Against the GRBL stand-in stubs/grbl/grbl.py; the test host runs with LD_PRELOAD set as the README says.
    public class GrblTests
    {
        /// <summary>
        /// Incremented on each call, so the ports within one test process get distinct names.
        /// </summary>
        static int count;

        // Starts the stand-in on a new /dev/ttyUSB name, shows Form1, connects to it and runs body with
        // the form and what the stand-in has printed.
        static void Connected(Action<Form1, Func<string>> body, [CallerFilePath] string source = "")
        {
            // Checked before anything is launched, so a run without the preload fails here.
            Assert.Contains("libptymodem.so", Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "");
            // For example, the first call in process 4242 uses /dev/ttyUSB-test4242-1.
            string port = $"/dev/ttyUSB-test{Process.GetCurrentProcess().Id}-{++count}";
            var printed = new StringBuilder();
            // The script is located from this source file's folder through CallerFilePath, so the
            // path doesn't depend on the working directory.
            var grbl = new Process { StartInfo = new ProcessStartInfo("python3", $"{Path.GetDirectoryName(source)}/../../stubs/grbl/grbl.py {port}") { UseShellExecute = false, RedirectStandardOutput = true } };
            // Output lines arrive on another thread, so both appending and reading take the lock
            // on printed.
            grbl.OutputDataReceived += (s, e) => { lock (printed) printed.AppendLine(e.Data); };
            grbl.Start();
            grbl.BeginOutputReadLine();
            try
            {
                // The port must exist as a file before Form1 is built, because the next assertion
                // expects it in the form's port list.
                Wait(() => File.Exists(port));
                Ui.Run(() =>
                {
                    var form1 = new Form1();
                    form1.Show();
                    var ports = Ui.Get<ComboBox>(form1, "comboBoxSerialPorts");
                    Assert.Contains(port, ports.Items.Cast<string>());
                    ports.SelectedItem = port;
                    Ui.Call(form1, "ConnectButton_Click", null, EventArgs.Empty);
                    Wait(() => Ui.Get<Label>(form1, "tGrblX").Text == "*X:0.000" && Ui.Get<Label>(form1, "tGrblY").Text == "*Y:0.000");
                    // A further 300 ms of pumping gives the connect traffic time to finish before
                    // the body reads the log.
                    var settled = DateTime.Now.AddMilliseconds(300);
                    Wait(() => DateTime.Now > settled);
                    body(form1, () => { lock (printed) return printed.ToString(); });
                    form1.Close();
                });
            }
            finally
            {
                grbl.Kill();
                File.Delete(port);
            }
        }

        // Pumps the UI until done holds, for at most 5 seconds.
        static void Wait(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(5);
            // done is tested first, so a condition that already holds returns without pumping;
            // otherwise the loop fails with "timed out" about 5 s after the call.
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void ConnectSendsG01F100AndShowsThePosition() =>
            Connected((form1, printed) => Assert.Contains("<< G01F100?", printed()));

        [Fact]
        public void JogRightMovesBy10() =>
            Connected((form1, printed) =>
            {
                Ui.Get<TextBox>(form1, "textBoxMoveLength").Text = "10";
                // With a length of 10, the right button sends a relative rapid move, G91 then
                // G00X10.0, and the X label follows to 10.000.
                Ui.Call(form1, "buttonR_Click", null, EventArgs.Empty);
                Wait(() => Ui.Get<Label>(form1, "tGrblX").Text == "*X:10.000");
                Assert.Contains("<< G91G00X10.0", printed());
            });

        [Fact]
        public void SendStreamsOneLinePerOk() =>
            Connected((form1, printed) =>
            {
                // The blank line produces nothing on the wire: the log expected below goes
                // straight from the first command's ok to Y2.
                form1.textBox1.Text = "G90G01X1F500\r\n\r\nY2\r\nM5";
                Ui.Get<TabControl>(form1, "tabControl1").SelectedTab = Ui.Get<TabPage>(form1, "tabPage2");
                // What SendButton_Click does once its Yes/No question is answered Yes.
                typeof(Form1).GetField("SendButtonON", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form1, true);
                // Disabled here, so the final assertion shows that the end of the stream enables
                // it again.
                Ui.Get<Button>(form1, "buttonSG").Enabled = false;
                Ui.Call(form1, "SendTextData");
                Thread.Sleep(300);
                // After 300 ms with no messages pumped, Y2 must still be unsent and the stop
                // button showing.
                Assert.DoesNotContain("<< Y2", printed());
                Assert.True(Ui.Get<Button>(form1, "StopButton").Visible);
                // SendButtonON going false marks the end of the stream.
                Wait(() => !Ui.Get<bool>(form1, "SendButtonON"));
                Assert.Contains("<< G90G01X1F500\n>> ok\n<< Y2\n>> ok\n<< M5\n>> ok", printed());
                Assert.False(Ui.Get<Button>(form1, "StopButton").Visible);
                Assert.True(Ui.Get<Button>(form1, "buttonSG").Enabled);
            });

        [Fact]
        public void AnErrorReplyEndsTheStream() =>
            Connected((form1, printed) =>
            {
                // X1,Y2 is the line that draws error:1.
                form1.textBox1.Text = "G90G01X1F500\r\nX1,Y2\r\nY3\r\nM5";
                typeof(Form1).GetField("SendButtonON", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form1, true);
                Ui.Get<Button>(form1, "buttonSG").Enabled = false;
                // The stream ends after the error's MessageBox, which is shown first.
                string shown = Ui.Dismissing(() =>
                {
                    Ui.Call(form1, "SendTextData");
                    Wait(() => !Ui.Get<bool>(form1, "SendButtonON"));
                });
                Assert.Contains("error:1", shown);
                // After the error, Y3 is never sent, yet M5 is still sent and acknowledged.
                Assert.Contains("<< X1,Y2\n>> error:1\n<< M5\n>> ok", printed());
                Assert.DoesNotContain("<< Y3", printed());
                Assert.False(Ui.Get<Button>(form1, "StopButton").Visible);
                Assert.True(Ui.Get<Button>(form1, "buttonSG").Enabled);
            });

        [Fact]
        public void DisconnectClosesThePort() =>
            Connected((form1, printed) =>
            {
                // The port object is taken before disconnecting, so IsOpen is read on the same
                // instance.
                var port = Ui.Get<SerialPort>(form1, "serialPort");
                Ui.Call(form1, "DisconnectButton_Click", null, EventArgs.Empty);
                Assert.False(port.IsOpen);
                // The process logs the close only after it sees it, so the test waits for that
                // line instead of asserting at once.
                Wait(() => printed().Contains("-- port closed"));
            });
    }
}
