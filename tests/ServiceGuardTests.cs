using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ServiceGuardTests
    {
        // Runs the given handlers of a new form for the profile, over a fresh service table of
        // name=state entries; returns the form's labels and the state folder.
        private static (string[] labels, string state) Run(string profile, string services, params string[] handlers)
        {
            string state = Support.FreshState();
            Directory.CreateDirectory(Path.Combine(state, "services"));
            // Entries are name=state separated by spaces; an empty list writes no service files.
            foreach (string[] pair in services.Split(' ').Where(s => s != "").Select(s => s.Split('=')))
            {
                File.WriteAllText(Path.Combine(state, "services", pair[0]), pair[1]);
            }
            // dangwei is static, so it is set before the form is built. Profile 0 uses the
            // .quaredor prefix and any other profile, such as 3, uses .quaredor3.
            quaredor_service.Form1.dangwei = new[] { profile };
            using (var form = new quaredor_service.Form1())
            {
                foreach (string handler in handlers)
                {
                    Support.Call(form, handler);
                }
                // The order is Apache, server-down, MySQL, Nginx; the tests index into it by
                // position.
                return (new[] { "label1", "label3", "label4", "label10" }.Select(l => Support.Field<Label>(form, l).Text).ToArray(), state);
            }
        }

        [Theory]
        [InlineData("0", ".quaredor")]
        [InlineData("3", ".quaredor3")]
        public void StatusShowsTheProfilesServices(string profile, string prefix)
        {
            // Removed first, so the check below proves 缓存清理 creates the five log folders.
            string logs = Path.Combine(Support.Base, "quaredor-log");
            if (Directory.Exists(logs))
            {
                Directory.Delete(logs, true);
            }
            var labels = Run(profile, prefix + "_apache2.4=Running " + prefix + "_mysql=Stopped", "缓存清理").labels;
            Assert.Equal("Apache2.4已启动[√]", labels[0]);
            Assert.Equal("MySQL未启动 [×]", labels[2]);
            Assert.All(new[] { "apache-2.2.17-error", "apache-2.2.17-access", "apache-2.4-error", "apache-2.4-access", "mysql-log" }, d => Assert.True(Directory.Exists(Path.Combine(logs, d))));
        }

        [Theory]
        [InlineData(".quaredor_apache2.2=Running .quaredor_apache2.4=Running", "Apache2.2已启动[√]", "", "")]
        [InlineData(".quaredor_apache2.2=Stopped", "", " 服务器未启动 [×]", "")]
        [InlineData(".quaredor_nginx=Running", "", "", "Nginx已经启动[√]")]
        public void StatusShowsWhichServerRuns(string services, string apache, string down, string nginx)
        {
            var labels = Run("0", services, "缓存清理").labels;
            Assert.Equal(new[] { apache, down, nginx }, new[] { labels[0], labels[1], labels[3] });
        }

        [Fact]
        public void RestartPassStartsWhatTheStatusPassFoundDown()
        {
            // MySQL follows the profile's prefix (.quaredor2_). apacheport always uses .quaredor_,
            // and here it is running, so it gets no command.
            string state = Run("2", ".quaredor2_mysql=Stopped .quaredor_apacheport=Running", "缓存清理", "timer2_Tick").state;
            var log = Support.Log(state);
            // A restart stops before it starts, even a service that is already stopped.
            Assert.Equal(new[] { "net stop .quaredor2_mysql", "net start .quaredor2_mysql", "net stop .quaredor2_apache2.2" }, log.Take(3));
            Assert.DoesNotContain(log, c => c.Contains("apacheport"));
            // Services with no entry in the table also end up Running.
            Assert.All(new[] { ".quaredor2_mysql", ".quaredor2_apache2.2", ".quaredor2_apache2.4", ".quaredor_nginx" }, s => Assert.Equal("Running", File.ReadAllText(Path.Combine(state, "services", s))));
        }

        [Theory]
        [InlineData("", true)]
        [InlineData(".quaredor_apacheport=Stopped", true)]
        [InlineData(".quaredor_apacheport=Running", false)]
        public void ApachePortIsRestartedUnlessRunning(string apachePort, bool restarted)
        {
            string state = Run("0", ".quaredor_apache2.4=Running .quaredor_mysql=Running " + apachePort, "缓存清理", "timer2_Tick").state;
            // A missing or stopped apacheport gets a stop and then a start. When everything is
            // running, the pass sends no command at all.
            Assert.Equal(restarted ? new[] { "net stop .quaredor_apacheport", "net start .quaredor_apacheport" } : new string[0], Support.Log(state));
        }
    }
}
