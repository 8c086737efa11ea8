/*
 * Builds a small plug-in assembly from source at run time into a fresh folder and puts a
 * non-assembly file beside it. It then checks that PlugInManager.Load finds, describes and
 * instantiates the plug-in. The folder is removed in finally, even when an assertion fails.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using PribeVo;
using PribeVo.PlugInSystem;
using Xunit;

namespace AlbeVio.Tests.Base
{
    public class PlugInTests
    {
        // a plug-in as one comes from outside the program, built into its own assembly
        private const string SamplePlugIn = @"
using System;
using System.Globalization;
using PribeVo.PlugInSystem;
namespace Sample
{
    public class SamplePlugIn : IPlugIn
    {
        public string PlugInName { get { return ""SamplePlugIn""; } }
        public string Display { get { return ""Sample""; } }
        public Version Version { get { return new Version(1, 2); } }
        public CultureInfo Culture { get; set; }
        public event DataRequestEventHandler DataRequest;
        public void SetData(object data) { }
        public bool PerformAction() { return DataRequest == null; }
    }
}";

        [Fact]
        public void PlugInInTheFolderIsFoundAndInstantiated()
        {
            string dir = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string assembly = Path.Combine(dir, "Sample.PlugIn.dll");
                // The plug-in references System.dll and the assembly that defines IPlugIn, so it
                // implements the same interface type the manager looks for.
                CompilerParameters options = new CompilerParameters(new string[] { "System.dll", typeof(IPlugIn).Assembly.Location }, assembly);
                CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(options, SamplePlugIn);
                Assert.False(built.Errors.HasErrors);
                // a file that is no assembly is skipped
                File.WriteAllText(Path.Combine(dir, "readme.txt"), "not an assembly");

                // The readme.txt beside the assembly must be passed over without Load throwing.
                PlugInManager.Load(dir);

                // PlugIns can hold plug-ins from other folders, so the entry is picked by its file
                // path.
                PlugInInformation info = PlugInManager.PlugIns.Single(p => p.PlugInPath == assembly);
                Assert.Equal("Sample.SamplePlugIn", info.InstantiableName);
                Assert.Equal("SamplePlugIn", info.PlugIn.PlugInName);
                Assert.Equal(new Version(1, 2), info.PlugIn.Version);
                // The sample returns true only while nobody subscribes to DataRequest, so this
                // also shows that loading attached no handler.
                Assert.True(info.PlugIn.PerformAction());
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (Exception) { }
            }
        }
    }
}
