/*
 * Drives the project workflow end to end through the project API and, where there is none, through
 * reflection on private form fields, buttons and methods. xUnit builds a new instance for each
 * test. The constructor snapshots four application settings and points the data, chip card and car
 * type paths at a fresh temp folder holding a one-model car type table. Dispose restores those
 * settings and deletes the folder. Modal dialogs raised inside the code under test are answered by
 * Answer's polling timer. Tra and Dat write input trips, and SavedProject and WithTrips build a
 * saved project with people, a vehicle and optionally two imported trips.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PribeVo.DravoTix;
using PribeVo.eco;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoProject;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoVehicle;
using PribeVo.EcoFileLib;
using PribeVo.TaldaNo;
using Xunit;

// Namespace "Projects", not "Project": a namespace AlbeVio.Tests.Project would hide the type
// Project from the other test areas that use it by its short name.
namespace AlbeVio.Tests.Projects
{
    /// <summary>
    /// Projects (new, save, open, backup), importing trips and chip cards, the project
    /// window with editor and comparison, CSV/DAT export and the explorer. Each test works in a
    /// temp data folder; dialogs are answered by a timer.
    /// </summary>
    [Collection("AppSettings")]
    public class ProjectJobTests : IDisposable
    {
        /// <summary>
        /// A fresh Guid per instance gives every test its own folder, so project files from
        /// different tests never meet.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "prj_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The settings object from GetInstance is shared by the whole process; the AppSettings
        /// collection keeps xUnit from running these tests in parallel with others in that
        /// collection while the paths point here.
        /// </summary>
        readonly AlbeVioBase settings = AlbeVioBase.GetInstance();
        /// <summary>
        /// The settings this class overwrites; their previous values are read by reflection into
        /// saved and written back in Dispose.
        /// </summary>
        static readonly string[] keep = { "DataPath", "ChipcardPath", "CarTypesXmlPath", "AutoReadTrip" };
        readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        /// <summary>
        /// Names already present in the settings store before the test, used by Dispose to decide
        /// which keys the test itself created.
        /// </summary>
        readonly string[] stored;
        /// <summary>
        /// MDI parent for the project and explorer windows and owner passed to New; Dispose
        /// disposes it first.
        /// </summary>
        readonly Form main = new Form { IsMdiContainer = true };

        public ProjectJobTests()
        {
            stored = settings.GetRegistryNames(settings.RegistryPath.TrimEnd('\\'));   // the store keeps the base path without its last backslash
            // Each kept property is read by name through reflection, so keep may list only public
            // instance properties of AlbeVioBase; a wrong name makes GetProperty return null and
            // the constructor throw.
            foreach (string name in keep) saved[name] = typeof(AlbeVioBase).GetProperty(name).GetValue(settings, null);
            Directory.CreateDirectory(Path.Combine(dir, "data"));
            Directory.CreateDirectory(Path.Combine(dir, "card"));
            settings.DataPath = Path.Combine(dir, "data");
            settings.ChipcardPath = Path.Combine(dir, "card");
            settings.CarTypesXmlPath = Path.Combine(dir, "cartypes.xml");
            settings.AutoReadTrip = false;
            // A single manufacturer whose model carries a diesel and a petrol code; the import
            // tests write trips with either code and expect that model with the matching fuel
            // type.
            File.WriteAllText(settings.CarTypesXmlPath, "<cartypes version=\"1.0\"><manufacturer><name>Testwerk</name><model><modelname>Kombi</modelname>"
                + "<modeltype>1</modeltype><codediesel>101</codediesel><codepetrol>102</codepetrol></model></manufacturer></cartypes>");
        }

        public void Dispose()
        {
            main.Dispose();
            // The saved values are written back first. Then only CarTypesXmlPath and DataPath are
            // removed, and only when the store lacked them at construction.
            foreach (string name in keep) typeof(AlbeVioBase).GetProperty(name).SetValue(settings, saved[name], null);
            foreach (string name in new[] { "CarTypesXmlPath", "DataPath" })
            {
                if (!stored.Contains(name)) settings.DeleteRegistryKey(settings.RegistryPath, name);
            }
            // Deleting can fail while a file is still open; the exception is swallowed so cleanup
            // never replaces the test's own result.
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }

        // ---- helpers -------------------------------------------------------------------

        /// <summary>Answers every modal dialog that <paramref name="answer"/> takes; others are closed.</summary>
        static Timer Answer(Func<Form, bool> answer)
        {
            // A Windows Forms timer ticks on the UI thread. A modal dialog runs its own message
            // loop, so these ticks keep firing while the code under test is blocked in ShowDialog.
            Timer t = new Timer { Interval = 150 };
            t.Tick += delegate
            {
                // The forms are copied to an array because closing one changes
                // Application.OpenForms during the loop. A visible modal form is closed when the
                // callback returns false, which ends its ShowDialog as cancelled.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Modal && f.Visible && !answer(f)) f.Close();
            };
            // Callers must Stop the timer after the blocking call; until then it inspects every
            // dialog every 150 ms.
            t.Start();
            return t;
        }

        static IEnumerable<Control> All(Control c)
        {
            // Depth-first, parent before children, over the whole control tree, so controls nested
            // in panels and user controls are found too.
            foreach (Control x in c.Controls) { yield return x; foreach (Control y in All(x)) yield return y; }
        }

        static T Field<T>(object o, string name)
        {
            // Walks up the base types because GetField with NonPublic does not return private
            // fields declared in a base class; a field of the wrong type throws on the cast.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static bool ClickButton(Form f, string text)
        {
            // Ampersands are removed so a mnemonic caption such as &Yes matches Yes, and the first
            // match in depth-first order wins. A null text matches no button, so the method
            // returns false.
            Button b = All(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == text);
            if (b == null) return false;
            b.PerformClick();
            return true;
        }

        /// <summary>A binary trip file written through the EcoFile writers (V2 or V3).</summary>
        static string Tra(string path, int version, DateTime begin, uint carCode, float litresPer100)
        {
            // Creates the parent folder, so callers can name files in folders that do not exist
            // yet.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Version 3 selects the V3 file and sample classes and any other value the base
            // classes, while TripVersion records the number as given.
            EcoFile f = version == 3 ? new EcoFile_V3() : new EcoFile();
            f.Header.TripVersion = (uint)version;
            f.Header.FirmwareVersion = new EcoFileHeader.Version(2, 3, 15);
            f.Header.TripBegin = begin;
            f.Header.Serial = 77;
            // The third identifier element carries the car code that the import looks up in the
            // car type table written by the constructor.
            uint[] id = f.Header.Identifier; id[2] = carCode; f.Header.Identifier = id;
            float km = 0;
            // Thirty samples one second apart at 50 km/h. Each adds 50/3600 ≈ 0.01389 km, so the
            // distance ends near 0.417 km. The consumption is distance × litresPer100 / 100, for
            // example 0.417 × 8 / 100 ≈ 0.033 l.
            for (int i = 0; i < 30; i++)
            {
                EcoFileData d = version == 3 ? new EcoFileData_V3() : new EcoFileData();
                km += 50f / 3600f;
                d.Timestamp = (uint)(i * 1000); d.TripTimeInMilliseconds = (uint)(i * 1000);
                d.CurrentSpeed = 50; d.AverageSpeed = 50; d.Distance = km; d.Consumption = km * litresPer100 / 100f;
                d.AverageConsumption = litresPer100; d.CurrentConsumption = litresPer100;
                d.SetIndex(i);
                f.Data.Add(d);
            }
            // The stream is closed before returning, so callers can open the file again.
            using (FileStream fs = new FileStream(path, FileMode.Create)) f.Write(fs);
            return path;
        }

        /// <summary>A DAT text file made from a trip through Trip.WriteText.</summary>
        static string Dat(string path, DateTime begin)
        {
            // The trip is first written as a binary V2 file named path plus .tra and read back.
            // Its header then gets driver, instructor and car text, and the whole trip is written
            // out as text at path.
            Trip t = new Trip();
            using (FileStream fs = new FileStream(Tra(path + ".tra", 2, begin, 0, 7f), FileMode.Open)) t.Read(fs);
            EcoTextFileHeader h = t.GetTextFileHeader();
            h.DriverFirstName = "Dora"; h.DriverLastName = "Dat"; h.InstructorFirstName = "Ivo"; h.InstructorLastName = "Instruct";
            h.DrivingCar = "Opel Astra Caravan";
            t.SetTextFileHeader(h);
            // Written with the single-byte Latin-1 encoding instead of the StreamWriter default,
            // UTF-8.
            using (StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.GetEncoding("ISO-8859-1"))) t.WriteText(sw);
            return path;
        }

        /// <summary>
        /// Builds a project with two trainees, one trainer and one diesel vehicle and saves it into
        /// the temp data folder; a failed save fails the test at once.
        /// </summary>
        PribeVo.eco.EcoProject.Project SavedProject()
        {
            var p = new PribeVo.eco.EcoProject.Project();
            p.Name = "Course"; p.Location = "Linz";
            foreach (string[] n in new[] { new[] { "Anna", "Alpha" }, new[] { "Bert", "Beta" } })
            {
                Trainee t = p.CreateTrainee(); t.Forename = n[0]; t.Lastname = n[1];
                // Trainees and trainers are stored in their dictionaries under their own Key.
                p.Personal.Trainees.Add(t.Key, t);
            }
            Trainer tr = p.CreateTrainer(); tr.Forename = "Tina"; tr.Lastname = "Trainer";
            p.Personal.Trainer.Add(tr.Key, tr);
            Vehicle v = p.CreateVehicle(); v.Manufacturer = "VW"; v.Model = "Golf"; v.Description = "VW Golf"; v.FuelType = CarTypes.FuelTypes.Diesel;
            p.Vehicles.Add(v);
            Assert.True(p.Save(settings.DataPath));
            return p;
        }

        /// <summary>
        /// Adds two trips with car code 101: a V2 trip at 8 l/100km and a V3 trip at 6 l/100km two
        /// hours later. Both are assigned to the first trainee and the single trainer. The
        /// comparison test depends on the 8 and 6 values.
        /// </summary>
        PribeVo.eco.EcoProject.Project WithTrips()
        {
            var p = SavedProject();
            Trainee anna = p.Personal.Trainees.Values.First(t => t.Forename == "Anna");
            string a = Tra(Path.Combine(dir, "in", "one.tra"), 2, new DateTime(2026, 5, 4, 9, 0, 0), 101, 8f);
            string b = Tra(Path.Combine(dir, "in", "two.tra"), 3, new DateTime(2026, 5, 4, 11, 0, 0), 101, 6f);
            Assert.True(p.ReadEcoTrips(new[] { a, b }, anna, p.Personal.Trainer.Values.First(), false));
            return p;
        }

        /// <summary>
        /// Pumps the message queue in small steps instead of sleeping, so shown forms can load, lay
        /// out and handle the selection events the test queues.
        /// </summary>
        static void Wait(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        // ---- jobs ----------------------------------------------------------------------

        [Fact]
        public void NewProject_SaveAndOpen_GivesTheSameProject()
        {
            var p = new PribeVo.eco.EcoProject.Project();
            // New shows a modal ProjectInputForm; the timer fills name and location on its inner
            // ProjectControl and clicks OK.
            Timer t = Answer(f =>
            {
                if (!(f is ProjectInputForm)) return false;
                ProjectControl pc = Field<ProjectControl>(f, "pcProject");
                Field<TextBox>(pc, "txtProjectName").Text = "Course";
                Field<TextBox>(pc, "txtLocation").Text = "Linz";
                return ClickButton(f, "OK");
            });
            main.Show();
            bool created = p.New(main);
            // Stopped right away so the timer cannot close dialogs raised later in the test.
            t.Stop();
            Assert.True(created);
            Assert.Equal("Course", p.Name);

            foreach (string[] n in new[] { new[] { "Anna", "Alpha" }, new[] { "Bert", "Beta" } })
            {
                Trainee tn = p.CreateTrainee(); tn.Forename = n[0]; tn.Lastname = n[1];
                p.Personal.Trainees.Add(tn.Key, tn);
            }
            Trainer tr = p.CreateTrainer(); tr.Forename = "Tina"; tr.Lastname = "Trainer";
            p.Personal.Trainer.Add(tr.Key, tr);
            Vehicle v = p.CreateVehicle(); v.Manufacturer = "VW"; v.Model = "Golf"; v.Description = "VW Golf";
            p.Vehicles.Add(v);
            // The .tpr keeps DistancePerVolume, which the second output key used to reset.
            p.OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume;
            p.OutputMiles = true;
            Assert.True(p.Save(settings.DataPath));
            p.GetForm().Dispose();

            // The save lays out one project folder with one .tpr file. Its subfolders hold two
            // .tre, one .tai and one .tvi file, counts that match two trainees, one trainer and
            // one vehicle.
            string folder = Path.GetDirectoryName(p.Filename);
            Assert.Single(Directory.GetFiles(folder, "*.tpr"));
            Assert.Equal(2, Directory.GetFiles(folder, "*.tre", SearchOption.AllDirectories).Length);
            Assert.Single(Directory.GetFiles(folder, "*.tai", SearchOption.AllDirectories));
            Assert.Single(Directory.GetFiles(folder, "*.tvi", SearchOption.AllDirectories));

            // A fresh project loaded from the .tpr must return the same name, location, people,
            // vehicle and both output settings.
            var q = new PribeVo.eco.EcoProject.Project();
            Assert.True(q.Load(p.Filename));
            Assert.Equal("Course", q.Name);
            Assert.Equal("Linz", q.Location);
            Assert.Equal(new[] { "Anna Alpha", "Bert Beta" }, q.Personal.Trainees.Values.Select(x => x.Forename + " " + x.Lastname).OrderBy(x => x));
            Assert.Equal("Tina", q.Personal.Trainer.Values.Single().Forename);
            Assert.Equal("Golf", q.Vehicles.Single().Model);
            Assert.Equal(AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume, q.OutputAverageConsume);
            Assert.True(q.OutputMiles);

            // a save whose vehicle folder cannot be made fails and keeps the project changed
            string vehicles = Path.GetDirectoryName(Directory.GetFiles(folder, "*.tvi", SearchOption.AllDirectories)[0]);
            // An empty file takes the folder's path, so the directory cannot be created on the
            // next save.
            Directory.Delete(vehicles, true);
            File.WriteAllText(vehicles, "");
            p.IsChanged = true;
            Assert.False(p.Save(settings.DataPath));
            Assert.True(p.IsChanged);
        }

        [Fact]
        public void Import_TraV2V3AndDat_AddTripsWithPeopleAndVehicle()
        {
            var p = WithTrips();
            // The two imports must yield one V2 and one V3 trip, in any order, each carrying the
            // given trainee and trainer and the vehicle found from car code 101.
            TripInformation[] trips = p.TripCollection.Cast<TripInformation>().ToArray();
            Assert.Equal(new uint[] { 2, 3 }, trips.Select(x => x.Trip.Header.TripVersion).OrderBy(x => x));
            Assert.All(trips, x => Assert.Equal("Anna", x.Trainee.Forename));
            Assert.All(trips, x => Assert.Equal("Tina", x.Trainer.Forename));
            Assert.All(trips, x => Assert.Equal("Kombi", x.Vehicle.Model));
            Assert.All(trips, x => Assert.Equal(CarTypes.FuelTypes.Diesel, x.Vehicle.FuelType));

            // The DAT trip carries its people and car only in the text header. Its begin hour, 14,
            // tells it apart from the binary trips at 9 and 11. The car text is split after its
            // first word into manufacturer and model.
            string dat = Dat(Path.Combine(dir, "in", "trip.dat"), new DateTime(2026, 5, 4, 14, 0, 0));
            Assert.True(p.ReadDatTrips(new[] { dat }));
            TripInformation d = p.TripCollection.Cast<TripInformation>().Single(x => x.Trip.Header.TripBegin.Hour == 14);
            Assert.Equal("Dora", d.Trainee.Forename);
            Assert.Equal("Ivo", d.Trainer.Forename);
            Assert.Equal("Opel", d.Vehicle.Manufacturer);
            Assert.Equal("Astra Caravan", d.Vehicle.Model);
            // the copy lies in the project's trip folder, not beside the project folder
            string projectDir = Path.GetDirectoryName(p.Filename.Replace('\\', '/'));
            Assert.StartsWith(projectDir + "/", Path.GetFullPath(d.Trip.Filename.Replace('\\', '/')));
            Assert.True(File.Exists(d.Trip.Filename.Replace('\\', '/')));

            // After saving, a reload must see all three trips.
            Assert.True(p.Save(settings.DataPath));
            var q = new PribeVo.eco.EcoProject.Project();
            Assert.True(q.Load(p.Filename));
            Assert.Equal(3, q.TripCollection.Count);

            // the same file twice more: the second time, answering Yes overwrites the copy, which is then written anew
            Assert.True(p.ReadDatTrips(new[] { dat }));
            int asked = 0;
            Timer t = Answer(f => { asked++; return ClickButton(f, "Yes"); });
            Assert.True(p.ReadDatTrips(new[] { dat }));
            t.Stop();
            Assert.Equal(1, asked);
            Assert.True(File.Exists(p.TripCollection.Cast<TripInformation>().Last().Trip.Filename.Replace('\\', '/')));
        }

        [Fact]
        public void ReadEcoTrips_PetrolCode_GivesPetrolVehicle()
        {
            // A trip with car code 102 and no trainee or trainer still imports, and the table's
            // petrol code gives the same model as a petrol vehicle.
            var p = SavedProject();
            string a = Tra(Path.Combine(dir, "petrol", "p.tra"), 3, new DateTime(2026, 5, 6, 9, 0, 0), 102, 6f);
            Assert.True(p.ReadEcoTrips(new[] { a }, null, null, false));
            Vehicle v = p.TripCollection.Cast<TripInformation>().Single().Vehicle;
            Assert.Equal("Kombi", v.Model);
            Assert.Equal(CarTypes.FuelTypes.Petrol, v.FuelType);
        }

        [Fact]
        public void ChipCard_WrittenDriverFile_IsReadBackAsTraineeAndTrainer()
        {
            var p = SavedProject();
            Trainee carl = p.CreateTrainee(); carl.Forename = "Carl"; carl.Lastname = "Card";
            Trainer ida = p.CreateTrainer(); ida.Forename = "Ida"; ida.Lastname = "Instructor";
            // Writes driver.idn into ChipcardPath for a trainee and trainer that were created here
            // but never added to the project's collections; reading it back must report both and
            // leave both in the project.
            Assert.True(p.SaveDriverFile("driver.idn", carl, ida));
            string idn = Path.Combine(settings.ChipcardPath, "driver.idn");
            Assert.True(File.Exists(idn));

            Assert.True(p.ReadDriver(new[] { idn }));
            Assert.Equal("Carl", p.LastChipCardDriver.Forename);
            Assert.Equal("Ida", p.LastChipCardTrainer.Forename);
            Assert.Contains(p.Personal.Trainees.Values, x => x.Lastname == "Card");
            Assert.Contains(p.Personal.Trainer.Values, x => x.Lastname == "Instructor");
        }

        [Fact]
        public void Backup_WrittenOnChange_RestoresTheChangedProject()
        {
            var p = SavedProject();
            p.Personal.Trainees.Values.First(x => x.Forename == "Bert").Forename = "Berta";
            // Setting IsChanged writes a backup of the current state into the backup folder under
            // DataPath; setting it back to false deletes that file.
            p.IsChanged = true;
            string bkp = p.BackupFilename.Replace('\\', '/');
            Assert.True(File.Exists(bkp));
            Assert.Equal(Path.Combine(settings.DataPath, "backup"), Path.GetDirectoryName(bkp));

            var r = new PribeVo.eco.EcoProject.Project();
            // The backup is read through the reader overload of Load and must already hold the
            // renamed trainee.
            using (StreamReader sr = new StreamReader(bkp)) Assert.True(r.Load(sr));
            Assert.Equal("Course", r.Name);
            Assert.Contains(r.Personal.Trainees.Values, x => x.Forename == "Berta");

            p.IsChanged = false;
            Assert.False(File.Exists(bkp));
        }

        [Fact]
        public void Close_WithoutSaving_RaisesIsClosingAndRemovesTheBackup()
        {
            var p = SavedProject();
            p.Personal.Trainees.Values.First().Forename = "Changed";
            p.IsChanged = true;
            string bkp = p.BackupFilename.Replace('\\', '/');
            Assert.True(File.Exists(bkp));
            bool closing = false;
            p.IsClosing += delegate { closing = true; };
            // Close asks whether to save; answering No must still close, raise IsClosing and
            // delete the backup that IsChanged created.
            Timer t = Answer(f => ClickButton(f, "No"));
            bool closed = p.Close();
            t.Stop();
            Assert.True(closed);
            Assert.True(closing);
            Assert.False(File.Exists(bkp));
        }

        [Fact]
        public void ProjectWindow_EditorAcceptAndTwoTripComparison()
        {
            var p = WithTrips();
            // Fixed to Standard so the percentage checked below does not depend on the output type
            // the project was saved with.
            p.OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.Standard;
            ProjectForm pf = (ProjectForm)p.GetForm(main);
            main.Show(); pf.Show(); Wait(300);
            try
            {
                TreeView tree = Field<TreeView>(pf, "tvProjectBrowser");
                List<TreeNode> nodes = new List<TreeNode>();
                Action<TreeNodeCollection> walk = null;
                // Recursive walk collecting every node, since trainees, trips and vehicles sit
                // below the tree's root nodes.
                walk = c => { foreach (TreeNode n in c) { nodes.Add(n); walk(n.Nodes); } };
                walk(tree.Nodes);
                Assert.Contains(nodes, n => n.Tag is Trainee);
                Assert.Equal(2, nodes.Count(n => n.Tag is Trip));
                Assert.Contains(nodes, n => n.Tag is Vehicle);

                Panel content = Field<Panel>(pf, "pnlContent");
                TreeNode bert = nodes.First(n => n.Tag is Trainee && ((Trainee)n.Tag).Forename == "Bert");
                // Selecting a node loads its editor into pnlContent; the wait pumps messages until
                // the editor's controls exist.
                tree.SelectedNode = bert; Wait(200);
                All(content).OfType<TextBox>().First(x => x.Name == "txtForename").Text = "Berta";
                // Accept copies the editor's text into the selected Trainee, which is the same
                // object as the node's Tag.
                Field<Button>(pf, "btnAcceptUserControl").PerformClick();
                Assert.Equal("Berta", ((Trainee)bert.Tag).Forename);

                // two trips: the second joins the selection as with Ctrl held
                FieldInfo ctrl = typeof(TreeViewEx).GetField("m_CtrlMode", BindingFlags.Instance | BindingFlags.NonPublic);
                TreeNode[] trips = nodes.Where(n => n.Tag is Trip).ToArray();
                tree.SelectedNode = trips[0];
                ctrl.SetValue(tree, true); tree.SelectedNode = trips[1]; ctrl.SetValue(tree, false);
                Wait(200);
                TripCompareControl cmp = All(content).OfType<TripCompareControl>().Single();
                DataGridView grid = All(cmp).OfType<DataGridView>().Single();
                // Cells[0] holds the row label. Column 4 holds the relative difference to the
                // first trip, (6 − 8) / 8 = −25 %, checked after removing spaces.
                DataGridViewRow avg = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].FormattedValue == "Average consumption");
                // 8 then 6 l/100km: the second trip uses 25 % less than the first (= 100 %)
                Assert.StartsWith("-25", ((string)avg.Cells[4].FormattedValue).Replace(" ", ""));
            }
            finally { p.IsChanged = false; pf.Dispose(); }
        }

        [Fact]
        public void ProjectWindow_TrainerWithAnExistingName_IsRefusedWithAWarning()
        {
            var p = SavedProject();
            ProjectForm pf = (ProjectForm)p.GetForm(main);
            main.Show(); pf.Show(); Wait(300);
            List<string> warnings = new List<string>();
            // The timer enters the name of the trainer already in the project and clicks OK. Every
            // other modal form is recorded as a warning and closed.
            Timer t = Answer(f =>
            {
                if (!(f is TrainerInputForm)) { warnings.Add(f.Text); return false; }
                All(f).OfType<TextBox>().First(x => x.Name == "txtForename").Text = "Tina";
                All(f).OfType<TextBox>().First(x => x.Name == "txtLastname").Text = "Trainer";
                return ClickButton(f, "OK");
            });
            try { Field<ToolStripButton>(pf, "tsbAddTrainer").PerformClick(); }
            finally { t.Stop(); p.IsChanged = false; pf.Dispose(); }
            // The duplicate must be refused: still one trainer, and exactly one warning was shown.
            Assert.Single(p.Personal.Trainer);
            Assert.Single(warnings);
        }

        [Fact]
        public void ProjectWindow_DeletedDriverGroups_StayDeletedAfterSaveAndLoad()
        {
            var p = SavedProject();
            ProjectForm pf = (ProjectForm)p.GetForm(main);
            main.Show(); pf.Show(); Wait(300);
            try
            {
                TreeView tree = Field<TreeView>(pf, "tvProjectBrowser");
                ToolStripButton newGroup = Field<ToolStripButton>(pf, "tsbDriverGroup");
                // Four clicks create four driver groups, indexed in the order DriverGroups returns
                // them.
                for (int i = 0; i < 4; i++) newGroup.PerformClick();
                DriverGroup[] groups = p.DriverGroups.ToArray();
                // members as a drop onto the group sets them: Anna in the 2nd group, Bert in the 3rd
                Trainee[] people = p.Personal.Trainees.Values.OrderBy(x => x.Forename).ToArray();
                // Both sides of the membership are set, the group's list and the trainee's Group.
                // The first trainee by forename goes to the second group and the next one to the
                // third.
                for (int i = 0; i < 2; i++) { groups[i + 1].Trainees.Add(people[i]); people[i].Group = groups[i + 1]; }
                // DeleteNode is private, so it is invoked by reflection with the group's node,
                // found among the root node's children by the group Key.
                MethodInfo delete = typeof(ProjectForm).GetMethod("DeleteNode", BindingFlags.Instance | BindingFlags.NonPublic);
                // the empty group, then the members' question answered Yes, then No
                string[] answers = { null, "Yes", "No" };
                for (int i = 0; i < 3; i++)
                {
                    // The lambda reads answers[i] when it ticks. i cannot change before Stop,
                    // because the delete call blocks until its dialog is answered. answers[0] is
                    // null and matches no button, so any dialog for the empty group is closed.
                    Timer t = Answer(f => ClickButton(f, answers[i]));
                    delete.Invoke(pf, new object[] { tree.Nodes[0].Nodes[groups[i].Key] });
                    t.Stop();
                    Assert.False(tree.Nodes[0].Nodes.ContainsKey(groups[i].Key));
                }
                // After save and load, only the untouched fourth group must remain.
                Assert.True(p.Save(settings.DataPath));
                var q = new PribeVo.eco.EcoProject.Project();
                Assert.True(q.Load(p.Filename));
                Assert.Equal(groups[3].Key, q.DriverGroups.Single().Key);
                // Anna went with her group (Yes), Bert was only ungrouped (No)
                Assert.Equal(new[] { people[1].Forename }, q.Personal.Trainees.Values.Select(x => x.Forename).ToArray());
            }
            finally { p.IsChanged = false; pf.Dispose(); }
        }

        [Fact]
        public void Export_CsvAndDat_HoldTheTripValues()
        {
            var p = WithTrips();
            // Sorted by begin, so trips[0] is the earlier V2 trip at 8 l/100km.
            TripInformation[] trips = p.TripCollection.Cast<TripInformation>().OrderBy(x => x.Trip.Header.TripBegin).ToArray();
            string outDir = Path.Combine(dir, "out"); Directory.CreateDirectory(outDir);

            // The summary CSV has a header row and one row per trip, 1 + 2 = 3 lines, and names
            // the trainee last name first.
            Assert.True(TripInformation.ExportTripInformationArray(Path.Combine(outDir, "result.csv"), trips, ","));
            string[] rows = File.ReadAllLines(Path.Combine(outDir, "result.csv"));
            Assert.Equal(3, rows.Length);
            Assert.All(rows.Skip(1), r => Assert.Contains("Alpha Anna", r));

            // The complete export writes one file per trip, named from the given path. Each file
            // has 31 lines, a header plus the 30 samples Tra writes.
            Assert.True(TripInformation.ExportTripComplete(Path.Combine(outDir, "all.csv"), trips, ";"));
            string[] complete = Directory.GetFiles(outDir, "all*.csv");
            Assert.Equal(2, complete.Length);
            Assert.All(complete, f => Assert.Equal(31, File.ReadAllLines(f).Length));

            // The DAT name comes from the trip itself. Reading the file back as text must restore
            // the people, the car text built from the table's manufacturer and model, the sample
            // count, and the distance to two decimals.
            string dat = Path.Combine(outDir, trips[0].GetTextFilename());
            Assert.True(trips[0].Export2Dat(dat));
            Trip back = new Trip();
            using (FileStream fs = new FileStream(dat, FileMode.Open)) Assert.True(back.ReadText(fs));
            EcoTextFileHeader h = (EcoTextFileHeader)back.Header;
            Assert.Equal("Anna", h.DriverFirstName);
            Assert.Equal("Trainer", h.InstructorLastName);
            Assert.Equal("Testwerk Kombi", h.DrivingCar);
            Assert.Equal(trips[0].Trip.Data.Count, back.Data.Count);
            Assert.Equal(trips[0].Trip.GetDistance(true), back.GetDistance(true), 2);
        }

        [Fact]
        public void Explorer_ListsSavedProjects_AndOpensOne()
        {
            var p = SavedProject();
            // The explorer lists the projects saved under DataPath; ProjectSelected hands the
            // chosen object to the handler.
            ProjectExplorer pe = new ProjectExplorer { MdiParent = main };
            IEcoObject opened = null;
            pe.ProjectSelected += (s, e) => opened = e.EcoObject;
            main.Show(); pe.Show(); Wait(300);
            try
            {
                ListView lv = Field<ListView>(pe, "lvProjectExplorer");
                ListViewItem item = lv.Items.Cast<ListViewItem>().Single();
                Assert.Equal("Course", item.Text);
                Assert.Equal("Linz", item.SubItems[1].Text);
                item.Selected = true;
                // OnItemActivate is protected on ListView, so it is invoked by reflection to
                // activate the selected item as a double click would.
                typeof(ListView).GetMethod("OnItemActivate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lv, new object[] { EventArgs.Empty });
                Assert.NotNull(opened);
                Assert.Equal(p.Key, opened.Key);

                // Refresh drops a project removed from the data folder
                Directory.Delete(Path.GetDirectoryName(p.Filename), true);
                Field<ToolStripButton>(pe, "tsbRefresh").PerformClick();
                Assert.Empty(lv.Items);
            }
            finally { pe.Dispose(); }
        }

        [Fact]
        public void Explorer_ListsAProjectSavedWhileItIsOpen()
        {
            SavedProject();
            ProjectExplorer pe = new ProjectExplorer();
            pe.Show(); Wait(300);
            try
            {
                ListView lv = Field<ListView>(pe, "lvProjectExplorer");
                Assert.Single(lv.Items);
                // A second saved project must appear without pressing Refresh; the 1.5 s wait
                // pumps messages so the explorer can update its list.
                SavedProject();
                Wait(1500);
                Assert.Equal(2, lv.Items.Count);
            }
            finally { pe.Dispose(); }
        }

        [Fact]
        public void ExplorerDelete_OverviewItem_RemovesItsFile()
        {
            var p = SavedProject();
            Trainee bert = p.Personal.Trainees.Values.First(x => x.Forename == "Bert");
            string file = bert.Filename.Replace('\\', '/');
            Assert.True(File.Exists(file));
            ProjectExplorer pe = new ProjectExplorer();
            pe.Show(); Wait(300);
            Timer t = Answer(f => ClickButton(f, "Yes"));
            try
            {
                // OnClick is protected on Control. Invoking it after each selection acts as a user
                // click: first on the project row, which fills lvOverview, then on the trainee to
                // delete.
                MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                ListView lv = Field<ListView>(pe, "lvProjectExplorer");
                lv.Items[0].Selected = true;
                click.Invoke(lv, new object[] { EventArgs.Empty });
                ListView overview = Field<ListView>(pe, "lvOverview");
                overview.Items[bert.Key].Selected = true;
                click.Invoke(overview, new object[] { EventArgs.Empty });
                // The delete confirmation is answered Yes by the timer; the trainee's file and its
                // overview item must both be gone.
                Field<ToolStripButton>(pe, "tsbDelete").PerformClick();
                Assert.False(File.Exists(file));
                Assert.False(overview.Items.ContainsKey(bert.Key));
            }
            finally { t.Stop(); pe.Dispose(); }
        }

        [Fact]
        public void ExplorerDelete_RemovesTheSelectedProjectFolder()
        {
            var p = SavedProject();
            string folder = Path.GetDirectoryName(p.Filename);
            ProjectExplorer pe = new ProjectExplorer();
            pe.Show(); Wait(300);
            Timer t = Answer(f => ClickButton(f, "Yes"));
            try
            {
                ListView lv = Field<ListView>(pe, "lvProjectExplorer");
                lv.Items[0].Selected = true;
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lv, new object[] { EventArgs.Empty });
                ToolStripButton delete = Field<ToolStripButton>(pe, "tsbDelete");
                // With the project row selected, Delete removes the whole project folder once the
                // timer confirms with Yes.
                delete.PerformClick();
                Assert.False(Directory.Exists(folder));
            }
            finally { t.Stop(); pe.Dispose(); }
        }
    }
}
