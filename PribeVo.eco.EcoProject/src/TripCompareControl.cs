/*
 * Builds a side-by-side comparison of two recorded trips in a read-only grid and, when both trips
 * have a vehicle and the project enables it, a yearly money-saving estimate below the grid.
 * InitDataSet reads unit and format settings from the Project in m_Project and reads factors and
 * prices from the AlbeVioBase instance. It fills a fixed-size TripCompareData array row by row and
 * adds each non-null entry to the binding source behind the grid. The first trip is the reference
 * side: each difference is second minus first, and each percent is measured against the first
 * value. Swapping the trips, or applying new price and distance values from the label's context
 * menu, clears the binding source and calls InitDataSet again, because that method only appends
 * rows.
 */
using PribeVo.TaldaNo;
using System;
using PribeVo.DravoTix;
using System.Threading;
using System.Globalization;
using PribeVo.eco.EcoDataLib;
using System.ComponentModel;
using System.Collections.Generic;
using PribeVo.eco.EcoProject.Ressources;
using PribeVo.EcoFileLib;
using System.Windows.Forms;
using PribeVo.eco.EcoVehicle;
using PribeVo.eco.EcoTrip;

namespace PribeVo.eco.EcoProject
{
    /// <summary>
    /// BaseObject must receive a Project and both trip properties must be set before InitDataSet
    /// produces any rows.
    /// </summary>
    public class TripCompareControl : UserControl, IEcoUserControl
    {

        /// <summary>
        /// Zero in these three fields means the value is not set, and InitDataSet then takes the
        /// defaults from the project or from AlbeVioBase.
        /// </summary>
        private float m_ConsumePrice;
        private int m_DistancePerYear;
        private int m_HoursPerYear;

        /// <summary>
        /// Supplies the output flags, number formats, price and distance defaults and currency
        /// culture that InitDataSet uses. It is set through BaseObject, and InitDataSet
        /// dereferences it without a null check once both trips are present.
        /// </summary>
        Project m_Project;
       

        /// <summary>
        /// The reference side of every comparison: differences subtract its values and percents
        /// divide by them. Setting the property does not rebuild the grid.
        /// </summary>
        TripInformation m_FirstTrip;
        public TripInformation FirstTrip
        { get { return m_FirstTrip; } set { m_FirstTrip = value; } }

        /// <summary>
        /// Compared against FirstTrip. InitDataSet produces rows only when both this and FirstTrip
        /// carry a non-null Trip.
        /// </summary>
        TripInformation m_SecondTrip;
        public TripInformation SecondTrip
        { get { return m_SecondTrip; } set { m_SecondTrip = value; } }

        /// <summary>
        /// Owns the context menus and the binding source created with it in InitializeComponent,
        /// and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvTripCompare;
        /// <summary>
        /// Holds the TripCompareData rows the grid shows. InitDataSet only appends to it, so each
        /// handler in this class that rebuilds clears it first.
        /// </summary>
        private System.Windows.Forms.BindingSource tripCompareDataSetBindingSource;
        private System.Windows.Forms.ContextMenuStrip cmsDatagrid;
        private System.Windows.Forms.ToolStripMenuItem tsmiSwitchTrips;
        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private System.Windows.Forms.Label lblQuickView;
        private System.Windows.Forms.DataGridViewTextBoxColumn LabelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value1Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value2Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn DifferenceColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentColumn;
        private System.Windows.Forms.Label lblMoneyInfo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblMoney;
        private System.Windows.Forms.Label lblMoneyValue;
        /// <summary>
        /// Right-click menu on the money info label, holding the yearly distance box, the price box
        /// and the accept item.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsSaveValues;
        private System.Windows.Forms.ToolStripTextBox tstbDistancePerYear;
        private System.Windows.Forms.ToolStripTextBox tstbPrice;
        private System.Windows.Forms.ToolStripMenuItem tsmiAccept;

        /// <summary>
        /// Only builds the designer layout. No rows exist until the trips and BaseObject are set
        /// and InitDataSet runs.
        /// </summary>
        public TripCompareControl()
        {
            InitializeComponent();
        }

        private void dgvTripCompare_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        private void dgvTripCompare_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {

        }


        /// <summary>
        /// Nothing happens when either TripInformation or its Trip is null, and the grid is not
        /// cleared in that case. Otherwise the method derives unit strings from the project and
        /// sizes a row array. It then fills general, consumption, optional gas, braking and stand
        /// rows in that order, binds them, and finally updates or hides the money labels.
        /// </summary>
        public void InitDataSet()
        {
            // Singleton that provides the fuel, gas and weight factors, the petrol price and the
            // gas weight unit used below.
            AlbeVioBase secoBase = AlbeVioBase.GetInstance();
            if (m_FirstTrip != null && m_FirstTrip.Trip != null)
            {
                if (m_SecondTrip != null && m_SecondTrip.Trip != null)
                {
                    /* Get outputs */
                    bool kmph = !m_Project.OutputMiles;
                    bool liter = !m_Project.OutputGallons;
                    bool kg = m_Project.OutputAbsoluteEmission;
                    AlbeVioBase.OutputAverageConsumeTypes averageConsume = m_Project.OutputAverageConsume;

                    /* Set default units */
                    string speedText  = "h";
                    string speedUnit  = "km/h";
                    string distanceTT = "km";
                    string hour       = "1/min";
                    string consumeUnit= "l/100km";
                    string absUnit    = "l";

                    /* Set alternative units */
                    if (!liter)		 consumeUnit = "gal./km";
                    string emissionUnit  = "g/km";

                    // Worked through for miles and gallons: this block gives gal./mil, then the
                    // gallon block below sets gal./100km and, because kmph is false, gal./mil
                    // again. For miles and litres the result stays l/100mil.
                    if (!kmph)
                    {
                        speedUnit		= "mph";
                        distanceTT		= "miles";
                        consumeUnit		= "l/100mil";
                        if (!liter)     consumeUnit = "gal./mil";
                    }

                    if (!liter)
                    {
                        absUnit			= "gal.";
                        consumeUnit		= "gal./100km";
                        if (!kmph)  consumeUnit	= "gal./mil";
                    }

                    // DistancePerVolume shows distance per volume and VolumePerHour shows volume per hour.
                    // Standard keeps the per-distance unit chosen above.
                    switch (averageConsume)
                    {
                        // Per-volume output replaces the per-distance unit with km/l, km/gal,
                        // mil/l or mil./gal, depending on the two unit flags.
                        case AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume:
                            consumeUnit		= "km/l";
                            if (!kmph)
                            {
                                consumeUnit = "mil/l";
                                if (!liter) consumeUnit = "mil./gal";
                            }
                            else if (!liter) consumeUnit	= "km/gal";
                            break;

                        // Per-hour output ignores the distance unit and gives l/h or gal./h.
                        case AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour:
                            consumeUnit = "l/h";
                            if (!liter) consumeUnit = "gal./h";
                            break;
                    }

                    // Absolute emission shows kg. Otherwise per-hour output gives g/h, and every
                    // other case keeps g/km, miles included.
                    if (kg) emissionUnit = "kg";
                    else if (averageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour) emissionUnit = "g/h";

                    // The number, time and percent format strings come from the project and are
                    // passed unchanged to ToString or Formatting.FormatTimeSpan.
                    string floatFormat = m_Project.FloatFormat;
                    string mfloatFormat = m_Project.MoreFloatFormat;
                    string timeFormat = m_Project.TimeFormat;
                    string percentFormat = m_Project.PercentFormat;

                    // These five strings are reused for each row. firstValue and secondValue start
                    // empty, so a trainee missing on one side leaves that cell empty.
                    string caption = "";
                    string firstValue = "";
                    string secondValue = "";
                    string difference = "";
                    string percent = "";

                    // Twenty slots cover the seven general rows, the three consumption rows, the
                    // brake count, brake time and gear-shift rows, the six stand rows and a
                    // possible retarder row. One slot each is added for the trainee, trainer and
                    // vehicle rows, and three for the gas rows. For example, a trainee on one side
                    // and a gas vehicle on the other give 20 + 1 + 1 + 3 = 25.
                    int j = 20;
                    if (m_FirstTrip.Trainee != null || m_SecondTrip.Trainee != null) j++;
                    if (m_FirstTrip.Trainer != null || m_SecondTrip.Trainer != null) j++;
                    // The three gas slots are reserved when either vehicle has all Gas bits set.
                    // Whether the gas rows are actually written also depends on the file type test
                    // further down, and a reserved slot that is not written stays null.
                    if (m_FirstTrip.Vehicle != null || m_SecondTrip.Vehicle != null)
                    {
                        j++;
                        // The masked comparison is true only when all bits of Gas are
                        // set in FuelType.
                        if ((m_FirstTrip.Vehicle != null && (m_FirstTrip.Vehicle.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas) ||
                            (m_SecondTrip.Vehicle != null && (m_SecondTrip.Vehicle.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)) j += 3;
                    }

                    // Slots that no branch fills stay null and are skipped when the rows are added
                    // to the binding source, so they produce no grid row.
                    TripCompareData[] col = new TripCompareData[j];
                    int i = 0;
                    // A person or vehicle row is added when at least one side has that object. It
                    // has no difference or percent, and the grid shows its null cells as the dash
                    // set in InitializeComponent.
                    if (m_FirstTrip.Trainee != null || m_SecondTrip.Trainee != null)
                    {
                        caption = Ressources.EcoProject.Driver;
                        if (m_FirstTrip.Trainee != null) firstValue = m_FirstTrip.Trainee.NameFirstLast;
                        if (m_SecondTrip.Trainee != null) secondValue = m_SecondTrip.Trainee.NameFirstLast;
                        
                        col[i++] = new TripCompareData(caption, firstValue, secondValue, null, null);

                    }
                    if (m_FirstTrip.Trainer != null || m_SecondTrip.Trainer != null)
                    {
                        caption = Ressources.EcoProject.Trainer;
                        // Reset because the previous row's values are still held in these
                        // variables.
                        firstValue = "";
                        secondValue = "";
                        if (m_FirstTrip.Trainer != null) firstValue = m_FirstTrip.Trainer.NameFirstLast;
                        if (m_SecondTrip.Trainer != null) secondValue = m_SecondTrip.Trainer.NameFirstLast;

                        col[i++] = new TripCompareData(caption, firstValue, secondValue, null, null);

                    }
                    if (m_FirstTrip.Vehicle != null || m_SecondTrip.Vehicle != null)
                    {
                        caption = Ressources.EcoProject.Vehicle;
                        firstValue = "";
                        secondValue = "";
                        // The vehicle text comes from the vehicle's own ToString.
                        if (m_FirstTrip.Vehicle != null) firstValue = m_FirstTrip.Vehicle.ToString();
                        if (m_SecondTrip.Vehicle != null) secondValue = m_SecondTrip.Vehicle.ToString();
                        
                        col[i++] = new TripCompareData(caption, firstValue, secondValue, null, null);

                    }

                    /* Gen general infos */
                    caption = Ressources.EcoProject.StartText;
                    // The start row uses the current culture's short date and short time and, like
                    // the person rows, leaves difference and percent null.
                    firstValue = m_FirstTrip.Trip.Header.TripBegin.ToShortDateString() + " " + m_FirstTrip.Trip.Header.TripBegin.ToShortTimeString();
                    secondValue = m_SecondTrip.Trip.Header.TripBegin.ToShortDateString() + " " + m_SecondTrip.Trip.Header.TripBegin.ToShortTimeString();
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, null, null);

                    caption = Ressources.EcoProject.DurationText;
                    firstValue = Formatting.FormatTimeSpan(m_FirstTrip.Trip.GetDuration(), timeFormat) + " " + speedText;
                    secondValue = Formatting.FormatTimeSpan(m_SecondTrip.Trip.GetDuration(), timeFormat) + " " + speedText;
                    // Differences run second minus first throughout, so a second trip that took 10
                    // minutes longer shows a positive span. The percent is computed on total
                    // seconds.
                    difference = Formatting.FormatTimeSpan(m_SecondTrip.Trip.GetDuration().Subtract(m_FirstTrip.Trip.GetDuration()), timeFormat);
                    percent = CalculatePercent((float)m_FirstTrip.Trip.GetDuration().TotalSeconds, (float)m_SecondTrip.Trip.GetDuration().TotalSeconds).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.DistanceText;
                    // kmph selects kilometres or miles inside the trip getters, and distanceTT
                    // appends the matching label. The rolling and fuel cut-off rows below follow
                    // the same pattern.
                    firstValue = m_FirstTrip.Trip.GetDistance(kmph).ToString(floatFormat) + " " + distanceTT;
                    secondValue = m_SecondTrip.Trip.GetDistance(kmph).ToString(floatFormat) + " " + distanceTT;
                    difference = (m_SecondTrip.Trip.GetDistance(kmph) - m_FirstTrip.Trip.GetDistance(kmph)).ToString(floatFormat) + " " + distanceTT;
                    percent = CalculatePercent(m_FirstTrip.Trip.GetDistance(kmph), m_SecondTrip.Trip.GetDistance(kmph)).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.Rollingfase;
                    firstValue = m_FirstTrip.Trip.GetRollingDistance(kmph).ToString(floatFormat) + " " + distanceTT;
                    secondValue = m_SecondTrip.Trip.GetRollingDistance(kmph).ToString(floatFormat) + " " + distanceTT;
                    difference = (m_SecondTrip.Trip.GetRollingDistance(kmph) - m_FirstTrip.Trip.GetRollingDistance(kmph)).ToString(floatFormat) + " " + distanceTT;
                    percent = CalculatePercent(m_FirstTrip.Trip.GetRollingDistance(kmph), m_SecondTrip.Trip.GetRollingDistance(kmph)).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.FuelCutOff;
                    firstValue = m_FirstTrip.Trip.GetShutdownDistance(kmph).ToString(floatFormat) + " " + distanceTT;
                    secondValue = m_SecondTrip.Trip.GetShutdownDistance(kmph).ToString(floatFormat) + " " + distanceTT;
                    difference = (m_SecondTrip.Trip.GetShutdownDistance(kmph) - m_FirstTrip.Trip.GetShutdownDistance(kmph)).ToString(floatFormat) + " " + distanceTT;
                    percent = CalculatePercent(m_FirstTrip.Trip.GetShutdownDistance(kmph), m_SecondTrip.Trip.GetShutdownDistance(kmph)).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.AvgEngineText;
                    // Engine rounds and their difference use the default ToString instead of
                    // floatFormat.
                    firstValue = m_FirstTrip.Trip.GetAverageEngineRounds().ToString() + " " + hour;
                    secondValue = m_SecondTrip.Trip.GetAverageEngineRounds().ToString() + " " + hour;
                    difference = (m_SecondTrip.Trip.GetAverageEngineRounds() - m_FirstTrip.Trip.GetAverageEngineRounds()).ToString() + " " + hour;
                    percent = CalculatePercent(m_FirstTrip.Trip.GetAverageEngineRounds(), m_SecondTrip.Trip.GetAverageEngineRounds()).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.AvgSpeedText;
                    firstValue = m_FirstTrip.Trip.GetAverageSpeed(kmph).ToString(floatFormat) + " " + speedUnit;
                    secondValue = m_SecondTrip.Trip.GetAverageSpeed(kmph).ToString(floatFormat) + " " + speedUnit;
                    difference = (m_SecondTrip.Trip.GetAverageSpeed(kmph) - m_FirstTrip.Trip.GetAverageSpeed(kmph)).ToString(floatFormat) + " " + speedUnit;
                    percent = CalculatePercent(m_FirstTrip.Trip.GetAverageSpeed(kmph), m_SecondTrip.Trip.GetAverageSpeed(kmph)).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);


                    // The three consumption rows go to col[i], col[i + 1] and col[i + 2] without
                    // moving i, so the Beautify step below can rewrite them by position; i is
                    // advanced past all three afterwards.
                    caption = Ressources.EcoProject.AvgConsumeText;
                    // averageConsume is passed to the getter, so each value is in the unit picked
                    // by the switch above.
                    firstValue = m_FirstTrip.Trip.GetAverageConsume(kmph, liter, averageConsume).ToString(floatFormat) + " " + consumeUnit;
                    secondValue = m_SecondTrip.Trip.GetAverageConsume(kmph, liter, averageConsume).ToString(floatFormat) + " " + consumeUnit;
                    difference = (m_SecondTrip.Trip.GetAverageConsume(kmph, liter, averageConsume) - m_FirstTrip.Trip.GetAverageConsume(kmph, liter, averageConsume)).ToString(floatFormat) + " " + consumeUnit;
                    percent = CalculatePercent(m_FirstTrip.Trip.GetAverageConsume(kmph, liter, averageConsume), m_SecondTrip.Trip.GetAverageConsume(kmph, liter, averageConsume)).ToString(percentFormat);
                    col[i] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.AbsConsumeText;
                    firstValue = m_FirstTrip.Trip.GetAbsoluteConsume(liter).ToString(floatFormat) + " " + absUnit;
                    secondValue = m_SecondTrip.Trip.GetAbsoluteConsume(liter).ToString(floatFormat) + " " + absUnit;
                    difference = (m_SecondTrip.Trip.GetAbsoluteConsume(liter) - m_FirstTrip.Trip.GetAbsoluteConsume(liter)).ToString(floatFormat) + " " + absUnit;
                    percent = CalculatePercent(m_FirstTrip.Trip.GetAbsoluteConsume(liter), m_SecondTrip.Trip.GetAbsoluteConsume(liter)).ToString(percentFormat);
                    col[i + 1] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    // Each trip's CO2 factor is the diesel factor unless its vehicle has all
                    // Petrol bits set in FuelType. A trip without a vehicle keeps the diesel
                    // factor.
                    float firstfactor = secoBase.DieselFactor;
                    if (m_FirstTrip.Vehicle != null && (m_FirstTrip.Vehicle.FuelType & CarTypes.FuelTypes.Petrol) == CarTypes.FuelTypes.Petrol) firstfactor = secoBase.PetrolFactor;
                    float secondfactor = secoBase.DieselFactor;
                    if (m_SecondTrip.Vehicle != null && (m_SecondTrip.Vehicle.FuelType & CarTypes.FuelTypes.Petrol) == CarTypes.FuelTypes.Petrol) secondfactor = secoBase.PetrolFactor;
                    

                    caption = Ressources.EcoProject.CO2Text;
                    // The same kg, kmph and averageConsume flags go into the emission getter, so
                    // its value matches the emissionUnit chosen above.
                    firstValue = m_FirstTrip.Trip.GetCO2Emission(kg, kmph, firstfactor, averageConsume).ToString(floatFormat) + " " + emissionUnit;
                    secondValue = m_SecondTrip.Trip.GetCO2Emission(kg, kmph, secondfactor, averageConsume).ToString(floatFormat) + " " + emissionUnit;
                    difference = (m_SecondTrip.Trip.GetCO2Emission(kg, kmph, secondfactor, averageConsume) - m_FirstTrip.Trip.GetCO2Emission(kg, kmph, firstfactor, averageConsume)).ToString(floatFormat) + " " + emissionUnit;
                    percent = CalculatePercent(m_FirstTrip.Trip.GetCO2Emission(kg, kmph, firstfactor, averageConsume), m_SecondTrip.Trip.GetCO2Emission(kg, kmph, secondfactor, averageConsume)).ToString(percentFormat);
                    col[i + 2] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    // Beautify gives the three consumption rows one shared percent: the mean of
                    // the average-consumption, absolute-consumption and CO2 percents. For example,
                    // percents of -0.10, -0.20 and -0.30 give -0.20 on all three rows.
                    if (m_Project.Beautify)
                    {
                        float tmpPercent = (float)((CalculatePercent(m_FirstTrip.Trip.GetAverageConsume(kmph, liter, averageConsume), m_SecondTrip.Trip.GetAverageConsume(kmph, liter, averageConsume)) +
                            CalculatePercent(m_FirstTrip.Trip.GetAbsoluteConsume(liter), m_SecondTrip.Trip.GetAbsoluteConsume(liter)) +
                            CalculatePercent(m_FirstTrip.Trip.GetCO2Emission(kg, kmph, firstfactor, averageConsume), m_SecondTrip.Trip.GetCO2Emission(kg, kmph, secondfactor, averageConsume))) / 3);

                        // The average-consumption row always takes the shared figure.
                        if (true) col[i].Percent = tmpPercent.ToString(percentFormat);
                        else tmpPercent = (float)((CalculatePercent(m_FirstTrip.Trip.GetAbsoluteConsume(liter), m_SecondTrip.Trip.GetAbsoluteConsume(liter)) +
                                CalculatePercent(m_FirstTrip.Trip.GetCO2Emission(kg, kmph, firstfactor, averageConsume), m_SecondTrip.Trip.GetCO2Emission(kg, kmph, secondfactor, averageConsume))) / 2);

                        // The absolute-consumption and CO2 rows also take the shared figure,
                        // overwriting the percents computed when those rows were built.
                        col[i + 1].Percent = tmpPercent.ToString(percentFormat);
                        col[i + 2].Percent = tmpPercent.ToString(percentFormat);

                        // BeautifyFirstTrip also rewrites the first trip's values so they match
                        // the shared percent exactly. With a shared -0.20 and a second average
                        // consumption of 9.0, the first value becomes 9.0 / 0.8 = 11.25, the
                        // difference 9.0 - 11.25 = -2.25, and the percent again -0.20.
                        if (m_Project.BeautifyFirstTrip)
                        {
                            float tmpValue;
                            float tmpAbsValue;
                            float tmpEmissionValue;

                            // Dividing the second value by one plus the shared percent inverts
                            // CalculatePercent, since (v2 - v2 / (1 + p)) / (v2 / (1 + p)) equals
                            // p.
                            tmpValue = (float)m_SecondTrip.Trip.GetAverageConsume(kmph, liter, averageConsume) / (1f + tmpPercent);
                            tmpAbsValue = (float)m_SecondTrip.Trip.GetAbsoluteConsume(liter) / (1f + tmpPercent);
                            tmpEmissionValue = (float)m_SecondTrip.Trip.GetCO2Emission(kg, kmph, secondfactor, averageConsume) / (1f + tmpPercent);

                            // The average-consumption row is rewritten too.
                            if (true) col[i].Value1 = tmpValue.ToString(floatFormat) + " " + consumeUnit;

                            col[i + 1].Value1 = tmpAbsValue.ToString(floatFormat) + " " + absUnit;
                            col[i + 2].Value1 = tmpEmissionValue.ToString(floatFormat) + " " + emissionUnit;

                            if (true)
                            {
                                difference = (m_SecondTrip.Trip.GetAverageConsume(kmph, liter, averageConsume) - tmpValue).ToString(floatFormat) + " " + consumeUnit;
                                col[i].Difference = difference;

                                percent = CalculatePercent(tmpValue, m_SecondTrip.Trip.GetAverageConsume(kmph, liter, averageConsume)).ToString(percentFormat);
                                col[i].Percent = percent;
                            }

                            // Difference and percent are recomputed from the rewritten first
                            // value, so the cells of each row stay consistent with each other.
                            difference = (m_SecondTrip.Trip.GetAbsoluteConsume(liter) - tmpAbsValue).ToString(floatFormat) + " " + absUnit;
                            col[i + 1].Difference = difference;

                            percent = CalculatePercent(tmpAbsValue, m_SecondTrip.Trip.GetAbsoluteConsume(liter)).ToString(percentFormat);
                            col[i + 1].Percent = percent;

                            difference = (m_SecondTrip.Trip.GetCO2Emission(kg, kmph, secondfactor, averageConsume) - tmpEmissionValue).ToString(floatFormat) + " " + emissionUnit;
                            col[i + 2].Difference = difference;

                            percent = CalculatePercent(tmpEmissionValue, m_SecondTrip.Trip.GetCO2Emission(kg, kmph, secondfactor, averageConsume)).ToString(percentFormat);
                            col[i + 2].Percent = percent;
                        }

                    }

                    // Moves past the three consumption slots that were filled by position above.
                    i += 3;

                    /* Add bivalent */
                    float firstNaturalGasFactor = secoBase.NaturalGasFactor;
                    if (m_FirstTrip.Vehicle != null && (m_FirstTrip.Vehicle.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas && m_FirstTrip.Vehicle.GasType == CarTypes.GasTypes.LiquefiedGas) firstNaturalGasFactor = secoBase.LiquefiedGasFactor;

                    float secondNaturalGasFactor = secoBase.NaturalGasFactor;
                    if (m_SecondTrip.Vehicle != null && (m_SecondTrip.Vehicle.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas && m_SecondTrip.Vehicle.GasType == CarTypes.GasTypes.LiquefiedGas) secondNaturalGasFactor = secoBase.LiquefiedGasFactor;

                    caption = "";
                    // The three gas rows are written when at least one side has a gas vehicle and
                    // an EcoFile_V3 trip file. On the other side, a file that is not EcoFile_V3
                    // shows a dash, and an EcoFile_V3 file without a gas vehicle shows zero.
                    if ((m_FirstTrip.Trip.EcoFileBase is EcoFile_V3 && (m_FirstTrip.Vehicle != null && (m_FirstTrip.Vehicle.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)) ||
                        (m_SecondTrip.Vehicle != null && (m_SecondTrip.Vehicle.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas && m_SecondTrip.Trip.EcoFileBase is EcoFile_V3))
                    {
                        string gasCaption;
                        string gas = "";

                        float firstGasValue = 0;
                        float secondGasValue = 0;

                        float firstGasAbsValue = 0;
                        float secondGasAbsValue = 0;

                        float firstGasEmissionValue = 0;
                        float secondGasEmissionValue = 0;
                        float firstGasEmissionAbsValue = 0;
                        float secondGasEmissionAbsValue = 0;

                        // Zero marks a side without a gas vehicle. The later firstGas == secondGas
                        // tests compare these values to decide whether a difference is filled.
                        CarTypes.GasTypes firstGas = 0;
                        CarTypes.GasTypes secondGas = 0;

                        if (m_FirstTrip.Vehicle != null && (m_FirstTrip.Vehicle.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                        {
                            firstGas = m_FirstTrip.Vehicle.GasType;
                            // Gas consumption is computed with the base WeightFactor; the CO2
                            // getter additionally takes the gas factor chosen above.
                            firstGasAbsValue = (float)m_FirstTrip.Trip.GetAbsoluteConsumeGas(secoBase.WeightFactor);
                            firstGasValue = (float)m_FirstTrip.Trip.GetAverageConsumeGas(kmph, secoBase.WeightFactor, averageConsume);

                            // With true as the first argument the result is used as the absolute
                            // value, and with false as the per-distance or per-hour value. Both
                            // are fetched so the CO2 row can pick one by kg.
                            firstGasEmissionAbsValue = (float)m_FirstTrip.Trip.GetCO2EmissionGas(true, kmph, averageConsume, secoBase.WeightFactor, firstNaturalGasFactor);
                            firstGasEmissionValue = (float)m_FirstTrip.Trip.GetCO2EmissionGas(false, kmph, averageConsume, secoBase.WeightFactor, firstNaturalGasFactor);
                        }

                        if (m_SecondTrip.Vehicle != null && (m_SecondTrip.Vehicle.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                        {
                            secondGas = m_SecondTrip.Vehicle.GasType;
                            secondGasAbsValue = (float)m_SecondTrip.Trip.GetAbsoluteConsumeGas(secoBase.WeightFactor);
                            secondGasValue = (float)m_SecondTrip.Trip.GetAverageConsumeGas(kmph, secoBase.WeightFactor, averageConsume);

                            secondGasEmissionAbsValue = (float)m_SecondTrip.Trip.GetCO2EmissionGas(true, kmph, averageConsume, secoBase.WeightFactor, secondNaturalGasFactor);
                            secondGasEmissionValue = (float)m_SecondTrip.Trip.GetCO2EmissionGas(false, kmph, averageConsume, secoBase.WeightFactor, secondNaturalGasFactor);
                        }

                        gasCaption = Ressources.EcoProject.AvgConsumeText + " " + Ressources.EcoProject.BivalentGas;
                        // A trip whose file is not EcoFile_V3 keeps null here, which the grid
                        // shows as a dash.
                        firstValue = null;
                        secondValue = null;
                        // The gas consumption unit is AlbeVioBase.WeightUnit per hour, per 100 km
                        // or per 100 miles.
                        string tmpUnit = secoBase.WeightUnit.ToString() + "/";
                        if (averageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour) tmpUnit += "h";
                        else if (kmph) tmpUnit += "100km";
                        else tmpUnit += "100miles";
                        // The gas name is appended only when the vehicle's GasType is NaturalGas
                        // or LiquefiedGas. The same lookup repeats for each gas row and each side.
                        if (m_FirstTrip.Trip.EcoFileBase is EcoFile_V3)
                        {
                            gas = "";
                            if (m_FirstTrip.Vehicle != null)
                            {
                                if (m_FirstTrip.Vehicle.GasType == CarTypes.GasTypes.NaturalGas) gas = Ressources.EcoProject.NaturalGas;
                                else if (m_FirstTrip.Vehicle.GasType == CarTypes.GasTypes.LiquefiedGas) gas = Ressources.EcoProject.LiquefiedGas;
                            }
                            firstValue = firstGasValue.ToString(floatFormat) + " " + tmpUnit + " " + gas;
                        }

                        if (m_SecondTrip.Trip.EcoFileBase is EcoFile_V3)
                        {
                            gas = "";
                            if (m_SecondTrip.Vehicle != null)
                            {
                                if (m_SecondTrip.Vehicle.GasType == CarTypes.GasTypes.NaturalGas) gas = Ressources.EcoProject.NaturalGas;
                                else if (m_SecondTrip.Vehicle.GasType == CarTypes.GasTypes.LiquefiedGas) gas = Ressources.EcoProject.LiquefiedGas;
                            }
                            secondValue = secondGasValue.ToString(floatFormat) + " " + tmpUnit + " " + gas;
                        }


                        // Difference and percent are filled only when both files are EcoFile_V3
                        // and both sides have the same gas type, for example natural gas on both;
                        // otherwise they stay null.
                        if (m_FirstTrip.Trip.EcoFileBase is EcoFile_V3 && m_SecondTrip.Trip.EcoFileBase is EcoFile_V3 && firstGas == secondGas)
                        {
                            float cDifference = secondGasValue - firstGasValue;
                            float cPercent = CalculatePercent(firstGasValue, secondGasValue);
                            difference = cDifference.ToString(floatFormat) + " " + tmpUnit;
                            percent = cPercent.ToString(percentFormat);
                            col[i++] = new TripCompareData(gasCaption, firstValue, secondValue, difference, percent);
                        }
                        else col[i++] = new TripCompareData(gasCaption, firstValue, secondValue, null, null);



                        // Absolute gas consumption is shown in the base weight unit alone, without
                        // a time or distance part.
                        gasCaption = Ressources.EcoProject.AbsConsumeText + " " + Ressources.EcoProject.BivalentGas;
                        firstValue = null;
                        secondValue = null;
                        if (m_FirstTrip.Trip.EcoFileBase is EcoFile_V3)
                        {
                            gas = "";
                            if (m_FirstTrip.Vehicle != null)
                            {
                                if (m_FirstTrip.Vehicle.GasType == CarTypes.GasTypes.NaturalGas) gas = Ressources.EcoProject.NaturalGas;
                                else if (m_FirstTrip.Vehicle.GasType == CarTypes.GasTypes.LiquefiedGas) gas = Ressources.EcoProject.LiquefiedGas;
                            }
                            firstValue = firstGasAbsValue.ToString(floatFormat) + " " + secoBase.WeightUnit.ToString() + " " + gas;
                        }

                        if (m_SecondTrip.Trip.EcoFileBase is EcoFile_V3)
                        {
                            gas = "";
                            if (m_SecondTrip.Vehicle != null)
                            {
                                if (m_SecondTrip.Vehicle.GasType == CarTypes.GasTypes.NaturalGas) gas = Ressources.EcoProject.NaturalGas;
                                else if (m_SecondTrip.Vehicle.GasType == CarTypes.GasTypes.LiquefiedGas) gas = Ressources.EcoProject.LiquefiedGas;
                            }
                            secondValue = secondGasAbsValue.ToString(floatFormat) + " " + secoBase.WeightUnit.ToString() + " " + gas;
                        }

                        if (m_FirstTrip.Trip.EcoFileBase is EcoFile_V3 && m_SecondTrip.Trip.EcoFileBase is EcoFile_V3 && firstGas == secondGas)
                        {
                            float cDifference = secondGasAbsValue - firstGasAbsValue;
                            float cPercent = CalculatePercent(firstGasAbsValue, secondGasAbsValue);
                            difference = cDifference.ToString(floatFormat) + " " + secoBase.WeightUnit.ToString();
                            percent = cPercent.ToString(percentFormat);
                            col[i++] = new TripCompareData(gasCaption, firstValue, secondValue, difference, percent);
                        }
                        else col[i++] = new TripCompareData(gasCaption, firstValue, secondValue, null, null);

                        gasCaption = Ressources.EcoProject.CO2Text + " " + Ressources.EcoProject.BivalentGas;
                        firstValue = null;
                        secondValue = null;
                        // Per-unit gas CO2 is shown in g/h, g/km or g/miles, following the same
                        // choice as the gas consumption unit above.
                        tmpUnit = "g/";
                        if (averageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour) tmpUnit += "h";
                        else if (kmph) tmpUnit += "km";
                        else tmpUnit += "miles";

                        if (m_FirstTrip.Trip.EcoFileBase is EcoFile_V3)
                        {
                            gas = "";
                            if (m_FirstTrip.Vehicle != null)
                            {
                                if (m_FirstTrip.Vehicle.GasType == CarTypes.GasTypes.NaturalGas) gas = Ressources.EcoProject.NaturalGas;
                                else if (m_FirstTrip.Vehicle.GasType == CarTypes.GasTypes.LiquefiedGas) gas = Ressources.EcoProject.LiquefiedGas;
                            }
                            // With kg set, the absolute emission is shown in the weight unit
                            // instead of the per-unit value.
                            if (!kg) firstValue = firstGasEmissionValue.ToString(floatFormat) + " " + tmpUnit + " " + gas;
                            else firstValue = firstGasEmissionAbsValue.ToString(floatFormat) + " " + secoBase.WeightUnit.ToString() + " " + gas;
                        }

                        if (m_SecondTrip.Trip.EcoFileBase is EcoFile_V3)
                        {
                            gas = "";
                            if (m_SecondTrip.Vehicle != null)
                            {
                                if (m_SecondTrip.Vehicle.GasType == CarTypes.GasTypes.NaturalGas) gas = Ressources.EcoProject.NaturalGas;
                                else if (m_SecondTrip.Vehicle.GasType == CarTypes.GasTypes.LiquefiedGas) gas = Ressources.EcoProject.LiquefiedGas;
                            }
                            if (!kg) secondValue = secondGasEmissionValue.ToString(floatFormat) + " " + tmpUnit + " " + gas;
                            else secondValue = secondGasEmissionAbsValue.ToString(floatFormat) + " " + secoBase.WeightUnit.ToString() + " " + gas;
                        }

                        if (m_FirstTrip.Trip.EcoFileBase is EcoFile_V3 && m_SecondTrip.Trip.EcoFileBase is EcoFile_V3 && firstGas == secondGas)
                        {
                            float cDifference = secondGasEmissionValue - firstGasEmissionValue;
                            float cPercent = CalculatePercent(firstGasEmissionValue, secondGasEmissionValue);
                            // In the kg case both the compared values and the unit of the
                            // difference switch to the absolute emission.
                            if (kg)
                            {
                                cDifference = secondGasEmissionAbsValue - firstGasEmissionAbsValue;
                                cPercent = CalculatePercent(firstGasEmissionAbsValue, secondGasEmissionAbsValue);
                                tmpUnit = secoBase.WeightUnit.ToString();
                            }

                            difference = cDifference.ToString(floatFormat) + " " + tmpUnit;
                            percent = cPercent.ToString(percentFormat);
                            col[i++] = new TripCompareData(gasCaption, firstValue, secondValue, difference, percent);
                        }
                        else col[i++] = new TripCompareData(gasCaption, firstValue, secondValue, null, null);


                    }
                    // The brake count and gear-shift rows use default ToString output, while the
                    // time rows show total seconds followed by s.
                    caption = Ressources.EcoProject.BrakeCountText;
                    firstValue = m_FirstTrip.Trip.GetBrakeCount().ToString();
                    secondValue = m_SecondTrip.Trip.GetBrakeCount().ToString();
                    difference = (m_SecondTrip.Trip.GetBrakeCount() - m_FirstTrip.Trip.GetBrakeCount()).ToString();
                    percent = CalculatePercent(m_FirstTrip.Trip.GetBrakeCount(), m_SecondTrip.Trip.GetBrakeCount()).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.BrakeTimeText;
                    firstValue = m_FirstTrip.Trip.GetBrakeTime().TotalSeconds.ToString(floatFormat) + " s";
                    secondValue = m_SecondTrip.Trip.GetBrakeTime().TotalSeconds.ToString(floatFormat) + " s";
                    difference = m_SecondTrip.Trip.GetBrakeTime().Subtract(m_FirstTrip.Trip.GetBrakeTime()).TotalSeconds.ToString() + " s";
                    percent = CalculatePercent((float)m_FirstTrip.Trip.GetBrakeTime().TotalSeconds, (float)m_SecondTrip.Trip.GetBrakeTime().TotalSeconds).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.GearShiftsText;
                    firstValue = m_FirstTrip.Trip.GetGearShifts().ToString();
                    secondValue = m_SecondTrip.Trip.GetGearShifts().ToString();
                    difference = (m_SecondTrip.Trip.GetGearShifts() - m_FirstTrip.Trip.GetGearShifts()).ToString();
                    percent = CalculatePercent(m_FirstTrip.Trip.GetGearShifts(), m_SecondTrip.Trip.GetGearShifts()).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);


                    // Stands are fetched twice per trip: GetStands(false) is shown as the overall
                    // figure and GetStands(true) as the engine-off figure.
                    float tdFirstCount = m_FirstTrip.Trip.GetStands(false);
                    TimeSpan tdFirstTime = m_FirstTrip.Trip.GetStandsTime(false);

                    float tdSecondCount = m_SecondTrip.Trip.GetStands(false);
                    TimeSpan tdSecondTime = m_SecondTrip.Trip.GetStandsTime(false);

                    float etdFirstCount = m_FirstTrip.Trip.GetStands(true);
                    TimeSpan etdFirstTime = m_FirstTrip.Trip.GetStandsTime(true);

                    float etdSecondCount = m_SecondTrip.Trip.GetStands(true);
                    TimeSpan etdSecondTime = m_SecondTrip.Trip.GetStandsTime(true);

                    // The plain stand rows are the overall figures minus the engine-off figures.
                    // For example, 10 stands overall with 4 engine-off gives 6, and 300 s minus
                    // 120 s gives 180 s.
                    float tmFirstCount = tdFirstCount - etdFirstCount;
                    TimeSpan tmFirstTime = tdFirstTime - etdFirstTime;

                    float tmSecondCount = tdSecondCount - etdSecondCount;
                    TimeSpan tmSecondTime = tdSecondTime - etdSecondTime;

                    caption = Ressources.EcoProject.StandCountText;
                    firstValue = tmFirstCount.ToString();
                    secondValue = tmSecondCount.ToString();
                    difference = (tmSecondCount - tmFirstCount).ToString();
                    percent = CalculatePercent(tmFirstCount, tmSecondCount).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.StandTimeText;
                    firstValue = tmFirstTime.TotalSeconds.ToString(floatFormat) + " s";
                    secondValue = tmSecondTime.TotalSeconds.ToString(floatFormat) + " s";
                    difference = tmSecondTime.Subtract(tmFirstTime).TotalSeconds.ToString();
                    percent = CalculatePercent((float)tmFirstTime.TotalSeconds, (float)tmSecondTime.TotalSeconds).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.StandEngineOffText;
                    firstValue = etdFirstCount.ToString();
                    secondValue = etdSecondCount.ToString();
                    difference = (etdSecondCount - etdFirstCount).ToString();
                    percent = CalculatePercent(etdFirstCount, etdSecondCount).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.StandEngineOffTimeText;
                    firstValue = etdFirstTime.TotalSeconds.ToString(floatFormat) + " s";
                    secondValue = etdSecondTime.TotalSeconds.ToString(floatFormat) + " s";
                    difference = etdSecondTime.Subtract(etdFirstTime).TotalSeconds.ToString();
                    percent = CalculatePercent((float)etdFirstTime.TotalSeconds, (float)etdSecondTime.TotalSeconds).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.StandsOverall;
                    firstValue = tdFirstCount.ToString();
                    secondValue = tdSecondCount.ToString();
                    difference = (tdSecondCount - tdFirstCount).ToString();
                    percent = CalculatePercent(tdFirstCount, tdSecondCount).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    caption = Ressources.EcoProject.StandTimeOverall;
                    firstValue = tdFirstTime.TotalSeconds.ToString(floatFormat) + " s";
                    secondValue = tdSecondTime.TotalSeconds.ToString(floatFormat) + " s";
                    difference = tdSecondTime.Subtract(tdFirstTime).TotalSeconds.ToString();
                    percent = CalculatePercent((float)tdFirstTime.TotalSeconds, (float)tdSecondTime.TotalSeconds).ToString(percentFormat);
                    col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);

                    // The retarder row fills the last reserved slot, and only when at least one
                    // trip reports IsRetarded; otherwise that slot stays null.
                    if (m_FirstTrip.Trip.IsRetarded || m_SecondTrip.Trip.IsRetarded)
                    {
                        caption = Ressources.EcoProject.RetarderText;
                        firstValue = m_FirstTrip.Trip.GetRetarderTime().TotalSeconds.ToString(floatFormat) + " s";
                        secondValue = m_SecondTrip.Trip.GetRetarderTime().TotalSeconds.ToString(floatFormat) + " s";
                        difference = m_SecondTrip.Trip.GetRetarderTime().Subtract(m_FirstTrip.Trip.GetRetarderTime()).TotalSeconds.ToString();
                        percent = CalculatePercent((float)m_FirstTrip.Trip.GetRetarderTime().TotalSeconds, (float)m_SecondTrip.Trip.GetRetarderTime().TotalSeconds).ToString(percentFormat);
                        col[i++] = new TripCompareData(caption, firstValue, secondValue, difference, percent);
                    }


                    // Rows are added in array order, which fixes their order in the grid. Null
                    // slots from unused reservations are skipped.
                    foreach (TripCompareData data in col)
                    {
                        if (data != null)
                        {
                            // A failing Add shows a warning with the row's type and text, and the
                            // loop continues with the next row.
                            try
                            {
                                tripCompareDataSetBindingSource.Add(data);
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show(e.Message + "\nType:" + data.GetType().ToString() + "\n" + data.ToString(),
                                    Ressources.EcoProject.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    
                    // A frozen label column stays in place while the value columns scroll
                    // horizontally.
                    dgvTripCompare.Columns["LabelColumn"].Frozen = true;

                    // The saving estimate needs a vehicle on both sides and the project's
                    // OutputSaving flag; otherwise all three money labels are hidden.
                    if (m_FirstTrip.Vehicle != null && m_SecondTrip.Vehicle != null && m_Project.OutputSaving)
                    {
                        // Zero means the menu has supplied no value yet, so the project defaults
                        // fill in. A zero entered through the menu therefore also falls back to
                        // the project value on the next build.
                        if (m_DistancePerYear == 0) m_DistancePerYear = m_Project.DistancePerYear;
                        if (m_HoursPerYear == 0) m_HoursPerYear = m_Project.HourPerYear;

                        // Aligns the resource culture with the thread's UI culture, so MoneyInfo
                        // and the petrol name come out in the current language.
                        Ressources.EcoProject.Culture = Thread.CurrentThread.CurrentUICulture;

                        string fueltype = "";
                        // The labels are made visible here because an earlier build without the
                        // estimate may have hidden them.
                        lblMoney.Visible = lblMoneyValue.Visible = lblMoneyInfo.Visible = true;
                        // With the same fuel type on both sides, diesel takes the project's price
                        // and any other type takes the petrol price from AlbeVioBase. Different
                        // fuel types use the mean of the two, for example 1.40 and 1.60 give 1.50.
                        // Once the price is set it is kept across rebuilds and trip swaps, until
                        // the menu sets another.
                        if (m_FirstTrip.Vehicle.FuelType == m_SecondTrip.Vehicle.FuelType)
                        {
                            if (m_FirstTrip.Vehicle.FuelType == CarTypes.FuelTypes.Diesel)
                            {
                                if (m_ConsumePrice == 0) m_ConsumePrice = (float)m_Project.DieselPrice;
                                fueltype = "Diesel";
                            }
                            else
                            {
                                if (m_ConsumePrice == 0) m_ConsumePrice = (float)secoBase.PetrolPrice;
                                fueltype = Ressources.EcoProject.Petrol;
                            }
                        }
                        else if (m_ConsumePrice == 0) m_ConsumePrice = ((float)m_Project.DieselPrice + (float)secoBase.PetrolPrice) / 2;


                        // cardistyear and timeunit feed the info text. In per-hour mode they
                        // become the hours per year and h.
                        int cardistyear = m_DistancePerYear;
                        string timeunit = distanceTT;
                        // Standard is passed so the saving starts from the per-distance average
                        // whatever the grid's averageConsume setting is.
                        float consume1 = m_FirstTrip.Trip.GetAverageConsume(kmph, liter, AlbeVioBase.OutputAverageConsumeTypes.Standard);
                        float consume2 = m_SecondTrip.Trip.GetAverageConsume(kmph, liter, AlbeVioBase.OutputAverageConsumeTypes.Standard);
                        // The per-distance average is treated as a per-100 figure. With 8.0 and
                        // 7.0 and 15000 per year, the saving is (8.0 - 7.0) / 100 * 15000 = 150
                        // volume units.
                        float consumsaving = (consume1 - consume2) / 100 * m_DistancePerYear;
                        // In per-hour mode the per-hour averages are multiplied by the hours per
                        // year instead, for example (2.0 - 1.5) * 800 = 400.
                        if (averageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                        {
                            consume1 = m_FirstTrip.Trip.GetAverageConsume(kmph, liter, AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour);
                            consume2 = m_SecondTrip.Trip.GetAverageConsume(kmph, liter, AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour);
                            consumsaving = (consume1 - consume2) * m_HoursPerYear;
                            cardistyear = m_HoursPerYear;
                            timeunit = "h";
                        }
                        // Continuing the example, 150 at a price of 1.50 gives 225. The sign
                        // follows first minus second, so a positive value means the second trip
                        // used less.
                        float moneysaving = consumsaving * m_ConsumePrice;
                        // The project's currency culture name formats both the amount and the
                        // price; the CultureInfo constructor throws for a name it does not know.
                        CultureInfo ci = new CultureInfo(m_Project.CurrencyCulture);

                        lblMoneyValue.Text = moneysaving.ToString("C", ci);

                        string moneyinfo = Ressources.EcoProject.MoneyInfo;
                        // The info text receives, in order, the yearly distance or hours, their
                        // unit, the formatted price, the absolute volume unit and the fuel name.
                        lblMoneyInfo.Text = string.Format(moneyinfo, cardistyear, timeunit, m_ConsumePrice.ToString("C", ci), absUnit, fueltype);
                        // A negative saving, where the second trip used more, is painted red.
                        // Otherwise the normal text colour is restored, which matters because the
                        // label keeps its colour across rebuilds.
                        if (moneysaving < 0)
                        {
                            lblMoneyValue.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            lblMoneyValue.ForeColor = System.Drawing.SystemColors.ControlText;
                        }
                    }
                    else lblMoney.Visible = lblMoneyValue.Visible = lblMoneyInfo.Visible= false;

                }
            }
        }

        /// <summary>
        /// Returns the change from the first to the second value as a fraction of the first, not
        /// multiplied by 100: 50 to 60 gives 0.2. A zero reference gives 0 when both values are
        /// zero and 1 for any other second value, a negative one included.
        /// </summary>
        private float CalculatePercent(float hundredPercentValue, float XPercentvalue)
        {

            if (hundredPercentValue == 0)
            {
                if (XPercentvalue == 0) return 0;
                else return 1;
            }
            else return (XPercentvalue - hundredPercentValue) / hundredPercentValue;
        }

        /// <summary>
        /// Exposes the project as IEcoObject. The setter casts, so an object that is not a Project
        /// throws InvalidCastException, while null is stored as null.
        /// </summary>
        public PribeVo.TaldaNo.IEcoObject BaseObject
        {
            get
            {
                return m_Project;
            }
            set
            {
                m_Project = (Project)value;
            }
        }

        /// <summary>
        /// Raised by Accept.
        /// </summary>
        public event EventHandler InputChanged;

        /// <summary>
        /// Notifies subscribers with empty EventArgs; it does not rebuild the grid.
        /// </summary>
        public void Accept()
        {
            if (InputChanged != null) InputChanged(this, new EventArgs());
        }

        /// <summary>
        /// Switches the thread's UI culture to the configured language and reapplies this control's
        /// localized resources to its child controls through WindowManager. Grid rows built earlier
        /// keep their old captions until InitDataSet runs again.
        /// </summary>
        public void SetLanguage()
        {
            CultureInfo culture = new CultureInfo(AlbeVioBase.GetInstance().Language);
            Thread.CurrentThread.CurrentUICulture = culture;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TripCompareControl));

            WindowManager.SetNewLanguage(Controls, resources, culture);
        }


        private void TripCompareControl_Load(object sender, EventArgs e)
        {

        }

     
        /// <summary>
        /// Swapping makes the former second trip the reference, so signs and percents change: 50 to
        /// 60 gives 0.2, while 60 to 50 gives about -0.167. The binding source is cleared first
        /// because InitDataSet only appends.
        /// </summary>
        private void tsmiSwitchTrips_Click(object sender, EventArgs e)
        {
            TripInformation tmp = m_FirstTrip;
            m_FirstTrip = m_SecondTrip;
            m_SecondTrip = tmp;

            tripCompareDataSetBindingSource.Clear();

            InitDataSet();
        }

        /// <summary>
        /// Shows the current values, which stay zero until a build with the saving estimate or the
        /// menu has set them.
        /// </summary>
        private void cmsSaveValues_Opening(object sender, CancelEventArgs e)
        {
            tstbDistancePerYear.Text = m_DistancePerYear.ToString();
            tstbPrice.Text = m_ConsumePrice.ToString();
        }

        /// <summary>
        /// Only the right button opens the menu, placed just above and to the left of the label's
        /// top-left corner.
        /// </summary>
        private void lblMoneyInfo_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
            {
                cmsSaveValues.Show(lblMoneyInfo, -2, -2);
            }
        }

        /// <summary>
        /// Any close of the menu applies the boxes. Unparsable text leaves the old value, and the
        /// price is parsed with the current culture, matching how the opening handler wrote it. The
        /// menu edits only price and distance; hours per year come from the project.
        /// </summary>
        private void cmsSaveValues_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            float flValue = 0;
            if (float.TryParse(tstbPrice.Text, out flValue)) m_ConsumePrice = flValue;

            int iValue = 0;
            if (int.TryParse(tstbDistancePerYear.Text, out iValue)) m_DistancePerYear = iValue;

            tripCompareDataSetBindingSource.Clear();

            InitDataSet();
        }

        /// <summary>
        /// Applies the boxes and rebuilds, then closes the menu. Closing raises Closed, whose
        /// handler reads the same boxes and rebuilds again with the same values.
        /// </summary>
        private void tsmiAccept_Click(object sender, EventArgs e)
        {
            float flValue = 0;
            if (float.TryParse(tstbPrice.Text, out flValue)) m_ConsumePrice = flValue;

            int iValue = 0;
            if (int.TryParse(tstbDistancePerYear.Text, out iValue)) m_DistancePerYear = iValue;

            tripCompareDataSetBindingSource.Clear();

            InitDataSet();
            cmsSaveValues.Close();
        }

        /// <summary>
        /// Disposes the designer container, which owns the context menus and the binding source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with five read-only text columns bound to the Text, Value1, Value2,
        /// Difference and Percent properties of TripCompareData. AutoGenerateColumns is off, so no
        /// other columns appear, and each column shows a dash for null. The context menus, the
        /// label's mouse handler and the menu event handlers are wired here too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripCompareControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvTripCompare = new System.Windows.Forms.DataGridView();
            this.LabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DifferenceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PercentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsDatagrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSwitchTrips = new System.Windows.Forms.ToolStripMenuItem();
            this.tripCompareDataSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblQuickView = new System.Windows.Forms.Label();
            this.lblMoneyInfo = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblMoney = new System.Windows.Forms.Label();
            this.lblMoneyValue = new System.Windows.Forms.Label();
            this.cmsSaveValues = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tstbDistancePerYear = new System.Windows.Forms.ToolStripTextBox();
            this.tstbPrice = new System.Windows.Forms.ToolStripTextBox();
            this.tsmiAccept = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTripCompare)).BeginInit();
            this.cmsDatagrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tripCompareDataSetBindingSource)).BeginInit();
            this.tlpLayout.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.cmsSaveValues.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvTripCompare
            // 
            this.dgvTripCompare.AccessibleDescription = null;
            this.dgvTripCompare.AccessibleName = null;
            this.dgvTripCompare.AllowUserToAddRows = false;
            this.dgvTripCompare.AllowUserToDeleteRows = false;
            this.dgvTripCompare.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dgvTripCompare, "dgvTripCompare");
            this.dgvTripCompare.AutoGenerateColumns = false;
            this.dgvTripCompare.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTripCompare.BackgroundImage = null;
            this.dgvTripCompare.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTripCompare.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LabelColumn,
            this.Value1Column,
            this.Value2Column,
            this.DifferenceColumn,
            this.PercentColumn});
            this.dgvTripCompare.ContextMenuStrip = this.cmsDatagrid;
            this.dgvTripCompare.DataSource = this.tripCompareDataSetBindingSource;
            this.dgvTripCompare.Font = null;
            this.dgvTripCompare.MultiSelect = false;
            this.dgvTripCompare.Name = "dgvTripCompare";
            this.dgvTripCompare.ReadOnly = true;
            // 
            // LabelColumn
            // 
            this.LabelColumn.DataPropertyName = "Text";
            dataGridViewCellStyle1.NullValue = "-";
            this.LabelColumn.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.LabelColumn, "LabelColumn");
            this.LabelColumn.Name = "LabelColumn";
            this.LabelColumn.ReadOnly = true;
            // 
            // Value1Column
            // 
            this.Value1Column.DataPropertyName = "Value1";
            dataGridViewCellStyle2.NullValue = "-";
            this.Value1Column.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Value1Column, "Value1Column");
            this.Value1Column.Name = "Value1Column";
            this.Value1Column.ReadOnly = true;
            // 
            // Value2Column
            // 
            this.Value2Column.DataPropertyName = "Value2";
            dataGridViewCellStyle3.NullValue = "-";
            this.Value2Column.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Value2Column, "Value2Column");
            this.Value2Column.Name = "Value2Column";
            this.Value2Column.ReadOnly = true;
            // 
            // DifferenceColumn
            // 
            this.DifferenceColumn.DataPropertyName = "Difference";
            dataGridViewCellStyle4.NullValue = "-";
            this.DifferenceColumn.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.DifferenceColumn, "DifferenceColumn");
            this.DifferenceColumn.Name = "DifferenceColumn";
            this.DifferenceColumn.ReadOnly = true;
            // 
            // PercentColumn
            // 
            this.PercentColumn.DataPropertyName = "Percent";
            dataGridViewCellStyle5.NullValue = "-";
            this.PercentColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.PercentColumn, "PercentColumn");
            this.PercentColumn.Name = "PercentColumn";
            this.PercentColumn.ReadOnly = true;
            // 
            // cmsDatagrid
            // 
            this.cmsDatagrid.AccessibleDescription = null;
            this.cmsDatagrid.AccessibleName = null;
            resources.ApplyResources(this.cmsDatagrid, "cmsDatagrid");
            this.cmsDatagrid.BackgroundImage = null;
            this.cmsDatagrid.Font = null;
            this.cmsDatagrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSwitchTrips});
            this.cmsDatagrid.Name = "cmsDatagrid";
            // 
            // tsmiSwitchTrips
            // 
            this.tsmiSwitchTrips.AccessibleDescription = null;
            this.tsmiSwitchTrips.AccessibleName = null;
            resources.ApplyResources(this.tsmiSwitchTrips, "tsmiSwitchTrips");
            this.tsmiSwitchTrips.BackgroundImage = null;
            this.tsmiSwitchTrips.Image = global::PribeVo.eco.EcoProject.Properties.Resources.Switch;
            this.tsmiSwitchTrips.Name = "tsmiSwitchTrips";
            this.tsmiSwitchTrips.ShortcutKeyDisplayString = null;
            this.tsmiSwitchTrips.Click += new System.EventHandler(this.tsmiSwitchTrips_Click);
            // 
            // tripCompareDataSetBindingSource
            // 
            this.tripCompareDataSetBindingSource.DataSource = typeof(TripCompareData);
            // 
            // tlpLayout
            // 
            this.tlpLayout.AccessibleDescription = null;
            this.tlpLayout.AccessibleName = null;
            resources.ApplyResources(this.tlpLayout, "tlpLayout");
            this.tlpLayout.BackgroundImage = null;
            this.tlpLayout.Controls.Add(this.lblQuickView, 0, 0);
            this.tlpLayout.Controls.Add(this.lblMoneyInfo, 1, 3);
            this.tlpLayout.Controls.Add(this.dgvTripCompare, 1, 1);
            this.tlpLayout.Controls.Add(this.flowLayoutPanel1, 0, 2);
            this.tlpLayout.Font = null;
            this.tlpLayout.Name = "tlpLayout";
            // 
            // lblQuickView
            // 
            this.lblQuickView.AccessibleDescription = null;
            this.lblQuickView.AccessibleName = null;
            resources.ApplyResources(this.lblQuickView, "lblQuickView");
            this.tlpLayout.SetColumnSpan(this.lblQuickView, 3);
            this.lblQuickView.Name = "lblQuickView";
            // 
            // lblMoneyInfo
            // 
            this.lblMoneyInfo.AccessibleDescription = null;
            this.lblMoneyInfo.AccessibleName = null;
            resources.ApplyResources(this.lblMoneyInfo, "lblMoneyInfo");
            this.lblMoneyInfo.Font = null;
            this.lblMoneyInfo.Name = "lblMoneyInfo";
            this.lblMoneyInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblMoneyInfo_MouseUp);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AccessibleDescription = null;
            this.flowLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackgroundImage = null;
            this.tlpLayout.SetColumnSpan(this.flowLayoutPanel1, 3);
            this.flowLayoutPanel1.Controls.Add(this.lblMoney);
            this.flowLayoutPanel1.Controls.Add(this.lblMoneyValue);
            this.flowLayoutPanel1.Font = null;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblMoney
            // 
            this.lblMoney.AccessibleDescription = null;
            this.lblMoney.AccessibleName = null;
            resources.ApplyResources(this.lblMoney, "lblMoney");
            this.lblMoney.Name = "lblMoney";
            // 
            // lblMoneyValue
            // 
            this.lblMoneyValue.AccessibleDescription = null;
            this.lblMoneyValue.AccessibleName = null;
            resources.ApplyResources(this.lblMoneyValue, "lblMoneyValue");
            this.lblMoneyValue.Name = "lblMoneyValue";
            // 
            // cmsSaveValues
            // 
            this.cmsSaveValues.AccessibleDescription = null;
            this.cmsSaveValues.AccessibleName = null;
            resources.ApplyResources(this.cmsSaveValues, "cmsSaveValues");
            this.cmsSaveValues.BackgroundImage = null;
            this.cmsSaveValues.Font = null;
            this.cmsSaveValues.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tstbDistancePerYear,
            this.tstbPrice,
            this.tsmiAccept});
            this.cmsSaveValues.Name = "cmsSaveValues";
            this.cmsSaveValues.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.cmsSaveValues_Closed);
            this.cmsSaveValues.Opening += new System.ComponentModel.CancelEventHandler(this.cmsSaveValues_Opening);
            // 
            // tstbDistancePerYear
            // 
            this.tstbDistancePerYear.AccessibleDescription = null;
            this.tstbDistancePerYear.AccessibleName = null;
            resources.ApplyResources(this.tstbDistancePerYear, "tstbDistancePerYear");
            this.tstbDistancePerYear.Name = "tstbDistancePerYear";
            // 
            // tstbPrice
            // 
            this.tstbPrice.AccessibleDescription = null;
            this.tstbPrice.AccessibleName = null;
            resources.ApplyResources(this.tstbPrice, "tstbPrice");
            this.tstbPrice.Name = "tstbPrice";
            // 
            // tsmiAccept
            // 
            this.tsmiAccept.AccessibleDescription = null;
            this.tsmiAccept.AccessibleName = null;
            resources.ApplyResources(this.tsmiAccept, "tsmiAccept");
            this.tsmiAccept.BackgroundImage = null;
            this.tsmiAccept.Name = "tsmiAccept";
            this.tsmiAccept.ShortcutKeyDisplayString = null;
            this.tsmiAccept.Click += new System.EventHandler(this.tsmiAccept_Click);
            // 
            // TripCompareControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tlpLayout);
            this.Font = null;
            this.Name = "TripCompareControl";
            this.Load += new System.EventHandler(this.TripCompareControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTripCompare)).EndInit();
            this.cmsDatagrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tripCompareDataSetBindingSource)).EndInit();
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.cmsSaveValues.ResumeLayout(false);
            this.cmsSaveValues.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Explicit interface member. The simple-name call inside it resolves to the inherited
        /// ContainerControl.Validate rather than back to this method, and it returns whether
        /// validation succeeded.
        /// </summary>
        bool IEcoUserControl.Validate()
        {
            return Validate();
        }
    }
}
