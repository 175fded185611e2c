using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Text;

namespace quaredor_service
{
    public partial class Form1 : Form
    {
        public static string[] dangwei;

        static Form1()
        {
            dangwei = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"quaredor\quaredor.com\quaredor.com-dangwei.ini", Encoding.Default);
        }

        public Form1()
        {
            InitializeComponent();
        }

        private void 隐藏窗体(object sender, EventArgs e)
        {
            this.Hide();
            this.ShowInTaskbar = false;

            this.notifyIcon1.Visible = true;
            this.notifyIcon1.ShowBalloonTip(30, "提示信息", "QUAREDOR正在保护环境服务（出现意外将自动恢复）", ToolTipIcon.Info);
            Process[] myProcessesd1;
            myProcessesd1 = System.Diagnostics.Process.GetProcessesByName("quaredor_service_optimization");

            foreach (Process temProcessd1 in myProcessesd1)
            {
                try
                {
                    temProcessd1.Kill();
                    temProcessd1.WaitForExit();
                }
                catch (Exception e2)//错误处理
                {

                    Console.WriteLine(e2.Message);
                    //写入日志

                    EventLog.WriteEntry("AlchemySearch:KillProcess", e2.Message, EventLogEntryType.Error);

                }

            }
        }

        private void 缓存清理(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + @"quaredor-log\apache-2.2.17-error"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + @"quaredor-log\apache-2.2.17-error");
            }
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + @"quaredor-log\apache-2.2.17-access"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + @"quaredor-log\apache-2.2.17-access");
            }
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + @"quaredor-log\apache-2.4-error"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + @"quaredor-log\apache-2.4-error");
            }
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + @"quaredor-log\apache-2.4-access"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + @"quaredor-log\apache-2.4-access");
            }
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + @"quaredor-log\mysql-log"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + @"quaredor-log\mysql-log");
            }
            ServiceController[] services = ServiceController.GetServices();
            bool nginxExists = false;
            for (int i = 0; i < services.Length; i++)
            {
                if (services[i].DisplayName.ToUpper().Equals(".quaredor_nginx".ToUpper()) && services[i].Status == ServiceControllerStatus.Running)
                { nginxExists = true; break; }
            }
            if (nginxExists)
            {
                label3.Text = "";
                label10.Text = "Nginx已经启动[√]";
            }
            else
            {
                label10.Text = "";
                label9.Text = "";
            }
            if (dangwei[0] == "0")
            {
                ServiceController[] services2 = ServiceController.GetServices(); bool apacheExists2 = false; int i2;
                for (i2 = 0; i2 < services2.Length; i2++)
                {
                    if (services2[i2].DisplayName.ToUpper().Equals(".quaredor_apache2.2".ToUpper()) && services2[i2].Status == ServiceControllerStatus.Running)
                    { apacheExists2 = true; break; }
                }
                ServiceController[] services3 = ServiceController.GetServices(); bool apacheExists3 = false; int i3;
                for (i3 = 0; i3 < services3.Length; i3++)
                {
                    if (services3[i3].DisplayName.ToUpper().Equals(".quaredor_apache2.4".ToUpper()) && services3[i3].Status == ServiceControllerStatus.Running)
                    { apacheExists3 = true; break; }
                }
                if (apacheExists2)
                {
                    label1.Text = "Apache2.2已启动[√]";
                    label3.Text = "";
                }
                else if (apacheExists3)
                {
                    label1.Text = "Apache2.4已启动[√]";
                    label3.Text = "";
                }
                else
                {
                    label3.Text = " 服务器未启动 [×]"; label1.Text = ""; label7.Text = "当前php版本：尚未安装";
                    if (nginxExists) { label3.Text = ""; }
                }
                ServiceController[] services4 = ServiceController.GetServices(); bool mysqlExists = false;
                for (int i4 = 0; i4 < services4.Length; i4++)
                {
                    if (services4[i4].DisplayName.ToUpper().Equals(".quaredor_mysql".ToUpper()) && services4[i4].Status == ServiceControllerStatus.Running)
                    { mysqlExists = true; break; }
                }
                if (mysqlExists)
                {
                    label2.Text = "MySQL已经启动[√]"; label4.Text = "";
                }
                else
                {
                    label4.Text = "MySQL未启动 [×]"; label2.Text = "";
                }
            }
            else if (dangwei[0] == "1")
            {
                ServiceController[] services2 = ServiceController.GetServices(); bool apacheExists2 = false; int i2;
                for (i2 = 0; i2 < services2.Length; i2++)
                {
                    if (services2[i2].DisplayName.ToUpper().Equals(".quaredor1_apache2.2".ToUpper()) && services2[i2].Status == ServiceControllerStatus.Running)
                    { apacheExists2 = true; break; }
                }
                ServiceController[] services3 = ServiceController.GetServices(); bool apacheExists3 = false; int i3;
                for (i3 = 0; i3 < services3.Length; i3++)
                {
                    if (services3[i3].DisplayName.ToUpper().Equals(".quaredor1_apache2.4".ToUpper()) && services3[i3].Status == ServiceControllerStatus.Running)
                    { apacheExists3 = true; break; }
                }
                if (apacheExists2)
                {
                    label1.Text = "Apache2.2已启动[√]";
                    label3.Text = "";
                }
                else if (apacheExists3)
                {
                    label1.Text = "Apache2.4已启动[√]";
                    label3.Text = "";
                }
                else
                {
                    label3.Text = " 服务器未启动 [×]"; label1.Text = ""; label7.Text = "当前php版本：尚未安装";
                    if (nginxExists) { label3.Text = ""; }
                }
                ServiceController[] services4 = ServiceController.GetServices(); bool mysqlExists = false;
                for (int i4 = 0; i4 < services4.Length; i4++)
                {
                    if (services4[i4].DisplayName.ToUpper().Equals(".quaredor1_mysql".ToUpper()) && services4[i4].Status == ServiceControllerStatus.Running)
                    { mysqlExists = true; break; }
                }
                if (mysqlExists)
                {
                    label2.Text = "MySQL已经启动[√]"; label4.Text = "";
                }
                else
                {
                    label4.Text = "MySQL未启动 [×]"; label2.Text = "";
                }
            }
            else if (dangwei[0] == "2")
            {
                ServiceController[] services2 = ServiceController.GetServices(); bool apacheExists2 = false; int i2;
                for (i2 = 0; i2 < services2.Length; i2++)
                {
                    if (services2[i2].DisplayName.ToUpper().Equals(".quaredor2_apache2.2".ToUpper()) && services2[i2].Status == ServiceControllerStatus.Running)
                    { apacheExists2 = true; break; }
                }
                ServiceController[] services3 = ServiceController.GetServices(); bool apacheExists3 = false; int i3;
                for (i3 = 0; i3 < services3.Length; i3++)
                {
                    if (services3[i3].DisplayName.ToUpper().Equals(".quaredor2_apache2.4".ToUpper()) && services3[i3].Status == ServiceControllerStatus.Running)
                    { apacheExists3 = true; break; }
                }
                if (apacheExists2)
                {
                    label1.Text = "Apache2.2已启动[√]";
                    label3.Text = "";
                }
                else if (apacheExists3)
                {
                    label1.Text = "Apache2.4已启动[√]";
                    label3.Text = "";
                }
                else
                {
                    label3.Text = " 服务器未启动 [×]"; label1.Text = ""; label7.Text = "当前php版本：尚未安装";
                    if (nginxExists) { label3.Text = ""; }
                }
                ServiceController[] services4 = ServiceController.GetServices(); bool mysqlExists = false;
                for (int i4 = 0; i4 < services4.Length; i4++)
                {
                    if (services4[i4].DisplayName.ToUpper().Equals(".quaredor2_mysql".ToUpper()) && services4[i4].Status == ServiceControllerStatus.Running)
                    { mysqlExists = true; break; }
                }
                if (mysqlExists)
                {
                    label2.Text = "MySQL已经启动[√]"; label4.Text = "";
                }
                else
                {
                    label4.Text = "MySQL未启动 [×]"; label2.Text = "";
                }
            }
            else if (dangwei[0] == "3")
            {
                ServiceController[] services2 = ServiceController.GetServices(); bool apacheExists2 = false; int i2;
                for (i2 = 0; i2 < services2.Length; i2++)
                {
                    if (services2[i2].DisplayName.ToUpper().Equals(".quaredor3_apache2.2".ToUpper()) && services2[i2].Status == ServiceControllerStatus.Running)
                    { apacheExists2 = true; break; }
                }
                ServiceController[] services3 = ServiceController.GetServices(); bool apacheExists3 = false; int i3;
                for (i3 = 0; i3 < services3.Length; i3++)
                {
                    if (services3[i3].DisplayName.ToUpper().Equals(".quaredor3_apache2.4".ToUpper()) && services3[i3].Status == ServiceControllerStatus.Running)
                    { apacheExists3 = true; break; }
                }
                if (apacheExists2)
                {
                    label1.Text = "Apache2.2已启动[√]";
                    label3.Text = "";
                }
                else if (apacheExists3)
                {
                    label1.Text = "Apache2.4已启动[√]";
                    label3.Text = "";
                }
                else
                {
                    label3.Text = " 服务器未启动 [×]"; label1.Text = ""; label7.Text = "当前php版本：尚未安装";
                    if (nginxExists) { label3.Text = ""; }
                }
                ServiceController[] services4 = ServiceController.GetServices(); bool mysqlExists = false;
                for (int i4 = 0; i4 < services4.Length; i4++)
                {
                    if (services4[i4].DisplayName.ToUpper().Equals(".quaredor3_mysql".ToUpper()) && services4[i4].Status == ServiceControllerStatus.Running)
                    { mysqlExists = true; break; }
                }
                if (mysqlExists)
                {
                    label2.Text = "MySQL已经启动[√]"; label4.Text = "";
                }
                else
                {
                    label4.Text = "MySQL未启动 [×]"; label2.Text = "";
                }
            }
            else if (dangwei[0] == "4")
            {
                ServiceController[] services2 = ServiceController.GetServices(); bool apacheExists2 = false; int i2;
                for (i2 = 0; i2 < services2.Length; i2++)
                {
                    if (services2[i2].DisplayName.ToUpper().Equals(".quaredor4_apache2.2".ToUpper()) && services2[i2].Status == ServiceControllerStatus.Running)
                    { apacheExists2 = true; break; }
                }
                ServiceController[] services3 = ServiceController.GetServices(); bool apacheExists3 = false; int i3;
                for (i3 = 0; i3 < services3.Length; i3++)
                {
                    if (services3[i3].DisplayName.ToUpper().Equals(".quaredor4_apache2.4".ToUpper()) && services3[i3].Status == ServiceControllerStatus.Running)
                    { apacheExists3 = true; break; }
                }
                if (apacheExists2)
                {
                    label1.Text = "Apache2.2已启动[√]";
                    label3.Text = "";
                }
                else if (apacheExists3)
                {
                    label1.Text = "Apache2.4已启动[√]";
                    label3.Text = "";
                }
                else
                {
                    label3.Text = " 服务器未启动 [×]"; label1.Text = ""; label7.Text = "当前php版本：尚未安装";
                    if (nginxExists) { label3.Text = ""; }
                }
                ServiceController[] services4 = ServiceController.GetServices(); bool mysqlExists = false;
                for (int i4 = 0; i4 < services4.Length; i4++)
                {
                    if (services4[i4].DisplayName.ToUpper().Equals(".quaredor4_mysql".ToUpper()) && services4[i4].Status == ServiceControllerStatus.Running)
                    { mysqlExists = true; break; }
                }
                if (mysqlExists)
                {
                    label2.Text = "MySQL已经启动[√]"; label4.Text = "";
                }
                else
                {
                    label4.Text = "MySQL未启动 [×]"; label2.Text = "";
                }
            }
            else if (dangwei[0] == "5")
            {
                ServiceController[] services2 = ServiceController.GetServices(); bool apacheExists2 = false; int i2;
                for (i2 = 0; i2 < services2.Length; i2++)
                {
                    if (services2[i2].DisplayName.ToUpper().Equals(".quaredor5_apache2.2".ToUpper()) && services2[i2].Status == ServiceControllerStatus.Running)
                    { apacheExists2 = true; break; }
                }
                ServiceController[] services3 = ServiceController.GetServices(); bool apacheExists3 = false; int i3;
                for (i3 = 0; i3 < services3.Length; i3++)
                {
                    if (services3[i3].DisplayName.ToUpper().Equals(".quaredor5_apache2.4".ToUpper()) && services3[i3].Status == ServiceControllerStatus.Running)
                    { apacheExists3 = true; break; }
                }
                if (apacheExists2)
                {
                    label1.Text = "Apache2.2已启动[√]";
                    label3.Text = "";
                }
                else if (apacheExists3)
                {
                    label1.Text = "Apache2.4已启动[√]";
                    label3.Text = "";
                }
                else
                {
                    label3.Text = " 服务器未启动 [×]"; label1.Text = ""; label7.Text = "当前php版本：尚未安装";
                    if (nginxExists) { label3.Text = ""; }
                }
                ServiceController[] services4 = ServiceController.GetServices(); bool mysqlExists = false;
                for (int i4 = 0; i4 < services4.Length; i4++)
                {
                    if (services4[i4].DisplayName.ToUpper().Equals(".quaredor5_mysql".ToUpper()) && services4[i4].Status == ServiceControllerStatus.Running)
                    { mysqlExists = true; break; }
                }
                if (mysqlExists)
                {
                    label2.Text = "MySQL已经启动[√]"; label4.Text = "";
                }
                else
                {
                    label4.Text = "MySQL未启动 [×]"; label2.Text = "";
                }
            }
            else if (dangwei[0] == "6")
            {
                ServiceController[] services2 = ServiceController.GetServices(); bool apacheExists2 = false; int i2;
                for (i2 = 0; i2 < services2.Length; i2++)
                {
                    if (services2[i2].DisplayName.ToUpper().Equals(".quaredor6_apache2.2".ToUpper()) && services2[i2].Status == ServiceControllerStatus.Running)
                    { apacheExists2 = true; break; }
                }
                ServiceController[] services3 = ServiceController.GetServices(); bool apacheExists3 = false; int i3;
                for (i3 = 0; i3 < services3.Length; i3++)
                {
                    if (services3[i3].DisplayName.ToUpper().Equals(".quaredor6_apache2.4".ToUpper()) && services3[i3].Status == ServiceControllerStatus.Running)
                    { apacheExists3 = true; break; }
                }
                if (apacheExists2)
                {
                    label1.Text = "Apache2.2已启动[√]";
                    label3.Text = "";
                }
                else if (apacheExists3)
                {
                    label1.Text = "Apache2.4已启动[√]";
                    label3.Text = "";
                }
                else
                {
                    label3.Text = " 服务器未启动 [×]"; label1.Text = ""; label7.Text = "当前php版本：尚未安装";
                    if (nginxExists) { label3.Text = ""; }
                }
                ServiceController[] services4 = ServiceController.GetServices(); bool mysqlExists = false;
                for (int i4 = 0; i4 < services4.Length; i4++)
                {
                    if (services4[i4].DisplayName.ToUpper().Equals(".quaredor6_mysql".ToUpper()) && services4[i4].Status == ServiceControllerStatus.Running)
                    { mysqlExists = true; break; }
                }
                if (mysqlExists)
                {
                    label2.Text = "MySQL已经启动[√]"; label4.Text = "";
                }
                else
                {
                    label4.Text = "MySQL未启动 [×]"; label2.Text = "";
                }
            }

            else if (dangwei[0] == "7")
            {
                ServiceController[] services2 = ServiceController.GetServices(); bool apacheExists2 = false; int i2;
                for (i2 = 0; i2 < services2.Length; i2++)
                {
                    if (services2[i2].DisplayName.ToUpper().Equals(".quaredor7_apache2.2".ToUpper()) && services2[i2].Status == ServiceControllerStatus.Running)
                    { apacheExists2 = true; break; }
                }
                ServiceController[] services3 = ServiceController.GetServices(); bool apacheExists3 = false; int i3;
                for (i3 = 0; i3 < services3.Length; i3++)
                {
                    if (services3[i3].DisplayName.ToUpper().Equals(".quaredor7_apache2.4".ToUpper()) && services3[i3].Status == ServiceControllerStatus.Running)
                    { apacheExists3 = true; break; }
                }
                if (apacheExists2)
                {
                    label1.Text = "Apache2.2已启动[√]";
                    label3.Text = "";
                }
                else if (apacheExists3)
                {
                    label1.Text = "Apache2.4已启动[√]";
                    label3.Text = "";
                }
                else
                {
                    label3.Text = " 服务器未启动 [×]"; label1.Text = ""; label7.Text = "当前php版本：尚未安装";
                    if (nginxExists) { label3.Text = ""; }
                }
                ServiceController[] services4 = ServiceController.GetServices(); bool mysqlExists = false;
                for (int i4 = 0; i4 < services4.Length; i4++)
                {
                    if (services4[i4].DisplayName.ToUpper().Equals(".quaredor7_mysql".ToUpper()) && services4[i4].Status == ServiceControllerStatus.Running)
                    { mysqlExists = true; break; }
                }
                if (mysqlExists)
                {
                    label2.Text = "MySQL已经启动[√]"; label4.Text = "";
                }
                else
                {
                    label4.Text = "MySQL未启动 [×]"; label2.Text = "";
                }
            }
            else if (dangwei[0] == "8")
            {
                ServiceController[] services2 = ServiceController.GetServices(); bool apacheExists2 = false; int i2;
                for (i2 = 0; i2 < services2.Length; i2++)
                {
                    if (services2[i2].DisplayName.ToUpper().Equals(".quaredor8_apache2.2".ToUpper()) && services2[i2].Status == ServiceControllerStatus.Running)
                    { apacheExists2 = true; break; }
                }
                ServiceController[] services3 = ServiceController.GetServices(); bool apacheExists3 = false; int i3;
                for (i3 = 0; i3 < services3.Length; i3++)
                {
                    if (services3[i3].DisplayName.ToUpper().Equals(".quaredor8_apache2.4".ToUpper()) && services3[i3].Status == ServiceControllerStatus.Running)
                    { apacheExists3 = true; break; }
                }
                if (apacheExists2)
                {
                    label1.Text = "Apache2.2已启动[√]";
                    label3.Text = "";
                }
                else if (apacheExists3)
                {
                    label1.Text = "Apache2.4已启动[√]";
                    label3.Text = "";
                }
                else
                {
                    label3.Text = " 服务器未启动 [×]"; label1.Text = ""; label7.Text = "当前php版本：尚未安装";
                    if (nginxExists) { label3.Text = ""; }
                }
                ServiceController[] services4 = ServiceController.GetServices(); bool mysqlExists = false;
                for (int i4 = 0; i4 < services4.Length; i4++)
                {
                    if (services4[i4].DisplayName.ToUpper().Equals(".quaredor8_mysql".ToUpper()) && services4[i4].Status == ServiceControllerStatus.Running)
                    { mysqlExists = true; break; }
                }
                if (mysqlExists)
                {
                    label2.Text = "MySQL已经启动[√]"; label4.Text = "";
                }
                else
                {
                    label4.Text = "MySQL未启动 [×]"; label2.Text = "";
                }
            }
            timer1.Enabled = true;
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }


        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            ServiceController[] services5 = ServiceController.GetServices(); bool apageportExist = false;
            for (int i5 = 0; i5 < services5.Length; i5++)
            {
                if (services5[i5].DisplayName.ToUpper().Equals(".quaredor_apacheport".ToUpper()) && services5[i5].Status == ServiceControllerStatus.Running)
                { apageportExist = true; break; }
            }
            if (!apageportExist)
            {
                Process p1 = new Process();
                p1.StartInfo.FileName = "cmd.exe";
                p1.StartInfo.UseShellExecute = false;
                p1.StartInfo.RedirectStandardInput = true;
                p1.StartInfo.RedirectStandardOutput = true;
                p1.StartInfo.CreateNoWindow = true;
                p1.Start();
                p1.StandardInput.WriteLine("net stop .quaredor_apacheport");
                p1.StandardInput.WriteLine("net start .quaredor_apacheport");
                p1.StandardInput.WriteLine("EXIT");
                p1.StandardOutput.ReadToEnd();
            }
            if (label4.Text == "MySQL未启动 [×]")
            {
                if (dangwei[0] == "0")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor_mysql");
                    p1.StandardInput.WriteLine("net start .quaredor_mysql");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "1")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor1_mysql");
                    p1.StandardInput.WriteLine("net start .quaredor1_mysql");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "2")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor2_mysql");
                    p1.StandardInput.WriteLine("net start .quaredor2_mysql");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "3")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor3_mysql");
                    p1.StandardInput.WriteLine("net start .quaredor3_mysql");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "4")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor4_mysql");
                    p1.StandardInput.WriteLine("net start .quaredor4_mysql");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "5")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor5_mysql");
                    p1.StandardInput.WriteLine("net start .quaredor5_mysql");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "6")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor6_mysql");
                    p1.StandardInput.WriteLine("net start .quaredor6_mysql");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "7")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor7_mysql");
                    p1.StandardInput.WriteLine("net start .quaredor7_mysql");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "8")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor8_mysql");
                    p1.StandardInput.WriteLine("net start .quaredor8_mysql");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
            }
            if (label3.Text == " 服务器未启动 [×]")
            {
                if (dangwei[0] == "0")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor_apache2.2");
                    p1.StandardInput.WriteLine("net stop .quaredor_apache2.4");
                    p1.StandardInput.WriteLine("net stop .quaredor_apache_mv");
                    p1.StandardInput.WriteLine("net stop .quaredor_apache_diy");
                    p1.StandardInput.WriteLine("net stop .quaredor_nginx");
                    p1.StandardInput.WriteLine("net stop .quaredor_php-cgi");
                    p1.StandardInput.WriteLine("net stop .quaredor_svnserve");
                    p1.StandardInput.WriteLine("net stop .quaredor_memcached");
                    p1.StandardInput.WriteLine("net start .quaredor_apache2.2");
                    p1.StandardInput.WriteLine("net start .quaredor_apache2.4");
                    p1.StandardInput.WriteLine("net start .quaredor_apache_mv");
                    p1.StandardInput.WriteLine("net start .quaredor_apache_diy");
                    p1.StandardInput.WriteLine("net start .quaredor_nginx");
                    p1.StandardInput.WriteLine("net start .quaredor_php-cgi");
                    p1.StandardInput.WriteLine("net start .quaredor_svnserve");
                    p1.StandardInput.WriteLine("net start .quaredor_memcached");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "1")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor1_apache2.2");
                    p1.StandardInput.WriteLine("net stop .quaredor1_apache2.4");
                    p1.StandardInput.WriteLine("net stop .quaredor1_apache_mv");
                    p1.StandardInput.WriteLine("net stop .quaredor1_apache_diy");
                    p1.StandardInput.WriteLine("net stop .quaredor_nginx");
                    p1.StandardInput.WriteLine("net stop .quaredor1_php-cgi");
                    p1.StandardInput.WriteLine("net stop .quaredor1_svnserve");
                    p1.StandardInput.WriteLine("net stop .quaredor1_memcached");
                    p1.StandardInput.WriteLine("net start .quaredor1_apache2.2");
                    p1.StandardInput.WriteLine("net start .quaredor1_apache2.4");
                    p1.StandardInput.WriteLine("net start .quaredor1_apache_mv");
                    p1.StandardInput.WriteLine("net start .quaredor1_apache_diy");
                    p1.StandardInput.WriteLine("net start .quaredor_nginx");
                    p1.StandardInput.WriteLine("net start .quaredor1_php-cgi");
                    p1.StandardInput.WriteLine("net start .quaredor1_svnserve");
                    p1.StandardInput.WriteLine("net start .quaredor1_memcached");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "2")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor2_apache2.2");
                    p1.StandardInput.WriteLine("net stop .quaredor2_apache2.4");
                    p1.StandardInput.WriteLine("net stop .quaredor2_apache_mv");
                    p1.StandardInput.WriteLine("net stop .quaredor2_apache_diy");
                    p1.StandardInput.WriteLine("net stop .quaredor_nginx");
                    p1.StandardInput.WriteLine("net stop .quaredor2_php-cgi");
                    p1.StandardInput.WriteLine("net stop .quaredor2_svnserve");
                    p1.StandardInput.WriteLine("net stop .quaredor2_memcached");
                    p1.StandardInput.WriteLine("net start .quaredor2_apache2.2");
                    p1.StandardInput.WriteLine("net start .quaredor2_apache2.4");
                    p1.StandardInput.WriteLine("net start .quaredor2_apache_mv");
                    p1.StandardInput.WriteLine("net start .quaredor2_apache_diy");
                    p1.StandardInput.WriteLine("net start .quaredor_nginx");
                    p1.StandardInput.WriteLine("net start .quaredor2_php-cgi");
                    p1.StandardInput.WriteLine("net start .quaredor2_svnserve");
                    p1.StandardInput.WriteLine("net start .quaredor2_memcached");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "3")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor3_apache2.2");
                    p1.StandardInput.WriteLine("net stop .quaredor3_apache2.4");
                    p1.StandardInput.WriteLine("net stop .quaredor3_apache_mv");
                    p1.StandardInput.WriteLine("net stop .quaredor3_apache_diy");
                    p1.StandardInput.WriteLine("net stop .quaredor_nginx");
                    p1.StandardInput.WriteLine("net stop .quaredor3_php-cgi");
                    p1.StandardInput.WriteLine("net stop .quaredor3_svnserve");
                    p1.StandardInput.WriteLine("net stop .quaredor3_memcached");
                    p1.StandardInput.WriteLine("net start .quaredor3_apache2.2");
                    p1.StandardInput.WriteLine("net start .quaredor3_apache2.4");
                    p1.StandardInput.WriteLine("net start .quaredor3_apache_mv");
                    p1.StandardInput.WriteLine("net start .quaredor3_apache_diy");
                    p1.StandardInput.WriteLine("net start .quaredor_nginx");
                    p1.StandardInput.WriteLine("net start .quaredor3_php-cgi");
                    p1.StandardInput.WriteLine("net start .quaredor3_svnserve");
                    p1.StandardInput.WriteLine("net start .quaredor3_memcached");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "4")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor4_apache2.2");
                    p1.StandardInput.WriteLine("net stop .quaredor4_apache2.4");
                    p1.StandardInput.WriteLine("net stop .quaredor4_apache_mv");
                    p1.StandardInput.WriteLine("net stop .quaredor4_apache_diy");
                    p1.StandardInput.WriteLine("net stop .quaredor_nginx");
                    p1.StandardInput.WriteLine("net stop .quaredor4_php-cgi");
                    p1.StandardInput.WriteLine("net stop .quaredor4_svnserve");
                    p1.StandardInput.WriteLine("net stop .quaredor4_memcached");
                    p1.StandardInput.WriteLine("net start .quaredor4_apache2.2");
                    p1.StandardInput.WriteLine("net start .quaredor4_apache2.4");
                    p1.StandardInput.WriteLine("net start .quaredor4_apache_mv");
                    p1.StandardInput.WriteLine("net start .quaredor4_apache_diy");
                    p1.StandardInput.WriteLine("net start .quaredor_nginx");
                    p1.StandardInput.WriteLine("net start .quaredor4_php-cgi");
                    p1.StandardInput.WriteLine("net start .quaredor4_svnserve");
                    p1.StandardInput.WriteLine("net start .quaredor4_memcached");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "5")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor5_apache2.2");
                    p1.StandardInput.WriteLine("net stop .quaredor5_apache2.4");
                    p1.StandardInput.WriteLine("net stop .quaredor5_apache_mv");
                    p1.StandardInput.WriteLine("net stop .quaredor5_apache_diy");
                    p1.StandardInput.WriteLine("net stop .quaredor_nginx");
                    p1.StandardInput.WriteLine("net stop .quaredor5_php-cgi");
                    p1.StandardInput.WriteLine("net stop .quaredor5_svnserve");
                    p1.StandardInput.WriteLine("net stop .quaredor5_memcached");
                    p1.StandardInput.WriteLine("net start .quaredor5_apache2.2");
                    p1.StandardInput.WriteLine("net start .quaredor5_apache2.4");
                    p1.StandardInput.WriteLine("net start .quaredor5_apache_mv");
                    p1.StandardInput.WriteLine("net start .quaredor5_apache_diy");
                    p1.StandardInput.WriteLine("net start .quaredor_nginx");
                    p1.StandardInput.WriteLine("net start .quaredor5_php-cgi");
                    p1.StandardInput.WriteLine("net start .quaredor5_svnserve");
                    p1.StandardInput.WriteLine("net start .quaredor5_memcached");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "6")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor6_apache2.2");
                    p1.StandardInput.WriteLine("net stop .quaredor6_apache2.4");
                    p1.StandardInput.WriteLine("net stop .quaredor6_apache_mv");
                    p1.StandardInput.WriteLine("net stop .quaredor6_apache_diy");
                    p1.StandardInput.WriteLine("net stop .quaredor_nginx");
                    p1.StandardInput.WriteLine("net stop .quaredor6_php-cgi");
                    p1.StandardInput.WriteLine("net stop .quaredor6_svnserve");
                    p1.StandardInput.WriteLine("net stop .quaredor6_memcached");
                    p1.StandardInput.WriteLine("net start .quaredor6_apache2.2");
                    p1.StandardInput.WriteLine("net start .quaredor6_apache2.4");
                    p1.StandardInput.WriteLine("net start .quaredor6_apache_mv");
                    p1.StandardInput.WriteLine("net start .quaredor6_apache_diy");
                    p1.StandardInput.WriteLine("net start .quaredor_nginx");
                    p1.StandardInput.WriteLine("net start .quaredor6_php-cgi");
                    p1.StandardInput.WriteLine("net start .quaredor6_svnserve");
                    p1.StandardInput.WriteLine("net start .quaredor6_memcached");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "7")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor7_apache2.2");
                    p1.StandardInput.WriteLine("net stop .quaredor7_apache2.4");
                    p1.StandardInput.WriteLine("net stop .quaredor7_apache_mv");
                    p1.StandardInput.WriteLine("net stop .quaredor7_apache_diy");
                    p1.StandardInput.WriteLine("net stop .quaredor_nginx");
                    p1.StandardInput.WriteLine("net stop .quaredor7_php-cgi");
                    p1.StandardInput.WriteLine("net stop .quaredor7_svnserve");
                    p1.StandardInput.WriteLine("net stop .quaredor7_memcached");
                    p1.StandardInput.WriteLine("net start .quaredor7_apache2.2");
                    p1.StandardInput.WriteLine("net start .quaredor7_apache2.4");
                    p1.StandardInput.WriteLine("net start .quaredor7_apache_mv");
                    p1.StandardInput.WriteLine("net start .quaredor7_apache_diy");
                    p1.StandardInput.WriteLine("net start .quaredor_nginx");
                    p1.StandardInput.WriteLine("net start .quaredor7_php-cgi");
                    p1.StandardInput.WriteLine("net start .quaredor7_svnserve");
                    p1.StandardInput.WriteLine("net start .quaredor7_memcached");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
                else if (dangwei[0] == "8")
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = "cmd.exe";
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardInput = true;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.StartInfo.CreateNoWindow = true;
                    p1.Start();
                    p1.StandardInput.WriteLine("net stop .quaredor8_apache2.2");
                    p1.StandardInput.WriteLine("net stop .quaredor8_apache2.4");
                    p1.StandardInput.WriteLine("net stop .quaredor8_apache_mv");
                    p1.StandardInput.WriteLine("net stop .quaredor8_apache_diy");
                    p1.StandardInput.WriteLine("net stop .quaredor_nginx");
                    p1.StandardInput.WriteLine("net stop .quaredor8_php-cgi");
                    p1.StandardInput.WriteLine("net stop .quaredor8_svnserve");
                    p1.StandardInput.WriteLine("net stop .quaredor8_memcached");
                    p1.StandardInput.WriteLine("net start .quaredor8_apache2.2");
                    p1.StandardInput.WriteLine("net start .quaredor8_apache2.4");
                    p1.StandardInput.WriteLine("net start .quaredor8_apache_mv");
                    p1.StandardInput.WriteLine("net start .quaredor8_apache_diy");
                    p1.StandardInput.WriteLine("net start .quaredor_nginx");
                    p1.StandardInput.WriteLine("net start .quaredor8_php-cgi");
                    p1.StandardInput.WriteLine("net start .quaredor8_svnserve");
                    p1.StandardInput.WriteLine("net start .quaredor8_memcached");
                    p1.StandardInput.WriteLine("EXIT");
                    p1.StandardOutput.ReadToEnd();
                }
            }
            timer2.Enabled = true;
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        private void 自动重启服务器(object sender, EventArgs e)
        {
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + "quaredor_service_optimization.exe");
            this.Close();
        }
    }

}
