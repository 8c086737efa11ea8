/*
 * Prints fuel-economy certificates for trainees of the current project and disposes the form's
 * designer components. The toolbar handler reads a registry flag that chooses the page settings,
 * lets the user confirm the trainees in a dialog, then for each trainee looks up their trips. A
 * trainee with several trips gets a Certificate that holds all of them, and any other trainee gets
 * a Certificate1 for the first trip. Both copy the same output options from the project and print
 * straight through their form, and a print failure for one trainee is ignored so the loop goes on
 * to the next.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PribeVo.eco.EcoDataLib;
using PribeVo.EcoFileLib;
using PribeVo.eco.EcoProject;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoView;
using PribeVo.eco.AlbeVio;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;
using PribeVo.Resources;

namespace PribeVo.eco.AlbeVio
{
	public partial class frmMain : System.Windows.Forms.Form
	{
        private void tsbPrintCertificates_Click(object sender, EventArgs e)
        {
            // The registry holds the flag as a string, defaulting to "true"; when true the form's
            // shared m_PageSettings are used, otherwise each certificate's own PageSettings.
            Boolean useSystemPageSettings = Boolean.Parse((string)AlbeVioBase.GetInstance().GetRegistryValue("Certificate", "UseDefaultPrinter", "true"));

            // With no open project the click does nothing and shows no message.
            if (m_CurrentProject != null)
            {
                // A null or empty trainee list shows the hint message further down instead of the
                // dialog.
                if (m_CurrentProject.Personal.Trainees != null && m_CurrentProject.Personal.Trainees.Count > 0)
                {
                    // The trainees selected in the project's form only pre-fill the dialog; the
                    // loop prints whatever the dialog holds after OK.
                    List<Trainee> trainees = ((ProjectForm)(((EcoObject)m_CurrentProject).GetForm())).GetSelectedTrainees();
                    frmCertificateDrivers frm = new frmCertificateDrivers();
                    frm.Project = m_CurrentProject;
                    frm.SelectedTrainees = trainees.ToArray();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        foreach (Trainee trainee in frm.SelectedTrainees)
                        {
                            TripInformation[] trips = m_CurrentProject.TripCollection.FindByTrainee(trainee, true);
                            // Two or more trips choose the multi-trip Certificate; one trip, or
                            // none, falls through to the single-trip Certificate1.
                            if (trips.Length > 1)
                            {
                                Certificate cert = new Certificate();
                                // The project stores the imperial choice, so the flags are
                                // inverted: OutputMiles false means kilometres are printed, and
                                // OutputGallons false means litres.
                                cert.OutputKilometer = !this.CurrentProject.OutputMiles;
                                cert.OutputLiter = !this.CurrentProject.OutputGallons;
                                cert.OutputAbsolutCO2 = this.CurrentProject.OutputAbsoluteEmission;
                                cert.OutputAverageConsume = this.CurrentProject.OutputAverageConsume;
                                cert.OutputConsumeSaving = this.CurrentProject.OutputSaving;
                                // The yearly distance, hours, fuel prices and currency are copied
                                // only when savings are printed; otherwise the certificate keeps
                                // its own values for them.
                                if (this.CurrentProject.OutputSaving)
                                {
                                    cert.DistancePerYear = this.CurrentProject.DistancePerYear;
                                    cert.HourPerYear = this.CurrentProject.HourPerYear;
                                    cert.PricePerVolumeDiesel = (float)this.CurrentProject.DieselPrice;
                                    cert.PricePerVolumePetrol = (float)this.CurrentProject.PetrolPrice;
                                    cert.CurrencyCulture = System.Globalization.CultureInfo.GetCultureInfo(this.CurrentProject.CurrencyCulture);
                                }
                                cert.TimeFormat = this.CurrentProject.TimeFormat;
                                cert.Precision = this.CurrentProject.Precision;
                                cert.PercentFormat = this.CurrentProject.PercentFormat;
                                cert.Beautify = this.CurrentProject.Beautify;
                                // BeautifyFirstTrip is forced off whenever Beautify is off, so the
                                // project's first-trip setting cannot apply alone.
                                if (cert.Beautify)
                                {
                                    cert.BeautifyFirstTrip = this.CurrentProject.BeautifyFirstTrip;
                                }
                                else
                                {
                                    cert.BeautifyFirstTrip = false;
                                }
                                // Any exception from assigning the trips or printing is swallowed,
                                // so one failing certificate does not stop the rest.
                                try
                                {
                                    cert.Trips = trips;
                                    ((CertificateForm)(((EcoObject)cert).GetForm(this))).PrintDirect(useSystemPageSettings ? m_PageSettings : cert.PageSettings);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Same settings as the multi-trip branch, applied to the
                                // single-trip certificate type.
                                Certificate1 cert = new Certificate1();
                                cert.OutputKilometer = !this.CurrentProject.OutputMiles;
                                cert.OutputLiter = !this.CurrentProject.OutputGallons;
                                cert.OutputAbsolutCO2 = this.CurrentProject.OutputAbsoluteEmission;
                                cert.OutputAverageConsume = this.CurrentProject.OutputAverageConsume;
                                cert.OutputConsumeSaving = this.CurrentProject.OutputSaving;
                                if (this.CurrentProject.OutputSaving)
                                {
                                    cert.DistancePerYear = this.CurrentProject.DistancePerYear;
                                    cert.HourPerYear = this.CurrentProject.HourPerYear;
                                    cert.PricePerVolumeDiesel = (float)this.CurrentProject.DieselPrice;
                                    cert.PricePerVolumePetrol = (float)this.CurrentProject.PetrolPrice;
                                    cert.CurrencyCulture = System.Globalization.CultureInfo.GetCultureInfo(this.CurrentProject.CurrencyCulture);
                                }
                                cert.TimeFormat = this.CurrentProject.TimeFormat;
                                cert.Precision = this.CurrentProject.Precision;
                                cert.PercentFormat = this.CurrentProject.PercentFormat;
                                cert.Beautify = this.CurrentProject.Beautify;
                                if (cert.Beautify)
                                {
                                    cert.BeautifyFirstTrip = this.CurrentProject.BeautifyFirstTrip;
                                }
                                else
                                {
                                    cert.BeautifyFirstTrip = false;
                                }
                                try
                                {
                                    // With an empty trip array, trips[0] throws inside the try, so
                                    // that trainee is skipped without a message.
                                    cert.Trip = trips[0];
                                    ((CertificateForm)(((EcoObject)cert).GetForm(this))).PrintDirect(useSystemPageSettings ? m_PageSettings : cert.PageSettings);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, AlbeVio_Strings.NoTrainees, AlbeVio_Strings.HintCaption);
                }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
		{
            // components is disposed only on an explicit dispose and only if the designer created
            // it.
            if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base Form cleanup runs on both the disposing and finalizer paths.
			base.Dispose( disposing );
		}
	}
}
