/*
 * Menu handlers for the main form: they open the readme text and PDF manual stored beside the
 * executable, show help text in message boxes, reset saved settings by rerunning the form's load
 * routine, and turn a list of DXF segments into NC code placed in the editor. Dispose also frees
 * the form's component container.
 */
#region
using netDxf;
using netDxf.Entities;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;
#endregion

namespace SOLBENEX
{
	public partial class Form1 : Form
	{
		




		//ReadMe.txt をメモ帳で開く処理
		private void nCくDreadmetxtToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// .exe と同じフォルダにある ReadMe.txt のフルパス
			string path = Path.Combine(
				AppDomain.CurrentDomain.BaseDirectory, "LGrbl_readme.txt");

			// When the file is missing, only a message is shown; on Mono the path is quoted so
			// spaces survive as one xdg-open argument.
			if (File.Exists(path))
			{
				// 拡張子 .txt の既定のアプリ（通常はメモ帳）で開く。Mono では文書を xdg-open で開く
				if (Type.GetType("Mono.Runtime") != null) Process.Start("xdg-open", "\"" + path + "\"");
				else Process.Start(path);
			}
			else
			{
				MessageBox.Show("LGrbl_readme.txt が見つかりませんでした。");
			}
		}

		private void checkBoxClose_CheckedChanged(object sender, EventArgs e)
		{

		}

		//マニュアルを開く処理
		private void nCくDToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// .exe と同じフォルダにある説明 PDF のフルパス
			string path = Path.Combine(
				AppDomain.CurrentDomain.BaseDirectory, "LGrbl_説明.pdf");

			if (File.Exists(path))
			{
				// 拡張子 .pdf の既定値のアプリで開く。Mono では文書を xdg-open で開く
				if (Type.GetType("Mono.Runtime") != null) Process.Start("xdg-open", "\"" + path + "\"");
				else Process.Start(path);
			}
			else
			{
				MessageBox.Show("LGrbl_説明.pdf が見つかりませんでした。");
			}
		}

		//NC言語の凡例を表示
		private void nC言語ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show(F1tipOSP_F, "NC言語");
		}

		//描画画面のマウス操作を表示
		private void 描画操作ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("左ドラッグ ： 回転\n右ドラッグ ： 移動\nホイール ： 拡大・縮小\n" +
				"中ボタンを押している間 ： カーソル行からアニメーション\n" +
				"ダブルクリック ： 左ドラッグの後は視点を初期化、右ドラッグの後は全体を表示\n" +
				"Shift / Ctrl / Alt を押しながらダブルクリック ： G18 / G19 / 斜め の視点", "描画操作");
		}

		/// <summary>
		/// The settings are reset first, so the load routine then reapplies the default values
		/// rather than the saved ones.
		/// </summary>
		private void 設定の初期化ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.Reset();
			// Mono lays the editor out again when Form1_Load sets its font, so its bounds are kept.
			System.Drawing.Rectangle bounds = textBox1.Bounds;
			Form1_Load(null, null);
			textBox1.Bounds = bounds;
		}

		/// <summary>
		/// Each segment's lac picks the move: below 2 is a G01 line, 2 a G02 arc, 3 a G03 arc, and
		/// any other value is skipped. The format 0.0## keeps one to three decimals, so 12 becomes
		/// 12.0 and 1.23456 becomes 1.235.
		/// </summary>
		private void DXFDataGcordOut(List<DXFdata> Ldxf)
		{
			// The header sets absolute mode and starts at the origin, so each X and Y below is an
			// absolute end point.
			string sNCdata = "G90G15H1" + "\r\n" + "X0Y0Z0" + "\r\n";
			for (int i = 0; i < Ldxf.Count; i++)
			{
				if (Ldxf[i].lac < 2)
				{
					sNCdata = sNCdata + string.Format("G01X{0:0.0##}", Ldxf[i].ex)
						+ string.Format("Y{0:0.0##}", Ldxf[i].ey) + "\r\n";
				}
				else if (Ldxf[i].lac == 2)
				{
					sNCdata = sNCdata + string.Format("G02X{0:0.0##}", Ldxf[i].ex) + string.Format("Y{0:0.0##}", Ldxf[i].ey)
						+ (Ldxf[i].cx - Ldxf[i].sx != 0f ? string.Format("I{0:0.0##}", (Ldxf[i].cx - Ldxf[i].sx)) : "")
						+ (Ldxf[i].cy - Ldxf[i].sy != 0f ? string.Format("J{0:0.0##}", (Ldxf[i].cy - Ldxf[i].sy)) : "") + "\r\n";
				}
				else if (Ldxf[i].lac == 3)
				{
					sNCdata = sNCdata + string.Format("G03X{0:0.0##}", Ldxf[i].ex) + string.Format("Y{0:0.0##}", Ldxf[i].ey)
						+ (Ldxf[i].cx - Ldxf[i].sx != 0f ? string.Format("I{0:0.0##}", (Ldxf[i].cx - Ldxf[i].sx)) : "")
						+ (Ldxf[i].cy - Ldxf[i].sy != 0f ? string.Format("J{0:0.0##}", (Ldxf[i].cy - Ldxf[i].sy)) : "") + "\r\n";
				}
			}
			// The assembled text passes through ProcessNCProgram and then replaces everything in
			// the editor.
			textBox1.Text = ProcessNCProgram(sNCdata);
		}

		protected override void Dispose(bool disposing)
		{
			// The component container is released only on an explicit Dispose, not when called
			// from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
