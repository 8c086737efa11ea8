/*
 * Drives the certificate chooser with a sample project and checks that the one trainee passed in
 * starts checked among two. It then checks that select-all followed by OK returns both. For each
 * returned trainee it builds a certificate from their trips, opens its form in an MDI host and
 * draws the first page onto a bitmap, expecting visible ink.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlbeVio.Tests.Report;
using PribeVo;
using PribeVo.eco;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoProject;
using PribeVo.eco.EcoView;
using PribeVo.TaldaNo;
using Xunit;

namespace AlbeVio.Tests.View
{
    /// <summary>Batch print: trainees chosen in frmCertificateDrivers, each certificate drawn onto a page.</summary>
    [Collection("Settings")]
    public class BatchPrintTests
    {
        [Fact]
        public void ChosenTrainees_EachGetTheirCertificateDrawnOnAPage()
        {
            string templates = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Templates");
            // Points the certificate template at the copy beside the test binaries; the value
            // lands in the run's own settings store.
            AlbeVioBase.GetInstance().SetRegistryValue("Certificate", "Template", System.IO.Path.Combine(templates, "certificate.html"));
            Project project = ReportSamples.MakeProject(ReportSamples.TempDir());
            List<Trainee> all = new List<Trainee>(project.Personal.Trainees.Values);

            Trainee[] chosen;
            using (frmCertificateDrivers frm = new frmCertificateDrivers())
            {
                frm.Project = project;
                frm.SelectedTrainees = new[] { all[0] };
                frm.Show();
                CheckedListBox list = (CheckedListBox)frm.Controls.Find("clbDrivers", true)[0];
                Assert.Equal(2, list.Items.Count);
                Assert.Equal(1, list.CheckedItems.Count);   // pre-checked from SelectedTrainees
                ((Button)frm.Controls.Find("btnSelectAll", true)[0]).PerformClick();
                ((Button)frm.Controls.Find("btnOK", true)[0]).PerformClick();
                // Read after OK, so it holds the checked trainees rather than the single one
                // passed in.
                chosen = frm.SelectedTrainees;
            }
            Assert.Equal(2, chosen.Length);

            // As frmMain's batch print does for trainees with two trips; the page handler draws onto a
            // bitmap because this machine has no printer.
            using (Form host = new Form { IsMdiContainer = true })
            {
                foreach (Trainee trainee in chosen)
                {
                    Certificate cert = new Certificate();
                    cert.Trips = project.TripCollection.FindByTrainee(trainee, true);
                    CertificateForm form = (CertificateForm)((EcoObject)cert).GetForm(host);
                    // Only the first page is checked; any later pages go untested.
                    Bitmap page = ReportSamples.PrintPages(form, cert.PageSettings)[0];
                    // Ink must exceed 1000, so a blank or nearly blank page fails.
                    Assert.True(ReportSamples.Ink(page) > 1000);
                }
            }
        }
    }
}
