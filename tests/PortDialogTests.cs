using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using QUAREDOR_Pack;
using Xunit;

namespace Tests
{
    public class PortDialogTests
    {
        /// <summary>
        /// The trailing text a save appends to every line it rewrites.
        /// </summary>
        private const string Comment = "\t\t\t\t\t\t# Use the same directory for log dir in build / rpm environment";

        private const string Config = "# web\nListen 80\nport=3306\n<VirtualHost *:80>\n";

        private static readonly string[] Files = { "httpd.conf", "httpd-vhosts.conf", "httpd-php5.4.conf" };

        // Writes the layout and the config files, then saves the port through the box's Save
        // button, answering every message box with the reply; returns the messages shown.
        private static List<string> Save(string layout, string box, string port, DialogResult reply = DialogResult.OK)
        {
            Support.Write("config/server_config.ini", layout);
            foreach (string file in Files)
            {
                Support.Write("config/" + file, Config);
            }
            using (var form = new Formduan())
            {
                var text = Support.Field<TextBox>(form, box);
                text.Text = port;
                // textBox1 is the web port box; every other box name saves the MySQL port.
                var messages = Support.Answering(reply, () => Support.Call(form, box == "textBox1" ? "btn_saveApachePort_Click" : "btn_saveMysqlPort_Click"));
                // The box text goes last, so callers see whether it kept the port or was cleared;
                // a refused input leaves "".
                messages.Add(text.Text);
                return messages;
            }
        }

        private static string[] Lines(string file)
        {
            return File.ReadAllLines(Path.Combine(Support.Base, "config", file));
        }

        [Fact]
        public void SavingWebPortRewritesListenAndReopensWithIt()
        {
            string port = Support.FreePort().ToString();
            // With this layout, httpd.conf and httpd-vhosts.conf are rewritten and
            // httpd-php5.4.conf is left as written.
            Assert.Equal(new[] { "保存成功！", port }, Save("1\n\n\n\nclearfirst\n", "textBox1", port));
            Assert.Equal("Listen " + port + Comment, Lines("httpd.conf")[1]);
            Assert.Equal("Listen " + port + Comment, Lines("httpd-vhosts.conf")[1]);
            Assert.Equal(Config.Split('\n')[1], Lines("httpd-php5.4.conf")[1]);
            using (var form = new Formduan())
            {
                Support.Call(form, "Formduan_Load");
                Assert.Equal(port, Support.Field<TextBox>(form, "textBox1").Text);
            }
        }

        [Fact]
        public void SavingMysqlPortRewritesPortLines()
        {
            string port = Support.FreePort().ToString();
            Assert.Equal(new[] { "保存成功！", port }, Save("1\n\n\n\nclearfirst\n", "numberytextBox1", port));
            Assert.Equal("port=" + port + Comment, Lines("httpd.conf")[2]);
            Assert.Equal("port=" + port + Comment, Lines("httpd-vhosts.conf")[2]);
            Assert.Equal("port=3306", Lines("httpd-php5.4.conf")[2]);
        }

        [Theory]
        [InlineData("textBox1", "", "请输入端口号!", "")]
        [InlineData("numberytextBox1", "", "请输入端口号!", "")]
        [InlineData("textBox1", "8o", "端口号不正确!", "")]
        [InlineData("numberytextBox1", "70000", "端口号不正确!", "")]
        [InlineData("textBox1", "80.5", "端口号不正确!", "")]
        [InlineData("numberytextBox1", "3306.5", "端口号不正确!", "")]
        public void BadInputIsRefused(string box, string input, string message, string left)
        {
            Assert.Equal(new[] { message, left }, Save("1\n\n\n\nclearfirst\n", box, input));
            // A refused port writes nothing. TrimEnd drops the empty entry after the final "\n",
            // which ReadAllLines never returns.
            Assert.All(Files, file => Assert.Equal(Config.TrimEnd('\n').Split('\n'), Lines(file)));
        }

        [Theory]
        [InlineData("textBox1", DialogResult.No)]
        [InlineData("numberytextBox1", DialogResult.Yes)]
        public void HeldPortAsksWhetherToForce(string box, DialogResult reply)
        {
            // Holding the port on loopback makes the save treat it as taken and ask whether to
            // force.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            string state = Support.FreshState();
            bool forced = reply == DialogResult.Yes;
            string folder = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Support.Stubs);
            try
            {
                var shown = Save("1\n\n\n\nclearfirst\n", box, port, reply);
                string ask = "端口 " + port + " 可能被其他应用占用,确认强制修改?";
                Assert.Equal(forced ? new[] { ask, "保存成功！", port } : new[] { ask, "" }, shown);
            }
            finally
            {
                // Restored even when an assertion fails, because every later test shares the
                // process's current directory.
                Directory.SetCurrentDirectory(folder);
                listener.Stop();
            }
            if (forced)
            {
                Assert.Equal("port=" + port + Comment, Lines("httpd.conf")[2]);
            }
            else
            {
                Assert.All(Files, file => Assert.Equal(Config.TrimEnd('\n').Split('\n'), Lines(file)));
            }
            // Only the forced path runs closeprot.bat. Log waits up to 5 s for it; on refusal it
            // returns at once.
            Assert.Equal(forced, Support.Log(state, forced ? "closeprot.bat" : null).Length == 1);
        }

        [Theory]
        [InlineData("1\n\n\n\nother\n", "textBox1", "httpd-php5.4.conf", 1, "Listen {0}" + Comment)]
        [InlineData("1\n\n\n\nother\n", "numberytextBox1", "httpd-php5.4.conf", 2, "port={0}" + Comment)]
        [InlineData("0\n\n\n\nclearfirst\n", "textBox1", "httpd.conf", 1, "Listen {0}")]
        [InlineData("0\n\n\n\nclearfirst\n", "textBox1", "httpd.conf", 3, "<VirtualHost *:{0}>")]
        public void LayoutPicksTheFileAndLine(string layout, string box, string file, int line, string written)
        {
            string port = Support.FreePort().ToString();
            Assert.Equal("保存成功！", Save(layout, box, port)[0]);
            Assert.Equal(string.Format(written, port), Lines(file)[line]);
        }
    }
}
