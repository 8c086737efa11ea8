/*
 * These xUnit tests cover the certificate views: the two-trip Certificate and the single-trip
 * Certificate1, switching and refreshing, CSV export, printing, and the option control. Most tests
 * build a sample project through ReportSamples, give the certificate the first trainee's trip
 * pair, open its CertificateForm and check the HTML in the form's private panel. Certificate
 * settings live in shared registry values, so tests that change them call ResetSettings first.
 * Some also call it afterwards, and the class sits in the "Settings" collection, so xUnit does not
 * run it in parallel with other classes in that collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AlbeVio.Tests.FileTrip;
using AlbeVio.Tests.Report;
using PribeVo.eco;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoProject;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoVehicle;
using PribeVo.eco.EcoView;
using PribeVo.EcoFileLib;
using PribeVo.TaldaNo;
using TheArtOfDev.HtmlRenderer.WinForms;
using Xunit;

namespace AlbeVio.Tests.View
{
    /// <summary>Certificates: two-trip and single-trip, switch, refresh, CSV export, print, options.</summary>
    [Collection("Settings")]
    public class CertificateTests
    {
        /// <summary>
        /// The shipped HTML templates are looked up in a Templates folder next to the test
        /// assembly, so they have to be copied to the build output.
        /// </summary>
        static readonly string Templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates");

        /// <summary>Settings the certificates read, set to the shipped templates and no custom logo or keyword texts.</summary>
        static void ResetSettings()
        {
            // Sets every value the certificates read, so a test starts the same way whatever an
            // earlier test stored.
            AlbeVioBase eb = AlbeVioBase.GetInstance();
            eb.SetRegistryValue("Certificate", "Template", Path.Combine(Templates, "certificate.html"));
            eb.SetRegistryValue("Certificate", "SingleTemplate", Path.Combine(Templates, "certificate1.html"));
            eb.SetRegistryValue("Certificate", "CustomImage", "");
            eb.SetRegistryValue("Certificate", "CustomImageLayout", "TopRight");
            eb.SetRegistryValue("Certificate", "HideMDLogo", "False");
            // Each keyword text under Certificate\Keywords is deleted by name, so a title or other
            // text set by an earlier test does not carry over.
            foreach (string name in eb.GetRegistryNames(@"Certificate\Keywords"))
                eb.DeleteRegistryKey(@"Certificate\Keywords", name);
            eb.DeleteRegistryKey(@"Settings\Certificate\CSS\TITLE", "Font-Weight");
        }

        /// <summary>
        /// Takes the first trainee in the dictionary's value order. FindByTrainee with true returns
        /// that trainee's earliest and latest trips, as the last test in this class checks.
        /// </summary>
        static TripInformation[] FirstTraineeTrips(Project project)
        {
            Trainee anna = new List<Trainee>(project.Personal.Trainees.Values)[0];
            return project.TripCollection.FindByTrainee(anna, true);
        }

        static string Shown(CertificateForm form)
        {
            // Reads the private htmlPanel field by reflection, and its Text is the HTML the form
            // shows. If the field is renamed, GetField returns null and the cast throws.
            return ((Control)typeof(CertificateForm).GetField("htmlPanel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text;
        }

        static CertificateForm Open(Certificate cert)
        {
            // The form is shown before its HTML is read. The print test shows that printing works
            // on a form from GetForm that was never shown.
            CertificateForm form = (CertificateForm)cert.GetForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Formats in the current culture with two decimals, so 9f gives "9.00 l/100km" under an
        /// English culture and "9,00 l/100km" under de-DE. Assertions wrap the result in '&gt;' and
        /// '&lt;' so it only matches whole cell contents.
        /// </summary>
        static string L(float v) { return v.ToString("F2") + " " + "l/100km"; }

        [Fact]
        public void TwoTrips_ShowsNameBothTripsDifferencePercentAndSaving()
        {
            ResetSettings();
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            Certificate cert = new Certificate();
            cert.Trips = FirstTraineeTrips(project);
            cert.OutputConsumeSaving = true;
            cert.PricePerVolumeDiesel = 1.5f;
            cert.DistancePerYear = 20000;
            // The de-DE currency culture gives the comma decimal and trailing euro sign checked
            // below. The percentage is formatted in the test's current culture.
            cert.CurrencyCulture = new CultureInfo("de-DE");

            using (CertificateForm form = Open(cert))
            {
                string html = Shown(form);
                Assert.Contains("Alpha Anna", html);
                Assert.Contains(">" + L(9f) + "<", html);
                Assert.Contains(">" + L(7.5f) + "<", html);
                // The sample trips use 9.0 and 7.5 l/100km, so the difference is 7.5 - 9.0 = -1.5
                // and the percentage is -1.5 / 9, about -16.67 %.
                Assert.Contains(">" + L(-1.5f) + "<", html);
                Assert.Contains((-1.5 / 9).ToString("P2"), html);
                Assert.Contains("450,00 €", html);   // 1.5 l/100km * 20000 km * 1.50
                Assert.Contains("bei 20000 km pro Jahr", html);
                // No token of the form [UPPER_CASE] may be left in the HTML.
                Assert.DoesNotMatch(@"\[[A-Z_0-9]+\]", html);
            }
        }

        [Fact]
        public void Beautify_FuelAndGasFactorsComeFromTheirOwnPercentages()
        {
            ResetSettings();
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            Certificate cert = new Certificate();
            cert.Trips = FirstTraineeTrips(project);   // one vehicle for both trips, so both share a gas type
            cert.Beautify = true;
            cert.BeautifyFirstTrip = true;
            using (CertificateForm form = Open(cert))
            {
                string html = Shown(form);
                // all fuel percentages are -1.5 / 9, so the first trip's 9.0 l/100km are computed back
                Assert.Contains(">" + L(9f) + "<", html);
                Assert.Contains(">" + L(-1.5f) + "<", html);
            }

            // a gas car in km/l: the gas factor is made of the gas percentages (-50 %), not of the fuel CO2 one (0 %)
            string dir = ReportSamples.TempDir();
            // The fuel type is the flag combination Petrol | Gas, so the gas values of the trips
            // are used.
            Vehicle gasCar = new Vehicle("Gas car") { FuelType = CarTypes.FuelTypes.Petrol | CarTypes.FuelTypes.Gas };
            Trip first = TripTests.LoadTrip(TripTests.MakeTra(dir, "g1.tra", true, new DateTime(2024, 5, 6, 9, 0, 0)));
            Trip second = TripTests.LoadTrip(TripTests.MakeTra(dir, "g2.tra", true, new DateTime(2024, 5, 6, 11, 0, 0)));
            // Halving ConsumptionGas in every record of the second trip gives it half the gas of
            // the first trip, which is the -50 % the comment above refers to.
            foreach (EcoFileData_V3 d in second.Data) d.ConsumptionGas /= 2;
            Trainee anna = FirstTraineeTrips(project)[0].Trainee;
            Certificate gas = new Certificate { Beautify = true, OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume };
            // Both trips belong to the same trainee and the same vehicle, so they share a gas
            // type.
            gas.Trips = new[] { ReportSamples.AddTrip(project, anna, null, gasCar, first, 3), ReportSamples.AddTrip(project, anna, null, gasCar, second, 4) };
            using (CertificateForm form = Open(gas))
                Assert.Contains(">" + (-1.0 / 3).ToString("P2") + "<", Shown(form));
        }

        [Fact]
        public void SingleTrip_UsesTheSingleTripTemplate()
        {
            ResetSettings();
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            Certificate1 cert = new Certificate1();
            cert.Trip = FirstTraineeTrips(project)[0];

            using (CertificateForm form = Open(cert))
            {
                string html = Shown(form);
                Assert.Contains("Alpha Anna", html);
                Assert.Contains(">" + L(9f) + "<", html);
                // The second trip's 7.5 l/100km and the "2. Fahrt" text are checked as absent, so
                // the two-trip template was not used.
                Assert.DoesNotContain(L(7.5f), html);
                Assert.DoesNotContain("2. Fahrt", html);
                Assert.DoesNotMatch(@"\[[A-Z_0-9]+\]", html);
            }
        }

        [Fact]
        public void SwitchRefreshExport_SwapsTheColumnsAndWritesBothTrips()
        {
            ResetSettings();
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            Certificate cert = new Certificate();
            cert.Trips = FirstTraineeTrips(project);
            using (CertificateForm form = Open(cert))
            {
                string before = Shown(form);
                // In the stored order the 9.0 trip comes first, so its value appears earlier in
                // the HTML.
                Assert.True(before.IndexOf(L(9f)) < before.IndexOf(L(7.5f)));

                // The form is not refreshed here, so the swapped columns seen next come from
                // SwitchTrips alone.
                cert.SwitchTrips();
                string after = Shown(form);
                Assert.True(after.IndexOf(L(7.5f)) < after.IndexOf(L(9f)));
                // After the swap the difference is 9.0 - 7.5 = +1.5.
                Assert.Contains(">" + L(1.5f) + "<", after);
                // The trip that is now first carries Index 1.
                Assert.Equal(1, cert.Trips[0].Index);

                AlbeVioBase.GetInstance().SetRegistryValue(@"Certificate\Keywords", "TITLE", "Refreshed");
                // The new keyword only appears once the settings are reloaded and the form is
                // refreshed.
                cert.LoadSettings();
                form.Refresh();
                Assert.Contains("Refreshed", Shown(form));

                string csv = Path.Combine(ReportSamples.TempDir(), "trips.csv");
                Assert.True(cert.Export(csv, cert.Trips, ";"));
                string[] lines = File.ReadAllLines(csv);
                // The file has three lines: a header and one line per trip, with values in quotes
                // and numbers formatted in the current culture.
                Assert.Equal(3, lines.Length);
                Assert.Contains("\"" + 7.5.ToString() + "\"", lines[1]);   // the switched order: 2nd trip first
                Assert.Contains("\"" + 9.ToString() + "\"", lines[2]);
            }
            // This test stored a keyword text, so the settings are reset again for the tests that
            // follow.
            ResetSettings();
        }

        [Fact]
        public void Print_DrawsTheCertificateOntoThePage()
        {
            ResetSettings();
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            Certificate cert = new Certificate();
            cert.Trips = FirstTraineeTrips(project);
            using (CertificateForm form = (CertificateForm)cert.GetForm())
            {
                // Printed through ReportSamples.PrintPages with default page settings; the
                // certificate fits on one page.
                Bitmap[] pages = ReportSamples.PrintPages(form, new System.Drawing.Printing.PageSettings());
                Assert.Single(pages);
                // More than 1000 by ReportSamples.Ink is required, so an almost empty page fails.
                Assert.True(ReportSamples.Ink(pages[0]) > 1000);
            }
        }

        [Fact]
        public void SingleTripExport_WritesTheHeaderAndItsTripLine()
        {
            ResetSettings();
            string csv = Path.Combine(ReportSamples.TempDir(), "single.csv");
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            Certificate1 cert = new Certificate1();
            cert.Trip = FirstTraineeTrips(project)[0];
            using (CertificateForm form = Open(cert))
            using (Timer t = new Timer { Interval = 200 })
            {
                // Mono's save dialog gets the file name and Save; the message that follows is closed.
                t.Tick += delegate
                {
                    // A timer polls every 200 ms while the export's modal dialogs run. The list is
                    // copied with ToArray because closing a form changes Application.OpenForms
                    // during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                    {
                        // A modal form without a Save button is taken to be the message after
                        // saving and is closed.
                        Button save = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                        if (save == null) { f.Close(); continue; }
                        // Only an editable ComboBox of exactly that type, not a subclass, takes
                        // the target path.
                        f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = csv;
                        save.PerformClick();
                    }
                };
                // The timer starts before the menu click, because PerformClick blocks until the
                // modal dialogs close, and ticks run inside their message loop.
                t.Start();
                ((ToolStripMenuItem)typeof(CertificateForm).GetField("tsmiExport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
            }
            // The file is read after the form is disposed. It should hold the header and the
            // single trip's line with 9 l/100km.
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal(2, lines.Length);
            Assert.Contains("\"" + 9.ToString() + "\"", lines[1]);
        }

        /// <summary>
        /// A libgdiplus entry point that gives a Graphics handle drawing into a PostScript file, so
        /// a printer page can be drawn without a printer.
        /// </summary>
        [DllImport("gdiplus", CharSet = CharSet.Ansi)]
        static extern int GdipGetPostScriptGraphicsContext(string file, int width, int height, double dpiX, double dpiY, ref IntPtr graphics);

        [Fact]
        public void PrintedOnAPrinterPage_TheImageHoldsTheLastRow()
        {
            ResetSettings();
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            Certificate cert = new Certificate();
            cert.Trips = FirstTraineeTrips(project);
            string file = Path.Combine(ReportSamples.TempDir(), "page.ps");
            using (CertificateForm form = Open(cert))
            {
                // A printer's page as Mono prints it: a PostScript A4 page at 200 dpi (no printer needed).
                IntPtr page = IntPtr.Zero;
                // 0 is the GDI+ Ok status, and page then holds the drawing context.
                Assert.Equal(0, GdipGetPostScriptGraphicsContext(file, 595, 841, 200, 200, ref page));
                using (Graphics g = Graphics.FromHdc(page))
                {
                    // The page bounds are A4 in hundredths of an inch (827 x 1169). The margin
                    // bounds leave 100 on each side: 827 - 200 = 627 and 1169 - 200 = 969.
                    PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), new PageSettings());
                    // The form's private PrintPage handler is called directly, with a new
                    // PrintDocument as sender.
                    typeof(CertificateForm).GetMethod("pd_PrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new PrintDocument(), e });
                }
                // The first "/Height N" entry in the PostScript file is taken as the height in
                // rows of the image drawn onto the page.
                int printedHeight = int.Parse(Regex.Match(File.ReadAllText(file), @"/Height (\d+)").Groups[1].Value);

                // The same page drawn without bounds: its lowest inked row lies inside the printed image.
                using (Bitmap whole = (Bitmap)HtmlRender.RenderToImage(Shown(form), new Size(2000, 2000), Color.White))
                {
                    // The lowest row with any pixel whose red value is below 200 counts as the
                    // last inked row. Last throws if the rendering has no inked row at all.
                    int lowest = Enumerable.Range(0, whole.Height).Last(y => Enumerable.Range(0, whole.Width).Any(x => whole.GetPixel(x, y).R < 200));
                    // If the printed image were shorter than that row, the bottom of the
                    // certificate would be cut off on paper.
                    Assert.True(lowest < printedHeight, "last inked row " + lowest + ", printed image " + printedHeight + " rows");
                }
            }
        }

        [Fact]
        public void Options_KeywordTextStyleTemplateAndLogoChangeTheNextCertificate()
        {
            ResetSettings();
            string dir = ReportSamples.TempDir();
            Project project = ReportSamples.MakeProject(dir);
            AlbeVioBase eb = AlbeVioBase.GetInstance();
            string logo = Path.Combine(dir, "logo.png");
            // An 8 x 8 bitmap saved as the custom logo file.
            using (Bitmap b = new Bitmap(8, 8)) b.Save(logo);
            string template = Path.Combine(dir, "own.html");
            // The own template is the shipped one with a marker paragraph before the title
            // heading, so its use can be seen in the output.
            File.WriteAllText(template, File.ReadAllText(Path.Combine(Templates, "certificate.html")).Replace("<h1 id=\"Title\">", "<p>Own template</p><h1 id=\"Title\">"));

            eb.SetRegistryValue(@"Certificate\Keywords", "TITLE", "Urkunde");
            eb.SetRegistryValue(@"Settings\Certificate\CSS\TITLE", "Font-Weight", "bold");
            eb.SetRegistryValue("Certificate", "Template", template);
            // The option control writes what its controls and the static CustomLogoLayout hold
            // when SaveSettings is called. The layout is checked in the registry right after.
            using (CertificateOptions options = (CertificateOptions)Certificate.GetOptionControl())
            {
                options.Controls.Find("txtCustomImagePath", true)[0].Text = logo;
                ((CheckBox)options.Controls.Find("chkPrintHeader", true)[0]).Checked = true;
                ((CheckBox)options.Controls.Find("chkPrintFooter", true)[0]).Checked = false;
                Certificate.CustomLogoLayout = Certificate.LogoImageLayout.BottomLeft;
                options.SaveSettings();
            }
            Assert.Equal("BottomLeft", eb.GetRegistryValue("Certificate", "CustomImageLayout", ""));

            Certificate cert = new Certificate();
            // A new Certificate already reflects the saved header and footer choices, so the
            // unchecked footer box makes HideFooter true.
            Assert.False(cert.HideHeader);
            Assert.True(cert.HideFooter);
            cert.Trips = FirstTraineeTrips(project);
            using (CertificateForm form = Open(cert))
            {
                string html = Shown(form);
                Assert.Contains("Own template", html);
                // The CSS value stored under the TITLE key turns into an inline style on the title
                // heading, which holds the keyword text.
                Assert.Matches("<h1 id=\"Title\" style=\"font-weight: bold;\">Urkunde</h1>", html);
                // Backslashes and dots in the logo path are escaped so the regex matches the path
                // as written. BottomLeft places the logo in the bottomImgLeft element.
                Assert.Matches("id=\"bottomImgLeft\"><img src='" + logo.Replace("\\", "\\\\").Replace(".", "\\.") + "'", html);
            }
            // The static logo path is cleared as well as the registry values.
            Certificate.CustomLogoImagePath = "";
            ResetSettings();
        }

        [Fact]
        public void Trips_AcceptsExactlyTwo()
        {
            ResetSettings();
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            TripInformation[] two = FirstTraineeTrips(project);
            Certificate cert = new Certificate();
            // Arrays of one or three trips are refused with ArgumentException, and an array of
            // exactly two is accepted.
            Assert.Throws<ArgumentException>(() => cert.Trips = new[] { two[0] });
            // the refused array stays, and the form is still filled from its one trip
            using (CertificateForm form = Open(cert))
                Assert.Contains("Alpha Anna", Shown(form));
            Assert.Throws<ArgumentException>(() => cert.Trips = new[] { two[0], two[1], two[0] });
            cert.Trips = two;

            // a second trip alone fills the form too
            cert = new Certificate();
            // A null first trip is accepted, and the form then shows the second trip's start time.
            cert.Trips = new[] { null, two[1] };
            using (CertificateForm form = Open(cert))
                Assert.Contains(two[1].Trip.Header.TripBegin.ToShortTimeString(), Shown(form));
        }

        [Fact]
        public void UnmarkedTrips_TheEarliestIsComparedWithTheLatest()
        {
            string dir = ReportSamples.TempDir();
            Project project = new Project();
            Trainee anna = new Trainee("Anna", "Alpha");
            project.Personal.Trainees.Add(anna.Key, anna);
            // The trips are added out of time order, at 15, 12 and 9 o'clock.
            int[] hours = { 15, 12, 9 };
            foreach (int hour in hours)
                ReportSamples.AddTrip(project, anna, null, null, ReportSamples.WriteTrip(dir, hour + ".tra", 60, 50, 8f, new DateTime(2024, 5, 6, hour, 0, 0)), 0);

            TripInformation[] pair = project.TripCollection.FindByTrainee(anna, true);

            // The pair is the 9 and 15 o'clock trips in time order, and the 12 o'clock trip is
            // left out. They get Index 1 and 2.
            Assert.Equal(new[] { 9, 15 }, pair.Select(ti => ti.Trip.Header.TripBegin.Hour));
            Assert.Equal(new[] { 1, 2 }, pair.Select(ti => ti.Index));

            // a trainee without trips has none to compare
            Assert.Empty(project.TripCollection.FindByTrainee(new Trainee("Bert", "Beta"), true));
        }
    }
}
