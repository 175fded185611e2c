using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Reflection into the forms' private handlers and fields, and files beside the programs.
    internal static class Support
    {
        // The programs add their file names straight to BaseDirectory, which under mono lacks
        // the closing separator that a program's own domain has when xunit makes the domain.
        public static readonly string Base = WithSeparator();

        private static string WithSeparator()
        {
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = setup.ApplicationBase.TrimEnd('/') + "/";
            return AppDomain.CurrentDomain.BaseDirectory;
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
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, name);
            File.Copy("/bin/sleep", file, true);
            return Process.Start(file, "60");
        }
    }
}
