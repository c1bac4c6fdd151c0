/*
 * Runs MainForm as the application window until it closes.
 */
using System;
using System.Windows.Forms;

namespace FLV_Downloader
{
	/// <summary>
	/// 程序入口
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
