using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Reflection into the forms' private handlers and fields, and files beside the programs.
    internal static class Support
    {
        // The programs add their file names straight to BaseDirectory, which under mono lacks
        // the closing separator that a program's own domain has when xunit makes the domain.
        public static readonly string Base;

        public static readonly string Stubs;

        static Support()
        {
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = setup.ApplicationBase.TrimEnd('/') + "/";
            Base = AppDomain.CurrentDomain.BaseDirectory;
            // The stand-ins of stubs/ as stubs/run puts them in place.
            Stubs = Path.GetFullPath(Path.Combine(Base, "../../../../stubs"));
            Environment.SetEnvironmentVariable("PATH", Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("windir", Path.Combine(Stubs, "windir"));
        }

        // A new, empty $STUB_STATE for the stand-ins.
        public static string FreshState()
        {
            string state = TempFolder();
            Environment.SetEnvironmentVariable("STUB_STATE", state);
            return state;
        }

        // The commands that reached the stand-ins, waiting a while for the one given.
        public static string[] Log(string state, string awaited = null)
        {
            string log = Path.Combine(state, "commands.log");
            SpinWait.SpinUntil(() => awaited == null || File.Exists(log) && Array.IndexOf(File.ReadAllLines(log), awaited) >= 0, 5000);
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        // The URL of a site on 127.0.0.1 that answers one request.
        public static string SiteUp()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    stream.Read(new byte[4096], 0, 4096);
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 0\r\n\r\n");
                    stream.Write(answer, 0, answer.Length);
                }
                listener.Stop();
            });
            return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
        }

        // The URL of a closed port on 127.0.0.1.
        public static string SiteDown()
        {
            return "http://127.0.0.1:" + FreePort() + "/";
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            listener.Stop();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        // Runs the action, answering each message box it shows with the reply; returns their texts.
        public static List<string> Answering(DialogResult reply, Action action)
        {
            var texts = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (box.GetType().Name == "MessageBoxForm" && box.DialogResult == DialogResult.None)
                        {
                            texts.Add(Field<string>(box, "msgbox_text"));
                            box.DialogResult = reply;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        private static string TempFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        public static void Call(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Base, path)));
            File.WriteAllText(Path.Combine(Base, path), text);
        }

        // A running process under the given name: a copy of sleep, since mono names a process after its file.
        public static Process Running(string name)
        {
            string file = Path.Combine(TempFolder(), name);
            File.Copy("/bin/sleep", file, true);
            return Process.Start(file, "60");
        }
    }
}
