/*
 * Tests drive the real main window, frmMain, through its own menu items and check the project it
 * ends up holding. The constructor points the shared AlbeVioBase settings at a fresh temporary
 * folder and turns off automatic startup work, and Dispose writes every touched setting back. The
 * Answer timer fills in or closes the modal dialogs the jobs open, and each test asserts that no
 * unexpected dialog was noted. Helpers write a saved project, a trip file and a driver card file
 * as input. The xUnit collection keeps these tests from running in parallel with each other, since
 * they share one settings singleton.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PribeVo;
using PribeVo.eco;
using PribeVo.eco.AlbeVio;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoProject;
using PribeVo.EcoFileLib;
using PribeVo.PlugInSystem;
using Xunit;

namespace AlbeVio.Tests.App
{
    /// <summary>
    /// The main window and its jobs, run through frmMain's own menus. Dialogs the jobs
    /// open are answered by a timer, so a test never waits for a person.
    /// </summary>
    [Collection("AppSettings")]
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// A folder unique to each test instance, named by a GUID without hyphens; Dispose deletes
        /// it with everything in it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "app_" + Guid.NewGuid().ToString("N"));
        readonly AlbeVioBase settings = AlbeVioBase.GetInstance();
        readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        // Paths whose default follows the program's folder: one that was unset is unset again.
        static readonly string[] paths = { "DataPath", "CarTypesXmlPath", "PlugInPath" };
        /// <summary>
        /// Names the settings store held before this test ran; Dispose uses it to tell which path
        /// keys it must remove again.
        /// </summary>
        readonly string[] stored;
        /// <summary>
        /// Each name must be a public property of AlbeVioBase, or GetProperty returns null and the
        /// constructor or Dispose throws.
        /// </summary>
        static readonly string[] keep = { "DataPath", "ChipcardPath", "AutoOpenLastProject", "LastOpendProjectFile", "OutputMiles",
            "OutputAverageConsume", "AutoReadTrip", "AutoReadDriver", "AutoGenerateProject", "AutoOpenLastProjectWhileRead", "Language", "CarTypesXmlPath", "PlugInPath", "PrintGraphics" };

        public MainWindowTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "data"));
            // Read before any setter below runs, so it lists only keys that existed before the
            // test.
            stored = settings.GetRegistryNames(settings.RegistryPath.TrimEnd('\\'));   // the store keeps the base path without its last backslash
            // Snapshot of every kept setting, taken before the overwrites below, for Dispose to
            // restore.
            foreach (string name in keep) saved[name] = typeof(AlbeVioBase).GetProperty(name).GetValue(settings, null);
            settings.DataPath = Path.Combine(dir, "data");
            // Automatic opening and card reading start off; the tests that need them turn them on
            // themselves.
            settings.ChipcardPath = "";
            settings.AutoOpenLastProject = false;
            settings.AutoReadTrip = false;
            settings.AutoReadDriver = false;
            settings.Language = "en";
            settings.PrintGraphics = false;
        }

        public void Dispose()
        {
            // Restores every kept value first; the loop below then runs on the keys those setters
            // wrote back.
            foreach (string name in keep) typeof(AlbeVioBase).GetProperty(name).SetValue(settings, saved[name], null);
            foreach (string name in paths)
            {
                // A path key absent at construction is deleted even though its setter just wrote
                // it, so it reads as unset again.
                if (!stored.Contains(name)) settings.DeleteRegistryKey(settings.RegistryPath, name);
            }
            // A failed delete, such as a file still held open, is swallowed so cleanup never fails
            // a test.
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }

        /// <summary>Every tick: answer each open dialog with the given action; a dialog not
        /// answered is closed and its text noted.</summary>
        static Timer Answer(List<string> seen, Func<Form, bool> answer)
        {
            // A Windows Forms timer ticks on the UI thread only while messages are pumped, which
            // happens inside a dialog's modal loop, DoEvents or Application.Run.
            Timer t = new Timer();
            t.Interval = 200;
            t.Tick += delegate
            {
                // Copied first, since closing a form changes OpenForms while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Only shown modal dialogs are handled; the main window and its MDI children
                    // are not modal and are left alone.
                    if (!f.Modal || !f.Visible) continue;
                    // True means the action handled the dialog and it stays open; false lets it be
                    // closed and noted as unexpected.
                    if (answer != null && answer(f)) continue;
                    // Noted as "TypeName: caption"; the crash test matches the prefix frmAppError.
                    seen.Add(f.GetType().Name + ": " + f.Text);
                    f.Close();
                }
            };
            t.Start();
            return t;
        }

        /// <summary>
        /// Depth-first search through nested drop-downs, returning the first item with that Name,
        /// or null, on which Click throws.
        /// </summary>
        static ToolStripItem Item(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem i in items)
            {
                if (i.Name == name) return i;
                ToolStripItem found = i is ToolStripDropDownItem ? Item(((ToolStripDropDownItem)i).DropDownItems, name) : null;
                if (found != null) return found;
            }
            return null;
        }

        static void Click(frmMain main, string item)
        {
            // PerformClick runs the handler synchronously, and any dialog it opens spins a modal
            // loop the timer answers, so the job has finished when this returns.
            Item(main.MainMenuStrip.Items, item).PerformClick();
        }

        /// <summary>
        /// Saves a project with one trainee into the data folder and fails the test at once if
        /// saving fails.
        /// </summary>
        static Project SavedProject(string name, string dataPath)
        {
            Project p = new Project();
            p.Name = name;
            p.Location = "Berlin";
            p.StartTime = p.EndTime = new DateTime(2024, 3, 5);
            Trainee t = p.CreateTrainee();
            t.Forename = "Anna";
            t.Lastname = "Berg";
            p.Personal.Trainees.Add(t.Key, t);
            Assert.True(p.Save(dataPath));
            return p;
        }

        /// <summary>
        /// Three samples: timestamps 0, 1000 and 2000, speeds 0, 10 and 20, distances 0, 0.1 and
        /// 0.2.
        /// </summary>
        static void WriteTrip(string path)
        {
            EcoFile f = new EcoFile();
            f.Header.TripVersion = 2;
            f.Header.Serial = 4711;
            f.Header.TripBegin = new DateTime(2024, 3, 5, 14, 30, 15);
            for (int i = 0; i < 3; i++)
            {
                EcoFileData d = new EcoFileData();
                d.Timestamp = (uint)(i * 1000);
                d.CurrentSpeed = 10 * i;
                d.Distance = 0.1f * i;
                f.Data.Add(d);
            }
            // The stream is closed before the window reads the file.
            using (FileStream fs = File.Create(path)) f.Write(fs);
        }

        static void WriteDriver(string path, string forename, string surname)
        {
            EcoDriverFile card = new EcoDriverFile();
            card.DriverForename = forename;
            card.DriverSurname = surname;
            card.TrainerForename = "";
            card.TrainerSurname = "";
            using (FileStream fs = File.Create(path)) card.Write(fs);
        }

        [Fact]
        public void StartReopensTheLastProjectWithItsWindow()
        {
            // The startup settings point at this saved file, so a fresh window should reopen it.
            Project p = SavedProject("Fleet", settings.DataPath);
            settings.AutoOpenLastProject = true;
            settings.LastOpendProjectFile = p.Filename;
            List<string> seen = new List<string>();
            using (frmMain main = new frmMain(new string[0]))
            using (Timer t = Answer(seen, null))
            {
                main.Show();
                // One pump after Show precedes the checks; seen staying empty means startup opened
                // no dialog.
                Application.DoEvents();
                Assert.NotNull(main.CurrentProject);
                Assert.Equal("Fleet", main.CurrentProject.Name);
                Assert.Contains(main.MdiChildren, f => f is ProjectForm);
                Assert.Contains("Fleet", main.Text);
                main.Hide();
            }
            Assert.Empty(seen);
        }

        [Fact]
        public void NewDriverFromTheMenuMarksASavedProjectChangedAndShowsIt()
        {
            Project p = SavedProject("Course", settings.DataPath);
            // Cleared so the assertion below shows the menu job itself marked the project changed.
            p.IsChanged = false;
            List<string> seen = new List<string>();
            using (frmMain main = new frmMain(new string[0]))
            using (Timer t = Answer(seen, f =>
            {
                // An empty TraineeInputForm gets names and a queued OK; one already filled returns
                // true and waits for that click; any other form returns false and is closed.
                if (!(f is TraineeInputForm) || ((TextBox)f.Controls.Find("txtLastname", true)[0]).Text.Length > 0) return f is TraineeInputForm;
                ((TextBox)f.Controls.Find("txtForename", true)[0]).Text = "Ivo";
                ((TextBox)f.Controls.Find("txtLastname", true)[0]).Text = "Kalns";
                // BeginInvoke defers the click until this tick returns, so OK and anything it
                // opens run outside the tick.
                f.BeginInvoke((MethodInvoker)delegate { ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); });
                return true;
            }))
            {
                main.CurrentProject = p;
                Click(main, "tsmiDriverNew");
                Assert.True(p.IsChanged);
                // The project's own window; its browser tree is searched three levels deep, roots,
                // children and grandchildren, for the new name.
                TreeView tree = (TreeView)((Form)p.GetForm(main)).Controls.Find("tvProjectBrowser", true)[0];
                Assert.Contains(tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Concat(n.Nodes.Cast<TreeNode>().SelectMany(c => c.Nodes.Cast<TreeNode>()))), n => n.Text.Contains("Kalns"));
            }
            Assert.Empty(seen);
        }

        [Fact]
        public void OptionsAcceptedAreSavedAndAppliedToTheOpenProject()
        {
            settings.OutputMiles = false;
            settings.OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.Standard;
            List<string> seen = new List<string>();
            bool answered = false;
            using (frmMain main = new frmMain(new string[0]))
            using (Timer t = Answer(seen, f =>
            {
                // Only frmOptions is answered; the flag makes later ticks leave it open for the
                // queued click instead of setting the boxes again.
                if (!(f is frmOptions)) return false;
                if (answered) return true;
                answered = true;
                ((CheckBox)f.Controls.Find("chkOutputMiles", true)[0]).Checked = true;
                ((RadioButton)f.Controls.Find("rbOutputDistanceToVolume", true)[0]).Checked = true;
                // clicked after this tick, so a message the dialog shows is answered by the next one
                f.BeginInvoke((MethodInvoker)delegate { ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick(); });
                return true;
            }))
            {
                main.CurrentProject = new Project();
                Click(main, "tsmiSettings");
                // Both changes must reach the open project here, and the stored settings below
                // once the window is gone.
                Assert.True(main.CurrentProject.OutputMiles);
                Assert.Equal(AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume, main.CurrentProject.OutputAverageConsume);
            }
            Assert.Empty(seen);
            Assert.True(settings.OutputMiles);
            Assert.Equal(AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume, settings.OutputAverageConsume);
        }

        [Fact]
        public void ChipCardFolderIsReadIntoTheProject()
        {
            string card = Path.Combine(dir, "card");
            Directory.CreateDirectory(card);
            // The card folder holds one driver file and one trip file, the input the read job
            // looks for.
            WriteDriver(Path.Combine(card, "driver.idn"), "Carl", "Kurz");
            WriteTrip(Path.Combine(card, "trip1.tra"));
            settings.ChipcardPath = card;
            List<string> seen = new List<string>();
            using (frmMain main = new frmMain(new string[0]))
            using (Timer t = Answer(seen, null))
            {
                main.CurrentProject = new Project();
                Click(main, "tsmiReadChipcard");
                // Single fails unless exactly one trainee was created, and the trip must point to
                // that same object, so the trip was linked to the driver read from the card.
                Trainee driver = main.CurrentProject.Personal.Trainees.Values.Single();
                Assert.Equal("Kurz", driver.Lastname);
                Assert.Same(driver, main.CurrentProject.TripCollection.Cast<TripInformation>().Single().Trainee);
            }
        }

        [Fact]
        public void AutoReadImportsTripsFromACardWithoutDriverFile()
        {
            string card = Path.Combine(dir, "card");
            Directory.CreateDirectory(card);
            WriteTrip(Path.Combine(card, "trip1.tra"));
            settings.ChipcardPath = card;
            // With automatic reading and project creation on, the trip is imported even though no
            // driver file exists.
            settings.AutoReadTrip = true;
            settings.AutoGenerateProject = true;
            List<string> seen = new List<string>();
            using (frmMain main = new frmMain(new string[0]))
            using (Timer t = Answer(seen, null))
            {
                main.Show();
                // Polls for up to ten seconds, pumping messages every 50 ms, and stops early once
                // a project holds a trip.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (DateTime.Now < end && (main.CurrentProject == null || main.CurrentProject.TripCollection.Count == 0))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.NotNull(main.CurrentProject);
                Assert.Equal(1, main.CurrentProject.TripCollection.Count);
                main.Hide();
            }
        }

        /// <summary>
        /// Compiled at run time: its menu item, named for Click and placed under tsmiOptions,
        /// raises a data request for the trainee dictionary, and SetData appends each trainee's
        /// last name to Answer. Doubled quotes stand for one quote in a verbatim string.
        /// </summary>
        const string PlugInSource = @"
using System; using System.Collections.Generic; using System.Drawing; using System.Globalization; using System.Windows.Forms;
using PribeVo.PlugInSystem; using PribeVo.eco.EcoDataLib;
public class TraineeAsker : IPlugInIntegration
{
    readonly ToolStripMenuItem item = new ToolStripMenuItem(""Ask"");
    public string Answer = """";
    public TraineeAsker() { item.Name = ""tsmiAskTrainees""; item.Click += delegate { DataRequest(this, new DataRequestArgs(typeof(Dictionary<string, Trainee>))); }; }
    public string PlugInName { get { return ""TraineeAsker""; } }
    public string Display { get { return ""Trainee asker""; } }
    public Version Version { get { return new Version(1, 0); } }
    public CultureInfo Culture { get; set; }
    public event DataRequestEventHandler DataRequest;
    public void SetData(object data) { foreach (Trainee t in ((Dictionary<string, Trainee>)data).Values) Answer += t.Lastname; }
    public bool PerformAction() { return true; }
    public ToolStripItem[] ToolStripItems { get { return new ToolStripItem[0]; } }
    public ToolStripItem[] MenuItems { get { return new ToolStripItem[] { item }; } }
    public string MenuItemParentName { get { return ""tsmiOptions""; } }
    public Image MenuImage { get { return null; } }
}";

        [Fact]
        public void PlugInInThePlugInFolderGetsItsMenuEntryAndItsData()
        {
            string plugIns = Path.Combine(dir, "plugins");
            Directory.CreateDirectory(plugIns);
            // References the framework assemblies and those defining IPlugIn, Trainee and
            // IEcoObject; the DLL is written straight into the plug-in folder.
            var options = new System.CodeDom.Compiler.CompilerParameters(new string[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll",
                typeof(IPlugIn).Assembly.Location, typeof(Trainee).Assembly.Location, typeof(PribeVo.TaldaNo.IEcoObject).Assembly.Location }, Path.Combine(plugIns, "TraineeAsker.dll"));
            var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, PlugInSource);
            // CodeDom's Errors also holds warnings, so a warning fails here as well.
            Assert.Empty(result.Errors);
            settings.PlugInPath = plugIns;
            try
            {
                using (frmMain main = new frmMain(new string[0]))
                {
                    main.Show();
                    // PlugInManager.PlugIns is static; exactly one entry must come from this
                    // test's folder.
                    PlugInInformation info = PlugInManager.PlugIns.Single(p => p.PlugInPath.StartsWith(plugIns));
                    main.CurrentProject = SavedProject("Fleet", settings.DataPath);
                    Click(main, "tsmiAskTrainees");
                    // The single trainee's last name from SavedProject, so the request was
                    // answered with the current project's trainees.
                    Assert.Equal("Berg", info.PlugIn.GetType().GetField("Answer").GetValue(info.PlugIn));
                    main.Hide();
                }
            }
            finally
            {
                // Removed from the static list so later tests do not see this plug-in; copied
                // first because removing alters the list being filtered.
                foreach (PlugInInformation p in PlugInManager.PlugIns.Where(p => p.PlugInPath.StartsWith(plugIns)).ToArray()) PlugInManager.PlugIns.Remove(p);
            }
        }

        [Fact]
        public void CrashInTheMainWindowShowsTheErrorDialogAndSavesTheProject()
        {
            List<string> seen = new List<string>();
            bool thrown = false;
            // Throws from a tick, on the UI thread inside the program's own message loop, after
            // giving the window a named project to save.
            Timer crash = new Timer();
            crash.Interval = 300;
            crash.Tick += delegate
            {
                frmMain main = Application.OpenForms.OfType<frmMain>().FirstOrDefault();
                // The flag limits it to one throw, so the handler and Answer can finish the run.
                if (main == null || thrown) return;
                thrown = true;
                Project p = new Project();
                p.Name = "Crashed";
                p.Location = "Berlin";
                p.StartTime = p.EndTime = DateTime.Now;
                main.CurrentProject = p;
                throw new InvalidOperationException("test crash");
            };
            crash.Start();
            using (Timer t = Answer(seen, null))
            {
                // Program.Main is private and static, so it is reached by reflection; Invoke
                // blocks until the program exits.
                MethodInfo run = typeof(frmMain).Assembly.GetType("PribeVo.eco.AlbeVio.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                run.Invoke(null, new object[] { new string[0] });
            }
            crash.Dispose();
            Assert.Contains(seen, s => s.StartsWith("frmAppError"));
            // Searched recursively: exactly one saved project file must contain the crashed
            // project's name.
            Assert.Single(Directory.GetFiles(settings.DataPath, "*.tpr", SearchOption.AllDirectories), f => f.Contains("Crashed"));
        }
    }
}
