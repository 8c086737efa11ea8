/*
 * Tests the car catalogue reader two ways. A catalogue file beside the test binaries is read and
 * searched by code. A path that cannot exist makes Read show a modal message, return false and
 * leave the manufacturer list empty. A WinForms timer answers that message, because Read blocks
 * until it closes.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PribeVo.TaldaNo;
using Xunit;

namespace AlbeVio.Tests.Base
{
    public class CarTypesTests
    {
        [Fact]
        public void ShippedCatalogueGivesManufacturerAndModelOfACarCode()
        {
            // cartypes.xml is copied beside the program (and the tests) from 016
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cartypes.xml");
            CarTypes carTypes = new CarTypes(file);

            Assert.True(carTypes.Read());
            Assert.NotNull(carTypes.FileVersion);

            // The expected manufacturer, model and diesel code are those in the catalogue file, so
            // they change when that file does.
            var found = carTypes.Find(214);
            Assert.Single(found);
            Assert.Equal("Mercedes-Benz", found[0].ToString());
            Assert.Single(found[0].Models);
            Assert.Equal("Actros", found[0].Models[0].ToString());
            Assert.Equal(211, found[0].Models[0].CodeDiesel);
        }

        [Fact]
        public void MissingCatalogueIsReportedToTheUser()
        {
            // A fresh GUID folder under the temp path has never been created, so the file is
            // missing on every run.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "cartypes.xml");
            CarTypes carTypes = new CarTypes(missing);
            string shown = null;

            // close the message box the way a user declines it, and note what it said
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            // The modal box runs a message loop on this thread, so the Forms timer ticks while
            // Read is still waiting.
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // only the dialog this test thread opened
                    if (form.Modal && !form.InvokeRequired)
                    {
                        shown = form.Text;
                        // Stopping first keeps a later tick from closing some other form.
                        timer.Stop();
                        form.Close();
                        break;
                    }
                }
            };
            timer.Start();
            bool read = carTypes.Read();
            // Stopped again for the run where no dialog ever appeared.
            timer.Stop();

            Assert.False(read);
            Assert.Equal("Not found!", shown);
            Assert.Empty(carTypes.Manufacturers);
        }
    }
}
