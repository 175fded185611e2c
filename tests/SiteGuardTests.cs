using System.Linq;
using Xunit;

namespace Tests
{
    public class SiteGuardTests
    {
        /// <summary>
        /// An Apache site restarts its own service first, then MySQL, Nginx and Apache 2.2.
        /// </summary>
        private const string Apache = "net stop .quaredor_apache2.4|net start .quaredor_apache2.4|net stop .quaredor_mysql|net start .quaredor_mysql|net stop .quaredor_nginx|net start .quaredor_nginx|net stop .quaredor_apache2.2|net start .quaredor_apache2.2";

        // Whether timer2 was on again after the last pass.
        private static bool checking;

        // One pass of timer2 over the given site list and switches; the commands it sent out.
        private static string[] Check(string list, string zq = "0", string huishou = "0", string qiangli = "0", int failures = 0, string seconds = "18")
        {
            string state = Support.FreshState();
            // This speed setting is a number of seconds; the site-list tests pass 18.
            Support.Write("quaredor/quaredor.com/zidong-wzdj-xiangying-sudu.ini", seconds);
            Support.Write("quaredor/quaredor.com/zidong-wzdj-canshu-zq.ini", zq);
            Support.Write("quaredor/quaredor.com/zidong-wzdj-canshu-huishou.ini", huishou);
            Support.Write("quaredor/quaredor.com/zidong-wzdj-canshu-qiangli.ini", qiangli);
            Support.Write("quaredor/bin/quaredor.com-AutomaticMaintenance.quaredor", list);
            // FailureCount is static and outlives the form, so every pass sets it first.
            CalvaNex.Form1.FailureCount = failures;
            using (var form = new CalvaNex.Form1())
            {
                Support.Call(form, "timer2_Tick");
                // Read before the form is disposed.
                checking = Support.Field<System.Windows.Forms.Timer>(form, "timer2").Enabled;
            }
            return Support.Log(state);
        }

        [Fact]
        public void OnlyTheSiteThatFailsIsRestarted()
        {
            // Each site line is name|url|type|parameter; only the down site leads to commands.
            string list = "up|" + Support.SiteUp() + "|Nginx|a\ndown|" + Support.SiteDown() + "|Apache|b\n";
            Assert.Equal(Apache.Split('|'), Check(list));
        }

        [Theory]
        [InlineData("18", 16)]
        [InlineData("", 0)]
        public void BlankLinesAndEmptySettingsLeaveTheGuardRunning(string seconds, int commands)
        {
            // Two failing sites give 8 commands each, 16 in all, and the blank line between them
            // is skipped. An empty speed setting sends nothing, yet timer2 stays on.
            string list = "a|" + Support.SiteDown() + "|Apache|p\n\nb|" + Support.SiteDown() + "|Nginx|p\n";
            Assert.Equal(commands, Check(list, seconds: seconds).Length);
            Assert.True(checking);
        }

        [Theory]
        [InlineData("Apache", Apache)]
        [InlineData("Nginx", "net stop .quaredor_nginx|net start .quaredor_nginx|net stop .quaredor_mysql|net start .quaredor_mysql|net stop .quaredor_apache2.2|net start .quaredor_apache2.2|net stop .quaredor_apache2.4|net start .quaredor_apache2.4")]
        [InlineData("IIS", "net stop W3SVC|net start W3SVC|net stop http /y|net start http|iisreset|"
            + "appcmd stop apppool /apppool.name:one|appcmd start apppool /apppool.name:one|appcmd stop apppool /apppool.name:DefaultAppPool|appcmd start apppool /apppool.name:DefaultAppPool|"
            + "appcmd stop apppool /apppool.name:two|appcmd start apppool /apppool.name:two|appcmd stop apppool /apppool.name:DefaultAppPool|appcmd start apppool /apppool.name:DefaultAppPool")]
        public void EachServerTypeRestartsItsOwnServices(string type, string commands)
        {
            // For IIS, every listed site's pool is recycled, with quotes stripped and each
            // followed by DefaultAppPool, even the pool of the site that is up.
            string list = "a|" + Support.SiteDown() + "|" + type + "|\"one\"\nb|" + Support.SiteUp() + "|Other|two\n";
            Assert.Equal(commands.Split('|'), Check(list));
        }

        [Theory]
        [InlineData("1", "0", true)]
        [InlineData("0", "1", true)]
        [InlineData("0", "0", false)]
        public void KillSwitchesEndPhpCgi(string huishou, string qiangli, bool ended)
        {
            var phpCgi = Support.Running("php-cgi");
            // Either switch ends php-cgi. With both off, the 60 s sleep copy is killed below, so
            // it does not linger.
            Check("a|" + Support.SiteDown() + "|Apache|p", huishou: huishou, qiangli: qiangli);
            Assert.Equal(ended, phpCgi.HasExited);
            if (!ended)
            {
                phpCgi.Kill();
            }
        }

        /// <summary>
        /// With zq on, a failing pass adds one to the count; at 60 it reboots and resets the count
        /// to 0. With zq off the count ends at 0, and type Other restarts nothing.
        /// </summary>
        [Theory]
        [InlineData(60, "1", 0, "shutdown/r")]
        [InlineData(60, "0", 0, "")]
        [InlineData(5, "1", 6, "")]
        public void FailuresCountTowardsReboot(int failures, string zq, int after, string commands)
        {
            var log = Check("a|" + Support.SiteDown() + "|Other|p", zq: zq, failures: failures);
            Assert.Equal(commands.Split('|').Where(c => c != ""), log);
            Assert.Equal(after, CalvaNex.Form1.FailureCount);
        }
    }
}
