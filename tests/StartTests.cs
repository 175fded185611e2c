using System;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void ZenmeTixLoadReadsIntervalAndEndsCalvaNex()
        {
            // The value is in seconds, and the trailing newline is tolerated: "7\n" gives 7000 ms.
            Support.Write("quaredor/quaredor.com/zidong-wzdj-xiangying-sudu.ini", "7\n");
            // A process named CalvaNex must be ended by the load within 5 s.
            var partner = Support.Running("CalvaNex");
            using (var form = new CalvaNex.Form1())
            {
                Support.Call(form, "Form1_Load");
                Assert.Equal(7000, Support.Field<Timer>(form, "timer2").Interval);
            }
            Assert.True(partner.WaitForExit(5000));
        }

        [Fact]
        public void ServiceLoadEndsOptimization()
        {
            // The hide handler must end a running quaredor_service_optimization within 5 s.
            var partner = Support.Running("quaredor_service_optimization");
            using (var form = new quaredor_service.Form1())
            {
                Support.Call(form, "隐藏窗体");
            }
            Assert.True(partner.WaitForExit(5000));
        }

        [Theory]
        [InlineData("1\n\n\n\nclearfirst\n", "httpd.conf", "8080", "3307")]
        [InlineData("1\n\n\n\nother\n", "httpd-php5.4.conf", "8080", "3307")]
        [InlineData("0\n\n\n\nclearfirst\n", "httpd.conf", "8080", "")]
        public void PackLoadShowsPortsOfLayout(string layout, string file, string web, string mysql)
        {
            Support.Write("config/server_config.ini", layout);
            // Decoy ports 1 and 2 in both files show which file the load actually read.
            Support.Write("config/httpd.conf", "# none\nListen 1\n");
            Support.Write("config/httpd-php5.4.conf", "# none\nListen 2\n");
            // The MySQL port comes from the port after the colon of DB_PORT.
            Support.Write("config/" + file, "# web\nListen 8080\nDefine DB_PORT 127.0.0.1:3307\n");
            using (var form = new QUAREDOR_Pack.Formduan())
            {
                Support.Call(form, "Formduan_Load");
                Assert.Equal(web, Support.Field<TextBox>(form, "textBox1").Text);
                var mysqlBox = Support.Field<TextBox>(form, "numberytextBox1");
                Assert.Equal(mysql, mysqlBox.Text);
                // A leading 0 in the layout leaves the MySQL box empty and moved to x 688.
                Assert.Equal(mysql == "", mysqlBox.Location.X == 688);
            }
        }

        [Theory]
        [InlineData(typeof(CalvaNex.Form1), "timer1_Tick", "CalvaNex.exe")]
        [InlineData(typeof(quaredor_service.Form1), "自动重启服务器", "quaredor_service_optimization.exe")]
        public void HandOverStartsPartnerAndCloses(Type type, string handler, string partner)
        {
            string state = Support.FreshState();
            var form = (Form)Activator.CreateInstance(type);
            Support.Call(form, handler);
            // The handler starts the partner exe and then disposes its own form.
            Assert.True(form.IsDisposed);
            Assert.Contains(partner, Support.Log(state, partner));
        }
    }
}
