/*
 * Runs as a hidden tray app that checks a list of websites on a timer and restarts the web,
 * database and IIS services behind any site that stops answering. On load it reads the check
 * interval from an ini file and kills any running CalvaNex, which timer1 restarts every six hours
 * as it closes this form. On each timer2 tick, timer2_Tick rereads the interval and three on/off
 * switch files, then requests every URL in the maintenance list. For each failed request it uses
 * KillProcesses, RunCommands and RunAppCmd to stop processes, restart services and recycle IIS
 * pools.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace CalvaNex
{
	public class Form1 : Form
	{
		/// <summary>
		/// Counts failed requests across all sites and ticks, and is not reset by a success; the
		/// 61st failure resets it to 0 and, if the reboot switch is on, sends a restart command.
		/// </summary>
		public static int FailureCount;

		/// <summary>
		/// Set to 1 just before an IIS restart, so the app-pool recycling that follows runs on
		/// every IIS failure, and set back to 0 afterwards.
		/// </summary>
		public static int iispanduancuowu;

		private IContainer components;

		private Timer timer1;

		private NotifyIcon notifyIcon1;

		private Timer timer2;

		private TextBox textBox1;

		public Form1()
		{
			this.InitializeComponent();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Every six hours (timer1 is set to 21600000 ms) this starts CalvaNex.exe and closes
			// this form, which ends the message loop.
			Process.Start(AppDomain.CurrentDomain.BaseDirectory + "CalvaNex.exe");
			this.Close();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// The form is hidden and kept off the taskbar, so the tray icon is the only visible
			// sign of the program.
			base.Hide();
			base.ShowInTaskbar = false;
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.ShowBalloonTip(30, "提示信息", "QUAREDOR正在保护网站（出现意外将自动恢复）", ToolTipIcon.Info);
			string[] intervalLines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "quaredor\\quaredor.com\\zidong-wzdj-xiangying-sudu.ini", Encoding.Default);
			// The file's first line is in seconds; appending "000" turns it into milliseconds, so
			// "15" becomes 15000 ms and replaces the designer's 18000.
			this.timer2.Interval = int.Parse(intervalLines[0] + "000");
			// Any running CalvaNex is killed at startup; timer1_Tick restarts it later.
			Form1.KillProcesses("CalvaNex");
		}

		private void timer2_Tick(object sender, EventArgs e)
		{
			// The timer is off while the sites are checked and the services restarted, so a slow
			// pass cannot start a second one; it is turned back on at the end, also after a pass that
			// fails on a missing or empty file.
			this.timer2.Enabled = false;
			try
			{
				string[] intervalLines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "quaredor\\quaredor.com\\zidong-wzdj-xiangying-sudu.ini", Encoding.Default);
				this.timer2.Interval = int.Parse(intervalLines[0] + "000");
				// Each switch counts as on only when the first line of its file is exactly "1".
				string[] rebootSwitch = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "quaredor\\quaredor.com\\zidong-wzdj-canshu-zq.ini", Encoding.Default);
				string[] recycleSwitch = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "quaredor\\quaredor.com\\zidong-wzdj-canshu-huishou.ini", Encoding.Default);
				string[] forceSwitch = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "quaredor\\quaredor.com\\zidong-wzdj-canshu-qiangli.ini", Encoding.Default);
				using (StreamReader streamReader = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "quaredor\\bin\\quaredor.com-AutomaticMaintenance.quaredor"))
				{
					string line;
					while ((line = streamReader.ReadLine()) != null)
					{
						string[] fields = line.Split(new char[]
						{
							'|'
						});
						// Each line holds fields split by '|': index 1 is the URL, 2 the server type,
						// and 3 the IIS pool name. A line with fewer fields, such as a blank one, is skipped.
						if (fields.Length < 3)
						{
							continue;
						}
						string url = fields[1];
						try
						{
							// Any exception counts as a failure, including a bad URL in Create, a
							// timeout, or an HTTP error status, which GetResponse throws as a
							// WebException.
							WebRequest webRequest = WebRequest.Create(url);
							WebResponse response = webRequest.GetResponse();
							response.Close();
						}
						catch
						{
							Form1.FailureCount++;
							if (Form1.FailureCount > 60)
							{
								Form1.FailureCount = 0;
								if (rebootSwitch[0] == "1")
								{
									Form1.RunCommands("shutdown/r");
								}
							}

							// The server type is matched exactly and case-sensitively; a line with
							// any other type only adds to the failure count.
							if (fields[2] == "Apache")
							{
								if (recycleSwitch[0] == "1")
								{
									Form1.KillProcesses("php-cgi");
								}
								if (forceSwitch[0] == "1")
								{
									Form1.KillProcesses("php-cgi");
									Form1.KillProcesses("rotatelogs");
									Form1.KillProcesses("httpd");
									Form1.KillProcesses("mysqld");
								}
								// The failing site's own server is restarted first, then the other
								// services in the same stop/start pairs.
								Form1.RunCommands(
									"net stop .quaredor_apache2.4",
									"net start .quaredor_apache2.4",
									"net stop .quaredor_mysql",
									"net start .quaredor_mysql",
									"net stop .quaredor_nginx",
									"net start .quaredor_nginx",
									"net stop .quaredor_apache2.2",
									"net start .quaredor_apache2.2");
							}
							else if (fields[2] == "Nginx")
							{
								if (recycleSwitch[0] == "1")
								{
									Form1.KillProcesses("php-cgi");
								}
								if (forceSwitch[0] == "1")
								{
									Form1.KillProcesses("php-cgi");
									Form1.KillProcesses("nginx");
									Form1.KillProcesses("phpwnmp");
									Form1.KillProcesses("phpwnpService");
									Form1.KillProcesses("phpwnmp_uninstall");
									Form1.KillProcesses("mysqld");
								}
								Form1.RunCommands(
									"net stop .quaredor_nginx",
									"net start .quaredor_nginx",
									"net stop .quaredor_mysql",
									"net start .quaredor_mysql",
									"net stop .quaredor_apache2.2",
									"net start .quaredor_apache2.2",
									"net stop .quaredor_apache2.4",
									"net start .quaredor_apache2.4");
							}
							else if (fields[2] == "IIS")
							{
								Form1.iispanduancuowu = 1;
								Form1.RunCommands(
									"net stop W3SVC",
									"net start W3SVC",
									"net stop http /y & net start http & iisreset");
								if (Form1.iispanduancuowu == 1)
								{
									// The whole list is read again and every line's pool is
									// recycled, not only the failing site's; DefaultAppPool is
									// recycled once per line.
									using (StreamReader streamReader2 = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "quaredor\\bin\\quaredor.com-AutomaticMaintenance.quaredor"))
									{
										string poolLine;
										while ((poolLine = streamReader2.ReadLine()) != null)
										{
											string[] poolFields = poolLine.Split(new char[]
											{
												'|'
											});
											try
											{
												// A line with fewer than four fields throws here,
												// and the empty catch skips it.
												string poolName = poolFields[3].Replace("\"", string.Empty);
												Form1.RunAppCmd("stop apppool /apppool.name:\"" + poolName + "\"");
												Form1.RunAppCmd("start apppool /apppool.name:\"" + poolName + "\"");
												Form1.RunAppCmd("stop apppool /apppool.name:DefaultAppPool");
												Form1.RunAppCmd("start apppool /apppool.name:DefaultAppPool");
											}
											catch
											{
											}
										}
									}
									Form1.iispanduancuowu = 0;
								}
							}
						}
					}
				}
			}
			catch
			{
			}
			// A full collection and its pending finalizers run before the timer is turned back on.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			this.timer2.Enabled = true;
		}

		private static void KillProcesses(string processName)
		{
			// Each process with this name (given without ".exe") is killed and waited for, so the
			// services are down before the restart commands run; a failure is written to the
			// console and to the Event Log.
			foreach (Process process in Process.GetProcessesByName(processName))
			{
				try
				{
					process.Kill();
					process.WaitForExit();
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					EventLog.WriteEntry("AlchemySearch:KillProcess", ex.Message, EventLogEntryType.Error);
				}
			}
		}

		/// <summary>
		/// All commands go to one hidden cmd.exe in order, followed by EXIT; ReadToEnd blocks until
		/// cmd closes its output, so the caller waits for every command to finish.
		/// </summary>
		private static void RunCommands(params string[] commands)
		{
			Process process = new Process();
			process.StartInfo.FileName = "cmd.exe";
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardInput = true;
			process.StartInfo.RedirectStandardOutput = true;
			process.StartInfo.CreateNoWindow = true;
			process.Start();
			foreach (string command in commands)
			{
				process.StandardInput.WriteLine(command);
			}
			process.StandardInput.WriteLine("EXIT");
			process.StandardOutput.ReadToEnd();
		}

		private static void RunAppCmd(string arguments)
		{
			// appcmd.exe is run from the IIS folder under %windir%, and the call waits for it to
			// exit, so each stop finishes before its start.
			ProcessStartInfo startInfo = new ProcessStartInfo(Environment.GetEnvironmentVariable("windir") + "\\System32\\inetsrv\\appcmd.exe", arguments);
			startInfo.UseShellExecute = false;
			startInfo.CreateNoWindow = true;
			using (Process process = Process.Start(startInfo))
			{
				process.WaitForExit();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
			this.timer1 = new Timer(this.components);
			this.notifyIcon1 = new NotifyIcon(this.components);
			this.timer2 = new Timer(this.components);
			this.textBox1 = new TextBox();
			this.SuspendLayout();
			this.timer1.Enabled = true;
			this.timer1.Interval = 21600000;
			this.timer1.Tick += this.timer1_Tick;
			this.notifyIcon1.BalloonTipText = "quaredor网站保护(可在\"功能大全->服务器双重保护引擎\"里关闭)";
			this.notifyIcon1.BalloonTipTitle = "quaredor网站保护(可在\"功能大全->服务器双重保护引擎\"里关闭)";
			this.notifyIcon1.Icon = (Icon)resources.GetObject("notifyIcon1.Icon");
			this.notifyIcon1.Text = "quaredor网站保护(可在\"功能大全->服务器双重保护引擎\"里关闭)";
			this.notifyIcon1.Visible = true;
			this.timer2.Enabled = true;
			this.timer2.Interval = 18000;
			this.timer2.Tick += this.timer2_Tick;
			this.textBox1.Location = new Point(101, 34);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(337, 187);
			this.textBox1.TabIndex = 0;
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(586, 277);
			this.Controls.Add(this.textBox1);
			this.Name = "Form1";
			this.Text = "ZenmeTix";
			this.Load += this.Form1_Load;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
