using System;
using System.Collections.Generic;
using System.Text;
using PribeVo.EcoFileLib;
using System.IO;
using System.Windows.Forms;
using PribeVo.TaldaNo;
using System.Security.Cryptography;
using PribeVo.DravoTix;
using MDSecoBase = PribeVo.eco.AlbeVioBase;

namespace PribeVo.eco.EcoTrip
{
    /// <summary>
    /// Represents an eco! trip; Decorating EcoFile class
    /// </summary>
    [Serializable()]
    public class Trip : IEcoFile, IEcoObject, IEcoControl
    {
        public event EcoFile.ProgressEventHandler Progress;

        /// <summary>
        /// Access EcoFile object
        /// </summary>
        private IEcoFile m_EcoFile;

        //flags
        private bool m_IsChanged;
        private bool m_IsDeleted;
        private bool m_IsModified;
        private bool m_IsMerged;
        private int m_CheckSumErrors;
        private bool m_IsStartTimeChanged;
        private bool m_GearShiftsRecounted;

        //caches
        private uint[] m_BrakeCounter = new uint[0];
        private uint[][] m_GearTimes = new uint[0][];

        public const int MAX_GEAR = 20;

        /// <summary>
        /// gets or sets if zero bytes in checksum will be ignroded
        /// </summary>
        public bool IgnoreChecksumZero
        {
            get { return m_IgnoreChecksumZero; }
            set { m_IgnoreChecksumZero = value; }
        }
        private bool m_IgnoreChecksumZero = true;

        /// <summary>
        /// gets or sets the number of Checksum Errors
        /// </summary>
        public int CheckSumErrors
        {
            get { return m_CheckSumErrors; }
            set { m_CheckSumErrors = value; }
        }

        /// <summary>
        /// gets or sets if this trip was modified (new starttime)
        /// </summary>
        public bool IsModified
        {
            get { return m_IsModified; }
            set { m_IsModified = value; }
        }

        /// <summary>
        /// gets or sets if this is a merged file
        /// </summary>
        public bool IsMerged
        {
            get { return m_IsMerged; }
            // Changing the merge state clears the cached gear times, so they are rebuilt from the
            // current data.
            set { m_IsMerged = value; m_GearTimes = new uint[0][]; }
        }

        /// <summary>
        /// gets or sets if this trip was modified (new starttime))
        /// </summary>
        public bool IsStartTimeChanged
        {
            get { return m_IsStartTimeChanged; }
            set { m_IsStartTimeChanged = value; }
        }

        /// <summary>
        /// Gets the IEcoFile base object
        /// </summary>
        public IEcoFile EcoFileBase
        {
            get { return m_EcoFile; }
        }

        #region IEcoFile Members

        /// <summary>
        /// gets the IEcoFileHeader
        /// </summary>
        public EcoFileHeader Header
        {
            get { return m_EcoFile.Header; }
            set { m_EcoFile.Header = value; }
        }

        /// <summary>
        /// gets and sets the IEcoFileData
        /// </summary>
        public System.Collections.ObjectModel.Collection<IEcoFileData> Data
        {
            get { return m_EcoFile.Data; }
        }
        System.Collections.ObjectModel.Collection<IEcoFileData> EcoFileLib.IEcoFile.Data
        {
            get { return m_EcoFile.Data; }
            set { m_EcoFile.Data = value; }
        }
        #endregion

        
        #region ctor
        /// <summary>
        /// Initialize eco! Trip as a new instance
        /// </summary>
        public Trip()
        {
            m_EcoFile = new EcoFile();
            m_EcoFile.Progress += EcoFile_Progress;
            m_IsChanged = false;
        }
        /// <summary>
        /// Initialize eco! Trip as a new instance
        /// </summary>
        public Trip(int version)
        {

            // Versions below 3 use the legacy EcoFile; 3 and above add gas and electric data via
            // EcoFile_V3.
            if (version < 3)
                m_EcoFile = new EcoFile();
            else
                m_EcoFile = new EcoFile_V3();
            m_EcoFile.Progress += EcoFile_Progress;
            
            m_IsChanged = false;
        }

        /// <summary>
        /// Hands the progress of the underlying EcoFile on to the listeners of this trip.
        /// </summary>
        private void EcoFile_Progress(object sender, EcoFile.ProgressEventArgs e)
        {
            if (Progress != null)
                Progress(this, e);
        }
        #endregion

        #region public properties
        /// <summary>
        /// true, if retarder has been used
        /// </summary>
        public bool IsRetarded
        {
            get
            {
                if (Data != null && Data.Count > 0)
                {
                    foreach (IEcoFileData i_Data in Data)
                    {
                        EcoFileData l_Data = (EcoFileData)i_Data;
                        if (l_Data.RetarderState != 0 || l_Data.RetarderSet != 0)
                            return true;
                    }
                }

                return false;
            }
        }
        #endregion

        #region public properties functions
        /// <summary>
        /// returns the time the Retarder was activated
        /// </summary>
        /// <returns>time as hh:mm:ss</returns>
        public TimeSpan GetRetarderTime()
        {
            uint l_BrakingTime = 0;
            uint l_TimeStamp = 0;
            for (int i = 0; i < Data.Count; i++)
            {
                if (i == 0)
                    l_TimeStamp = Data[i].Timestamp;
                else
                {
                    // Only intervals where the vehicle moves with the engine running count. The
                    // interval is credited to the sample at its end.
                    if (Data[i].CurrentSpeed > 0 && Data[i].CurrentEngineRounds > 0 && Data[i].RetarderState != 0)
                        l_BrakingTime += Data[i].Timestamp - l_TimeStamp;

                    l_TimeStamp = Data[i].Timestamp;
                }
            }

            // Timestamps are in units of 1.024 ms, so 1000 raw units become 1024 ms. The cast to
            // int limits the result to about 24.8 days.
            return new TimeSpan(0, 0, 0, 0, (int)(l_BrakingTime * 1.024f));

        }

        /// <summary>
        /// gets the IEcoFileData at the given timestamp
        /// </summary>
        /// <param name="timestamp">timestamp in ms</param>
        /// <returns>IEcoFileData</returns>
        public IEcoFileData GetDataAtTimeStamp(int timestamp)
        {
            // The search compares milliseconds, so each stored timestamp is scaled by 1.024 the
            // same way as in GetTimestampMS. Requests outside the recorded range snap to the first
            // or last sample.
            if (timestamp < (int)(Data[0].Timestamp * 1.024f))
                return Data[0];
            else if (timestamp > (int)(Data[Data.Count - 1].Timestamp * 1.024f))
                return Data[Data.Count - 1];
            else
                return GetDataAtTimeStampRecursive(timestamp, 0, Data.Count);
        }
        private IEcoFileData GetDataAtTimeStampRecursive(int timestamp, int start, int end)
        {
            // middle rounds up, so a span of two (start=4, end=6) gives middle=5. When the span is
            // one or less, the element returned is Data[middle-1], the lower bound of that span.
            int middle = start + ((end - start + 1) / 2);
            if ((end - start) <= 1)
            {                
                return Data[middle-1];
            }
            else
            {
                // Assumes timestamps rise with the index. The binary search gives no defined
                // result on unsorted data.
                if (timestamp < (int)(Data[middle].Timestamp * 1.024f))
                {                    
                    return GetDataAtTimeStampRecursive(timestamp, start, middle);
                }
                else if (timestamp > (int)(Data[middle].Timestamp * 1.024f))
                {                    
                    return GetDataAtTimeStampRecursive(timestamp, middle, end);
                }
                else
                {                    
                    return Data[middle];
                }
            }
        }
        /// <summary>
        /// returns the distance driven in kilometers
        /// </summary>
        /// <param name="inKilometer">return value in kilometers or select false for miles</param>
        /// <returns>distance in km (true) or miles (false)</returns>
        public float GetDistance(bool inKilometer)
        {
            float l_Distance = Data[Data.Count - 1].Distance;
            if (!inKilometer)
            {
                // 0.6213717 converts kilometres to miles.
                l_Distance *= 0.6213717f;
            }

            return l_Distance;
        }
        /// <summary>
        /// gets the duration of the trip in format HH#mm#ss
        /// </summary>
        /// <returns>TimeSpan</returns>
        public System.TimeSpan GetDuration()
        {
            long l_TimeValue = 0;
            // Only forward steps are summed, so a timestamp that goes backwards or repeats adds
            // nothing. Sample 0 contributes zero because it equals the start value.
            uint l_LastTimeValue = Data[0].Timestamp;
            for (int i = 0; i < Data.Count; i++)
            {
                if (Data[i].Timestamp > l_LastTimeValue)
                {
                    l_TimeValue += Data[i].Timestamp - l_LastTimeValue;
                    l_LastTimeValue = Data[i].Timestamp;
                }
            }
            return new TimeSpan(0, 0, 0, 0, (int)(l_TimeValue * 1.024f));
        }

        /// <summary>
        /// gets the average round per minute
        /// </summary>
        /// <returns>average eng. value</returns>
        public float GetAverageEngineRounds()
        {
            return Data[Data.Count - 1].AverageEngineRounds;
        }

        /// <summary>
        /// gets the average speed
        /// </summary>
        /// <param name="inKilometerPerHour">returns values in km/h, otherwise in miles</param>
        /// <returns>average speed value</returns>
        public float GetAverageSpeed(bool inKilometerPerHour)
        {
            float l_Average = Data[Data.Count - 1].AverageSpeed;
            if (!inKilometerPerHour)
            {
                l_Average *= 0.6213717f;
            }
            return l_Average;
        }

        /// <summary>
        /// gets the average consume over the whole trip
        /// </summary>
        /// <param name="inKilometer">returns values in km</param>
        /// <param name="inLiter">returns values in ltr</param>
        /// <returns>average consume</returns>
        private float GetAverageConsume(bool inKilometer, bool inLiter)
        {
            float l_Average = Data[Data.Count - 1].AverageConsumption;
            if (!inKilometer)
            {
                // The average is per 100 km; 100 miles are 100 / 0.6213717 km.
                l_Average /= 0.6213717f;
            }
            if (!inLiter)
            {
                // 0.21996923 converts litres to imperial gallons. It is applied as a multiplier
                // even when the value is a per-distance average.
                l_Average *= 0.21996923f;
            }
            return l_Average;
        }
        /// <summary>
        /// gets the average consume over the whole trip
        /// </summary>
        /// <param name="inKilometer">returns values in kilometer</param>
        /// <param name="inLiter">returns values in l</param>
        /// <param name="AverageConsume">sets the calcuation mode for the Average consume</param>
        /// <returns>average consume</returns>
        public float GetAverageConsume(bool inKilometer, bool inLiter, MDSecoBase.OutputAverageConsumeTypes averageConsume)
        {
            //use device AverageConsumption
            if (averageConsume == MDSecoBase.OutputAverageConsumeTypes.Standard)
            {
                return GetAverageConsume(inKilometer, inLiter);
            }
            float l_Consume;
            float l_DistanceOrTime;
            //use CalculatedAverageConsumptionInKmPerLiter
            if (averageConsume == MDSecoBase.OutputAverageConsumeTypes.DistancePerVolume)
            {
                l_Consume = Data[Data.Count - 1].Consumption;
                l_DistanceOrTime = Data[Data.Count - 1].Distance;
                if (!inKilometer)
                {
                    l_DistanceOrTime *= 0.6213717f;
                }
                if (!inLiter)
                {
                    l_Consume *= 0.21996923f;
                }
                // With zero consumption this float division yields infinity or NaN rather than
                // throwing.
                return l_DistanceOrTime / l_Consume;
            }
            
            //use CalculateAverageConsumptionInLiterPerHour
            l_Consume = Data[Data.Count - 1].Consumption;
            // The per-hour mode divides by the TripTime stored in the last sample, not by the
            // result of GetDuration. A zero trip time yields infinity.
            l_DistanceOrTime = (float)Data[Data.Count - 1].TripTime.TotalHours;
            if (!inLiter)
            {
                l_Consume *= 0.21996923f;
            }

            
            return l_Consume / l_DistanceOrTime;
        }

        /// <summary>
        /// gets the total consume over the whole trip
        /// </summary>
        /// <param name="inLiter">returns values in ltr</param>
        /// <returns>total consume</returns>
        public float GetAbsoluteConsume(bool inLiter)
        {
            float l_Consume = Data[Data.Count - 1].Consumption;
            if (!inLiter)
                l_Consume *= 0.21996923f;
            return l_Consume;
            
        }
        /// <summary>
        /// gets the total consume electro over the whole trip
        /// </summary>
        /// <returns>total consume</returns>
        public float GetAbsoluteConsumeElectro()
        {
            float l_Consume = 0;
            // This checks the file type, while the gas methods check the type of Data[0]. Both
            // require at least one sample whenever the cast is reached.
            if (m_EcoFile is EcoFile_V3)
                l_Consume = ((EcoFileData_V3)Data[Data.Count - 1]).ConsumptionElectro;
            return l_Consume;

        }
        /// <summary>
        /// gets the total consume gas over the whole trip
        /// </summary>
        /// <param name="WeightFactor">Weight Factor in [0-2]; used for NG</param>
        /// <returns>total consume</returns>
        public float GetAbsoluteConsumeGas(float WeightFactor)
        {
            float l_Consume = 0;
            // Gas values exist only on V3 data. Other data returns 0 before the weight factor is
            // applied.
            if (Data[0] is EcoFileData_V3)
                l_Consume = ((EcoFileData_V3)Data[Data.Count - 1]).ConsumptionGas;
            l_Consume = l_Consume * WeightFactor;
            return l_Consume;

        }

        /// <summary>
        /// gets the average consume over the whole trip
        /// </summary>
        /// <param name="inKilometer">returns values in kilometer</param>
        /// <param name="WeightFactor">Weight Factor in [0-2]; used for NG</param>
        /// <returns>average consume</returns>
        private float GetAverageConsumeGas(bool inKilometer, float WeightFactor)
        {
            float l_Average = 0;
            if (Data[0] is EcoFileData_V3)
            {
                l_Average = ((EcoFileData_V3)Data[Data.Count - 1]).AverageGasConsumption;

                // A device average of 0 is taken as missing and replaced by gas per 100 km. A zero
                // distance is replaced by 1 to avoid division by zero, e.g. 5 gas units over 50 km
                // gives 10.
                if (l_Average == 0)
                {
                    float l_Consume = ((EcoFileData_V3)Data[Data.Count-1]).ConsumptionGas;
                    float l_Distance = Data[Data.Count - 1].Distance;
                    l_Distance = l_Distance == 0 ? 1 : l_Distance;
                    l_Average = (l_Consume / l_Distance) * 100;
                }
            }            
            if (!inKilometer)
            {
                l_Average /= 0.6213717f;
            }

            // The weight factor is applied after the unit conversion. Its order does not change
            // the product.
            l_Average = l_Average * WeightFactor;

            return l_Average;
        }

        /// <summary>
        /// gets the average consume over the whole trip
        /// </summary>
        /// <param name="inKilometer">returns values in kilometer</param>
        /// <param name="WeightFactor">Weight Factor in [0-2]; used for NG</param>
        /// <param name="AverageConsume">sets the calcuation mode for the Average consume</param>
        /// <returns>average consume</returns>
        public float GetAverageConsumeGas(bool inKilometer, float WeightFactor, MDSecoBase.OutputAverageConsumeTypes averageConsume)
        {
            //use device AverageConsumption
            if (averageConsume == MDSecoBase.OutputAverageConsumeTypes.Standard)
            {
                return GetAverageConsumeGas(inKilometer, WeightFactor);
            }
            float l_Consume;
            float l_DistanceOrTime;
            //use CalculatedAverageConsumptionInKmPerLiter
            if (averageConsume == MDSecoBase.OutputAverageConsumeTypes.DistancePerVolume)
            {
                l_Consume = 0;
                if (Data[0] is EcoFileData_V3)
                {
                    l_Consume = ((EcoFileData_V3)Data[Data.Count - 1]).ConsumptionGas;
                }
                
                l_DistanceOrTime = Data[Data.Count - 1].Distance;
                if (!inKilometer)
                {
                    l_DistanceOrTime *= 0.6213717f;
                }
                l_Consume = l_Consume * WeightFactor;
                
                return l_DistanceOrTime / l_Consume;
            }            

            //use CalculateAverageConsumptionInLiterPerHour
            l_Consume = 0;
            if (Data[0] is EcoFileData_V3)
            {
                l_Consume = ((EcoFileData_V3)Data[Data.Count - 1]).ConsumptionGas;
            }
            l_DistanceOrTime = (float)Data[Data.Count - 1].TripTime.TotalHours;
            l_Consume = l_Consume * WeightFactor;
            return l_Consume / l_DistanceOrTime;

        }        
        /// <summary>
        /// gets the average consume electro over the whole trip
        /// </summary>
        /// <param name="inKilometer">returns values in kilometer</param>
        /// <returns>average consume</returns>
        public float GetAverageConsumeElectro(bool inKilometer)
        {
            float l_Average = 0;
            if (Data[0] is EcoFileData_V3)
                l_Average = ((EcoFileData_V3)Data[Data.Count - 1]).AverageElectroConsumption;
            if (!inKilometer)
            {
                l_Average /= 0.6213717f;
            }

            return l_Average;
        }
        /// <summary>
        /// gets the average consume over the whole trip
        /// </summary>
        /// <param name="inKilometer">returns values in kilometer</param>
        /// <param name="AverageConsume">sets the calcuation mode for the Average consume</param>
        /// <returns>average consume</returns>
        public float GetAverageConsumeElectro(bool inKilometer, MDSecoBase.OutputAverageConsumeTypes averageConsume)
        {
            //use device AverageConsumption
            if (averageConsume == MDSecoBase.OutputAverageConsumeTypes.Standard)
            {
                return GetAverageConsumeElectro(inKilometer);
            }
            float l_Consume;
            float l_DistanceOrTime;
            //use CalculatedAverageConsumptionInKmPerLiter
            if (averageConsume == MDSecoBase.OutputAverageConsumeTypes.DistancePerVolume)
            {
                l_Consume = 0;
                if (Data[0] is EcoFileData_V3)
                {
                    l_Consume = ((EcoFileData_V3)Data[Data.Count - 1]).ConsumptionElectro;
                }
                
                l_DistanceOrTime = Data[Data.Count - 1].Distance;
                if (!inKilometer)
                {
                    l_DistanceOrTime *= 0.6213717f;
                }

                return l_DistanceOrTime / l_Consume;
            }

            //use CalculateAverageConsumptionInLiterPerHour
            l_Consume = 0;
            if (Data[0] is EcoFileData_V3)
            {
                l_Consume = ((EcoFileData_V3)Data[Data.Count - 1]).ConsumptionElectro;
            }
            l_DistanceOrTime = (float)Data[Data.Count - 1].TripTime.TotalHours;


            return (l_Consume) / l_DistanceOrTime;
        }
        /// <summary>
        /// gets the emissions for the whole trip
        /// </summary>
        /// <param name="absolute">absolute or calculated</param>
        /// <param name="inKilometer">returns values in kilometer</param>
        /// <param name="AverageConsume">sets the calcuation mode for the Average consume</param>
        /// <returns>emissions in gram</returns>
        public float GetCO2Emission(bool absolute, bool inKilometer, MDSecoBase.OutputAverageConsumeTypes averageConsume)
        {
            if (absolute)
            {
                return Data[Data.Count - 1].Emission;
            }
            else if (averageConsume == MDSecoBase.OutputAverageConsumeTypes.VolumePerHour)
            {
                // The per-hour and per-distance modes scale the stored emission by 1000, while the
                // absolute value is returned as stored.
                return (Data[Data.Count - 1].Emission * 1000) / (float)GetDuration().TotalHours;
            }

            return (Data[Data.Count - 1].Emission * 1000) / GetDistance(inKilometer);
        }

        /// <summary>
        /// gets the emissions for the whole trip
        /// </summary>
        /// <param name="absolute">absolute or calculated</param>
        /// <param name="inKilometer">returns values in kilometer</param>
        /// <param name="GrammPerLiter">the gramm per ltr == exhaust factor</param>
        /// <param name="AverageConsume">sets the calcuation mode for the Average consume</param>
        /// <returns>emissions in gram</returns>
        public float GetCO2Emission(bool absolute, bool inKilometer, float GrammPerLiter, MDSecoBase.OutputAverageConsumeTypes averageConsume)
        {
            float absoluteConsume = GetAbsoluteConsume(true);
            if (absolute)
            {
                // Absolute emission is litres times grams per litre, divided by 1000. For example,
                // 5 L at 2370 g/L gives 11.85.
                return (absoluteConsume * GrammPerLiter) / 1000;
            }
            else if (averageConsume == MDSecoBase.OutputAverageConsumeTypes.VolumePerHour)
            {
                return (absoluteConsume * GrammPerLiter) / (float)GetDuration().TotalHours;
            }

            return (absoluteConsume * GrammPerLiter) / GetDistance(inKilometer);
        }

        /// <summary>
        /// gets the emissions for the whole trip
        /// </summary>
        /// <param name="absolute">absolute or calculated</param>
        /// <param name="inKilometer">returns values in kilometer</param>
        /// <param name="AverageConsume">sets the calcuation mode for the Average consume</param>
        /// <param name="WeightFactor">Weight Factor in [0-2]; used for NG</param>
        /// <param name="EmissionFactorPerKG">used for NG (default 2.66)</param>
        /// <returns>emissions in gram</returns>
        public float GetCO2EmissionGas(bool absolute, bool inKilometer, MDSecoBase.OutputAverageConsumeTypes averageConsume, float WeightFactor, float EmissionFactorPerKG)
        {
            //EmissionFactorPerKG Default should be 2,66kg/1kgNG;
            float absoluteConsume = GetAbsoluteConsumeGas(1);
            if (absolute)
            {
                // The gas consumption is read with weight factor 1, and WeightFactor is applied
                // here once, so it is never applied twice.
                return (absoluteConsume * EmissionFactorPerKG)/1000 * WeightFactor;
            }
            else if (averageConsume == MDSecoBase.OutputAverageConsumeTypes.VolumePerHour)
            {
                return (absoluteConsume * EmissionFactorPerKG) * WeightFactor / (float)GetDuration().TotalHours;
            }

            return (absoluteConsume * EmissionFactorPerKG) * WeightFactor / GetDistance(inKilometer);
        }

        #endregion

        #region public properties functions more precise
        /// <summary>
        /// gets the count of brakings during the trip
        /// </summary>
        /// <returns>count of brakings</returns>
        public int GetBrakeCount()
        {
            // Starting true lets a trip that begins while braking count as one braking. Each run
            // of consecutive braking samples counts once.
            bool lastBrake = true;
            int brakeCounter = 0;
            // foreach casts every element to EcoFileData, so Data must hold only that type or its
            // subclasses.
            foreach (EcoFileData data in Data)
            {
                if (lastBrake && data.Brake)
                {
                    lastBrake = false;
                    brakeCounter++;
                }
                if (!data.Brake)
                    lastBrake = true;
            }

            return brakeCounter;
        }
        /// <summary>
        /// returns the time the vehicle was braking
        /// </summary>
        /// <returns>time as hh:mm:ss</returns>
        public TimeSpan GetBrakeTime()
        {
            uint l_BrakingTime = 0;
            uint l_TimeStamp = 0;
            for (int i = 0; i < Data.Count; i++)
            {
                if (i == 0)
                    l_TimeStamp = Data[i].Timestamp;
                else
                {
                    if (Data[i].CurrentSpeed > 0 && Data[i].CurrentEngineRounds > 0 && Data[i].Brake)
                        l_BrakingTime += Data[i].Timestamp - l_TimeStamp;

                    l_TimeStamp = Data[i].Timestamp;
                }
            }

            return new TimeSpan(0, 0, 0, 0, (int)(l_BrakingTime * 1.024f));

        }

        /// <summary>
        /// gets the distance braked
        /// </summary>
        /// <param name="inKilometer">return values in kilometer</param>
        /// <returns>brake distance</returns>
        public float GetBrakeDistance(bool inKilometer)
        {
            float l_Brake = 0;
            for (int i = 0; i < Data.Count; i++)
            {
                if (Data[i].CurrentSpeed > 0 && Data[i].CurrentEngineRounds > 0 && Data[i].Brake && i > 0)
                {
                    // Distance is cumulative, so the step from the previous sample is credited
                    // when the later sample shows braking while moving.
                    l_Brake += Data[i].Distance - Data[i - 1].Distance;
                }
            }
            return ConvertDistance(inKilometer, l_Brake);
        }

        /// <summary>
        /// gets the time the engine has been off
        /// </summary>
        /// <returns>engine off time</returns>
        public TimeSpan GetEngineOffTime()
        {
            return Data[Data.Count - 1].EngineOff;
        }
        /// <summary>
        /// gets the count of vehicle stands 
        /// </summary>
        /// <param name="whileEngineOff">shows only standing times where the engine was stopped (default false)</param> 
        /// <returns>count of stands</returns>
        public int GetStands(bool whileEngineOff)
        {
            bool vehicleMoving = false;
            int standCounter = 0;
            foreach (EcoFileData data in Data)
            {
                // A stand is counted only after the vehicle has moved. Standing at the start of
                // the trip is never counted.
                if (data.CurrentSpeed != 0)
                {
                    vehicleMoving = true;
                }
                if (vehicleMoving)
                {
                    if (whileEngineOff)
                    {
                        // whileEngineOff counts stops where speed and rpm are both zero. Otherwise
                        // only stops with the engine still running count.
                        if (data.CurrentSpeed == 0 && data.CurrentEngineRounds == 0)
                        {
                            vehicleMoving = false;
                            standCounter++;
                        }
                    }
                    else
                    {
                        if (data.CurrentSpeed == 0 && data.CurrentEngineRounds != 0)
                        {
                            vehicleMoving = false;
                            standCounter++;
                        }
                    }
                }
            }
            return standCounter;
        }

        /// <summary>
        /// gets the distance during which has not been consumed
        /// </summary>
        /// <param name="inKilometer">return values in kilometer</param>
        /// <returns>distance without consuming</returns>
        public float GetShutdownDistance(bool inKilometer)
        {
            float l_Distance = 0;
            for (int i = 0; i < Data.Count; i++)
            {
                if (Data[i].CurrentSpeed > 0 && Data[i].CurrentEngineRounds > 0 && i > 0)
                {
                    if (m_EcoFile is EcoFile_V3)
                    {
                        // For V3 files a sample counts as not consuming only when both liquid and
                        // gas consumption are zero.
                        if (Data[i].CurrentConsumption == 0 && ((EcoFileData_V3)Data[i]).CurrentGasConsumption == 0)
                        {
                            l_Distance += Data[i].Distance - Data[i - 1].Distance;
                        }
                    }
                    else
                    {
                        if (Data[i].CurrentConsumption == 0)
                        {
                            l_Distance += Data[i].Distance - Data[i - 1].Distance;
                        }
                    }
                    
                }
            }
            return ConvertDistance(inKilometer, l_Distance);
        }
        /// <summary>
        /// gets the distance during which the clutch is closed
        /// </summary>
        /// <param name="inKilometer">return values in kilometer</param>
        /// <returns>distance</returns>
        public float GetRollingDistance(bool inKilometer)
        {
            float l_Distance = 0;
            for (int i = 0; i < Data.Count; i++)
            {
                // Gear 0 while moving with the engine on is taken as rolling.
                if (Data[i].CurrentSpeed > 0 && Data[i].CurrentEngineRounds > 0 && Data[i].Gear == 0 && i > 0)
                {
                    l_Distance += Data[i].Distance - Data[i - 1].Distance;
                }
            }
            return ConvertDistance(inKilometer, l_Distance);
        }

        /// <summary>
        /// gets the time during which has not been consumed
        /// </summary>
        /// <returns>time without consuming</returns>
        public TimeSpan GetShutdownTime()
        {
            uint l_Time = 0;
            for (int i = 0; i < Data.Count; i++)
            {
                if (Data[i].CurrentSpeed > 0 && Data[i].CurrentEngineRounds > 0  && i > 0)
                {
                    if (m_EcoFile is EcoFile_V3)
                    {
                        if (Data[i].CurrentConsumption == 0 && ((EcoFileData_V3)Data[i]).CurrentGasConsumption == 0)
                        {
                            l_Time += Data[i].Timestamp - Data[i - 1].Timestamp;
                        }
                    }
                    else
                    {
                        if (Data[i].CurrentConsumption == 0)
                        {
                            l_Time += Data[i].Timestamp - Data[i - 1].Timestamp;
                        }
                    }

                }
            }
            return new TimeSpan(0, 0, 0, 0, (int)(l_Time * 1.024f));
        }
        /// <summary>
        /// gets the time during which the clutch is closed
        /// </summary>
        /// <returns>time</returns>
        public TimeSpan GetRollingTime()
        {
            uint l_Time = 0;
            for (int i = 0; i < Data.Count; i++)
            {
                if (Data[i].CurrentSpeed > 0 && Data[i].CurrentEngineRounds > 0 && Data[i].Gear == 0 && i > 0)
                {
                    l_Time += Data[i].Timestamp - Data[i - 1].Timestamp;
                }
            }
            return new TimeSpan(0, 0, 0, 0, (int)(l_Time * 1.024f));
        }
        /// <summary>
        /// gets the time the vehicle is not in movement
        /// </summary>
        /// <param name="whileEngineOff">shows only standing times where the engine was stopped (default false)</param>
        /// <returns>standing time</returns>
        public TimeSpan GetStandsTime(bool whileEngineOff)
        {
            uint l_BrakingTime = 0;
            uint l_TimeStamp = 0;
            bool vehicleMoving = false;
            for (int i = 0; i < Data.Count; i++)
            {
                // Once moving, every sample is examined. A stand interval is added from the
                // previous sample's timestamp when the current sample is stationary under the
                // selected engine condition.
                if (Data[i].CurrentSpeed != 0 || vehicleMoving)
                {
                    // The first moving sample only sets the reference timestamp, so standing
                    // before the first movement is excluded.
                    if (Data[i].CurrentSpeed > 0 && !vehicleMoving)
                    {
                        vehicleMoving = true;
                        l_TimeStamp = Data[i].Timestamp;
                    }
                    else
                    {
                        if (whileEngineOff) 
                        {
                            if (Data[i].CurrentSpeed == 0 && Data[i].CurrentEngineRounds == 0)
                            {
                                l_BrakingTime += Data[i].Timestamp - l_TimeStamp;
                            }
                        }
                        else
                        {
                            if (Data[i].CurrentSpeed == 0 && Data[i].CurrentEngineRounds != 0)
                            {
                                l_BrakingTime += Data[i].Timestamp - l_TimeStamp;
                            }
                        }
                        l_TimeStamp = Data[i].Timestamp;
                    }
                }
            }

            return new TimeSpan(0, 0, 0, 0, (int)(l_BrakingTime * 1.024f));
        }

        /// <summary>
        /// gets the max. engine speed driven
        /// </summary>
        /// <returns>max. engine speed</returns>
        public float GetMaxEngineRounds()
        {
            float l_MaxValue = 0;
            foreach (EcoFileData data in Data)
            {
                l_MaxValue = data.CurrentEngineRounds > l_MaxValue ? data.CurrentEngineRounds : l_MaxValue;
            }
            return l_MaxValue;
        }

        /// <summary>
        /// gets the max. current consumption
        /// </summary>
        /// <returns>max. current consumption</returns>
        public float GetMaxCurrentConsumption(bool InLiter)
        {
            float l_MaxValue = 0;
            foreach (EcoFileData data in Data)
            {
                l_MaxValue = data.CurrentConsumption > l_MaxValue ? data.CurrentConsumption : l_MaxValue;
            }
            if (!InLiter)
                l_MaxValue *= 0.21996923f;

            return l_MaxValue;
        }

        /// <summary>
        /// gets the max. current gasconsumption for Natural Gas
        /// </summary>
        /// <returns>max. current gasconsumption </returns>
        public float GetMaxCurrentGasConsumption(bool InLiter)
        {
            float l_MaxValue = 0;
            if (m_EcoFile is EcoFile_V3)
            {
                foreach (EcoFileData_V3 data in Data)
                {
                    l_MaxValue = data.CurrentGasConsumption > l_MaxValue ? data.CurrentGasConsumption : l_MaxValue;
                }
            }
            if (!InLiter)
                l_MaxValue *= 0.21996923f;

            return l_MaxValue;
        }

        /// <summary>
        /// gets the max. speed driven
        /// </summary>
        /// <param name="InMilesPerHour">returns values in miles</param>
        /// <returns>max. speed</returns>
        public float GetMaxSpeed(bool InMilesPerHour)
        {
            float l_MaxValue = 0;
            foreach (EcoFileData data in Data)
            {
                l_MaxValue = data.CurrentSpeed > l_MaxValue ? data.CurrentSpeed : l_MaxValue;
            }
            if (InMilesPerHour)
                l_MaxValue *= 0.6213717f;

            return l_MaxValue;
        }

        /// <summary>
        /// gets the brake count until the given data index
        /// </summary>
        /// <param name="index"></param>
        /// <returns>the count of brakings</returns>
        public uint GetBrakeCount(int index)
        {
            // The prefix brake counts are cached on first use and never refreshed. Later changes
            // to Data are not reflected, and index must be below the Data.Count at the time of the
            // first call.
            if (m_BrakeCounter.Length == 0)
            {
                m_BrakeCounter = new uint[Data.Count];
                bool lastBrake = false;
                uint brakeCounter = 0;

                for (int i = 0; i < Data.Count; i++)
                {
                    // Counts rising edges only, so a braking run adds 1 at its first sample.
                    // Unlike GetBrakeCount(), a trip that starts while braking counts as one here
                    // too, because lastBrake starts false.
                    if (Data[i].Brake && Data[i].Brake != lastBrake)
                        brakeCounter++;

                    lastBrake = Data[i].Brake;
                    m_BrakeCounter[i] = brakeCounter;
                }
            }

            return m_BrakeCounter[index];
        }

        /// <summary>
        /// gets the count of gearshifts
        /// </summary>
        /// <returns>gear change counts</returns>
        public int GetGearShifts()
        {
            // The recount runs once and writes running totals into each sample's GearChangings.
            // Neutral (gear 0) is skipped, so 3-0-3 is not a change.
            if (!m_GearShiftsRecounted)
            {
                uint l_LastGear = 0;
                uint l_GearChangings = 0;
                for (int i = 0; i < Data.Count; i++)
                {
                    if ((Data[i].Gear != 0) && (Data[i].Gear != l_LastGear))
                    {
                        l_GearChangings++;
                        l_LastGear = Data[i].Gear;
                    }

                    Data[i].GearChangings = l_GearChangings;
                }
                m_GearShiftsRecounted = true;

                
            }
            // Returns the total from the last sample, which after the recount equals the running
            // count.
            return (int)Data[Data.Count - 1].GearChangings;
        }

        /// <summary>
        /// gets the time spent in each gear [ms]
        /// </summary>
        /// <returns>gear changings</returns>
        public uint[] GetGearTime(int index)
        {
            bool[] l_Emptygears = new bool[MAX_GEAR];
            // The cache is built once per instance and indexed by data position. Setting IsMerged
            // clears it; adding or changing Data otherwise does not.
            if (m_GearTimes.Length == 0)
            {
                // Row i holds the cumulative time per gear up to sample i. Row 0 is all zeros,
                // because there is no earlier sample to measure an interval from.
                m_GearTimes = new uint[Data.Count][];
                for (int i = 0; i < Data.Count; i++)
                {
                    m_GearTimes[i] = new uint[MAX_GEAR];

                    if (i == 0)
                    {
                        for (int j = 0; j < MAX_GEAR; j++)
                        {
                            m_GearTimes[i][j] = 0;
                            l_Emptygears[j] = true;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < MAX_GEAR; j++)
                        {
                            // An interval is credited to the gear recorded at its later sample.
                            if (j == Data[i].Gear)
                            {
                                // Raw timestamps are scaled by 1.024 before subtracting, so each
                                // gear total is in milliseconds; e.g. raw 1000 and 1500 become
                                // 1024 and 1536, adding 512 ms to the gear of sample i.
                                uint tmpTimestamp = (uint)(Data[i].Timestamp * 1.024f);
                                uint tmpLastTimestamp = (uint)(Data[i - 1].Timestamp * 1.024f);
                                m_GearTimes[i][j] = m_GearTimes[i - 1][j] + (tmpTimestamp - tmpLastTimestamp);
                                l_Emptygears[j] = false;
                            }
                            else
                            {
                                m_GearTimes[i][j] = m_GearTimes[i - 1][j];
                            }
                        }
                    }
                }
                int maxGear = MAX_GEAR;
                // Trims trailing gears that never appeared, scanning down from index 19 (MAX_GEAR
                // - 1). If gears 0 to 5 were seen, maxGear ends at 6 and each cached row keeps six
                // entries.
                for (int i = 19; i >= 0; i--)
                {
                    if (!l_Emptygears[i]) break;
                    maxGear--;
                }
                // Copies the cache into arrays of length maxGear, so callers get one slot per gear
                // up to the highest gear used, not MAX_GEAR slots.
                uint[][] final = new uint[Data.Count][];
                for (int i = 0; i < Data.Count; i++)
                {
                    final[i] = new uint[maxGear];
                    for (int j = 0; j < maxGear; j++)
                    {
                        final[i][j] = m_GearTimes[i][j];
                    }
                }
                m_GearTimes = final;
            }

            return m_GearTimes[index];
        }
        /// <summary>
        /// gets the time spent in each gear [ms]
        /// </summary>
        /// <returns>EcoGearTime[]</returns>
        public EcoGearTime[] GetGearTimes()
        {
            float[] l_GearMinMax = EcoFileHelper.GetMinMaxGear(m_EcoFile);
            // Arrays are sized from the maximum gear reported by GetMinMaxGear plus one, so index
            // gear must not exceed that maximum.
            TimeSpan[] l_TmpGearTimes = new TimeSpan[(int)l_GearMinMax[1] + 1];
            TimeSpan[] l_LastGearTimes = new TimeSpan[(int)l_GearMinMax[1] + 1];
            TimeSpan[] l_GearTimes = new TimeSpan[(int)l_GearMinMax[1] + 1];
            for (int i = 0; i < (int)l_GearMinMax[1]; i++)
            {
                l_TmpGearTimes[i] = new TimeSpan(0);
                l_LastGearTimes[i] = new TimeSpan(0);
                l_GearTimes[i] = new TimeSpan(0);
            }
            foreach (EcoFileData data in Data)
            {
                // Gears below 7 have their own device counter. Higher gears share slot 0 of
                // GearTimes, so their deltas are taken from that shared counter, and the last
                // value is updated for every gear from 7 up.
                if (data.Gear < 7)
                {
                    l_TmpGearTimes[data.Gear] = data.GearTimes[(int)data.Gear].TimeSpan;
                    // Device gear times are cumulative, so only the increase since the last sample
                    // in the same gear is added.
                    l_GearTimes[data.Gear] += l_TmpGearTimes[data.Gear] - l_LastGearTimes[data.Gear];
                    l_LastGearTimes[data.Gear] = l_TmpGearTimes[data.Gear];
                }
                else
                {
                    l_TmpGearTimes[data.Gear] = data.GearTimes[0].TimeSpan;
                    l_GearTimes[data.Gear] += l_TmpGearTimes[data.Gear] - l_LastGearTimes[data.Gear];
                    for (int i = 7; i < l_LastGearTimes.Length; i++)
                    {
                        l_LastGearTimes[i] = data.GearTimes[0].TimeSpan;
                    }

                }
            }

            EcoGearTime[] l_GearTimesOut = new EcoGearTime[(int)l_GearMinMax[1] + 1];

            for (int i = 0; i <= (int)l_GearMinMax[1]; i++)
            {
                l_GearTimesOut[i] = new EcoGearTime((uint)i, l_GearTimes[i]);
            }

            return l_GearTimesOut;
        }
        /// <summary>
        /// gets the timestamp
        /// </summary>
        /// <returns>the timestamp in ms</returns>
        public long GetTimestampMS(int index)
        {
            // -1 selects the last sample. An index at or beyond Count returns 0 rather than
            // throwing.
            if (index == -1)
            {
                return (long)(Data[Data.Count - 1].Timestamp * 1.024f);
            }
            else if (index < Data.Count)
            {
                return (long)(Data[index].Timestamp * 1.024f);
            }
            return 0;
        }
        #endregion

        #region static member
        /// <summary>
        /// Convert Distance in kilometer to miles
        /// </summary>
        /// <param name="inKilometer"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static float ConvertDistance(bool inKilometer, float value)
        {
            if (!inKilometer)
            {
                return value * 0.6213717f;
            }
            return value;

        }
        /// <summary>
        /// Convert Volume in liter to pint
        /// </summary>
        /// <param name="inLiter"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static float ConvertVolume(bool inLiter, float value)
        {
            if (!inLiter)
            {
                return value * 0.21996923f;
            }
            return value;

        }
        /// <summary>
        /// Convert average consume to corrected unit
        /// </summary>
        /// <param name="inKilometer"></param>
        /// <param name="inLiter"></param>
        /// <param name="averageConsumeType"></param>
        /// <param name="distanceOrTime"></param>
        /// <param name="consume"></param>
        /// <returns></returns>
        public static float ConvertAverageConsume(bool inKilometer, bool inLiter
            , MDSecoBase.OutputAverageConsumeTypes averageConsumeType, float distanceOrTime, float consume)
        {
            consume = ConvertVolume(inLiter, consume);
            float averageConsume = 0;
            switch (averageConsumeType)
            {
                case MDSecoBase.OutputAverageConsumeTypes.Standard:
                    distanceOrTime = ConvertDistance(inKilometer, distanceOrTime);
                    if (distanceOrTime != 0)
                    {
                        // Device mode gives consumption per 100 distance units, so 5 L over 100 km
                        // gives 5.
                        averageConsume = consume / distanceOrTime * 100;
                    }
                    break;
                case MDSecoBase.OutputAverageConsumeTypes.DistancePerVolume:
                    distanceOrTime = ConvertDistance(inKilometer, distanceOrTime);
                    if (consume != 0)
                    {
                        averageConsume = distanceOrTime / consume;
                    }
                    break;
                case MDSecoBase.OutputAverageConsumeTypes.VolumePerHour:
                    if (distanceOrTime != 0)
                    {
                        averageConsume = consume / distanceOrTime;
                    }
                    break;
            }
            return averageConsume;
        }
        #endregion

        #region IEcoObject Members
        /// <summary>
        /// gets or sets if this object is deleted
        /// </summary>
        public bool IsDeleted
        {
            get { return m_IsDeleted; }
            set
            {
                m_IsDeleted = value;
            }
        }
        /// <summary>
        /// gets or sets the changed property.
        /// if true the file will be saved
        /// </summary>
        public bool IsChanged
        {
            get { return m_IsChanged; }
            set { m_IsChanged = value; }
        }


        string m_Key = "";
        /// <summary>
        /// gets an unique key for this object
        /// </summary>
        public string Key
        {
            get
            {
                // The key is built once and cached until ReKeying clears it. Load can also set it
                // directly from the file.
                if (m_Key == "")
                {
                    if (Header != null)
                        m_Key = Header.Serial.ToString() + Header.TripBegin.ToString("yyyyMMddHHmmss") + Header.TypeOfCar.ToString() + "#" + Header.Identifier[3].ToString()+m_IsMerged.ToString();

                    byte[] buf = new UTF8Encoding().GetBytes(m_Key);
                    buf = System.Security.Cryptography.MD5.Create().ComputeHash(buf);
                    StringBuilder re = new StringBuilder();
                    for (int i = 0; i < buf.Length; i++)
                    {
                        // The 16 MD5 bytes are written in groups of four, joined by '-'. "X" has
                        // no padding, so a byte below 0x10 gives one hex digit and key lengths
                        // vary.
                        if (i > 0 && (i % 4) == 0)
                            re.Append("-");
                        re.Append(buf[i].ToString("X"));
                    }
                    m_Key = re.ToString();
                }

                return m_Key;
            }
        }
        /// <summary>
        /// use this function to recalculate the key
        /// </summary>
        /// <returns>new key</returns>
        public string ReKeying()
        {
            m_Key = "";
            return Key;
        }
        #endregion

        #region IEcoFile Members

        /// <summary>
        /// Loads a eco! Trip from path
        /// </summary>
        /// <param name="Filepath">Path</param>
        /// <returns>load state</returns>
        public virtual bool Load(string Filepath)
        {
            foreach (string line in Profiler.GetSection("Trip", Filepath))
            {
                // Splitting into at most two parts keeps any '=' inside the value. A line without
                // '=' has no second element.
                string[] tmpLine = line.Split(new char[] { '=' }, 2);
                if (tmpLine[0].Trim().Length > 0)
                {
                    if (tmpLine[1].StartsWith("\"") && tmpLine[1].EndsWith("\"")) tmpLine[1] = tmpLine[1].Replace("\"", "");

                    switch (tmpLine[0])
                    {
                        case "Key":
                            this.m_Key = tmpLine[1];
                            break;
                        case "Filename":
                            // The data file is resolved relative to the directory of the profile
                            // file.
                            this.Filename = Path.Combine(Path.GetDirectoryName(Filepath), tmpLine[1]);
                            break;
                        case "Merged":
                            this.IsMerged = bool.Parse(tmpLine[1]);
                            break;
                    }
                }
            }

            FileStream l_File = null;
            bool l_RetValue = true;
            // Any exception while opening or reading the data file gives false. The stream is
            // closed either way.
            try
            {
                l_File = new FileStream(this.Filename, FileMode.Open, FileAccess.Read);
                l_RetValue = Read(l_File);

            }
            catch (System.Exception)
            {
                l_RetValue = false;
            }
            finally
            {
                if (l_File != null)
                    l_File.Close();

                l_File = null;
            }
            return l_RetValue;
        }

        /// <summary>
        /// Loads a eco! Trip from a text reader
        /// </summary>
        /// <param name="textreader"></param>
        /// <returns>load state</returns>
        public virtual bool Load(TextReader textreader)
        {
            int noOfElements = 0;
            do
            {
                string l_Line = textreader.ReadLine();
                if ((l_Line == null) || (l_Line.Trim().Length == 0) || (l_Line == "-----"))
                    break;
                else
                {
                    // A line with no '=' makes l_Parameter[1] throw on the Path and Merged keys.
                    string[] l_Parameter = l_Line.Split(new char[] { '=' });
                    switch (l_Parameter[0])
                    {
                        case "Path":
                            // Save(Stream) writes the path in quotes.
                            this.Filename = l_Parameter[1].Trim('"');
                            break;
                        case "Merged":
                            this.IsMerged = bool.Parse(l_Parameter[1]);
                            break;
                        default:
                            noOfElements++;
                            break;
                    }
                }
            } while (noOfElements < 3);
            if (noOfElements != 0)
                return false;

            return true;
        }


        /// <summary>
        /// Save Trip as new data
        /// </summary>
        /// <param name="Filename"></param>
        /// <returns></returns>
        public virtual bool SaveAs(string Filename)
        {
            FileStream l_File = null;
            try
            {
                // The extension is forced to .tra, e.g. "trip.bin" becomes "trip.tra" in the same
                // directory.
                if (Path.GetExtension(Filename) != ".tra")
                {
                    Filename = Path.GetDirectoryName(Filename) +
                        "\\" + Path.GetFileNameWithoutExtension(Filename) + ".tra";
                }

                l_File = new FileStream(Filename, FileMode.Create);
                m_EcoFile.Write(l_File);
            }
            catch (System.Exception e)
            {
                // Errors are shown in a message box, so this call needs a UI context.
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK);
                return false;
            }
            finally
            {
                if (l_File != null)
                    l_File.Close();
            }
            // Filename is updated only after a successful write.
            this.Filename = Filename;
            return true;
        }
        /// <summary>
        /// Saves a eco! Trip into the given directory
        /// </summary>
        /// <param name="Filepath"></param>
        /// <returns>save state</returns>
        public virtual bool Save(string Filepath)
        {
            MDSecoBase l_MDSeco = MDSecoBase.GetInstance();

            // The new name uses the trip start time. '#' replaces ':' because ':' is not allowed
            // in Windows file names.
            string l_NewFilename = Filepath + "\\" + l_MDSeco.TripDescriptor + " " +
                this.Header.TripBegin.ToString("yyyy-MM-dd_HH#mm") + ".tra";

            // A trip with no filename is never written by this method.
            if (this.Filename.Trim().Length > 0)
            {
                // When the stored directory differs from the target, the existing file is moved
                // there first, keeping its name with a .tra extension.
                if (Path.GetDirectoryName(this.Filename) != Filepath)
                {
                    string l_OldFilename = Filepath + "\\" + Path.GetFileNameWithoutExtension(this.Filename) + ".tra";
                    if (File.Exists(this.Filename))
                    {
                        if (!Director.MoveFile(this.Filename, ref l_OldFilename))
                            return false;

                        this.Filename = l_OldFilename;
                    }

                    this.Filename = this.Filename;
                }
                // A changed start time renames the file to the time-based name before any rewrite.
                if (m_IsStartTimeChanged)
                {
                    if (!Director.MoveFile(this.Filename, ref l_NewFilename))
                        return false;
                    this.Filename = l_NewFilename;
                }

                if (m_IsStartTimeChanged || m_IsModified || m_IsMerged)
                {
                    // A merged trip is written under its current name instead of the time-based
                    // one.
                    if (m_IsMerged)
                        l_NewFilename = this.Filename;

                    if (!this.SaveAs(l_NewFilename))
                        return false;
                    // Only the start-time and modified flags are cleared. IsMerged stays set, so
                    // every later Save writes a merged trip again.
                    m_IsStartTimeChanged = false;
                    m_IsModified = false;
                    this.Filename = l_NewFilename;

                }

            }

            return true;

        }
        /// <summary>
        /// Saves a eco! Trip to a stream
        /// </summary>
        /// <param name="stream"></param>
        /// <returns>save state</returns>
        public virtual bool Save(System.IO.Stream stream)
        {
            StringBuilder l_StringBuilder = new StringBuilder();
            // The first line is not Path or Merged, so Load(TextReader) counts it as an unknown
            // element.
            l_StringBuilder.Append("Type=Trip\n");

            l_StringBuilder.Append("Path=\"" + Filename + "\"\n");
            l_StringBuilder.Append("Merged=" + IsMerged.ToString() + "\n");

            l_StringBuilder.Append("-----\n");

            StreamWriter l_StreamWriter = new StreamWriter(stream, Encoding.UTF8);
            l_StreamWriter.Write(l_StringBuilder.ToString());
            l_StreamWriter.Flush();

            return true;

        }

        /// <summary>
        /// Clone this trip
        /// </summary>
        /// <returns></returns>
        public virtual IEcoObject Clone()
        {
            // Creates the same file version as this trip. The header fields are copied one by one
            // and each sample is cloned, so the copy does not share samples.
            Trip l_Trip = new Trip(m_EcoFile is EcoFile_V3 ? 3 : 2);
            l_Trip.Filename = this.Filename;
            l_Trip.IsChanged = this.IsChanged;
            l_Trip.IsDeleted = this.IsDeleted;
            l_Trip.IsMerged = this.IsMerged;
            l_Trip.Header.FirmwareVersion = this.Header.FirmwareVersion;
            l_Trip.Header.Identifier = this.Header.Identifier;
            l_Trip.Header.Serial = this.Header.Serial;
            l_Trip.Header.TripBegin = this.Header.TripBegin;
            l_Trip.Header.TripVersion = this.Header.TripVersion;
            l_Trip.Header.TypeOfCar = this.Header.TypeOfCar;
            for (int i = 0; i < this.Data.Count; i++)
            {
                IEcoFileData l_EcoFileData = null;
                if (this.Data[i] is EcoFileData_V3)
                    l_EcoFileData = ((EcoFileData_V3)this.Data[i]).Clone();
                else
                    l_EcoFileData = ((EcoFileData)this.Data[i]).Clone();

                if (l_EcoFileData != null)
                {
                    l_Trip.Data.Add(l_EcoFileData);
                }
            }
            return l_Trip;
        }

        /// <summary>
        /// Writes the string representation of this object to a stream
        /// </summary>
        /// <param name="stream">destination stream</param>
        /// <returns></returns>
        public bool WriteText(Stream stream)
        {
            StreamWriter l_StreamWriter = new StreamWriter(stream);
            // Writes the text form of the trip: header, format line and one line per sample.
            l_StreamWriter.Write(m_EcoFile.ToString());
            l_StreamWriter.Flush();
            return true;
        }

        #endregion

        #region EcoFile implementation and interface
        /// <summary>
        /// Save a eco! File to stream
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public bool WriteText(StreamWriter stream)
        {
            return m_EcoFile.WriteText(stream);
        }
        /// <summary>
        /// Saves a eco! File to a stream
        /// </summary>
        /// <param name="stream">destination stream</param>
        /// <returns></returns>
        public bool Write(Stream stream)
        {
            return m_EcoFile.Write(stream);
        }
        /// <summary>
        /// Read a eco! File from a stream
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public bool Read(Stream stream)
        {
            bool state = m_EcoFile.Read(stream);
            this.m_CheckSumErrors = m_EcoFile.CheckSumErrors;
            return state;
        }

        /// <summary>
        /// Set TextFile Header (only used by WriteText()) for csv File!
        /// </summary>
        /// <param name="TextHeader">the new Text Header</param>
        public void SetTextFileHeader(EcoTextFileHeader TextHeader)
        {
            this.m_EcoFile.SetTextFileHeader(TextHeader);
        }
        /// <summary>
        /// Returns the actual used Text File Header
        /// </summary>
        /// <returns></returns>
        public EcoTextFileHeader GetTextFileHeader()
        {
            return this.m_EcoFile.GetTextFileHeader();
        }

        /// <summary>
        /// Read a eco! File from a stream (CSV with ';' as separater)
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public bool ReadText(Stream s)
        {
            return this.m_EcoFile.ReadText(s);
        }

        public string Filename
        {
            get
            {
                // The cast works because EcoFile_V3 is used here as an EcoFile. Any other IEcoFile
                // implementation makes it throw.
                return ((EcoFile)m_EcoFile).Filename;
            }
            set
            {
                ((EcoFile)m_EcoFile).Filename = value;
            }
        }

        #endregion


        #region visilibty
        /// <summary>
        /// A trip has no form of its own; it is shown through GetControl.
        /// </summary>
        public Form GetForm()
        {
            return null;
        }

        public Form GetForm(Form Parent)
        {
            return null;
        }

        /// <summary>
        /// gets the Sting representation of the object
        /// </summary>
        /// <returns>Sting representation</returns>
        public override string ToString()
        {
            return Header.TripBegin.ToShortDateString() + " " + Header.TripBegin.ToShortTimeString();
        }

        /// <summary>
        /// gets the form for this object as Content for a TabPage
        /// </summary>
        /// <returns>Control</returns>
        public Control GetControl()
        {
            return new TripControl() { BaseObject = this };
        }
        #endregion

        #region merging
        /// <summary>
        /// Merges two Trips
        /// </summary>
        /// <param name="trip2merge">Object to merge</param>
        /// <returns>Merged Trip</returns>
        public Trip Merge(Trip trip2merge)
        {
            Trip merging = (Trip)Clone();
            merging.Filename = Path.GetDirectoryName(trip2merge.Filename) + Path.DirectorySeparatorChar + "Merged_" + this.Header.TripBegin.ToString("yyyy_MM_dd_HH#mm") + "_" + trip2merge.Header.TripBegin.ToString("yyyy_MM_dd_HH#mm") + ".tra";

            //decrease being to zero
            uint firstTimeStamp = merging.Data[0].Timestamp;
            // Both trips are rebased to start at zero. trip2merge is changed in place, while this
            // trip is changed only through its clone.
            for (int i = 0; i < merging.Data.Count; i++)
            {
                merging.Data[i].Timestamp -= firstTimeStamp;
            }

            firstTimeStamp = trip2merge.Data[0].Timestamp;
            for (int i = 0; i < trip2merge.Data.Count; i++)
            {
                trip2merge.Data[i].Timestamp -= firstTimeStamp;
            }

            // The last block of this trip is the offset added to every cumulative field of the
            // appended samples.
            IEcoFileData lastDataBlock = merging.Data[merging.Data.Count - 1];
            EcoGearTime[] mergingGearTimes = merging.Data[merging.Data.Count - 1].GearTimes;
            EcoGearTime[] merge2mergeGearTimes = trip2merge.Data[0].GearTimes;
            int noOfMergingGear = mergingGearTimes.Length;
            // Gear arrays are aligned so the per-gear sums cover the larger set of gears.
            if (mergingGearTimes.Length < merge2mergeGearTimes.Length)
            {
                EcoGearTime[] tmpGears = new EcoGearTime[merge2mergeGearTimes.Length];
                mergingGearTimes.CopyTo(tmpGears, 0);
                noOfMergingGear = tmpGears.Length;
            }
            else if (merge2mergeGearTimes.Length < mergingGearTimes.Length)
            {
                merge2mergeGearTimes = new EcoGearTime[mergingGearTimes.Length];
            }


            int dataCount = 0;

            foreach (IEcoFileData data in trip2merge.Data)
            {
                IEcoFileData mergedData;
                if (data is EcoFileData_V3)
                    mergedData = ((EcoFileData_V3)data).Clone();
                else
                    mergedData = data.Clone(); 



                // Cumulative counters continue from the end of the first trip. For example, 10 km
                // plus 3.2 km into the second trip gives 13.2 km.
                mergedData.BrakeTime += lastDataBlock.BrakeTime;
                mergedData.Consumption += lastDataBlock.Consumption;
                mergedData.Distance += lastDataBlock.Distance;
                mergedData.GearChangings += lastDataBlock.GearChangings;

                EcoGearTime[] tmpGears = trip2merge.Data[dataCount++].GearTimes;
                merge2mergeGearTimes = new EcoGearTime[noOfMergingGear];
                tmpGears.CopyTo(merge2mergeGearTimes, 0);

                for (uint i = 0; i < merge2mergeGearTimes.Length; i++)
                {
                    if (i < mergingGearTimes.Length)
                    {
                        mergedData.SetGearTime(i, mergingGearTimes[i].TimeSpan + merge2mergeGearTimes[i].TimeSpan);
                    }
                }

                mergedData.Timestamp += lastDataBlock.Timestamp;
                mergedData.TripTime += lastDataBlock.TripTime;
                mergedData.Emission += lastDataBlock.Emission;
                mergedData.EngineOff += lastDataBlock.EngineOff;
                // The appended averages are recomputed from the merged totals, not taken from the
                // second trip's device values.
                mergedData.AverageEngineRounds = (lastDataBlock.AverageEngineRounds + mergedData.CurrentEngineRounds) / 2;
                // Averages are per 100 km, e.g. 8 L over 100 km gives 8. A zero merged distance
                // gives infinity or NaN.
                mergedData.AverageConsumption = mergedData.Consumption / mergedData.Distance * 100;
                mergedData.AverageSpeed = mergedData.Distance / (float)mergedData.TripTime.TotalHours;
                if (data is EcoFileData_V3)
                {
                    if (lastDataBlock is EcoFileData_V3)
                    {
                        ((EcoFileData_V3)mergedData).ConsumptionGas += ((EcoFileData_V3)lastDataBlock).ConsumptionGas;
                        ((EcoFileData_V3)mergedData).ConsumptionElectro += ((EcoFileData_V3)lastDataBlock).ConsumptionElectro;
                    }
                    ((EcoFileData_V3)mergedData).AverageGasConsumption = ((EcoFileData_V3)mergedData).ConsumptionGas / mergedData.Distance * 100;
                    ((EcoFileData_V3)mergedData).AverageElectroConsumption = ((EcoFileData_V3)mergedData).ConsumptionElectro / mergedData.Distance * 100;
                }
                merging.Data.Add(mergedData);
            }


            // Setting IsMerged also clears the gear-time cache, and the merged trip is saved to
            // disk immediately.
            merging.IsMerged = merging.IsChanged = true;
            merging.Save(Path.GetDirectoryName(merging.Filename));

            return merging;

        }
        #endregion

        #region manipulation
        /// <summary>
        /// Manipulates the consume of the trip, with given factor
        /// </summary>
        /// <param name="factor">Factor for manipulation.</param>
        public void ManipulateConsume(float factor)
        {
            // A factor of exactly 1 leaves the data and change flags untouched.
            if (factor != 1)
            {
                foreach (EcoFileData data in Data)
                {
                    // Emission and all consumption values scale together, keeping their ratios,
                    // e.g. a factor of 1.1 raises 8 L to 8.8 L.
                    data.Emission = data.Emission * factor;
                    data.AverageConsumption = data.AverageConsumption * factor;
                    data.Consumption = data.Consumption * factor;
                    data.CurrentConsumption = data.CurrentConsumption * factor;
                    
                }
                m_IsChanged = true;
                m_IsModified = true;
            }
        }
        /// <summary>
        /// Manipulates the distance of the trip, with given factor
        /// </summary>
        /// <param name="factor">Factor for manipulation.</param>
        public void ManipulateDistance(float factor)
        {
            if (factor != 1)
            {
                foreach (EcoFileData data in Data)
                {
                    // Only cumulative Distance is scaled. Speeds and the stored averages keep
                    // their old values.
                    data.Distance = data.Distance * factor;
                }
                m_IsChanged = true;
                m_IsModified = true;
            }
        }
        #endregion
    }
}
