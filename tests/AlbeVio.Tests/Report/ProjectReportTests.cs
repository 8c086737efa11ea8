/*
 * Checks the project report built from ReportSamples projects: the HTML filled from the template,
 * its display in the report form, the two printed pages and how saved switches change the result.
 * NewReport writes every print switch as True into the shared settings store. It also writes the
 * date option, the yearly distance, an empty custom image and the template path, so each report
 * reads a known configuration. Html reads FillTemplate's stream, with -1 for the whole report or a
 * page index.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PribeVo.eco;
using PribeVo.eco.EcoProject;
using Xunit;

namespace AlbeVio.Tests.Report
{
    /// <summary>The project report: filled from the shipped template, shown, printed, and steered by its options.</summary>
    [Collection("Settings")]
    public class ProjectReportTests
    {
        /// <summary>
        /// The boolean print switches under Project\Print; NewReport turns each one on.
        /// </summary>
        static readonly string[] Switches = { "HeaderInfo", "CertImage", "DriverList", "TrainerList", "VehicleList", "Analyse", "AvgConsume",
            "AvgDistance", "AvgDuration", "AvgEmission", "AvgSavedEmission", "AvgSavedFuel", "ReductionConsume", "ReductionEmission", "Ranking", "SumLine", "SignLine" };

        /// <summary>The template as shipped into the output's Templates folder.</summary>
        public static readonly string Template = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Templates", "project.htm");

        /// <summary>All switches on, the shipped template, no header image.</summary>
        static ProjectReport NewReport(Project project)
        {
            AlbeVioBase eb = AlbeVioBase.GetInstance();
            foreach (string name in Switches)
                eb.SetRegistryValue(@"Project\Print", name, "True");
            eb.SetRegistryValue(@"Project\Print", "DateTimeOption", "Full");
            eb.SetRegistryValue(@"Project\Print", "DistancePerYear", "15000");
            eb.SetRegistryValue("Certificate", "CustomImage", "");
            eb.SetRegistryValue(@"Project\Print", "TemplateFile", Template);
            ProjectReport report = new ProjectReport();
            report.Project = project;
            return report;
        }

        static string Html(ProjectReport report, int page = -1)
        {
            // Page -1 fills the whole report; 0 and 1 give the overview and ranking pages, as the
            // print test checks.
            return new StreamReader(report.FillTemplate(page)).ReadToEnd();
        }

        [Fact]
        public void Preview_FillsTheShippedTemplateWithProjectTraineesAndConsumption()
        {
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            foreach (TripInformation ti in project.TripCollection)
                ti.Trip.Data[ti.Trip.Data.Count - 1].Emission = 1f;
            ProjectReport report = NewReport(project);

            string html = Html(report);

            Assert.Contains("Eco Training", html);
            Assert.Contains("Alpha Anna", html);
            Assert.Contains("Beta Bernd", html);
            Assert.Contains("-1.50<sup>", html);    // 9.0 -> 7.5 l/100km
            Assert.Contains("-12.50%", html);       // 8.0 -> 7.0 l/100km
            Assert.Contains("225,00 €", html);      // 1.25 l/100km per trainee * 15000 km * 1.20, euro sign kept
            Assert.Contains(">420.17 g/km<", html);  // 4 kg CO2 over 4 trips of 2.38 km
            // No bracketed upper-case placeholder may be left after filling.
            Assert.DoesNotMatch(@"\[[A-Z_]+\]", html);

            using (ProjectReportForm form = new ProjectReportForm())
            {
                form.BaseObject = report;
                form.Show();
                // htmlPanel is private and is read by reflection to check that the filled HTML
                // reached the form.
                Control panel = (Control)typeof(ProjectReportForm).GetField("htmlPanel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                Assert.Contains("Alpha Anna", panel.Text);
            }
        }

        [Fact]
        public void Print_DrawsTwoPages_OverviewThenRankingList()
        {
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            using (ProjectReportForm form = new ProjectReportForm())
            {
                form.BaseObject = NewReport(project);
                // The ink thresholds only tell a drawn page from a blank one; the per-page HTML
                // below confirms which sections each page leaves out.
                Bitmap[] pages = ReportSamples.PrintPages(form, new System.Drawing.Printing.PageSettings());

                Assert.Equal(2, pages.Length);
                Assert.True(ReportSamples.Ink(pages[0]) > 1000);
                Assert.True(ReportSamples.Ink(pages[1]) > 200);
            }
            string page0 = Html(NewReport(project), 0), page1 = Html(NewReport(project), 1);
            Assert.DoesNotContain("DriverLine1", page0);
            Assert.DoesNotContain("AnalyseTitle", page1);
        }

        [Fact]
        public void Options_ASavedSwitchChangesTheNextReport()
        {
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            Assert.Contains("SignLine", Html(NewReport(project)));

            ProjectReportOptions options = new ProjectReportOptions();
            // LoadSettings fills the checkboxes from the store and SaveSettings writes them back.
            // A report created afterwards must drop the sign line and the average distance line
            // but keep average duration.
            options.LoadSettings();
            ((CheckBox)options.Controls.Find("chkSignLine", true)[0]).Checked = false;
            ((CheckBox)options.Controls.Find("chkAvgDistance", true)[0]).Checked = false;
            options.SaveSettings();

            AlbeVioBase eb = AlbeVioBase.GetInstance();
            Assert.Equal("False", eb.GetRegistryValue(@"Project\Print", "SignLine", ""));
            ProjectReport report = new ProjectReport();
            report.Project = project;
            string html = Html(report);
            Assert.DoesNotContain("SignLine", html);
            Assert.DoesNotContain("AvgDistanceLine", html);
            Assert.Contains("AvgDurationLine", html);
        }

        [Fact]
        public void SumLineOff_RemovesTheSumRowInsteadOfLeavingPlaceholders()
        {
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            ProjectReport report = NewReport(project);
            // Written after the report is created, yet filling still honours it.
            AlbeVioBase.GetInstance().SetRegistryValue(@"Project\Print", "SumLine", "False");

            string html = Html(report);

            Assert.DoesNotContain("[SUM_LABEL]", html);
            Assert.DoesNotContain("RankingSum", html);
            Assert.Contains("DriverLine2", html);
        }

        [Fact]
        public void OptionsPageAndReport_AgreeOnTheDefaultTemplate()
        {
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            ProjectReport report = NewReport(project);
            // With TemplateFile removed, the options page and the report must fall back to the
            // same default under Application.StartupPath.
            AlbeVioBase.GetInstance().DeleteRegistryKey(@"Project\Print", "TemplateFile");
            ProjectReportOptions options = new ProjectReportOptions();
            options.LoadSettings();

            string shown = options.Controls.Find("txtTemplatePath", true)[0].Text;

            report.LoadSettings();
            Assert.Equal(shown, report.TemplatePath);
            Assert.Equal(Path.Combine(Application.StartupPath, "Templates", "project.htm"), shown);
        }

        [Fact]
        public void Analyse_WithoutATraineeWithTwoTrips_StillFillsTheReport()
        {
            string dir = ReportSamples.TempDir();
            // One trainee with a single trip and no trainer or vehicle; the analysis must still
            // fill the report, including the average duration line.
            Project project = new Project();
            project.Name = "Short Course";
            PribeVo.eco.EcoDataLib.Trainee anna = new PribeVo.eco.EcoDataLib.Trainee("Anna", "Alpha");
            project.Personal.Trainees.Add(anna.Key, anna);
            ReportSamples.AddTrip(project, anna, null, null, ReportSamples.WriteTrip(dir, "one.tra", 60, 50, 8f, new System.DateTime(2024, 5, 6, 9, 0, 0)), 1);

            string html = Html(NewReport(project));

            Assert.Contains("Alpha Anna", html);
            Assert.Contains("AvgDurationLine", html);
        }
    }
}
