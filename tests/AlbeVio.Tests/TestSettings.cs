using System;
using System.IO;
using System.Reflection;
using PribeVo.eco;
using Xunit.Abstractions;
using Xunit.Sdk;

// The parts share one settings store (AlbeVioBase) and WinForms under Mono: the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestFramework("AlbeVio.Tests.TestRun", "AlbeVio.Tests")]

namespace AlbeVio.Tests
{
    /// <summary>
    /// The test run's shared setup: before any test, the settings store and the data path (where projects and
    /// their backups go) are moved into a folder of the run's own, which is removed when the run ends. The
    /// user's own store and data folder stay as they were.
    /// </summary>
    public class TestRun : XunitTestFramework
    {
        /// <summary>The folder of the test run, removed at its end.</summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "albevio_tests_" + Guid.NewGuid().ToString("N"));

        /// <summary>The settings store of the test run.</summary>
        public static readonly string SettingsFile = Path.Combine(Folder, "ProgramSettings.sqlite");

        public TestRun(IMessageSink messageSink) : base(messageSink)
        {
            Directory.CreateDirectory(Folder);
            typeof(AlbeVioBase).GetField("dbPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, SettingsFile);
            AlbeVioBase.GetInstance().DataPath = Path.Combine(Folder, "Data");
            // xunit disposes the framework on a task that the end of the run cuts off: the folder goes with the
            // test domain (or with the process, where the tests run in its own domain).
            AppDomain.CurrentDomain.DomainUnload += delegate { RemoveFolder(); };
            AppDomain.CurrentDomain.ProcessExit += delegate { RemoveFolder(); };
        }

        static void RemoveFolder()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
