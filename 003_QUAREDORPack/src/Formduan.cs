/*
 * Lets the user view and change two port numbers kept in config files next to the executable: a
 * web port and a MySQL port. On load, Formduan_Load reads server_config.ini, uses its first and
 * fifth lines to choose which conf files to scan, and fills the two text boxes from the digits of
 * matching lines. When the first line isn't "1", it also moves the MySQL controls out of view.
 * Each save button validates its text box, warns if a TCP listener already holds the port, then
 * finds the first line containing a keyword in each chosen conf file and replaces that whole line.
 * The handlers share only the text boxes and the files on disk.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace QUAREDOR_Pack
{
    public partial class Formduan : Form
    {
        public Formduan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves the web port. Control passes through three gates (non-empty, integer in range,
        /// optional confirmation when the port is in use) and then into one of three file layouts
        /// chosen by server_config.ini. Every rejection clears textBox1 and returns without
        /// touching any file.
        /// </summary>
        private void btn_saveApachePort_Click(object sender, EventArgs e)
        {
            if (textBox1.Text.Length == 0)
            {
                MessageBox.Show("请输入端口号!", "系统消息");
                return;
            }


            int pro1;

            // A whole number is required first, as the port check below parses it as an int. The
            // range check uses float, so 0 through 65535 inclusive passes.
            if (int.TryParse(textBox1.Text, out pro1) == false)
            {
                MessageBox.Show("端口号不正确!", "系统消息");

                // Clearing the box means the user must retype the value. A rejected entry such as
                // "abc" is not left behind for a second click.
                textBox1.Text = "";
                return;
            }
            else
            {
                float num = float.Parse(textBox1.Text);

                if (num < 0 || num > 65535)
                {

                    MessageBox.Show("端口号不正确!", "系统消息");

                    textBox1.Text = "";
                    return;
                }

            }


            // The validated text is kept as typed, so the value written later is the exact string,
            // including any leading zeros, e.g. "0080".
            string _Port = textBox1.Text;


            //检测是否有端口占用
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

            // GetActiveTcpListeners lists the endpoints of sockets currently listening for TCP on
            // this machine. Any endpoint whose port equals the entered one counts as a conflict.
            IPEndPoint[] ipEndPoints = ipGlobalProperties.GetActiveTcpListeners();

            //用IPEndPoints跟用户输入的Port一一比对
            int Prot_count = ipEndPoints.Count(o => o.Port == int.Parse(_Port));
            // This is only a warning. Answering Yes continues with the save, while No clears the
            // box and aborts before any file is read.
            if (Prot_count > 0)
            {

                DialogResult dr = MessageBox.Show("端口 " + _Port + " 可能被其他应用占用,确认强制修改?", "系统消息", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No)
                {
                    textBox1.Text = "";
                    return;
                }
                else
                {
                    // The relative path is resolved against the process's current working
                    // directory, not BaseDirectory like the config paths below. Process.Start
                    // returns without waiting, so the config rewrite starts while the batch file
                    // may still be running.
                    Process.Start(@".\tool\closeprot.bat");
                }

            }

            // server_config.ini must have at least one line here, and at least five on the "1"
            // path because index 4 is read next. Otherwise an IndexOutOfRangeException ends the
            // handler before anything is written.
            string[] appLines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\server_config.ini", System.Text.Encoding.Default);

            // A first line of exactly "1" selects the paths that use the fifth line. Any other
            // value falls to the last branch, which edits only httpd.conf.
            if (appLines[0] == "1")
            {
                string[] lines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\server_config.ini", System.Text.Encoding.Default);

                // "clearfirst" on the fifth line means both httpd.conf and httpd-vhosts.conf are
                // edited. Any other value edits httpd-php5.4.conf alone.
                if (lines[4] == "clearfirst")
                {
                    string text1 = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.Default);

                    string p1 = "Listen";
                    // IndexOf is case-sensitive and finds the first "Listen" anywhere in the text,
                    // including inside a comment line. When it is absent it returns -1, so the
                    // Substring below yields an empty string and the line number works out to 0,
                    // which skips the write.
                    int a1 = text1.IndexOf(p1);
                    text1 = text1.Substring(0, a1 + 1);

                    // The prefix runs up to and including the match's first character. Swapping
                    // each "\n" for two characters adds one to the length per newline, so the
                    // difference counts the lines before the match. Example: prefix "a\nb\nL" is 5
                    // long and "acwbcwL" is 7, so start1 = 3 and lineNumber = 2, the zero-based
                    // index of the third line in ReadAllLines.
                    int start1 = text1.Replace("\n", "cw").Length - text1.Length + 1;


                    int lineNumber = start1 - 1;


                    // A result of 0 covers both a missing keyword and a keyword on the very first
                    // line. In either case the file is left unchanged.
                    if (lineNumber != 0)
                    {
                        string[] lines1 = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.Default);

                        // The whole line is replaced, not just its number: any text after the old
                        // port is lost and a fixed tab-separated trailer is appended instead.
                        lines1[lineNumber] = "Listen " + textBox1.Text + @"						# Use the same directory for log dir in build / rpm environment";//修改指定行


                        // Lines are rejoined with "\n" only, and WriteAllText without an encoding
                        // writes UTF-8 without a BOM. The file's original line endings and
                        // encoding are therefore not kept.
                        string desText = string.Join("\n", lines1);//将数组拼接为文本串

                        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", desText);


                    }

                    // The same locate-and-replace steps are repeated on httpd-vhosts.conf. That
                    // file gets its own line index, since the keyword can sit on a different line
                    // there.
                    string text2 = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-vhosts.conf", System.Text.Encoding.Default);

                    string p2 = "Listen";
                    int a2 = text2.IndexOf(p2);
                    text2 = text2.Substring(0, a2 + 1);

                    int start2 = text2.Replace("\n", "cw").Length - text2.Length + 1;


                    int lineNumber2 = start2 - 1;


                    if (lineNumber2 != 0)
                    {
                        string[] lines2 = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-vhosts.conf", System.Text.Encoding.Default);

                        lines2[lineNumber2] = "Listen " + textBox1.Text + @"						# Use the same directory for log dir in build / rpm environment";//修改指定行


                        string desText = string.Join("\n", lines2);//将数组拼接为文本串

                        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-vhosts.conf", desText);


                    }


                }
                else
                {
                    // With any fifth line other than "clearfirst", only httpd-php5.4.conf receives
                    // the new Listen line.
                    string text2 = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-php5.4.conf", System.Text.Encoding.Default);

                    string p2 = "Listen";
                    int a2 = text2.IndexOf(p2);
                    text2 = text2.Substring(0, a2 + 1);

                    int start2 = text2.Replace("\n", "cw").Length - text2.Length + 1;


                    int lineNumber2 = start2 - 1;


                    if (lineNumber2 != 0)
                    {
                        string[] lines2 = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-php5.4.conf", System.Text.Encoding.Default);

                        lines2[lineNumber2] = "Listen " + textBox1.Text + @"						# Use the same directory for log dir in build / rpm environment";//修改指定行


                        string desText = string.Join("\n", lines2);//将数组拼接为文本串

                        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-php5.4.conf", desText);


                    }



                }

            }
            else
            {
                // This path edits httpd.conf in two passes: first the Listen line, then the first
                // VirtualHost opening tag.
                string text1 = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.Default);

                string p1 = "Listen";
                int a1 = text1.IndexOf(p1);
                text1 = text1.Substring(0, a1 + 1);

                int start1 = text1.Replace("\n", "cw").Length - text1.Length + 1;


                int lineNumber = start1 - 1;


                if (lineNumber != 0)
                {
                    string[] lines1 = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.UTF8);

                    lines1[lineNumber] = "Listen " + textBox1.Text;//修改指定行


                    string desText = string.Join("\n", lines1);//将数组拼接为文本串

                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", desText);


                }

                // The file is read again so the second search sees the text just written. Because
                // both writes target the same file, reusing the earlier text would undo the Listen
                // change.
                string text2 = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.Default);

                // Matches the first "<VirtualHost *" tag regardless of what follows the asterisk.
                string p2 = "<VirtualHost *";
                int a2 = text2.IndexOf(p2);
                text2 = text2.Substring(0, a2 + 1);

                int start2 = text2.Replace("\n", "cw").Length - text2.Length + 1;


                int lineNumber2 = start2 - 1;


                if (lineNumber2 != 0)
                {
                    string[] lines2 = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.UTF8);

                    // The tag is rebuilt in full, so any address or port after the asterisk in the
                    // old tag is replaced by ":" plus the new port.
                    lines2[lineNumber2] = "<VirtualHost *:" + textBox1.Text + ">";//修改指定行


                    string desText = string.Join("\n", lines2);//将数组拼接为文本串

                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", desText);


                }
            }

            // Reached after any of the three file paths, even when a keyword was not found and
            // nothing was written.
            MessageBox.Show("保存成功！", "温馨提示");



        }

        /// <summary>
        /// Saves the MySQL port with the same validation and in-use check as the web port. Unlike
        /// the web save, the file choice here depends only on the fifth line of server_config.ini.
        /// </summary>
        private void btn_saveMysqlPort_Click(object sender, EventArgs e)
        {
            //修改Mysql端口
            if (numberytextBox1.Text.Length == 0)
            {
                MessageBox.Show("请输入端口号!", "系统消息");
                return;
            }

            int pro2;

            // As with the web port, a value must parse as an int and then fall within 0 to 65535
            // inclusive. So "70000" is rejected after the parse succeeds.
            if (int.TryParse(numberytextBox1.Text, out pro2) == false)
            {
                MessageBox.Show("端口号不正确!", "系统消息");

                numberytextBox1.Text = "";
                return;
            }
            else
            {
                float num = float.Parse(numberytextBox1.Text);

                if (num < 0 || num > 65535)
                {

                    MessageBox.Show("端口号不正确!", "系统消息");

                    numberytextBox1.Text = "";
                    return;
                }

            }


            string _Port = numberytextBox1.Text;
            //检测是否有端口占用

            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

            IPEndPoint[] ipEndPoints = ipGlobalProperties.GetActiveTcpListeners();

            //用IPEndPoints跟用户输入的Port一一比对
            int Prot_count = ipEndPoints.Count(o => o.Port == int.Parse(_Port));

            // A listening socket on the entered port triggers the same Yes/No prompt and
            // batch-file launch as the web save.
            if (Prot_count > 0)
            {

                DialogResult dr = MessageBox.Show("端口 " + _Port + " 可能被其他应用占用,确认强制修改?", "系统消息", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No)
                {
                    numberytextBox1.Text = "";
                    return;
                }
                else
                {
                    Process.Start(@".\tool\closeprot.bat");
                }

            }


            // Only index 4 is read, so server_config.ini needs at least five lines even when its
            // first line isn't "1".
            string[] lines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\server_config.ini", System.Text.Encoding.Default);

            // The "clearfirst" path edits httpd.conf and httpd-vhosts.conf, then returns early so
            // the httpd-php5.4.conf edit below never runs for it.
            if (lines[4] == "clearfirst")
            {
                string text1 = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.Default);

                // The search is case-sensitive and takes the first "port" substring anywhere in
                // the file, so the line chosen is wherever that text first appears. The -1 and
                // first-line cases skip the write, as in the web save.
                string p1 = "port";
                int a1 = text1.IndexOf(p1);
                text1 = text1.Substring(0, a1 + 1);

                int start1 = text1.Replace("\n", "cw").Length - text1.Length + 1;


                int lineNumber = start1 - 1;


                if (lineNumber != 0)
                {
                    string[] lines1 = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.Default);

                    lines1[lineNumber] = "port=" + numberytextBox1.Text + @"						# Use the same directory for log dir in build / rpm environment";//修改指定行


                    string desText = string.Join("\n", lines1);//将数组拼接为文本串

                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", desText);


                }




                string text2 = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-vhosts.conf", System.Text.Encoding.Default);

                string p2 = "port";
                int a2 = text2.IndexOf(p2);
                text2 = text2.Substring(0, a2 + 1);

                int start2 = text2.Replace("\n", "cw").Length - text2.Length + 1;


                int lineNumber2 = start2 - 1;


                if (lineNumber2 != 0)
                {
                    string[] lines2 = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-vhosts.conf", System.Text.Encoding.Default);

                    lines2[lineNumber2] = "port=" + numberytextBox1.Text + @"						# Use the same directory for log dir in build / rpm environment";//修改指定行


                    string desText = string.Join("\n", lines2);//将数组拼接为文本串

                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-vhosts.conf", desText);


                }



                // The early return keeps the success message from showing twice and prevents
                // falling through to httpd-php5.4.conf.
                MessageBox.Show("保存成功！", "温馨提示");
                return;
            }


            // Reached for any fifth line other than "clearfirst". This edits only
            // httpd-php5.4.conf, using the same line-number technique.
            string text3 = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-php5.4.conf", System.Text.Encoding.Default);

            string p3 = "port";
            int a3 = text3.IndexOf(p3);
            text3 = text3.Substring(0, a3 + 1);

            int start3 = text3.Replace("\n", "cw").Length - text3.Length + 1;


            int lineNumber3 = start3 - 1;


            if (lineNumber3 != 0)
            {
                string[] lines3 = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-php5.4.conf", System.Text.Encoding.UTF8);

                lines3[lineNumber3] = "port=" + numberytextBox1.Text + @"						# Use the same directory for log dir in build / rpm environment";//修改指定行


                string desText = string.Join("\n", lines3);//将数组拼接为文本串

                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-php5.4.conf", desText);


            }



            MessageBox.Show("保存成功！", "温馨提示");


        }



        /// <summary>
        /// Fills the text boxes from the conf files when the form opens. It chooses files with the
        /// same first-line and fifth-line tests as the save handlers.
        /// </summary>
        private void Formduan_Load(object sender, EventArgs e)
        {

            //加载端口信息
            string[] lines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\server_config.ini", System.Text.Encoding.Default);

            // Here too server_config.ini must have at least one line, and five when the first line
            // is "1".
            if (lines[0] == "1")
            {
                string[] configLines = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\server_config.ini", System.Text.Encoding.Default);

                if (configLines[4] == "clearfirst")
                {
                    // Every line containing "Listen" (case-sensitive) overwrites textBox1. So the
                    // last such line in the file wins, whereas the save handlers edit the first
                    // one.
                    foreach (string line in File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.Default))
                    {
                        if (Regex.IsMatch(line, "Listen"))
                        {
                            // All non-digit runs are removed, which joins every digit on the line.
                            // "Listen 8080" gives "8080", but a line also carrying other digits
                            // yields their concatenation.
                            string a = Regex.Replace(line, @"[^0-9]+", "");

                            string _Port = a;
                            textBox1.Text = _Port;

                        }
                    }

                    // The MySQL value is read from lines containing "DB_PORT", again with the last
                    // match winning. The save handler writes to the first line containing "port".
                    foreach (string line in File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.Default))
                    {
                        if (Regex.IsMatch(line, "DB_PORT"))
                        {
                            string a = Regex.Replace(line, @"[^0-9]+", "");

                            // Drops the first six digit characters of the joined digits. A
                            // matching line with exactly six digits gives an empty box, and fewer
                            // than six throws ArgumentOutOfRangeException.
                            string a2 = a.Substring(6);



                            string _Port = a2;


                            numberytextBox1.Text = _Port;


                        }
                    }

                    return;
                }

                // For a fifth line other than "clearfirst", both values come from
                // httpd-php5.4.conf, the same file the save handlers edit on that path.
                foreach (string line in File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-php5.4.conf", System.Text.Encoding.Default))
                {
                    if (Regex.IsMatch(line, "Listen"))
                    {
                        string a = Regex.Replace(line, @"[^0-9]+", "");

                        string _Port = a;
                        textBox1.Text = _Port;

                    }
                }

                foreach (string line in File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd-php5.4.conf", System.Text.Encoding.Default))
                {
                    if (Regex.IsMatch(line, "DB_PORT"))
                    {
                        string a = Regex.Replace(line, @"[^0-9]+", "");

                        string a2 = a.Substring(6);



                        string _Port = a2;


                        numberytextBox1.Text = _Port;


                    }
                }





                return;
            }
            else
            {
                // Point (688, 688) lies outside the 348 by 102 client area set in the designer, so
                // the MySQL label, box and button remain on the form but cannot be seen.
                label5.Location = new Point(688, 688);
                numberytextBox1.Location = new Point(688, 688);
                btn_saveMysqlPort.Location = new Point(688, 688);

                // Only the web port is loaded here, again from the last "Listen" line of
                // httpd.conf.
                foreach (string line in File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + @"config\httpd.conf", System.Text.Encoding.Default))
                {
                    if (Regex.IsMatch(line, "Listen"))
                    {
                        string a = Regex.Replace(line, @"[^0-9]+", "");

                        string _Port = a;
                        textBox1.Text = _Port;

                    }
                }

            }

        }
    }
}
