using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoVehicle;
using PribeVo.eco.EcoTrip;
using PribeVo.DravoTix;

#if !PocketEco

using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using HtmlAgilityPack;
using PribeVo.TaldaNo;

#else

using Microsoft.Win32;

#endif

namespace PribeVo.eco.EcoProject
{
    
    public class ProjectReport : EcoObject, IEcoOption, IEcoPrintable
    {
        bool bShowHeader = true;
        string m_DateTimeOption = "Full";
        bool bCertImage = true;
        string m_ImagePath = "";

        bool bShowOverview = true;
        bool bDriverList = true;
        bool bTrainerList = true;
        bool bVehicleList = true;

        bool bAnalyse = true;
        bool bAvgConsume = true;
        bool bAvgAvgConsume = true;
        bool bAvgDistance = true;
        bool bAvgDuration = true;
        bool bAvgEmission = true;
        bool bAvgSavedEmission = true;
        bool bAvgSavedFuel = true;
        bool bReductionPotentialConsume = true;
        bool bReductionPotentialEmission = true;
        int iDistancePerYear = 15000;
        int iHourPerYear = 2000;
        string sCurrencyCulture;
        float DieselPrice = 1.2f;
        float PetrolPrice = 1.2f;

        bool bRanking = true;
        bool bSumLine = true;
        string m_TemplatePath = "";
        bool bSignLine = true;
        Project m_Project;

        string m_Text = "";

        public ProjectReport()
        {   
        }

        /// <summary>
        /// True or false if the overview should be shown
        /// </summary>
        public bool ShowOverview
        {
            get { return bShowOverview; }
            set { bShowOverview = value; }
        }

        /// <summary>
        ///  -> show date time: Full, Date, End
        /// </summary>
        public string DateTimeOption
        {
            get { return m_DateTimeOption; }
            set { m_DateTimeOption = value; }
        }

        /// <summary>
        /// true or false if the certificate image should be used
        /// </summary>
        public bool UseCertImage
        {
            get { return bCertImage; }
            set { bCertImage = value; }
        }

        /// <summary>
        /// The custom image path
        /// </summary>
        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }

        /// <summary>
        /// True or false if the driver list should be shoown in the header
        /// </summary>
        public bool DriverList
        {
            get { return bDriverList; }
            set { bDriverList = value; }
        }

        /// <summary>
        /// True or false if the trainer list should be shown in the header
        /// </summary>
        public bool TrainerList
        {
            get { return bTrainerList; }
            set { bTrainerList = value; }
        }

        /// <summary>
        /// True or false if the vehicle list should be shown in the header
        /// </summary>
        public bool VehicleList
        {
            get { return bVehicleList; }
            set { bVehicleList = value; }
        }

        /// <summary>
        /// True or false if the common statistics should be shown
        /// </summary>
        public bool Analyse
        {
            get { return bAnalyse; }
            set { bAnalyse = value; }
        }

        /// <summary>
        /// True or false if the average consumption should be shown
        /// </summary>
        public bool AvgConsume
        {
            get { return bAvgConsume; }
            set { bAvgConsume = value; }
        }

        /// <summary>
        /// True or false if the average average consumption should be shown
        /// </summary>
        public bool AvgAvgConsume
        {
            get { return bAvgAvgConsume; }
            set { bAvgAvgConsume = value; }
        }

        /// <summary>
        /// True or false if the average distance should be shown
        /// </summary>
        public bool AvgDistance
        {
            get { return bAvgDistance; }
            set { bAvgDistance = value; }
        }

        /// <summary>
        /// True or false if the average duration should be shown
        /// </summary>
        public bool AvgDuration
        {
            get { return bAvgDuration; }
            set { bAvgDuration = value; }
        }

        /// <summary>
        /// True or false if the average emission should be shown
        /// </summary>
        public bool AvgEmission
        {
            get { return bAvgEmission; }
            set { bAvgEmission = value; }
        }

        /// <summary>
        /// True or false if the saved emission should be shown
        /// </summary>
        public bool AvgSavedEmission
        {
            get { return bAvgSavedEmission; }
            set { bAvgSavedEmission = value; }
        }

        /// <summary>
        /// True or false if the saved fuel should be shown
        /// </summary>
        public bool AvgSavedFuel
        {
            get { return bAvgSavedFuel; }
            set { bAvgSavedFuel = value; }
        }

        /// <summary>
        /// True or false if the reduction potentianl in consumption should be shown
        /// </summary>
        public bool ReductionPotentialConsume
        {
            get { return bReductionPotentialConsume; }
            set { bReductionPotentialConsume = value; }
        }

        /// <summary>
        /// True or false if the reduction potentianl in emission should be shown
        /// </summary>
        public bool ReductionPotentialEmission
        {
            get { return bReductionPotentialEmission; }
            set { bReductionPotentialEmission = value; }
        }

        /// <summary>
        /// The distance per year that should be used for the reduction potential calculation
        /// </summary>
        public int DistancePerYear
        {
            get { return iDistancePerYear; }
            set { iDistancePerYear = value; }
        }

        /// <summary>
        /// The hour per year that should be used for the reducdtion potential calculation
        /// </summary>
        public int HourPerYear
        {
            get { return iHourPerYear; }
            set { iHourPerYear = value; }
        }

        /// <summary>
        /// True or false if the ranking list should be shoiwn
        /// </summary>
        public bool Ranking
        {
            get { return bRanking; }
            set { bRanking = value; }
        }

        /// <summary>
        /// True or false if the summary line in the ranking should be shown
        /// </summary>
        public bool SumLine
        {
            get { return bSumLine; }
            set { bSumLine = value; }
        }

        /// <summary>
        /// The template file which should be used for the report
        /// </summary>
        public string TemplatePath
        {
            get { return m_TemplatePath; }
            set { m_TemplatePath = value; }
        }

        /// <summary>
        /// True or false if the sigature line at the end should be shown
        /// </summary>
        public bool SignLine
        {
            get { return bSignLine; }
            set { bSignLine = value; }
        }

        /// <summary>
        /// The currency culture string e.g. "en-US"
        /// </summary>
        public string CurrencyCulture
        {
            get { return sCurrencyCulture; }
            set { sCurrencyCulture = value; }
        }

        /// <summary>
        /// The Project this sheet is based on
        /// </summary>
        public Project Project
        {
            get { return m_Project; }
            set { m_Project = value; }
        }

        private void SetHtmlNodeValue(HtmlNode node, string KeyWord, string value)
        {
            if (node != null)
            {
                if (node.InnerText == KeyWord)
                    node.InnerHtml = node.InnerHtml.Replace(KeyWord, value);
                else if (node.HasChildNodes)
                {
                    foreach (HtmlNode childNode in node.ChildNodes)
                    {
                        if (childNode.InnerText == KeyWord)
                        {
                            childNode.InnerHtml = childNode.InnerHtml.Replace(KeyWord, value);
                            break;
                        }
                    }
                }
            }
        }

        private void hideNode(HtmlNode node)
        {
            if (!node.Attributes.Contains("style"))
                node.Attributes.Add("style", "");
            node.Attributes["style"].Value += " display: none;";
        }

        /// <summary>
        /// Fills the template with project information and returns the corresponding memoryStream
        /// </summary>
        /// <returns></returns>
        public MemoryStream FillTemplate()
        {
            return FillTemplate(-1);
        }
        
        /// <summary>
        /// Fills the template with project information and returns the corresponding memoryStream
        /// </summary>
        /// <returns></returns>
        public MemoryStream FillTemplate(int page)
        {
            this.LoadSettings();

            Ressources.EcoProjectReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            string text = "";
            AlbeVioBase ecoBase = AlbeVioBase.GetInstance();
            HtmlAgilityPack.HtmlDocument htmlDoc = new HtmlAgilityPack.HtmlDocument();            
            
            if (!File.Exists(m_TemplatePath))
                throw new FileNotFoundException();

            //start loading the template
            htmlDoc.Load(this.m_TemplatePath, System.Text.Encoding.ASCII);

            //first we need to set the custom image
            HtmlNode node = htmlDoc.GetElementbyId("ImageHeader");
            if (node != null && File.Exists(this.m_ImagePath))
            {
                HtmlNode img = htmlDoc.GetElementbyId("Image");
                if (img != null)
                {
                    System.Drawing.Image test_img = System.Drawing.Image.FromFile(this.m_ImagePath);
                    if (img.Attributes.Contains("src"))
                        img.Attributes["src"].Value = "file://" + this.m_ImagePath;
                    if (img.Attributes.Contains("alt"))
                        img.Attributes["alt"].Value = "logo";
                    if (!img.Attributes.Contains("width"))
                        img.Attributes.Add("width", "");
                    img.Attributes["width"].Value = test_img.Width.ToString() + "px";
                    if (!img.Attributes.Contains("height"))
                        img.Attributes.Add("height", "");
                    img.Attributes["height"].Value = test_img.Height.ToString() + "px";
                }
            }
            else if (node != null) node.Remove();

            //setting header informations
            if (bShowHeader)
            {
                //1. Project Info 
                node = htmlDoc.GetElementbyId("ProjectName");
                if (node != null)
                {
                    if (m_Project.Name.Trim().Length > 0)
                        SetHtmlNodeValue(node, "[PROJECTNAME]", m_Project.Name);
                    else node.Remove();

                    node = htmlDoc.GetElementbyId("ProjectLocation");
                    if (m_Project.Location != null && m_Project.Location.Trim().Length > 0)
                        SetHtmlNodeValue(node, "[PROJECTLOCATION]", m_Project.Location);
                    else if (node != null) node.Remove();
                    
                }

                //2. Project datetime
                string dt = m_Project.StartTime.Date.ToShortDateString();
                if (m_DateTimeOption == "Full")
                {
                    if (m_Project.StartTime.Date != m_Project.EndTime.Date)
                        dt = dt + " - " + m_Project.EndTime.Date.ToShortDateString();
                    dt = dt + "<br>" + m_Project.StartTime.ToShortTimeString();
                    if (m_Project.StartTime.TimeOfDay != m_Project.EndTime.TimeOfDay)
                        dt = dt + " - " + m_Project.EndTime.ToShortTimeString();
                }
                else if (m_DateTimeOption == "Date")
                {
                    if (m_Project.StartTime.Date != m_Project.EndTime.Date)
                        dt = dt + " - " + m_Project.EndTime.Date.ToShortDateString();
                }
                else if (m_DateTimeOption == "End")
                {
                    dt = m_Project.EndTime.Date.ToShortDateString();
                }

                node = htmlDoc.GetElementbyId("ProjectDateTime");
                this.SetHtmlNodeValue(node, "[DATETIME]", dt);

                //3. Overview title
                node = htmlDoc.GetElementbyId("OverviewTitle");
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "OVERVIEW_TITLE", Ressources.EcoProjectReport.OVERVIEW_TITLE);
                if (text.Trim().Length > 0)
                    SetHtmlNodeValue(node, "[OVERVIEW_TITLE]", text);
                else if (node != null) node.Remove();
            }
            else
            {
                node = htmlDoc.GetElementbyId("Header");
                if (node != null) node.Remove();
            }

            //setting overview informations
            node = htmlDoc.GetElementbyId("TraineeLine");
            if (node != null)
            {
                if (bDriverList && m_Project.Personal.Trainees.Count > 0)
                {
                    node = htmlDoc.GetElementbyId("TraineesLabel");
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "TRAINEES_LABEL", Ressources.EcoProjectReport.TRAINEES_LABEL);
                    SetHtmlNodeValue(node, "[TRAINEES_LABEL]", text);
                    //make a table out of the traineelist
                    string TraineeTableStr = "<table boder='0' width='100%'>\n";
                    int i = 0;
                    foreach (KeyValuePair<string, Trainee> kvp in m_Project.Personal.Trainees)
                    {
                        if (i % 2 == 0) TraineeTableStr += "<tr>";
                        TraineeTableStr += "<td>" + ((Person)kvp.Value).NameLastFirst + "</td>";
                        if (i % 2 != 0) TraineeTableStr += "</tr>";
                        i++;
                    }
                    TraineeTableStr += "</table>\n";
                    node = htmlDoc.GetElementbyId("Trainees");
                    SetHtmlNodeValue(node, "[TRAINEES]", TraineeTableStr);
                }
                else node.Remove();
            }

            node = htmlDoc.GetElementbyId("TrainerLine");
            if (node != null)
            {
                if (bTrainerList && m_Project.Personal.Trainer.Count > 0)
                {
                    node = htmlDoc.GetElementbyId("TrainerLabel");
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "TRAINER_LABEL", Ressources.EcoProjectReport.TRAINER_LABEL);
                    SetHtmlNodeValue(node, "[TRAINER_LABEL]", text);
                    text = "";
                    foreach (KeyValuePair<string, Trainer> kvp in m_Project.Personal.Trainer)
                    {
                        text = text + ((Person)kvp.Value).NameLastFirst + "<br>";
                    }
                    if (text.Length >= 4)
                        text = text.Substring(0, text.Length - 4);
                    node = htmlDoc.GetElementbyId("Trainer");
                    SetHtmlNodeValue(node, "[TRAINER]", text);
                }
                else node.Remove();
            }

            node = htmlDoc.GetElementbyId("VehicleLine");
            if (node != null)
            {
                if (bVehicleList && m_Project.Vehicles.Count > 0)
                {
                    node = htmlDoc.GetElementbyId("VehicleLabel");
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "VEHICLES_LABEL", Ressources.EcoProjectReport.VEHICLES_LABEL);
                    SetHtmlNodeValue(node, "[VEHICLES_LABEL]", text);
                    text = "";
                    foreach (Vehicle v in m_Project.Vehicles)
                    {
                        text = text + v.ToString() + "<br>";
                    }
                    if (text.Length >= 4)
                        text = text.Substring(0, text.Length - 4);
                    node = htmlDoc.GetElementbyId("Vehicles");
                    SetHtmlNodeValue(node, "[VEHICLES]", text);
                }
                else node.Remove();
            }

            //setting analysing
            node = htmlDoc.GetElementbyId("Analyse");
            if (node != null && bAnalyse)
            {
                double TripTotalDistance = 0.0;
                TimeSpan TripTotalDuration = new TimeSpan(0);
                double TripTotalConsumeAbsolut = 0.0;
                double TripTotalEmission = 0.0;
                double Trip1Distance = 0.0;
                TimeSpan Trip1Duration = new TimeSpan(0);
                double Trip1ConsumeAbsolut = 0.0;
                double Trip1Emission = 0.0;
                double Trip2Distance = 0.0;
                TimeSpan Trip2Duration = new TimeSpan(0);
                double Trip2ConsumeAbsolut = 0.0;
                double Trip2Emission = 0.0;
                double Trip1AvgConsume = 0.0;
                double Trip1AvgEmission = 0.0;
                double Trip2AvgConsume = 0.0;
                double Trip2AvgEmission = 0.0;
                int instrCount = 0;
                int driverCount = 0;
                int innerCount = 0;
                foreach (KeyValuePair<string, Trainee> trainee in m_Project.Personal.Trainees)
                {
                    TripInformation[] tis = m_Project.TripCollection.FindByTrainee(trainee.Value);
                    if (tis.Length >= 2)
                    {
                        bool found1 = false;
                        bool found2 = false;
                        foreach (TripInformation ti in tis)
                        {
                            if (ti.Index == 1)
                            {
                                Trip1Distance += ti.Trip.GetDistance(!m_Project.OutputMiles);
                                Trip1Duration += ti.Trip.GetDuration();
                                Trip1AvgConsume += ti.Trip.GetAverageConsume(!m_Project.OutputMiles, !m_Project.OutputGallons, m_Project.OutputAverageConsume);
                                Trip1AvgEmission += ti.Trip.GetCO2Emission(false, !m_Project.OutputMiles, m_Project.OutputAverageConsume);
                                Trip1ConsumeAbsolut += ti.Trip.GetAbsoluteConsume(!m_Project.OutputGallons);
                                Trip1Emission += ti.Trip.GetCO2Emission(true, !m_Project.OutputMiles, m_Project.OutputAverageConsume);
                                found1 = true;
                                driverCount++;
                            }
                            if (ti.Index == 2)
                            {
                                Trip2Distance += ti.Trip.GetDistance(!m_Project.OutputMiles);
                                Trip2Duration += ti.Trip.GetDuration();
                                Trip2AvgConsume += ti.Trip.GetAverageConsume(!m_Project.OutputMiles, !m_Project.OutputGallons, m_Project.OutputAverageConsume);
                                Trip2AvgEmission += ti.Trip.GetCO2Emission(false, !m_Project.OutputMiles, m_Project.OutputAverageConsume);
                                Trip2ConsumeAbsolut += ti.Trip.GetAbsoluteConsume(!m_Project.OutputGallons);
                                Trip2Emission += ti.Trip.GetCO2Emission(true, !m_Project.OutputMiles, m_Project.OutputAverageConsume);
                                innerCount++;
                                found2 = true;
                            }
                        }
                        if (!found1)
                        {
                            Trip1Distance += tis[0].Trip.GetDistance(!m_Project.OutputMiles);
                            Trip1Duration += tis[0].Trip.GetDuration();
                            Trip1AvgConsume += tis[0].Trip.GetAverageConsume(!m_Project.OutputMiles, !m_Project.OutputGallons, m_Project.OutputAverageConsume);
                            Trip1AvgEmission += tis[0].Trip.GetCO2Emission(false, !m_Project.OutputMiles, m_Project.OutputAverageConsume);
                            Trip1ConsumeAbsolut += tis[0].Trip.GetAbsoluteConsume(!m_Project.OutputGallons);
                            Trip1Emission += tis[0].Trip.GetCO2Emission(true, !m_Project.OutputMiles, m_Project.OutputAverageConsume);
                            driverCount++;
                        }
                        if (!found2)
                        {
                            Trip2Distance += tis[1].Trip.GetDistance(!m_Project.OutputMiles);
                            Trip2Duration += tis[1].Trip.GetDuration();
                            Trip2AvgConsume += tis[1].Trip.GetAverageConsume(!m_Project.OutputMiles, !m_Project.OutputGallons, m_Project.OutputAverageConsume);
                            Trip2AvgEmission += tis[1].Trip.GetCO2Emission(false, !m_Project.OutputMiles, m_Project.OutputAverageConsume);
                            Trip2ConsumeAbsolut += tis[1].Trip.GetAbsoluteConsume(!m_Project.OutputGallons);
                            Trip2Emission += tis[1].Trip.GetCO2Emission(true, !m_Project.OutputMiles, m_Project.OutputAverageConsume);
                            innerCount++;
                        }
                    }
                }

                TripTotalDistance = Trip1Distance + Trip2Distance;
                TripTotalDuration = Trip1Duration + Trip2Duration;
                TripTotalEmission = Trip1Emission + Trip2Emission;
                TripTotalConsumeAbsolut = Trip1ConsumeAbsolut + Trip2ConsumeAbsolut;
                double TripTotalAvgConsume = Trip1AvgConsume + Trip2AvgConsume;
                instrCount = driverCount + innerCount;

                string AvgDistance = (TripTotalDistance / instrCount).ToString("F" + Project.Precision) + (Project.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers);
                string AvgDuration = Formatting.FormatTimeSpan(new TimeSpan(instrCount > 0 ? TripTotalDuration.Ticks / instrCount : 0), Project.TimeFormat);
                string AvgConsume = (TripTotalConsumeAbsolut / instrCount).ToString("F" + Project.Precision) + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters);
                string AvgEmission = (Project.OutputAbsoluteEmission ? (TripTotalEmission / instrCount) : (TripTotalEmission * 1000.0 / TripTotalDistance)).ToString("F" + Project.Precision) + (Project.OutputAbsoluteEmission ? Ressources.EcoProject.Kilo : (Project.OutputMiles ? Ressources.EcoProject.GrammPerMile : Ressources.EcoProject.GrammPerKilometer));

                string AvgAvgConsume = (TripTotalAvgConsume / instrCount).ToString("F" + Project.Precision);
                if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume)
                    AvgAvgConsume += "<sup>" + (Project.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers) + "</sup>/<sub>" + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sub>";
                else if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                    AvgAvgConsume += "<sup>" + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sup>/<sub>" + Ressources.EcoProject.Hour + "</sub>";
                else
                    AvgAvgConsume += "<sup>" + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sup>/<sub>100" + (Project.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers) + "</sub>";

                double avgConsume1 = Trip1AvgConsume / driverCount;
                double avgConsume2 = Trip2AvgConsume / innerCount;
                double avgEmission1 = Trip1AvgEmission / driverCount;
                double avgEmission2 = Trip2AvgEmission / innerCount;

                double distPerYear = iDistancePerYear;
                //km/year to mi/year
                if (Project.OutputMiles)
                    distPerYear *= 0.6213716864585876;
                double hourPerYear = iHourPerYear;
                double fuelUsage = (avgConsume1 - avgConsume2) / 100.0 * distPerYear;
                if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                    fuelUsage = (avgConsume1 - avgConsume2) * hourPerYear;
                double co2usage = avgEmission1 - avgEmission2;
                if (!Project.OutputAbsoluteEmission)
                {
                    co2usage = (avgEmission1 - avgEmission2) / 1000.0 * distPerYear;
                    if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                        co2usage = (avgEmission1 - avgEmission2) * hourPerYear;
                }

                double AvgSavedConsume = avgConsume1 - avgConsume2;
                double AvgSavedEmission = Trip1Emission - Trip2Emission;
                string savedConsume = AvgSavedConsume.ToString("F" + Project.Precision);
                if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                    savedConsume += "<sup>" + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sup>/<sub>" + Ressources.EcoProject.Hour + "</sub>";
                else if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume)
                    savedConsume += "<sup>" + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sup>/<sub>" + (Project.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers) + "</sub>";
                else
                    savedConsume += "<sup>" + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sup>/<sub>100" + (Project.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers) + "</sub>";
                string savedEmission = ((Project.OutputAbsoluteEmission ? AvgSavedEmission : (AvgSavedEmission * 1000.0 / TripTotalDistance)) / instrCount).ToString("F4") + (Project.OutputAbsoluteEmission ? Ressources.EcoProject.Kilo : (Project.OutputMiles ? Ressources.EcoProject.GrammPerMile : Ressources.EcoProject.GrammPerKilometer));
                string reduction0 = fuelUsage.ToString("F" + Project.Precision) + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters);
                string reduction1 = co2usage.ToString("F" + Project.Precision) + Ressources.EcoProject.Kilo;
                CultureInfo ci = new CultureInfo(sCurrencyCulture);
                string fuelMoney = (fuelUsage * DieselPrice).ToString("C", ci);

                //analysing title
                node = htmlDoc.GetElementbyId("AnalyseTitle");
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "ANALYSE_TITLE", Ressources.EcoProjectReport.ANALYSE_TITLE);
                SetHtmlNodeValue(node, "[ANALYSE_TITLE]", text);

                //average distance
                node = htmlDoc.GetElementbyId("AvgDistanceLine");
                if (bAvgDistance && node != null)
                {
                    //label
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "AVERAGEDISTANCE_LABEL", Ressources.EcoProjectReport.AVERAGEDISTANCE_LABEL);
                    node = htmlDoc.GetElementbyId("AvgDistanceLabel");
                    SetHtmlNodeValue(node, "[AVERAGEDISTANCE_LABEL]", text);
                    //value
                    node = htmlDoc.GetElementbyId("AvgDistance");
                    SetHtmlNodeValue(node, "[AVERAGEDISTANCE]", AvgDistance);
                }
                else if (node != null)
                    node.Remove();

                //average duration
                node = htmlDoc.GetElementbyId("AvgDurationLine");
                if (bAvgDuration && node != null)
                {
                    //label
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "AVERAGEDURATION_LABEL", Ressources.EcoProjectReport.AVERAGEDURATION_LABEL);
                    node = htmlDoc.GetElementbyId("AvgDurationLabel");
                    SetHtmlNodeValue(node, "[AVERAGEDURATION_LABEL]", text);
                    //value
                    node = htmlDoc.GetElementbyId("AvgDuration");
                    SetHtmlNodeValue(node, "[AVERAGEDURATION]", AvgDuration);
                }
                else if (node != null)
                    node.Remove();

                //average consume
                node = htmlDoc.GetElementbyId("AvgConsumeLine");
                if (bAvgConsume && node != null)
                {
                    //label
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "AVERAGECONSUME_LABEL", Ressources.EcoProjectReport.AVERAGECONSUME_LABEL);
                    node = htmlDoc.GetElementbyId("AvgConsumeLabel");
                    SetHtmlNodeValue(node, "[AVERAGECONSUME_LABEL]", text);
                    //value
                    node = htmlDoc.GetElementbyId("AvgConsume");
                    SetHtmlNodeValue(node, "[AVERAGECONSUME]", AvgConsume);
                }
                else if (node != null)
                    node.Remove();

                //average average consume
                node = htmlDoc.GetElementbyId("AvgAvgConsumeLine");
                if (bAvgAvgConsume && node != null)
                {
                    //label
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "AVERAGEAVERAGECONSUME_LABEL", Ressources.EcoProjectReport.AVERAGEAVERAGECONSUME_LABEL);
                    node = htmlDoc.GetElementbyId("AvgAvgConsumeLabel");
                    SetHtmlNodeValue(node, "[AVERAGEAVERAGECONSUME_LABEL]", text);
                    //value
                    node = htmlDoc.GetElementbyId("AvgAvgConsume");
                    SetHtmlNodeValue(node, "[AVERAGEAVERAGECONSUME]", AvgAvgConsume);
                }
                else if (node != null)
                    node.Remove();

                //average emission
                node = htmlDoc.GetElementbyId("AvgEmissionLine");
                if (bAvgEmission && node != null)
                {
                    //label
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "AVERAGECO2_LABEL", Ressources.EcoProjectReport.AVERAGECO2_LABEL);
                    node = htmlDoc.GetElementbyId("AvgEmissionLabel");
                    SetHtmlNodeValue(node, "[AVERAGECO2_LABEL]", text);
                    //value
                    node = htmlDoc.GetElementbyId("AvgEmission");
                    SetHtmlNodeValue(node, "[AVERAGECO2]", AvgEmission);
                }
                else if (node != null)
                    node.Remove();

                //average saved consume
                node = htmlDoc.GetElementbyId("AvgSaveConsumeLine");
                if (bAvgSavedFuel && node != null)
                {
                    //label
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "AVERAGESAVECONSUME_LABEL", Ressources.EcoProjectReport.AVERAGESAVECONSUME_LABEL);
                    node = htmlDoc.GetElementbyId("AvgSaveConsumeLabel");
                    SetHtmlNodeValue(node, "[AVERAGESAVECONSUME_LABEL]", text);
                    //value
                    node = htmlDoc.GetElementbyId("AvgSaveConsume");
                    SetHtmlNodeValue(node, "[AVERAGESAVECONSUME]", savedConsume);
                }
                else if (node != null)
                    node.Remove();

                //average saved emission
                node = htmlDoc.GetElementbyId("AvgSaveEmissionLine");
                if (bAvgSavedEmission && node != null)
                {
                    //label
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "AVERAGESAVECO2_LABEL", Ressources.EcoProjectReport.AVERAGESAVECO2_LABEL);
                    node = htmlDoc.GetElementbyId("AvgSaveEmissionLabel");
                    SetHtmlNodeValue(node, "[AVERAGESAVECO2_LABEL]", text);
                    //value
                    node = htmlDoc.GetElementbyId("AvgSaveEmission");
                    SetHtmlNodeValue(node, "[AVERAGESAVECO2]", savedEmission);
                }
                else if (node != null)
                    node.Remove();

                //consumption
                node = htmlDoc.GetElementbyId("ReductionPotentialConsumeLine");
                if (bReductionPotentialConsume && node != null)
                {
                    //label
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "REDUCTIONPOTENTIALCONSUME_LABEL", Ressources.EcoProjectReport.REDUCTIONPOTENTIALCONSUME_LABEL);
                    if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                        text = string.Format(text, iHourPerYear, Ressources.EcoProject.Hour);
                    else
                        text = string.Format(text, iDistancePerYear, (ecoBase.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers));
                    node = htmlDoc.GetElementbyId("ReductionPotentialConsumeLabel");
                    SetHtmlNodeValue(node, "[REDUCTIONPOTENTIALCONSUME_LABEL]", text);
                    //value
                    node = htmlDoc.GetElementbyId("ReductionPotentialConsume");
                    SetHtmlNodeValue(node, "[REDUCTIONPOTENTIALCONSUME]", reduction0);
                    //label
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "REDUCTIONMONEY_LABEL", Ressources.EcoProjectReport.REDUCTIONMONEY_LABEL);
                    text = text + " (" + DieselPrice.ToString("C", ci) + "/l Diesel)";
                    node = htmlDoc.GetElementbyId("ReductionMoneyLabel");
                    SetHtmlNodeValue(node, "[REDUCTIONMONEY_LABEL]", text);
                    //value
                    node = htmlDoc.GetElementbyId("ReductionMoney");
                    SetHtmlNodeValue(node, "[REDUCTIONMONEY]", fuelMoney);
                }
                else
                {
                    if (node != null)
                        node.Remove();

                    node = htmlDoc.GetElementbyId("ReductionMoneyLine");
                    if (node != null)
                        node.Remove();
                }

                node = htmlDoc.GetElementbyId("ReductionPotentialEmissionLine");
                if (bReductionPotentialEmission && node != null)
                {
                    //label
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "REDUCTIONPOTENTIALEMISSION_LABEL", Ressources.EcoProjectReport.REDUCTIONPOTENTIALEMISSION_LABEL);
                    if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                        text = string.Format(text, iHourPerYear, Ressources.EcoProject.Hour);
                    else
                        text = string.Format(text, iDistancePerYear, (ecoBase.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers));
                    node = htmlDoc.GetElementbyId("ReductionPotentialEmissionLabel");
                    SetHtmlNodeValue(node, "[REDUCTIONPOTENTIALEMISSION_LABEL]", text);
                    //value
                    node = htmlDoc.GetElementbyId("ReductionPotentialEmission");
                    SetHtmlNodeValue(node, "[REDUCTIONPOTENTIALEMISSION]", reduction1);
                }
                else if (node != null)
                    node.Remove();
            }
            else if (node != null)
                node.Remove();

            //setting Rangelist
            if (bRanking)
            {
                HtmlNode pageBreakNode = htmlDoc.GetElementbyId("Rangelist");
                if (pageBreakNode != null)
                {
                    HtmlNode breakNode = htmlDoc.GetElementbyId("page-break");
                    if (breakNode == null)
                    {
                        breakNode = htmlDoc.CreateElement("div");
                        breakNode.Attributes.Add("id", "page-break");
                        breakNode.Attributes.Add("class", "page-break");
                        pageBreakNode.ParentNode.InsertBefore(breakNode, pageBreakNode);
                    }
                }
            }

            node = htmlDoc.GetElementbyId("Rangelist");
            if (node != null && bRanking)
            {
                //title
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "RANGELIST_TITLE", Ressources.EcoProjectReport.RANGELIST_TITLE);
                SetHtmlNodeValue(node, "[RANGELIST_TITLE]", text);

                //header string 
                node = htmlDoc.GetElementbyId("DriverColumn");
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "DRIVER_HEADER", Ressources.EcoProjectReport.DRIVER_HEADER);
                SetHtmlNodeValue(node, "[DRIVER_HEADER]", text);
                node = htmlDoc.GetElementbyId("DistanceColumn");
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "DISTANCE_HEADER", Ressources.EcoProjectReport.DISTANCE_HEADER);
                SetHtmlNodeValue(node, "[DISTANCE_HEADER]", text);
                node = htmlDoc.GetElementbyId("DurationColumn");
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "DURATION_HEADER", Ressources.EcoProjectReport.DURATION_HEADER);
                SetHtmlNodeValue(node, "[DURATION_HEADER]", text);
                node = htmlDoc.GetElementbyId("ConsumeDiffColumn");
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "CONSUMEDIF_HEADER", Ressources.EcoProjectReport.CONSUMEDIF_HEADER);
                SetHtmlNodeValue(node, "[CONSUMEDIF_HEADER]", text);
                node = htmlDoc.GetElementbyId("ConsumeDifPercentColumn");
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "CONSUMEDIFPERCENT_HEADER", Ressources.EcoProjectReport.CONSUMEDIFPERCENT_HEADER);
                SetHtmlNodeValue(node, "[CONSUMEDIFPERCENT_HEADER]", text);

                HtmlNode bodyTemplate = htmlDoc.GetElementbyId("DriverLine0");
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "CONSUMEDIF_HEADER", Ressources.EcoProjectReport.CONSUMEDIF_HEADER);
                SetHtmlNodeValue(bodyTemplate, "[CONSUMEDIF_HEADER]", text);

                HtmlNode drivlineBody = htmlDoc.GetElementbyId("DriverBody");
                Dictionary<string, HtmlNode> columns = new Dictionary<string, HtmlNode>();
                foreach (HtmlNode cellTemplate in bodyTemplate.ChildNodes)
                {
                    if (cellTemplate.Name == "td")
                    {
                        columns.Add(cellTemplate.InnerText, cellTemplate);
                    }
                }

                Project.RangeListItem[] rangeList = m_Project.GetRangeList();

                int index = 1;
                float distanceSum1 = 0.0f;
                float distanceSum2 = 0.0f;
                TimeSpan durationSum1 = new TimeSpan(0);
                TimeSpan durationSum2 = new TimeSpan(0);
                float consumeSum1 = 0.0f;
                float consumeSum2 = 0.0f;
                foreach (Project.RangeListItem item in rangeList)
                {
                    HtmlNode newBodyNode = bodyTemplate.CloneNode(true);
                    newBodyNode.Id = "DriverLine" + index.ToString();
                    drivlineBody.AppendChild(newBodyNode);

                    distanceSum1 = distanceSum1 + item.Distance1;
                    distanceSum2 = distanceSum2 + item.Distance2;
                    consumeSum1 = consumeSum1 + item.Consume1;
                    consumeSum2 = consumeSum2 + item.Consume2;
                    durationSum1 = durationSum1 + item.Duration1;
                    durationSum2 = durationSum2 + item.Duration2;

                    SetHtmlNodeValue(newBodyNode, "[DRIVERNAME]", item.DriverName);
                    SetHtmlNodeValue(newBodyNode, "[DRIVERDISTANCE]", item.Distance1.ToString("F" + m_Project.Precision.ToString()) + "/" + item.Distance2.ToString("F" + m_Project.Precision.ToString()) + (m_Project.OutputMiles ? " miles" : " km"));
                    SetHtmlNodeValue(newBodyNode, "[DRIVERDURATION]", Formatting.FormatTimeSpan(item.Duration1, Project.TimeFormat) + "/" + Formatting.FormatTimeSpan(item.Duration2, Project.TimeFormat));
                    if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                        SetHtmlNodeValue(newBodyNode, "[DRIVERCONSUME]", (item.AvgConsume2 - item.AvgConsume1).ToString("F" + Project.Precision.ToString()) +
                            "<sup>" + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sup>/<sub>" +
                            Ressources.EcoProject.Hour + "</sub>");
                    else if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume)
                        SetHtmlNodeValue(newBodyNode, "[DRIVERCONSUME]", (item.AvgConsume2 - item.AvgConsume1).ToString("F" + Project.Precision.ToString()) +
                            "<sup>" + (Project.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers) + "</sup>/<sub>" +
                            (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sub>");
                    else
                        SetHtmlNodeValue(newBodyNode, "[DRIVERCONSUME]", (item.AvgConsume2 - item.AvgConsume1).ToString("F" + Project.Precision.ToString()) +
                            "<sup>" + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sup>/<sub>100" +
                            (Project.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers) + "</sub>");
                    SetHtmlNodeValue(newBodyNode, "[DRIVERCONSUMEPERCENT]", item.PercentConsume.ToString("F" + Project.Precision.ToString()) + "%");
                    index++;
                }
                bodyTemplate.Remove();

                //adding summary info
                node = htmlDoc.GetElementbyId("RankingSum");
                if (node != null && bSumLine)
                {
                    float con1 = consumeSum1 / distanceSum1 * 100;
                    float con2 = consumeSum2 / distanceSum2 * 100;
                    float conSav = con2 - con1;
                    node = htmlDoc.GetElementbyId("SumLabel");
                    text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "SUM_LABEL", Ressources.EcoProjectReport.SUM_LABEL);
                    SetHtmlNodeValue(node, "[SUM_LABEL]", text);

                    node = htmlDoc.GetElementbyId("SumDist");
                    if (node != null)
                        SetHtmlNodeValue(node, "[SUMDISTANCE]", distanceSum1.ToString("F" + m_Project.Precision.ToString()) + "/</br>" + distanceSum2.ToString("F" + m_Project.Precision.ToString()) + (m_Project.OutputMiles ? " miles" : " km"));

                    node = htmlDoc.GetElementbyId("SumDur");
                    if (node != null)
                        SetHtmlNodeValue(node, "[SUMDURATION]", Formatting.FormatTimeSpan(durationSum1, Project.TimeFormat) + "/</br>" + Formatting.FormatTimeSpan(durationSum2, Project.TimeFormat));

                    node = htmlDoc.GetElementbyId("SumCon");
                    if (node != null)
                    {
                        if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                            SetHtmlNodeValue(node, "[SUMCONSUME]", conSav.ToString("F" + Project.Precision.ToString()) +
                                "<sup>" + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sup>/<sub>" +
                                Ressources.EcoProject.Hour + "</sub>");
                        else if (Project.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume)
                            SetHtmlNodeValue(node, "[SUMCONSUME]", conSav.ToString("F" + Project.Precision.ToString()) +
                                "<sup>" + (Project.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers) + "</sup>/<sub>" +
                                (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sub>");
                        else
                            SetHtmlNodeValue(node, "[SUMCONSUME]", conSav.ToString("F" + Project.Precision.ToString()) +
                                "<sup>" + (Project.OutputGallons ? Ressources.EcoProject.Gallons : Ressources.EcoProject.Liters) + "</sup>/<sub>100" +
                                (Project.OutputMiles ? Ressources.EcoProject.Miles : Ressources.EcoProject.Kilometers) + "</sub>");
                    }

                    node = htmlDoc.GetElementbyId("SumConSav");
                    if (node != null)
                        SetHtmlNodeValue(node, "[SUMCONSUMESAVE]", ((float)((con2 - con1) / con1 * 100)).ToString("F" + Project.Precision.ToString()) + "%");
                }
                else if (node != null)
                    node.Remove();
            }
            else if (node != null)
                node.Remove();

            //setting the signing line
            node = htmlDoc.GetElementbyId("SignLine");
            if (node != null && bSignLine)
            {
                node = htmlDoc.GetElementbyId("PlaceAndDate");
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "PLACEANDDATE_LABEL", Ressources.EcoProjectReport.PLACEANDDATE_LABEL);
                SetHtmlNodeValue(node, "[PLACEANDDATE_LABEL]", text);
                node = htmlDoc.GetElementbyId("Instructor");
                text = (string)ecoBase.GetRegistryValue("Project\\Print\\Keywords", "INSTRUCTOR", Ressources.EcoProjectReport.INSTRUCTOR);
                foreach (KeyValuePair<string, Trainer> trainer in m_Project.Personal.Trainer)
                {
                    if (m_Project.Personal.Trainer.Count == 1)
                    {
                        text = ((Person)trainer.Value).NameLastFirst;
                        break;
                    }
                    else if (trainer.Value.IsBoss)
                    {
                        text = ((Person)trainer.Value).NameLastFirst;
                        break;
                    }
                }
                SetHtmlNodeValue(node, "[INSTRUCTOR]", text);
            }
            else if (node != null)
                node.Remove();

            //setting footer
            string FooterID = "Footer";
            node = htmlDoc.GetElementbyId(FooterID);
            if (node == null)
            {
                node = htmlDoc.CreateElement("div");
                node.Id = FooterID;
                //create the copyright para
                HtmlNode copyRightNode = htmlDoc.CreateElement("p");
                copyRightNode.Attributes.Add("class", "small");
                copyRightNode.InnerHtml = "[FOOTER]";
                node.AppendChild(copyRightNode);
                htmlDoc.DocumentNode.AppendChild(node);
            }
            node = htmlDoc.GetElementbyId(FooterID);
            if (node != null)
            {
                SetHtmlNodeValue(node, "[FOOTER]", Ressources.EcoProjectReport.FOOTER);
            }

            //for print preview we would only need one page
            if (page >= 0)
            {
                HtmlNode delNode = null;
                if (page == 0)
                    delNode = htmlDoc.GetElementbyId("Rangelist");
                else if (page == 1)
                    delNode = htmlDoc.GetElementbyId("Content");

                if (delNode != null)
                    delNode.Remove();
            }

            //creating the resulting memory stream
            MemoryStream memoryStream = new MemoryStream();
            htmlDoc.Save(memoryStream, System.Text.Encoding.UTF8);
            memoryStream.Seek(0, SeekOrigin.Begin);

            return memoryStream;
        }  

        #region IEcoPrintable Members

        public PageSettings PageSettings
        {
            get { return m_Project.PageSettings; }
            set { m_Project.PageSettings = value; }
        }

        public PrinterSettings PrinterSettings
        {
            get { return m_Project.PrinterSettings; }
            set { m_Project.PrinterSettings = value; }
        }

        public void ShowPageSetupDialog(PageSettings PageSettings)
        {
            m_Project.ShowPageSetupDialog(PageSettings == null ? m_Project.PageSettings : PageSettings);
        }

        public void ShowPrinterSetupDialog(PrinterSettings PrinterSettings)
        {
            m_Project.ShowPrinterSetupDialog(PrinterSettings == null ? m_Project.PrinterSettings : PrinterSettings);
        }

        public void Print(PageSettings PageSettings)
        {
            ProjectReportForm form = new ProjectReportForm();
            form.BaseObject = this;
            form.Show();
            form.PrintDirect(PageSettings);
            form.Close();
            form.Dispose();
        }

        public System.Drawing.Printing.PrintDocument Preview(PageSettings PageSettings)
        {
            ProjectReportForm form = new ProjectReportForm();
            form.BaseObject = this;
            form.ShowDialog();
            return null;
        }

        public void LoadPrintSettings()
        {
            m_Project.LoadPrintSettings();
        }

        public void SavePrintSettings()
        {
            m_Project.SavePrintSettings();
        }

        #endregion

        #region IEcoOption Members

        public string Text
        {
            get {return this.m_Text;}
            set { m_Text = value; }
        }

        public void SaveSettings()
        {
        }

        public void LoadSettings()
        {
            AlbeVioBase ecoBase = AlbeVioBase.GetInstance();

            bShowHeader = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "HeaderInfo", "true"));
            bCertImage = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "CertImage", "true"));
            if (bCertImage)
                m_ImagePath = (string)ecoBase.GetRegistryValue("Certificate", "CustomImage", "");
            else
                m_ImagePath = (string)ecoBase.GetRegistryValue("Project\\Print", "HeaderImage", "");
            m_DateTimeOption = (string)ecoBase.GetRegistryValue("Project\\Print", "DateTimeOption", "Full");
            bShowOverview = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "ProjectOverview", "true"));
            bDriverList = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "DriverList", "true"));
            bTrainerList = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "TrainerList", "true"));
            bVehicleList = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "VehicleList", "true"));
            bAnalyse = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "Analyse", "true"));
            bAvgConsume = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "AvgConsume", "true"));
            bAvgDistance = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "AvgDistance", "true"));
            bAvgDuration = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "AvgDuration", "true"));
            bAvgEmission = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "AvgEmission", "true"));
            bAvgSavedEmission = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "AvgSavedEmission", "true"));
            bAvgSavedFuel = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "AvgSavedFuel", "true"));
            bReductionPotentialConsume = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "ReductionConsume", "true"));
            bReductionPotentialEmission = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "ReductionEmission", "true"));
            string DPYear = (string)ecoBase.GetRegistryValue("Project\\Print", "DistancePerYear", "15000");
            if (DPYear.Trim().Length > 0)
                iDistancePerYear = int.Parse(DPYear);
            else
                iDistancePerYear = 15000;
            this.sCurrencyCulture = m_Project.CurrencyCulture;
            this.DieselPrice = (float)m_Project.DieselPrice;
            this.PetrolPrice = (float)m_Project.PetrolPrice;
            bRanking = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "Ranking", "true"));
            bSumLine = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "SumLine", "true"));
            m_TemplatePath = (string)ecoBase.GetRegistryValue("Project\\Print", "TemplateFile", Path.Combine(Application.StartupPath, "Templates", "project.htm"));
            bSignLine = bool.Parse((string)ecoBase.GetRegistryValue("Project\\Print", "SignLine", "true"));
        }

        #endregion
    }
}
