/*
 * Exercises trainees, trainers, vehicles and driver groups in three ways. First through the input
 * forms their GetForm returns, by driving the named controls and clicking OK. Then through their
 * own Save and Load of single files in a temporary folder for each test. Last through records
 * written one after another to a stream, read back by a loop that picks the object from each
 * record's Type line and lets it load the rest. NewTrainee, NewVehicle and AssertSameVehicle build
 * and compare fully set objects, and Find locates controls by name across the whole control tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PribeVo.TaldaNo;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoVehicle;
using Xunit;

namespace AlbeVio.Tests.Data
{
    /// <summary>
    /// Trainees, trainers, driver groups and vehicles: their input forms, their files and their
    /// records in the project stream.
    /// </summary>
    public class DataObjectTests : IDisposable
    {
        /// <summary>
        /// Unique per instance, and xUnit makes a new instance for each test, so every test writes
        /// into its own empty folder and file names cannot collide between tests.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "albevio_data_" + Guid.NewGuid().ToString("N"));

        public DataObjectTests()
        {
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            // Cleanup is best effort: an IOException, such as from a file still held open, leaves
            // the folder behind rather than failing a test that already passed.
            try { Directory.Delete(m_Dir, true); } catch (IOException) { }
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // The search goes through nested containers, and Single throws when the name is
            // missing or appears twice, so a renamed or duplicated control fails the test here
            // rather than later.
            return (T)root.Controls.Find(name, true).Single();
        }

        #region new object through its input form

        [Fact]
        public void TraineeForm_RefusesEmptyLastname_AndOkHoldsTypedNames()
        {
            using (TraineeInputForm form = (TraineeInputForm)new Trainee().GetForm())
            {
                // Showing the form runs its Load handling, so the OK button's state and the
                // reactions to text changes are those a user would meet.
                form.Show();
                Button ok = Find<Button>(form, "btnOK");
                Assert.False(ok.Enabled);
                Find<TextBox>(form, "txtForename").Text = "Erika";
                // A forename alone is not enough: OK stays disabled until a last name is present.
                Assert.False(ok.Enabled);
                Find<TextBox>(form, "txtLastname").Text = "Mustermann";
                Assert.True(ok.Enabled);

                // Clicking OK copies the text boxes into the Trainee the form holds, and the
                // assertions below read the names from that object.
                ok.PerformClick();

                Assert.Equal("Erika", form.Trainee.Forename);
                Assert.Equal("Mustermann", form.Trainee.Lastname);
            }
        }

        [Fact]
        public void TrainerForm_OkHoldsTypedNamesAndBossFlag()
        {
            using (TrainerInputForm form = (TrainerInputForm)new Trainer().GetForm())
            {
                form.Show();
                Button ok = Find<Button>(form, "btnOK");
                // Before any input the OK button is disabled, as in the trainee form.
                Assert.False(ok.Enabled);
                Find<TextBox>(form, "txtLastname").Text = "Schmidt";
                Find<TextBox>(form, "txtForename").Text = "Hans";
                // The boss check box is taken on OK like the names, so IsBoss is expected true on
                // the Trainer afterwards.
                Find<CheckBox>(form, "chkIsBoss").Checked = true;

                ok.PerformClick();

                Assert.Equal("Schmidt", form.Trainer.Lastname);
                Assert.Equal("Hans", form.Trainer.Forename);
                Assert.True(form.Trainer.IsBoss);
            }
        }

        #endregion

        #region the vehicle editor offers the shipped catalogue

        [Fact]
        public void VehicleForm_OffersCatalogue_AndStoresChosenModelWithFuelType()
        {
            // The catalogue is the cartypes.xml beside the test binaries. Read must succeed, and
            // the first manufacturer and its first model are the choices made below.
            CarTypes catalogue = new CarTypes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cartypes.xml"));
            Assert.True(catalogue.Read());
            CarTypes.Manufacturer manufacturer = catalogue.Manufacturers[0];
            CarTypes.Model model = manufacturer.Models[0];

            // as Vehicle > New of the main window, with the catalogue handed in (the settings' path is the program's folder)
            Vehicle vehicle = new Vehicle();
            vehicle.CarTypes = catalogue;
            using (VehicleInputForm form = (VehicleInputForm)vehicle.GetForm())
            {
                // These are set before Show so the form fills its manufacturer list from them when
                // it loads. A null SelectedManufacturer leaves nothing chosen, which is why OK
                // starts disabled.
                form.ManufacturerList = catalogue.Manufacturers.ToArray();
                form.EnableManufacturer = true;
                form.SelectedManufacturer = null;
                form.Show();

                ComboBox manufacturers = Find<ComboBox>(form, "cmbManufacturer");
                Assert.Equal(catalogue.Manufacturers.Count, manufacturers.Items.Count);
                Button ok = Find<Button>(form, "btnOK");
                Assert.False(ok.Enabled);

                // Choosing a manufacturer refills the model list, which is expected to hold
                // exactly that manufacturer's models in catalogue order.
                manufacturers.SelectedItem = manufacturer;
                ComboBox models = Find<ComboBox>(form, "cmbModels");
                Assert.Equal(manufacturer.Models.Cast<object>(), models.Items.Cast<object>());
                models.SelectedItem = model;
                Find<RadioButton>(form, "rbFuelPetrol").Checked = true;
                Find<CheckBox>(form, "chkBivalent").Checked = true;
                // The gas type list is indexed by the GasTypes values, so casting the enum gives
                // the row to select.
                Find<ComboBox>(form, "cmbBivalentType").SelectedIndex = (int)CarTypes.GasTypes.LiquefiedGas;
                // OK is enabled only now, with manufacturer, model and fuel chosen.
                Assert.True(ok.Enabled);

                ok.PerformClick();

                // The form edits the very Vehicle it came from, not a copy. After OK, manufacturer
                // and model are stored as their display strings, and petrol with the bivalent box
                // checked gives the combined flags Petrol | Gas.
                Assert.Same(vehicle, form.Vehicle);
                Assert.Equal(manufacturer.ToString(), vehicle.Manufacturer);
                Assert.Equal(model.ToString(), vehicle.Model);
                Assert.Equal(CarTypes.FuelTypes.Petrol | CarTypes.FuelTypes.Gas, vehicle.FuelType);
                Assert.Equal(CarTypes.GasTypes.LiquefiedGas, vehicle.GasType);
            }
        }

        [Fact]
        public void VehicleForm_PickedVehiclesShowTheirOwnFuelAndGas_AndAGasChangeMarksTheVehicleChanged()
        {
            CarTypes catalogue = new CarTypes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cartypes.xml"));
            // gasVan comes from NewVehicle, so it runs on diesel with natural gas. The car runs on
            // petrol alone and has no gas type set.
            Vehicle gasVan = NewVehicle();
            gasVan.CarTypes = catalogue;
            Vehicle car = new Vehicle("Pool car");
            car.Manufacturer = "VW";
            car.Model = "Golf";
            car.FuelType = CarTypes.FuelTypes.Petrol;
            // as the trip import asks for a vehicle, offering the project's vehicles
            Vehicle blank = new Vehicle();
            blank.CarTypes = catalogue;
            using (VehicleInputForm form = (VehicleInputForm)blank.GetForm())
            {
                // The offered vehicles fill cmbAvailableVehicles, and picking one loads its values
                // into the form's fields.
                form.AvailableVehicles = new[] { gasVan, car };
                form.Show();
                ComboBox available = Find<ComboBox>(form, "cmbAvailableVehicles");
                ComboBox gasType = Find<ComboBox>(form, "cmbBivalentType");

                // the stored gas type is shown and kept
                available.SelectedItem = gasVan;
                Assert.Equal((int)CarTypes.GasTypes.NaturalGas, gasType.SelectedIndex);
                // Showing the gas type must not overwrite the picked vehicle's own GasType.
                Assert.Equal(CarTypes.GasTypes.NaturalGas, gasVan.GasType);

                // a vehicle without gas or hybrid picked after it keeps its own fuel
                available.SelectedItem = car;
                Assert.False(Find<CheckBox>(form, "chkBivalent").Checked);
                // OK here applies the form to the picked car. Its fuel is expected to stay Petrol
                // alone, with no Gas flag carried over from the van shown before.
                Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(CarTypes.FuelTypes.Petrol, car.FuelType);
            }

            // Cleared first, so that the true checked below can only come from Accept.
            gasVan.IsChanged = false;
            VehicleControl control = (VehicleControl)gasVan.GetControl();
            using (Form host = new Form())
            {
                host.Controls.Add(control);
                host.Show();
                Find<ComboBox>(host, "cmbBivalentType").SelectedIndex = (int)CarTypes.GasTypes.LiquefiedGas;
                // Changing the combo alone leaves the vehicle as it was. Accept writes the
                // control's values back, sets GasType and marks the vehicle changed.
                Assert.Equal(CarTypes.GasTypes.NaturalGas, gasVan.GasType);
                control.Accept();
                Assert.True(gasVan.IsChanged);
                Assert.Equal(CarTypes.GasTypes.LiquefiedGas, gasVan.GasType);
            }
        }

        #endregion

        #region files and project stream records

        private static Trainee NewTrainee(string forename, string lastname)
        {
            Trainee trainee = new Trainee(forename, lastname);
            // AddOn is set so that a name field beyond forename and last name also goes through
            // the save and load round trips.
            trainee.AddOn = "jr";
            return trainee;
        }

        private static Vehicle NewVehicle()
        {
            Vehicle vehicle = new Vehicle("Fleet van 7");
            vehicle.Manufacturer = "Mercedes-Benz";
            vehicle.Model = "Sprinter";
            vehicle.FuelType = CarTypes.FuelTypes.Diesel | CarTypes.FuelTypes.Gas;
            vehicle.GasType = CarTypes.GasTypes.NaturalGas;
            vehicle.Identifier = 201;
            vehicle.Device = "4711";
            return vehicle;
        }

        private static void AssertSameVehicle(Vehicle expected, Vehicle actual)
        {
            Assert.Equal(expected.Description, actual.Description);
            Assert.Equal(expected.Manufacturer, actual.Manufacturer);
            Assert.Equal(expected.Model, actual.Model);
            Assert.Equal(expected.FuelType, actual.FuelType);
            Assert.Equal(expected.GasType, actual.GasType);
            Assert.Equal(expected.Identifier, actual.Identifier);
            Assert.Equal(expected.Device, actual.Device);
            // Key is compared too, so a loaded copy must carry the same identity rather than a
            // newly made one.
            Assert.Equal(expected.Key, actual.Key);
        }

        [Fact]
        public void Files_SaveAndLoadBackEqual()
        {
            Trainee trainee = NewTrainee("Erika", "Mustermann");
            // Save chooses the file name inside the folder and stores it in Filename. Each type
            // has its own extension, checked below, and Load reads that path into a fresh object.
            Assert.True(trainee.Save(m_Dir));
            Assert.EndsWith(".tre", trainee.Filename);
            Trainee trainee2 = new Trainee();
            Assert.True(trainee2.Load(trainee.Filename));
            Assert.Equal(trainee.NameLastFirst, trainee2.NameLastFirst);

            Trainer trainer = new Trainer("Hans", "Schmidt");
            trainer.IsBoss = true;
            Assert.True(trainer.Save(m_Dir));
            Assert.EndsWith(".tai", trainer.Filename);
            Trainer trainer2 = new Trainer();
            Assert.True(trainer2.Load(trainer.Filename));
            Assert.Equal(trainer.NameLastFirst, trainer2.NameLastFirst);
            Assert.True(trainer2.IsBoss);

            Vehicle vehicle = NewVehicle();
            Assert.True(vehicle.Save(m_Dir));
            Assert.EndsWith(".tvi", vehicle.Filename);
            Vehicle vehicle2 = new Vehicle();
            Assert.True(vehicle2.Load(vehicle.Filename));
            AssertSameVehicle(vehicle, vehicle2);

            DriverGroup group = new DriverGroup("Morning course");
            Assert.True(group.Save(m_Dir));
            Assert.EndsWith(".dgp", group.Filename);
            DriverGroup group2 = new DriverGroup();
            Assert.True(group2.Load(group.Filename));
            // A group is matched by Key and GroupName, the fields that tie trainees to it.
            Assert.Equal(group.Key, group2.Key);
            Assert.Equal("Morning course", group2.GroupName);
        }

        /// <summary>Reads the records back the way Project.Load(TextReader) does: the Type line, then the object's own Load.</summary>
        private static IEcoObject[] ReadRecords(MemoryStream stream)
        {
            // Save left the stream at its end, so reading starts again from the first record.
            stream.Position = 0;
            var read = new System.Collections.Generic.List<IEcoObject>();
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Each record starts with a line such as Type=Trainee. The part after the
                    // equals sign chooses the object, and an unknown type yields null, which fails
                    // the NotNull check.
                    string type = line.Split('=')[1];
                    IEcoObject obj = type == "Trainee" ? new Trainee() : type == "Trainer" ? new Trainer()
                        : type == "Vehicle" ? new Vehicle() : type == "DriverGroup" ? (IEcoObject)new DriverGroup() : null;
                    Assert.NotNull(obj);
                    // The object's Load must read exactly its own record and stop before the next
                    // Type line, or the next pass would split the wrong line. The type name serves
                    // as the failure message.
                    Assert.True(obj.Load(reader), type);
                    read.Add(obj);
                }
            }
            return read.ToArray();
        }

        [Fact]
        public void ProjectStream_RecordsLoadBackEqual()
        {
            DriverGroup group = new DriverGroup("Morning course");
            Trainee trainee = NewTrainee("Erika", "Mustermann");
            trainee.Group = group;
            Trainer trainer = new Trainer("Hans", "Schmidt");
            trainer.IsBoss = true;
            Vehicle vehicle = NewVehicle();

            MemoryStream stream = new MemoryStream();
            // Written in this order, the four records must come back in the same order.
            foreach (IEcoObject obj in new IEcoObject[] { group, trainee, trainer, vehicle })
                Assert.True(obj.Save(stream));

            IEcoObject[] read = ReadRecords(stream);

            Assert.Equal(4, read.Length);
            Assert.Equal(group.Key, read[0].Key);
            Assert.Equal("Morning course", ((DriverGroup)read[0]).GroupName);
            Assert.Equal(trainee.Key, read[1].Key);
            // After a stream load, the trainee's Group is a placeholder whose GroupName holds the
            // group's Key rather than its name.
            Assert.Equal(group.Key, ((Trainee)read[1]).Group.GroupName);   // Project relinks by this key
            Assert.Equal(trainer.NameLastFirst, ((Trainer)read[2]).NameLastFirst);
            Assert.True(((Trainer)read[2]).IsBoss);
            AssertSameVehicle(vehicle, (Vehicle)read[3]);

            // a group record read from its first line, the Type line included, loads as well
            MemoryStream single = new MemoryStream();
            Assert.True(group.Save(single));
            single.Position = 0;
            // Here Load starts at the Type line itself rather than after it, and must still
            // succeed.
            Assert.True(new DriverGroup().Load(new StreamReader(single)));
        }

        #endregion

        #region faults

        [Fact]
        public void ProjectStream_GroupWithThreeTrainees_LoadsAndLeavesNextRecord()
        {
            DriverGroup group = new DriverGroup("Afternoon course");
            // Three trainees make the group record longer, and the group's Load must consume all
            // of it.
            group.Trainees.Add(NewTrainee("A", "One"));
            group.Trainees.Add(NewTrainee("B", "Two"));
            group.Trainees.Add(NewTrainee("C", "Three"));
            Vehicle vehicle = NewVehicle();

            MemoryStream stream = new MemoryStream();
            group.Save(stream);
            vehicle.Save(stream);

            IEcoObject[] read = ReadRecords(stream);

            // Two objects mean the group's Load left the reader at the vehicle's Type line, and
            // the vehicle then loaded unchanged.
            Assert.Equal(2, read.Length);
            Assert.Equal("Afternoon course", ((DriverGroup)read[0]).GroupName);
            AssertSameVehicle(vehicle, (Vehicle)read[1]);
        }

        #endregion
    }
}
