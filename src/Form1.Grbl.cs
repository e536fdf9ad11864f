/*
 * Drives a GRBL laser controller over a serial port from the form, and writes line, arc and circle
 * data to a DXF file. The receive handler works in one of two modes, picked by SendButtonON. While
 * text is being streamed, it splits replies into lines and each ok sends the next queued command;
 * otherwise it reads status reports for MPos or WPos and updates the position boxes. Each corner
 * checkbox sets iGrbl and requests a report, and the position in that report is stored as that
 * corner; ScaleCheck and GrblCentercalculation then average the checked corners into the point the
 * center button moves to. The receive handler runs off the UI thread, so control updates are
 * posted with BeginInvoke, and the receive side takes the command queue under lockObject.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design.Serialization;
using System.Numerics;
using System.Security.AccessControl;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Drawing.Printing;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using netDxf.Entities;
using netDxf;
using System.Security.Principal;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;

namespace SOLBENEX
{
    public partial class Form1 : Form
    {

        // シリアルデータ受信イベント
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the serial port's worker thread (under Mono, from the UI timer that
            // LoadSerialPorts starts), so every control update below goes through BeginInvoke,
            // which does not wait: Close on the UI thread waits for this event to end, so a wait
            // for the UI thread here would hang both; any exception is shown in a message box
            // instead of escaping the event.
            try
            {
                // ReadExisting returns whatever characters have arrived, which can be part of a
                // line or several lines, so they are added to receivedDataBuffer and whole lines
                // are taken out below.
                string rawData = serialPort.ReadExisting(); // 受信データを読み込み
                // completeData stays empty when no full line has arrived yet, so the Run, MPos and
                // WPos checks below find nothing in that case.
                string completeData = ""; // 結合用の文字列

                receivedDataBuffer.Append(rawData);
                int completePosition;

                //Grbl送信データ作成中
                if (SendButtonON)
                {
                    // Streaming mode cuts out every complete line in turn, so one read that holds
                    // several GRBL replies gives one ProcessGrblResponse call per reply, in order,
                    // and a trailing partial line stays buffered for the next event.
                    while (receivedDataBuffer.ToString().Contains("\r\n")) { //\r\nが発見される限り繰り返す

                        completePosition = receivedDataBuffer.ToString().IndexOf("\r\n"); //\r\nの位置を取得
                        completeData = receivedDataBuffer.ToString().Substring(0, completePosition);//\r\nまでの文字列を取得
                        // The two line-end characters are removed as well, so the next IndexOf
                        // does not find this same \r\n again. Example: the buffer
                        // "ok\r\nok\r\n<Id" gives "ok", then "ok", and leaves "<Id".
                        receivedDataBuffer.Remove(0, completePosition + 2); //バッファから行を削除

                        // completeDataP and completeDataPP are only shifted at the end of the
                        // handler, so inside this loop every line is shown after the same two
                        // earlier entries. These lines have had their \r\n removed, so the three
                        // are joined with no break.
                        string shown = completeDataPP + completeDataP + completeData;
                        // shown is declared inside the loop, so each posted lambda keeps its own
                        // text even if the loop has moved on by the time the UI thread runs it.
                        this.BeginInvoke(new Action(() =>
                        {
                            textBoxGrblRe.Text = shown;
                        }));

                        // This runs on the receive thread, so an ok here writes the next queued
                        // command straight to the port without waiting for the UI.
                        ProcessGrblResponse(completeData);
                    }
                }
                else //Grbl受信データ処理中
                {
                    // Status mode takes the whole buffer at once as soon as it contains any \r\n,
                    // and then empties the buffer. That text may hold more than one line and a
                    // trailing partial line, and the partial tail is not kept for the next read.
                    if (receivedDataBuffer.ToString().Contains("\r\n")) {

                        //バッファのテキスト全体をcompleteDataに取り込む
                        completeData = receivedDataBuffer.ToString();
                        receivedDataBuffer.Clear ();
                        //boxにcompletadataを出力
                        string shown = completeDataPP+completeDataP+completeData;
                        this.BeginInvoke(new Action(() =>
                        {
                            textBoxGrblRe.Text = shown;
                        }));
                    }

 
                    //バッファ未転送を防ぐためにrunであればupdateのStatus内容送信
                    if (completeData.Contains("Run"))
                    {
                        // A report such as <Run|MPos:...> means the machine is still moving, so
                        // another ? is sent at once and parsing is skipped. Positions are
                        // therefore only taken from a report without Run.
                        serialPort.WriteLine("?");
                        // Returning here skips the shift of completeDataP and completeDataPP at
                        // the end, so Run reports do not enter that history.
                        return;
                    }
                    else
                    {
                        // MPos is checked before WPos, so a chunk holding both is read only as
                        // machine position. Example: "<Idle|MPos:12.500,7.000,0.000|FS:0,0>"
                        // splits at '|' into three parts, and only the MPos part is parsed, giving
                        // X 12.5 and Y 7.0; Z is not used.
                        if (completeData.Contains("MPos:"))
                        {
                            string[] parts = completeData.Split('|');
                            foreach (string part in parts)
                            {
                                if (part.StartsWith("MPos:"))
                                {
                                    string mPosPart = part.Replace("MPos:", ""); // "MPos:"を削除
                                    string[] coordinates = mPosPart.Split(','); // X,Y,Zを分割
                                    // With fewer than three values, fGrblMachineX and
                                    // fGrblMachineY keep what they held. A value that is not a
                                    // number makes float.Parse throw, and the catch at the bottom
                                    // shows it in a message box.
                                    if (coordinates.Length >= 3) // MPos: X,Y,Z → 最低3つ
                                    {
                                        // GRBL writes its numbers with a '.', whatever the culture.
                                        fGrblMachineX = float.Parse(coordinates[0], CultureInfo.InvariantCulture); // X座標
                                        fGrblMachineY = float.Parse(coordinates[1], CultureInfo.InvariantCulture); // Y座標

                                        //ここに初読み込みのとき?を押させる。
                                        if(FormFirstCheck)
                                        {
                                            // On the first report after FormFirstCheck is set, the
                                            // current machine position becomes the offset, so the
                                            // relative display below starts at 0,0 at that point.
                                            fGrblOffsetX = float.Parse(coordinates[0], CultureInfo.InvariantCulture);
                                            fGrblOffsetY = float.Parse(coordinates[1], CultureInfo.InvariantCulture);
                                            
                                            // Another report is requested straight away, so the
                                            // display is refreshed with the new offset in place;
                                            // clearing the flag leaves the offset alone for later
                                            // reports.
                                            serialPort.WriteLine("?");

                                            FormFirstCheck = false;

                                        }

                                        //該当のboxにMPosのテキスト表示
                                        this.BeginInvoke(new Action(() =>
                                        {
                                            // With G92checkON, the display is machine position
                                            // minus offset; without it, the raw machine position
                                            // is shown with a * in front. Example: MPos 12.5,7.0
                                            // with offset 2.5,1.0 shows X:10.000 and Y:6.000, or
                                            // *X:12.500 and *Y:7.000. The lambda reads the fields
                                            // when the UI thread runs it.
                                            if (G92checkON)
                                            {
                                                tGrblX.Text = $"X:{fGrblMachineX - fGrblOffsetX:F3}";
                                                tGrblY.Text = $"Y:{fGrblMachineY - fGrblOffsetY:F3}";
                                            }
                                            else
                                            {
                                                tGrblX.Text = $"*X:{fGrblMachineX:F3}";
                                                tGrblY.Text = $"*Y:{fGrblMachineY:F3}";
                                            }
                                        }));
                                    }
                                }
                            }


                            //グラフィカルを判定して座標を保存
                            if (iGrbl == 1)
                            {
                                // iGrbl names the checkbox that asked for this report: 1 upper
                                // right, 2 upper left, 3 lower left, 4 lower right. The corner
                                // gets the offset-relative position, so with the values above fURX
                                // and fURY become 10 and 6. The fields are stored even if no MPos
                                // part parsed.
                                fURX = fGrblMachineX - fGrblOffsetX;
                                fURY = fGrblMachineY - fGrblOffsetY;
                            }
                            else if (iGrbl == 2)
                            {
                                fULX = fGrblMachineX - fGrblOffsetX;
                                fULY = fGrblMachineY - fGrblOffsetY;
                            }
                            else if (iGrbl == 3)
                            {
                                fDLX = fGrblMachineX - fGrblOffsetX;
                                fDLY = fGrblMachineY - fGrblOffsetY;
                            }
                            else if (iGrbl == 4)
                            {
                                fDRX = fGrblMachineX - fGrblOffsetX;
                                fDRY = fGrblMachineY - fGrblOffsetY;
                            }
                            // ScaleCheck runs only when a corner was stored. Setting iGrbl to -1
                            // means only the first report after a checkbox click writes a corner;
                            // later reports only refresh the display.
                            if (iGrbl > 0) ScaleCheck();
                            iGrbl = -1;
                            // Both corner labels are rewritten after every MPos report, left
                            // corner first in each pair: upper left / upper right on top, lower
                            // left / lower right below.
                            this.BeginInvoke(new Action(() =>
                            {
                                //ボード座標をboxに出力
                                labeGrblU.Text = $"{fULX:F2},{fULY:F2} / {fURX:F2},{fURY:F2}";
                                labeGrblD.Text = $"{fDLX:F2},{fDLY:F2} / {fDRX:F2},{fDRY:F2}";
                            }));

                        }
                        
                        else if(completeData.Contains ("WPos:")) 
                        {
                            // The WPos branch parses the same way, but stores the work position in
                            // fGrblMachineX and fGrblMachineY and shows it unchanged, since GRBL
                            // reports WPos with the work offset already taken out. Here G92checkON
                            // only picks the prefix.
                            string[] parts = completeData.Split('|');
                            foreach (string part in parts)
                            {
                                if (part.StartsWith("WPos:"))
                                {
                                    string mPosPart = part.Replace("WPos:", ""); // "WPos:"を削除
                                    string[] coordinates = mPosPart.Split(','); // X,Y,Zを分割
                                    if (coordinates.Length >= 3) // WPos: X,Y,Z → 最低3つ
                                    {
                                        fGrblMachineX = float.Parse(coordinates[0], CultureInfo.InvariantCulture); // X座標
                                        fGrblMachineY = float.Parse(coordinates[1], CultureInfo.InvariantCulture); // Y座標

                                        //該当のboxにWPosのテキスト表示
                                        this.BeginInvoke(new Action(() =>
                                        {
                                            if (G92checkON)
                                            {
                                                tGrblX.Text = $"X:{fGrblMachineX:F3}";
                                                tGrblY.Text = $"Y:{fGrblMachineY:F3}";
                                            }
                                            else
                                            {
                                                tGrblX.Text = $"*X:{fGrblMachineX:F3}";
                                                tGrblY.Text = $"*Y:{fGrblMachineY:F3}";
                                            }
                                        }));
                                    }
                                }
                            }
                            //グラフィカルを判定して座標を保存
                            if (iGrbl == 1)
                            {
                                // Corners are stored without subtracting fGrblOffsetX and
                                // fGrblOffsetY, unlike in the MPos branch, because WPos is already
                                // relative to the work origin.
                                fURX = fGrblMachineX;
                                fURY = fGrblMachineY;
                            }
                            else if (iGrbl == 2)
                            {
                                fULX = fGrblMachineX;
                                fULY = fGrblMachineY;
                            }
                            else if (iGrbl == 3)
                            {
                                fDLX = fGrblMachineX;
                                fDLY = fGrblMachineY;
                            }
                            else if (iGrbl == 4)
                            {
                                fDRX = fGrblMachineX;
                                fDRY = fGrblMachineY;
                            }
                            if (iGrbl > 0) ScaleCheck();
                            iGrbl = -1;
                            this.BeginInvoke(new Action(() =>
                            {
                                //ボード座標をboxに出力
                                labeGrblU.Text = $"{fULX:F2},{fULY:F2} / {fURX:F2},{fURY:F2}";
                                labeGrblD.Text = $"{fDLX:F2},{fDLY:F2} / {fDRX:F2},{fDRY:F2}";
                            }));

                        }

                    }
                }
                // The text box shows this history: the entry from two reads ago, the previous one,
                // then the current one. A read with no complete line shifts an empty string in.
                completeDataPP = completeDataP;
                completeDataP = completeData;

            }
            catch (Exception ex)
            {
                // Parse failures, port errors from ReadExisting or WriteLine and any other
                // exception end up here; the message box is posted so this thread does not block
                // on it.
                this.BeginInvoke(new Action(() =>
                {
                    MessageBox.Show($"受信エラー: {ex.Message}", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
        }


        //********************

        
        // StopButton の表示状態を切り替えるメソッド
        private void SetStopButtonVisible(bool visible)
        {
            // This can be called from the receive thread during streaming, so the change is
            // posted to the UI thread when needed, without waiting for it.
            if (StopButton.InvokeRequired)
            {
                StopButton.BeginInvoke(new Action(() => StopButton.Visible = visible));
            }
            else
            {
                StopButton.Visible = visible;
            }
        }


        // Grblの応答メッセージを処理するメソッド

        private void ProcessGrblResponse(string response)
        {

            // Any response containing "ok" advances the stream by one command; a response with
            // "error" ends it: the rest of the queue is dropped, the laser is turned off and the
            // error is shown, and the "ok" to that M5 ends the stream as the last line's would.
            if (response.Contains("ok"))
            {
                // 応答が "ok" なら次のコマンドを送信
                SendNextCommand();
            }
            else if (response.Contains("error"))
            {
                // エラー応答
                lock (lockObject) commandQueue.Clear();
                // The checks run in this order, so a line containing both words counts as ok, and
                // a line with neither, such as a status report, changes nothing. GrblTextSend
                // writes labelSend, so the M5 is sent from the UI thread.
                this.BeginInvoke(new Action(() =>
                {
                    GrblTextSend("M5");
                    MessageBox.Show($"Grblがエラーを返したため送信を中止しました。\r\n{response}", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
        }

        // テキストボックスの空でない行をキューに積み、先頭を送信
        private void SendTextData()
        {
            // Blank and whitespace-only lines are left out of lines and the queue.
            // SendButton_Click has already rejected whitespace-only text, so at least one line
            // gets queued.
            lines = textBox1.Lines.Where(line => !string.IsNullOrWhiteSpace(line)).ToArray();
            lock (lockObject)
            {
                // Clearing first drops anything left from an earlier stream, and the lock keeps
                // the receive thread, which dequeues on each ok, away from the queue while it is
                // refilled.
                commandQueue.Clear();
                foreach (string line in lines) commandQueue.Enqueue(line);
            }
            SetStopButtonVisible(true); //停止ボタン表示
            // Only the first line is written here. Each later line is written by SendNextCommand
            // when GRBL's ok for the one before arrives, so one command is pending at a time.
            SendNextCommand();
        }

        // "ok" ごとに次の行を送信し、キューが空なら送信終了
        private void SendNextCommand()
        {
            lock (lockObject)
            {
                // Called on the UI thread for the first line and on the receive thread for the
                // rest, which is why the queue is read here under lockObject.
                if (commandQueue.Count > 0)
                {
                    isSending = true;
                    serialPort.WriteLine(commandQueue.Dequeue());
                }
                else
                {
                    // An empty queue means the reply to the last line has arrived. Example with
                    // three lines: SendTextData sends the first, the first two oks send lines two
                    // and three, and the third ok lands here.
                    isSending = false;
                    SetStopButtonVisible(false);
                    this.BeginInvoke(new Action(() =>
                    {
                        // Cleared with the buttons, so the stream ends when they are back.
                        SendButtonON = false;
                        buttonSG.Enabled = true;
                        buttonQ.Enabled = true;
                    }));
                }
            }
        }

        // StopButton がクリックされたときの処理
        private void StopButton_Click(object sender, EventArgs e)
        {
            // Emptying the queue means the oks for commands already sent find nothing more to
            // write. The first of those oks reaches the empty-queue branch of SendNextCommand,
            // which clears SendButtonON and turns the buttons back on.
            lines = Array.Empty<string>();
            commandQueue.Clear();
            isSending = false;
            SetStopButtonVisible (false); //停止ボタン見えなくする
            // M5 is written at once, outside the queue, to turn the laser off.
            GrblTextSend("M5");
            System.Windows.Forms.MessageBox.Show("送信の中止を指令しました。\r\nGrbl内のデータが空になるまで\r\nお待ちください。<（＿ ＿）>", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
            
        }

        // SendButton がクリックされたときの処理
        private void SendButton_Click(object sender, EventArgs e)
        {
            // Nothing is sent when the box is empty or whitespace, which also keeps SendTextData
            // from starting with an empty queue.
            if (string.IsNullOrWhiteSpace(textBox1.Text))
                return;

            // 確認ダイアログを追加
            DialogResult result = MessageBox.Show(
                "レーザ加工機にテキストボックスのデータを送信しますか？",
                "確認",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question
            );

            if (result == DialogResult.Yes)
            {
                // シーケンシャル送信方式

                SendButtonON = true;
                // SendButtonON is set before the first line goes out, so its reply is already read
                // in line mode. $G and ? are turned off during the stream; GRBL answers $G with
                // ok, and ProcessGrblResponse would take that ok as the reply to a streamed line.
                buttonSG.Enabled = false;
                buttonQ.Enabled = false;

                SendTextData();

                // LaserON is cleared as soon as the stream starts, so jogs use G00 again and
                // buttonM3 goes back to black; no M5 is sent here.
                LaserON = false;
                buttonM3.ForeColor = Color.Black;

            }                       
        }
        
 
        //G92リセットボタン
        private void buttonG92_Click(object sender, EventArgs e)
        {
            G92set();
        }

        //***********************グリブ動作処理*******************

        // シリアルポート一覧を読み込み、あれば先頭を選択
        private void LoadSerialPorts()
        {
            // The list is refilled from the port names the system reports, and the first one is
            // selected so ConnectButton_Click has a name to open.
            comboBoxSerialPorts.Items.Clear();
            comboBoxSerialPorts.Items.AddRange(SerialPort.GetPortNames());
            if (comboBoxSerialPorts.Items.Count > 0)
            {
                comboBoxSerialPorts.SelectedIndex = 0;
            }
            // Mono never raises DataReceived, so under Mono a timer hands waiting bytes to the handler.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Every 10 ms, the timer calls the handler on the UI thread when bytes are
                // waiting. It passes null event args, which the handler never reads.
                var receiveTimer = new Timer(components) { Interval = 10, Enabled = true };
                receiveTimer.Tick += (s, e) => { if (serialPort != null && serialPort.IsOpen && serialPort.BytesToRead > 0) SerialPort_DataReceived(serialPort, null); };
            }
        }

        // 接続ボタン処理
        private void ConnectButton_Click(object sender, EventArgs e)
        {
            try
            {

                // An open port is left as it is, so a second click does not replace it.
                if (serialPort != null && serialPort.IsOpen)
                {
                    return; // 既に接続済みなら何もしない
                }

                // The port runs at 115200 baud, 8 data bits, no parity and one stop bit, with
                // XON/XOFF flow control and DTR raised. Its name is the selected combo item.
                serialPort = new SerialPort
                {
                    PortName = comboBoxSerialPorts.SelectedItem as string,
                    BaudRate = 115200,
                    Parity = Parity.None,
                    DataBits = 8,
                    StopBits = StopBits.One,
                    Handshake = Handshake.XOnXOff,
                    DtrEnable = true
                };

                // If Open throws for a busy or missing port, the catches below show the error and
                // the enabling lines after it are not reached, so the controls stay off.
                serialPort.Open();
                serialPort.DataReceived -= SerialPort_DataReceived; // 一旦解除してから追加（重複防止）
                serialPort.DataReceived += SerialPort_DataReceived;

                //テキスト表示
                DisconnectButton.Visible = true;
                // From here on, the controls that send commands are enabled and the jog and G92
                // buttons are colored; DisconnectButton_Click turns them back off.
                connectButton.Visible = false;
                comboBoxSerialPorts.Enabled = false;
                sendButton.Enabled = true;
                tGrblX.Visible = true;
                tGrblY.Visible = true;

                checkBoxUL.Enabled = true;
                checkBoxUR.Enabled = true;
                checkBoxDL.Enabled = true;
                checkBoxDR.Enabled = true;

                //Grbl操作ボタン表示
                buttonSG.Enabled = true;
                buttonQ.Enabled = true;

                labelGrblRe.Enabled = true;
                textBoxGrblRe.Enabled = true;

                buttonG92.Enabled = true;

                buttonUL.Enabled = true;
                buttonUp.Enabled = true;
                buttonL.Enabled = true;

                buttonDL.Enabled = true;
                buttonDown.Enabled = true;
                buttonDR.Enabled = true;

                buttonR.Enabled = true;
                buttonUR.Enabled = true;

                label14.Enabled = true;
                textBoxMoveLength.Enabled = true;

                label7.Enabled = true;
                textBoxLaserOutput.Enabled = true;
                buttonM3.Enabled = true;
                buttonM5.Enabled = true;

                checkBox1.Enabled = true;

                //解除ボタンを緑色
                buttonG92.BackColor = Color.Lime;

                buttonUL.BackColor = Color.Lime;
                buttonUp.BackColor = Color.Lime;
                buttonL.BackColor = Color.Lime;

                buttonDL.BackColor = Color.Lime;
                buttonDown.BackColor = Color.Lime;
                buttonDR.BackColor = Color.Lime;

                buttonR.BackColor = Color.Lime;
                buttonUR.BackColor = Color.Lime;

                // The G01F100? sent after these sets linear mode with feed 100. GRBL takes the ?
                // out of the line as a status-report request, so the first position reaches the
                // receive handler.
                labelSend.Enabled = true;
                buttonSX.Enabled = true;

                //ステータスの自動更新送信を行うため(Grblのみだとバッファ未転送が発生する)
                GrblTextSend("G01F100?");

            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show($"ポートへのアクセス権がありません: {ex.Message}", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (IOException ex)
            {
                MessageBox.Show($"ポートエラー: {ex.Message}", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"接続エラー: {ex.Message}", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 切断ボタン処理
        private void DisconnectButton_Click(object sender, EventArgs e)
        {
            try
            {
                // 送信中は切断不可
                if (SendButtonON)
                {
                    // Disconnecting mid-stream would leave SendButtonON set and the queue waiting
                    // for oks that can no longer arrive, so the click is refused until the stream
                    // has ended.
                    MessageBox.Show("送信を停止してから切断してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // シリアルポートの切断処理
                if (serialPort != null && serialPort.IsOpen)
                {
                    // The handler is detached before Close. serialPort is set to null, and
                    // GrblTextSend and the other senders check for that before writing.
                    serialPort.DataReceived -= SerialPort_DataReceived; // イベント解除
                    serialPort.Close();
                    serialPort.Dispose();
                    serialPort = null; // メモリ解放
                    //テキスト
                    DisconnectButton.Visible = false;
                    connectButton.Visible = true;
                    comboBoxSerialPorts.Enabled = true;
                    sendButton.Enabled = false;
                    tGrblX.Visible = false;
                    tGrblY.Visible = false;

                    checkBoxUL.Enabled = false;
                    checkBoxUR.Enabled = false;
                    checkBoxDL.Enabled = false;
                    checkBoxDR.Enabled = false;
                    //基準点を解除
                    fGrblOffsetX = 0;
                    fGrblOffsetY = 0;
                    G92checkON = false;

                    // groupBox2 and buttonG00X0Y0 are turned on by G92set, not by connecting, so
                    // they go off here along with the origin G92set set. After a reconnect,
                    // positions show with * until G92set runs again.
                    groupBox2.Enabled = false;
                    buttonG00X0Y0.Enabled = false;


                    buttonSG.Enabled = false;
                    buttonQ.Enabled = false;

                    labelGrblRe.Enabled = false;
                    textBoxGrblRe.Enabled = false;

                    buttonG92.Enabled = false;

                    buttonUL.Enabled = false;
                    buttonUp.Enabled = false;
                    buttonL.Enabled = false;

                    buttonDL.Enabled = false;
                    buttonDown.Enabled = false;
                    buttonDR.Enabled = false;

                    buttonR.Enabled = false;
                    buttonUR.Enabled = false;

                    label14.Enabled = false;
                    textBoxMoveLength.Enabled = false;

                    label7.Enabled = false;
                    textBoxLaserOutput.Enabled = false;
                    buttonM3.Enabled = false;
                    buttonM5.Enabled = false;

                    checkBox1.Enabled = false;

                    //解除ボタンを白色
                    buttonG92.BackColor = Color.LightGray;

                    buttonUL.BackColor = Color.LightGray;
                    buttonUp.BackColor = Color.LightGray;
                    buttonL.BackColor = Color.LightGray;

                    buttonDL.BackColor = Color.LightGray;
                    buttonDown.BackColor = Color.LightGray;
                    buttonDR.BackColor = Color.LightGray;

                    buttonR.BackColor = Color.LightGray;
                    buttonUR.BackColor = Color.LightGray;

                    buttonG00X0Y0.BackColor = Color.LightGray;
                    buttonCenterGo.BackColor = Color.LightGray;

                    labelSend.Enabled = false;
                    buttonSX.Enabled = false;
                }
                else
                {
                    MessageBox.Show($"接続されていません。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show($"切断エラー: {ex.Message}", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

//************ Grbl操作ボタン処理群
        private void buttonUL_Click(object sender, EventArgs e)
        {
            float a;
            //指定の距離判定
            try
            {
                // The jog distance comes from the box. Values of 10 or more, negative values and
                // text that does not parse become 10, which is written back; "0.0##" keeps one to
                // three decimals. Example: "2.5" stays, "25" gives 10 and the box shows "10.0",
                // and 0 passes as a zero-length move.
                a = float.Parse(textBoxMoveLength.Text);
                if (a >= 10 || a < 0)
                {
                    a = 10;
                    textBoxMoveLength.Text=a.ToString("0.0##");
                }
            }
            catch
            {
                a = 10;
                textBoxMoveLength.Text = a.ToString("0.0##");
            }
            //移動処理
            if (!LaserON) GrblTextSend("G91G00X-" + a.ToString("0.0##") + "Y" + a.ToString("0.0##")+ "?");
            else GrblTextSend("G91G01X-" + a.ToString("0.0##") + "Y" + a.ToString("0.0##") + "F1000" + "?");
            // Upper left is X negative and Y positive, in relative mode (G91). With 2.5 this sends
            // G91G00X-2.5Y2.5? with the laser off, or G91G01X-2.5Y2.5F1000? with it on. Only this
            // button adds ? to the line; every jog asks for another report 200 ms later.
            GrblSendCheck();
        }

        /// <summary>
        /// Uses the same distance rule as buttonUL_Click and moves Y positive only.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            float a;
            //指定の距離判定
            try
            {
                a = float.Parse(textBoxMoveLength.Text);
                if (a >= 10 || a < 0)
                {
                    a = 10;
                    textBoxMoveLength.Text = a.ToString("0.0##");
                }
            }
            catch
            {
                a = 10;
                textBoxMoveLength.Text = a.ToString("0.0##");
            }
            //移動処理
            if(!LaserON) GrblTextSend("G91G00Y" + a.ToString("0.0##"));
            else GrblTextSend("G91G01Y" + a.ToString("0.0##") + "F1000");
            GrblSendCheck();

        }

        /// <summary>
        /// Uses the same distance rule and moves X and Y both positive.
        /// </summary>
        private void buttonUR_Click(object sender, EventArgs e)
        {
            float a;
            //指定の距離判定
            try
            {
                a = float.Parse(textBoxMoveLength.Text);
                if (a >= 10 || a < 0)
                {
                    a = 10;
                    textBoxMoveLength.Text = a.ToString("0.0##");
                }
            }
            catch
            {
                a = 10;
                textBoxMoveLength.Text = a.ToString("0.0##");
            }
            //移動処理
            if (!LaserON) GrblTextSend("G91G00X" + a.ToString("0.0##") + "Y" + a.ToString("0.0##"));
            else GrblTextSend("G91G01X" + a.ToString("0.0##") + "Y" + a.ToString("0.0##") + "F1000");
            GrblSendCheck();
        }

        /// <summary>
        /// Uses the same distance rule and moves X negative only.
        /// </summary>
        private void buttonL_Click(object sender, EventArgs e)
        {
            float a;
            //指定の距離判定
            try
            {
                a = float.Parse(textBoxMoveLength.Text);
                if (a >= 10 || a < 0)
                {
                    a = 10;
                    textBoxMoveLength.Text = a.ToString("0.0##");
                }
            }
            catch
            {
                a = 10;
                textBoxMoveLength.Text = a.ToString("0.0##");
            }
            //移動処理
            if (!LaserON) GrblTextSend("G91G00X-" + a.ToString("0.0##"));
            else GrblTextSend("G91G01X-" + a.ToString("0.0##") + "F1000");
            GrblSendCheck();
        }

        /// <summary>
        /// Uses the same distance rule and moves X positive only.
        /// </summary>
        private void buttonR_Click(object sender, EventArgs e)
        {
            float a;
            //指定の距離判定
            try
            {
                a = float.Parse(textBoxMoveLength.Text);
                if (a >= 10 || a < 0)
                {
                    a = 10;
                    textBoxMoveLength.Text = a.ToString("0.0##");
                }
            }
            catch
            {
                a = 10;
                textBoxMoveLength.Text = a.ToString("0.0##");
            }
            //移動処理
            if (!LaserON) GrblTextSend("G91G00X" + a.ToString("0.0##"));
            else GrblTextSend("G91G01X" + a.ToString("0.0##") + "F1000");
            GrblSendCheck();
        }

        /// <summary>
        /// Uses the same distance rule and moves X and Y both negative.
        /// </summary>
        private void buttonDL_Click(object sender, EventArgs e)
        {
            float a;
            //指定の距離判定
            try
            {
                a = float.Parse(textBoxMoveLength.Text);
                if (a >= 10 || a < 0)
                {
                    a = 10;
                    textBoxMoveLength.Text = a.ToString("0.0##");
                }
            }
            catch
            {
                a = 10;
                textBoxMoveLength.Text = a.ToString("0.0##");
            }
            //移動処理
            if (!LaserON) GrblTextSend("G91G00X-" + a.ToString("0.0##") + "Y-" + a.ToString("0.0##"));
            else GrblTextSend("G91G01X-" + a.ToString("0.0##") + "Y-" + a.ToString("0.0##") + "F1000");
            GrblSendCheck();
        }

        /// <summary>
        /// Uses the same distance rule and moves Y negative only.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            float a;
            //指定の距離判定
            try
            {
                a = float.Parse(textBoxMoveLength.Text);
                if (a >= 10 || a < 0)
                {
                    a = 10;
                    textBoxMoveLength.Text = a.ToString("0.0##");
                }
            }
            catch
            {
                a = 10;
                textBoxMoveLength.Text = a.ToString("0.0##");
            }
            //移動処理
            if (!LaserON) GrblTextSend("G91G00Y-" + a.ToString("0.0##"));
            else GrblTextSend("G91G01Y-" + a.ToString("0.0##") + "F1000");
            GrblSendCheck();
        }

        /// <summary>
        /// Uses the same distance rule and moves X positive and Y negative.
        /// </summary>
        private void buttonDR_Click(object sender, EventArgs e)
        {
            float a;
            //指定の距離判定
            try
            {
                a = float.Parse(textBoxMoveLength.Text);
                if (a >= 10 || a < 0)
                {
                    a = 10;
                    textBoxMoveLength.Text = a.ToString("0.0##");
                }
            }
            catch
            {
                a = 10;
                textBoxMoveLength.Text = a.ToString("0.0##");
            }
            //移動処理
            if (!LaserON) GrblTextSend("G91G00X" + a.ToString("0.0##") + "Y-" + a.ToString("0.0##"));
            else GrblTextSend("G91G01X" + a.ToString("0.0##") + "Y-" + a.ToString("0.0##") + "F1000");
            GrblSendCheck();
        }

        private void buttonM3_Click(object sender, EventArgs e) 
        {
            int a;
            //指定の出力判定
            try
            {
                // Laser power comes from the box. Values above 1000, 1 or below, and text that
                // does not parse become 2 and are written back. Example: "500" sends G01 M3 S500,
                // while "0" or "abc" sends G01 M3 S2.
                a = int.Parse(textBoxLaserOutput.Text);
                if (a > 1000 || a <= 1)
                {
                    a = 2;
                    textBoxLaserOutput.Text = a.ToString();
                }
            }
            catch
            {
                a = 2;
                textBoxLaserOutput.Text = a.ToString();
            }
            //出力処理
            LaserON = true;
            // LaserON makes the jog buttons use G01 at F1000 instead of G00. The red text stays
            // until M5, the start of a stream or the center move clears LaserON.
            buttonM3.ForeColor = Color.Red;
            GrblTextSend("G01 M3 S" + a.ToString());
        }

        private void buttonM5_Click(object sender, EventArgs e)
        {
            LaserON = false;
            buttonM3.ForeColor = Color.Black;
            GrblTextSend("M5");
        }

        private void buttonSG_Click(object sender, EventArgs e)
        {
            // $G asks GRBL for its parser state; the receive handler shows the reply in the text
            // box once a line end arrives.
            GrblTextSend("$G");
        }

        private void buttonG00X0Y0_Click(object sender, EventArgs e)
        {
            // G90 switches back to absolute coordinates, which stay in effect after the relative
            // jogs, so X0Y0 is the work origin that G92set set. The report comes one second later,
            // and while it says Run the receive handler keeps asking.
            GrblTextSend("G90G00X0Y0");
            GrblSendCheckG00();
        }

        private void buttonQ_Click(object sender, EventArgs e)
        {
            // ? requests one status report, which the receive handler parses for MPos or WPos.
            GrblTextSend("?");
        }

        private void buttonSX_Click(object sender, EventArgs e)
        {
            // WriteLine adds the port's NewLine after G01F100, so two lines go out: $X, which GRBL
            // uses to clear an alarm lock, then G01F100.
            GrblTextSend("$X\r\nG01F100");
        }

        private void buttonSRe_Click(object sender, EventArgs e)
        {
            SReset();
        }

        //--------------Grbl操作ここまで--------------

        //--------------------チェックボックスグラブル処理群---------------
        private void checkBoxUR_CheckedChanged(object sender, EventArgs e)
        {           
            // Checking the box sets iGrbl to 1 and requests a report; the receive handler stores
            // the next position in fURX and fURY and runs ScaleCheck. Unchecking zeroes the corner
            // and redraws the upper label.
            if (checkBoxUR.Checked)
            {
                iGrbl = 1;
                GrblTextSend("?");
            }
            else
            {
                fURX = 0;
                fURY = 0;
                labeGrblU.Text = $"{fULX:F2},{fULY:F2} / {fURX:F2},{fURY:F2}";
            }
        }
        private void checkBoxUL_CheckedChanged(object sender, EventArgs e)
        {
            // Works the same way for upper left, with iGrbl 2 and fULX, fULY.
            if (checkBoxUL.Checked)
            {
                iGrbl = 2;
                GrblTextSend("?");
            }
            else
            {
                fULX = 0;
                fULY = 0;
                labeGrblU.Text = $"{fULX:F2},{fULY:F2} / {fURX:F2},{fURY:F2}";
            }
        }
        private void checkBoxDL_CheckedChanged(object sender, EventArgs e)
        {
            // Works the same way for lower left, with iGrbl 3 and fDLX, fDLY.
            if (checkBoxDL.Checked)
            {
                iGrbl = 3;
                GrblTextSend("?");
            }
            else
            {
                fDLX = 0;
                fDLY = 0;
                labeGrblD.Text = $"{fDLX:F2},{fDLY:F2} / {fDRX:F2},{fDRY:F2}";
            }
        }
        private void checkBoxDR_CheckedChanged(object sender, EventArgs e)
        {
            // Works the same way for lower right, with iGrbl 4 and fDRX, fDRY.
            if (checkBoxDR.Checked)
            {
                iGrbl = 4;
                GrblTextSend("?");
            }
            else
            {
                fDRX = 0;
                fDRY = 0;
                labeGrblD.Text = $"{fDLX:F2},{fDLY:F2} / {fDRX:F2},{fDRY:F2}";
            }
        }

//--------------------チェックボックスグラブル処理ここまで---------------

        //------------センターボタン

        private void buttonCenterGo_Click(object sender, EventArgs e)
        {   
            // The center is worked out before SReset, which zeroes the corners and unchecks the
            // boxes the center is taken from. M5 goes out before the move. Example: a center of
            // (10, 5) sends G90G00X10.000Y5.000, an absolute target in work coordinates.
            var (centerX, centerY) = GrblCentercalculation();
            GrblTextSend("M5");
            LaserON = false;
            buttonM3.ForeColor = Color.Black;
            GrblTextSend($"G90G00X{centerX:F3}Y{centerY:F3}");
            SReset();
            // A fresh report shows where the machine is; while it reports Run, the receive handler
            // keeps asking.
            GrblTextSend(("?"));
        }
// グループメソッド--------------------

        // Grblテキスト送信
        private void GrblTextSend(string Stext)
        {
            // Writes only when a port is open; otherwise the command is dropped. WriteLine adds
            // the port's NewLine, and labelSend is a control, so callers on other threads post
            // through BeginInvoke.
            if (serialPort != null && serialPort.IsOpen)
            {
                serialPort.WriteLine(Stext);
                labelSend.Text = $"指令：{Stext}";
            }
        }


        // Grblテキスト送信（200ms待ち後に?送信、バッファ回避）
        private void GrblSendCheck()
        {
            // The wait runs on a thread-pool task, so the UI is not held up. The write happens 200
            // ms later from that task, using whatever serialPort holds at that moment.
            if (serialPort != null && serialPort.IsOpen)
            {
                // 非同期タスクで200ms待ってから"?"を送信
                Task.Run(async () =>
                {
                    await Task.Delay(200); // 200ms待機
                    serialPort.WriteLine("?");
                });
            }
        }

        // 同上：G00指令用(1秒待ち)
        private void GrblSendCheckG00()
        {
            // Works like GrblSendCheck with a one-second wait, and is used after the
            // return-to-origin move.
            if (serialPort != null && serialPort.IsOpen)
            {
                //1秒待ってから?を送信
                Task.Run(async () =>
                {
                    await Task.Delay(1000); //１秒待機
                    serialPort.WriteLine("?");
                });
            }
        }


        //原点再設定
        private void G92set()
        {
            // G92X0Y0 makes the current position the work origin X0 Y0 in GRBL.
            GrblTextSend("G92X0Y0");
            //センターボタンのメニュー解除
            buttonCenterGo.Enabled = false;
            buttonCenterGo.BackColor = Color.LightGray;

            // Unchecking fires CheckedChanged only for boxes that were checked, and those handlers
            // zero their corner before the labels are reset below.
            checkBoxUL.Checked = false;
            checkBoxUR.Checked = false;
            checkBoxDL.Checked = false;
            checkBoxDR.Checked = false;

            labelGrblCenter.Text = "0.000 , 0.000";

            labeGrblU.Text = "0.00,0.00 / 0.00,0.00";
            labeGrblD.Text = "0.00,0.00 / 0.00,0.00";

            // The display is set to zero at once. The offset below is the last machine position
            // the receive handler parsed, so later MPos reports show distances from this point.
            tGrblX.Text = $"X: {0:F3}";
            tGrblY.Text = $"Y: {0:F3}";

            //オフセットを現在地点にセット
            fGrblOffsetX = fGrblMachineX;
            fGrblOffsetY = fGrblMachineY;

            //ここからGブリ＋ボタン
            G92checkON = true;

            // G92checkON switches the receive handler to offset-relative display. groupBox2 and
            // buttonG00X0Y0 are enabled only once an origin exists.
            groupBox2.Enabled = true;

            //原点に戻るボタンを緑色
            buttonG00X0Y0.Enabled = true;
            buttonG00X0Y0.BackColor = Color.Lime;
        }

        //中央ポイントの計算（チェックボックス）

        private void ScaleCheck()
        {
            // UIスレッドで実行されるように切り替え
            if (this.InvokeRequired)
            {
                // ScaleCheck is called from the receive thread after a corner is stored, so it
                // reposts itself to the UI thread before reading the checkboxes.
                this.BeginInvoke(new Action(ScaleCheck));
                return;
            }

            var checkboxes = new[] { checkBoxUL, checkBoxUR, checkBoxDL, checkBoxDR };

            // At least two checked corners are needed for a center; with fewer, the center button
            // is greyed out and the label keeps its text. Example: UL (0, 10) and DR (20, 0) give
            // 10.000 , 5.000.
            if (checkboxes.Count(cb => cb.Checked) >= 2)
            {
                buttonCenterGo.Enabled = true;
                buttonCenterGo.BackColor = Color.Lime;
                var (centerX, centerY) = GrblCentercalculation();
                labelGrblCenter.Text = $"{centerX:F3} , {centerY:F3}";
            }
            else
            {
                buttonCenterGo.Enabled = false;
                buttonCenterGo.BackColor = Color.LightGray;
            }
        }

        // 小グループメソッド（分割）
        private (float centerX, float centerY) GrblCentercalculation()
        {
            float centerX = 0;
            // The tests run from four corners down to pairs, so the first match uses every checked
            // corner and the center is their plain average. Example: UL (0,10), UR (20,10) and DL
            // (0,0) give about 6.667, 6.667. With fewer than two boxes checked, 0,0 is returned.
            float centerY = 0;

            // 全部チェック
            if (checkBoxUL.Checked && checkBoxUR.Checked && checkBoxDL.Checked && checkBoxDR.Checked)
            {
                centerX = (fULX + fURX + fDLX + fDRX) / 4;
                centerY = (fULY + fURY + fDLY + fDRY) / 4;
            }
            // 3点
            else if (checkBoxUL.Checked && checkBoxUR.Checked && checkBoxDL.Checked)
            {
                centerX = (fULX + fURX + fDLX) / 3;
                centerY = (fULY + fURY + fDLY) / 3;
            }
            else if (checkBoxUL.Checked && checkBoxUR.Checked && checkBoxDR.Checked)
            {
                centerX = (fULX + fURX + fDRX) / 3;
                centerY = (fULY + fURY + fDRY) / 3;
            }
            else if (checkBoxUL.Checked && checkBoxDL.Checked && checkBoxDR.Checked)
            {
                centerX = (fULX + fDLX + fDRX) / 3;
                centerY = (fULY + fDLY + fDRY) / 3;
            }
            else if (checkBoxUR.Checked && checkBoxDL.Checked && checkBoxDR.Checked)
            {
                centerX = (fURX + fDLX + fDRX) / 3;
                centerY = (fURY + fDLY + fDRY) / 3;
            }
            // 2点
            else if (checkBoxUL.Checked && checkBoxUR.Checked)
            {
                // A pair on one edge, such as UL and UR, gives the middle of that edge; a diagonal
                // pair gives the middle of the diagonal.
                centerX = (fULX + fURX) / 2;
                centerY = (fULY + fURY) / 2;
            }
            else if (checkBoxUL.Checked && checkBoxDL.Checked)
            {
                centerX = (fULX + fDLX) / 2;
                centerY = (fULY + fDLY) / 2;
            }
            else if (checkBoxUL.Checked && checkBoxDR.Checked)
            {
                centerX = (fULX + fDRX) / 2;
                centerY = (fULY + fDRY) / 2;
            }
            else if (checkBoxUR.Checked && checkBoxDL.Checked)
            {
                centerX = (fURX + fDLX) / 2;
                centerY = (fURY + fDLY) / 2;
            }
            else if (checkBoxUR.Checked && checkBoxDR.Checked)
            {
                centerX = (fURX + fDRX) / 2;
                centerY = (fURY + fDRY) / 2;
            }
            else if (checkBoxDL.Checked && checkBoxDR.Checked)
            {
                centerX = (fDLX + fDRX) / 2;
                centerY = (fDLY + fDRY) / 2;
            }

            return (centerX, centerY);
        }


        //グループメソッド　Gリセットボタン
        private void SReset()
        {

            //マシン座標の初期化
            fGrblMachineX = 0;
            // Zeroes the stored machine position and all four corners, but keeps fGrblOffsetX,
            // fGrblOffsetY and G92checkON, so the origin set by G92set stays.
            fGrblMachineY = 0;

            // ボード座標を初期化
            fURX = 0;
            fURY = 0;
            fULX = 0;
            fULY = 0;
            fDLX = 0;
            fDLY = 0;
            fDRX = 0;
            fDRY = 0;

            //センターボタンのメニュー解除
            buttonCenterGo.Enabled = false;
            buttonCenterGo.BackColor = Color.LightGray;

            // As in G92set, only boxes that were checked fire their handlers here.
            checkBoxUL.Checked = false;
            checkBoxUR.Checked = false;
            checkBoxDL.Checked = false;
            checkBoxDR.Checked = false;

            labelGrblCenter.Text = "0.000 , 0.000";

            labeGrblU.Text = "0.00,0.00 / 0.00,0.00";
            labeGrblD.Text = "0.00,0.00 / 0.00,0.00";

        }

        // メインメソッド

        public static void ExportToDXF(List<DXFdata> LdxfConnect, string filePath)
        {
            // 新しいDXFドキュメントを作成
            DxfDocument doc = new DxfDocument();


            // Static, and uses no form state. Each entry becomes one netDxf entity according to
            // lac: 0 a line from (sx, sy) to (ex, ey), 2 and 3 arcs, 4 a full circle; any other
            // value adds nothing. Entities are added in list order.
            for(int a=0; a < LdxfConnect.Count; a++)
            {
                var dxfdata = LdxfConnect[a];

                switch(dxfdata.lac)
                {
                    //直線
                    case 0:
                    var tempL = new netDxf.Entities.Line(
                        new netDxf.Vector2(dxfdata.sx, dxfdata.sy),
                        new netDxf.Vector2(dxfdata.ex, dxfdata.ey));

                    doc.Entities.Add(tempL);
                    break;
    
                    
                    // DXF arcs run counterclockwise from start angle to end angle. Case 2 gives ea
                    // as the start and sa as the end, while case 3 passes them in order.
                    case 2:
                    //反時計回り
                    var tempC2 = new netDxf.Entities.Arc(
                        new netDxf.Vector2(dxfdata.cx, dxfdata.cy),
                        dxfdata.r,
                        dxfdata.ea,
                        dxfdata.sa);

                    doc.Entities.Add(tempC2);
                    break;

                    case 3:
                    //時計回り
                    var tempC3 = new netDxf.Entities.Arc(
                        new netDxf.Vector2(dxfdata.cx, dxfdata.cy),
                        dxfdata.r,
                        dxfdata.sa,
                        dxfdata.ea);

                    doc.Entities.Add(tempC3);
                    break;

                    //円
                    case 4:
                    // The circle takes a Vector3 center with Z 0; only cx, cy and r are read.
                    var tempCi = new netDxf.Entities.Circle(
                        new netDxf.Vector3(dxfdata.cx, dxfdata.cy ,0),
                        dxfdata.r);

                    doc.Entities.Add(tempCi);
                    break;
                    
                }

            }

            // DXFファイルに保存
            doc.Save(filePath);
        }
    }
}
