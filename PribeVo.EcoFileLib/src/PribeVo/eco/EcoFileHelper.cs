/*
 * Static helpers that read an IEcoFile's Data list and Header and turn them into per-sample double
 * arrays or two-element float [min, max] ranges. Every series array has one entry per sample, in
 * Data order. GetHeader is the only member that reads from disk, and it reads just the header from
 * a file path. Series methods walk Data once and may scale values by the gallon or miles
 * constants. Gas values exist only on EcoFileData_V3 samples and EcoFile_V3 files, so other
 * samples yield 0. GetGearTimes builds on GetMinMaxGear and GetMinMaxTime on GetTripTime; the
 * Overall variants repeat the last sample's value or hand off to the per-sample overload.
 */
using System;


using System.IO;
using PribeVo.EcoFileLib;

namespace PribeVo.eco
{
    /// <summary>
    /// Every member is static and the only fields are constants, so no state is shared and calls
    /// can be made in any order.
    /// </summary>
    public class EcoFileHelper
    {
        /// <summary>
        /// Litres to imperial gallons. For example, 10 litres becomes about 2.2 gallons. It is
        /// applied as a plain factor.
        /// </summary>
        private const float GALLONCONVERSION = 0.21996923f;
        /// <summary>
        /// Multiplies distances, current and average speeds, and current-consumption ranges when
        /// inMiles is set, but divides average consumption values; for example 100 becomes about
        /// 62.14 when multiplied and about 160.93 when divided.
        /// </summary>
        private const float MILESCONVERSION = 0.6213717f;
        /// <summary>
        /// GetTripTime scales raw sample Timestamp values by this factor before passing them to
        /// AddMilliseconds, so a timestamp difference of 1000 becomes 1024 ms.
        /// </summary>
        private const double MILLISECONDFACTOR = 1.024;

        /// <summary>
        /// Get Eco File Header, do not load complete Eco Fiile if not required.
        /// </summary>
        /// <param name="Filename"></param>
        /// <returns></returns>
        public static EcoFileHeader GetHeader(string Filename)
        {
            // Stays null when the file does not exist, so callers must check for null before using
            // the result.
            EcoFileHeader _ecoFileHeader = null;

            if (File.Exists(Filename))
            {
                // The stream is opened read-only and only EcoFileHeader.Read consumes it, so the
                // data records after the header are never parsed.
                using (FileStream FS = new FileStream(Filename, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // The header object is assigned before Read runs. If Read throws, the
                        // exception is swallowed and this partly filled object is still returned,
                        // not null.
                        _ecoFileHeader = new EcoFileHeader();
                        _ecoFileHeader.Read(FS);
                    }
                    catch
                    {
                        // Do nothing
                    }
                    finally
                    {
                        // Closing here is redundant with the using block; disposing a closed
                        // FileStream again is harmless.
                        FS.Close();
                    }
                }
            }
            return _ecoFileHeader;
        }

        /// <summary>
        /// Get Index of a datapoint in the EcoFile, closest to the time
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="tripTime"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static int GetIndexAtTripTime(IEcoFile ecoFile, DateTime tripTime, TimeSpan offset)
        {
            // l and h bound the search over Data indices, with h starting at Count (one past the
            // last index) and i at the rounded-up middle; Count 4 gives i = 2.
            int l = 0;
            int h = ecoFile.Data.Count;
            int i = (h + 1) / 2;

            // Samples are compared as absolute times: Header.TripBegin plus the sample's TripTime
            // plus the caller's offset. A time before the first sample sets all three to -1, so
            // the loop is skipped and -1 is returned. Data[0] needs a non-empty list.
            if (tripTime < ecoFile.Header.TripBegin.Add(ecoFile.Data[0].TripTime).Add(offset))
            {
                i = h = l = -1;
            }

            // A time after the last sample sets all three to Count, so the loop is skipped and
            // Count is returned, one past the last valid index; callers must range-check the
            // result.
            if (tripTime > ecoFile.Header.TripBegin.Add(ecoFile.Data[ecoFile.Data.Count - 1].TripTime).Add(offset))
            {
                i = h = l = ecoFile.Data.Count;
            }

            // The loop stops once the bounds meet or i lands on either bound, so the result is
            // where the narrowing stopped. Trace with Count 4: a time before sample 2 sets h = 1
            // and then i = 0 + (1 - 0 + 1) / 2 = 1. Now i equals h, so 1 is returned.
            while ((l != h) && (i != l) && (i != h))
            {
                // Because h starts at Count, i can reach Count, where Data[i] would be out of
                // range; the loop then breaks and returns Count.
                if (i < ecoFile.Data.Count)
                {
                    if (tripTime < ecoFile.Header.TripBegin.Add(ecoFile.Data[i].TripTime).Add(offset))
                    {
                        h = i - 1;
                    }
                    else if (tripTime > ecoFile.Header.TripBegin.Add(ecoFile.Data[i].TripTime).Add(offset))
                    {
                        l = i + 1;
                    }
                    else
                    {
                        // On an exact match both bounds collapse onto i, so the next line leaves i
                        // unchanged and the loop condition ends the search.
                        l = h = i;
                    }
                    // The +1 rounds the midpoint up; with l = 2 and h = 3 this gives i = 3, not 2.
                    i = l + (h - l + 1) / 2;
                }
                else
                {
                    break;
                }
            }
            return i;
        }

        /// <summary>
        /// Get real gear changings
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static int GetRealGearChangings(IEcoFile ecoFile)
        {
            int gearchangings = 0;
            // Starts at 0, so the first non-zero gear seen counts as one change.
            uint oldgear = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                // Samples in gear 0 are skipped without touching oldgear, so the sequence 2, 0, 2
                // counts as one change, not three. The full sequence 0, 2, 2, 0, 3 counts 2: the
                // first 2 and then the 3.
                if (d.Gear != 0)
                {
                    if (d.Gear != oldgear)
                    {
                        gearchangings++;
                    }
                    oldgear = d.Gear;
                }
            }
            return gearchangings;
        }


        /// <summary>
        /// Get the time selected in a gear
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetGearTimes(IEcoFile ecoFile)
        {
            // Only the maximum gear (element 1 of the [min, max] pair) is used to pick the
            // strategy and size the result.
            float[] gears = EcoFileHelper.GetMinMaxGear(ecoFile);

            // When every sample is in gear 0, or Data is empty so the max stays 0, an empty array
            // is returned.
            if (gears[1] == 0)
                return new double[0];
            // This sizing, max gear + 1, is kept only by the else branch, so times[d.Gear] has a
            // slot for the highest gear seen.
            double[] times = new double[(int)gears[1] + 1];

            // With a top gear below 7, the per-gear time counters of the last sample are taken as
            // totals. Each TimeSpan is converted to seconds into a fixed 8-slot array, so slot j
            // holds the seconds recorded for gear j.
            if (gears[1] < 7)
            {
                times = new double[8];
                // Data[Count - 1] is safe here because a non-zero max gear means at least one
                // sample exists.
                EcoGearTime[] gt = ecoFile.Data[ecoFile.Data.Count - 1].GearTimes;
                for (int j = 0; j < gt.Length; j++)
                {
                    times[j] = gt[j].TimeSpan.TotalSeconds;
                }
            }
            else
            {
                // For EcoFileV1 we monitor gear 0-6 as this info is available XP
                double time = 0;
                // Last seen cumulative reading per gear counter, used to turn running totals into
                // per-sample increments. Index 0 also serves gears of 7 and above, which read
                // counter 0.
                double[] lastValue = new double[8];
                foreach (EcoFileData d in ecoFile.Data)
                {
                    if (d.Gear < 7)
                    {
                        // Adds only the growth since the previous reading of this gear's counter.
                        // Readings of 5 s and then 8 s for gear 3 add 5 and then 3.
                        time = d.GearTimes[(int)d.Gear].TimeSpan.TotalSeconds - lastValue[d.Gear];
                        lastValue[d.Gear] = d.GearTimes[(int)d.Gear].TimeSpan.TotalSeconds;
                    }
                    else
                    {
                        // Gears of 7 and above have no counter of their own, so they use the
                        // growth of counter 0 and share its lastValue slot.
                        time = d.GearTimes[0].TimeSpan.TotalSeconds - lastValue[0];
                        lastValue[0] = d.GearTimes[0].TimeSpan.TotalSeconds;
                    }
                    // The increment is booked under the sample's actual gear, so gears of 7 and
                    // above get the time read from counter 0.
                    times[d.Gear] += time;
                }
            }
            return times;
        }

        /// <summary>
        /// Return the Minimum and Maximum consumption 
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static float[] GetMinMaxConsumption(IEcoFile ecoFile)
        {
            // Same as passing inGallons = false, so values are returned unscaled.
            return GetMinMaxConsumption(ecoFile, false);
        }

        /// <summary>
        /// Return the Minimum and Maximum consumption 
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="inGallons"></param>
        /// <returns></returns>
        public static float[] GetMinMaxConsumption(IEcoFile ecoFile, bool inGallons)
        {
            // min starts at decimal.MaxValue and max at 0, so an empty Data returns [about 7.9e28,
            // 0], and a max below 0 is never reported. Comparisons are done in float against the
            // cast bounds; the bounds are stored as decimal.
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if (d.Consumption < (float)min)
                    min = (decimal)d.Consumption;
                if (d.Consumption > (float)max)
                    max = (decimal)d.Consumption;
            }
            // The factor is applied after the scan, to the two bounds only; scaling is linear, so
            // the result matches scanning converted values.
            if (inGallons)
            {
                min *= (decimal)GALLONCONVERSION;
                max *= (decimal)GALLONCONVERSION;
            }
            return new float[] { (float)min, (float)max };
        }

        public static float[] GetMinMaxConsumptionGas(IEcoFile ecoFile, float WeightFactor)
        {
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                // Only V3 samples carry ConsumptionGas; other samples are skipped and do not
                // affect min or max.
                if (d is EcoFileData_V3)
                {
                    if (((EcoFileData_V3)d).ConsumptionGas < (float)min)
                        min = (decimal)((EcoFileData_V3)d).ConsumptionGas;
                    if (((EcoFileData_V3)d).ConsumptionGas > (float)max)
                        max = (decimal)((EcoFileData_V3)d).ConsumptionGas;
                }
            }
            // WeightFactor is always applied. If no V3 sample was found, min is still
            // decimal.MaxValue, and a WeightFactor above 1 makes this decimal multiplication throw
            // OverflowException.
            min *= (decimal)WeightFactor;
            max *= (decimal)WeightFactor;
            return new float[] { (float)min, (float)max };
        }

        /// <summary>
        /// Return the complete list of consumptions of the EcoFile
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetConsumption(IEcoFile ecoFile)
        {
            return GetConsumption(ecoFile, false);
        }

        /// <summary>
        /// Return the complete list of consumptions of the EcoFile
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="inGallons"></param>
        /// <returns></returns>
        public static double[] GetConsumption(IEcoFile ecoFile, bool inGallons)
        {
            // The array is sized from Count and filled in enumeration order, so index k matches
            // Data[k] and the other series methods here.
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (IEcoFileData d in ecoFile.Data)
            {
                double cons = d.Consumption;
                if (inGallons)
                {
                    // GALLONCONVERSION is a float widened to double here; 10 becomes about 2.2.
                    cons *= GALLONCONVERSION;
                }
                data[i++] = cons;
            }
            return data;
        }

        public static double[] GetConsumptionGas(IEcoFile ecoFile)
        {
            // A weight factor of 1 leaves ConsumptionGas values unscaled.
            return GetConsumptionGas(ecoFile, 1f);
        }

        public static double[] GetConsumptionGas(IEcoFile ecoFile, float weightFactor)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (IEcoFileData d in ecoFile.Data)
            {
                // Non-V3 samples still take a slot, holding 0, so the array stays aligned with
                // Data.
                double consGas = 0;

                if (d is EcoFileData_V3)
                {
                    // ConsumptionGas is widened to double before multiplying, so the product is
                    // computed in double precision.
                    consGas = (double)((EcoFileData_V3)d).ConsumptionGas * weightFactor;
                }
                data[i++] = consGas;
            }
            return data;
        }

        /// <summary>
        /// Return the comple;te gear points of the EcoFile
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetGears(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // Gear is widened to double so it can share a series array type with the other
                // values.
                data[i] = (double)d.Gear;
                i++;
            }
            return data;
        }


        /// <summary>
        /// Return the highest and lowest gear
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static float[] GetMinMaxGear(IEcoFile ecoFile)
        {
            // Gear is compared as decimal. Empty Data leaves [decimal.MaxValue as float, 0], and
            // GetGearTimes treats that 0 max as "no gears".
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if ((decimal)d.Gear < min)
                    min = (decimal)d.Gear;
                if ((decimal)d.Gear > max)
                    max = (decimal)d.Gear;
            }
            return new float[] { (float)min, (float)max };
        }

        /// <summary>
        /// return the trip time of the EcoFile in doubles
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetTripTime(IEcoFile ecoFile)
        {
            // Data[0] is read for the start time, so an empty list cannot be handled here.
            double[] data = new double[ecoFile.Data.Count];

            // Every sample is measured from the first sample's scaled timestamp, so the series
            // starts at 0 when timestamps are nondecreasing.
            double start = ecoFile.Data[0].Timestamp * MILLISECONDFACTOR;
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // 30 Dec 1899 is day 0 of the OLE Automation date scale, so ToOADate on this base
                // plus an offset yields the offset in days. A 1024 ms offset gives 1024 /
                // 86,400,000, about 1.19e-5.
                DateTime excelStartTime = new DateTime(1899, 12, 30);
                double ta = d.Timestamp * MILLISECONDFACTOR - start;
                DateTime timeActual = excelStartTime.AddMilliseconds(ta);

                data[i++] = timeActual.ToOADate();
            }
            return data;
        }

        /// <summary>
        /// Return highest and lowest retarder state
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static float[] GetMinMaxRetarder(IEcoFile ecoFile)
        {
            // Same pattern as the other range scans: an empty Data gives [decimal.MaxValue as
            // float, 0], and max never falls below 0.
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if (d.RetarderState < (float)min)
                    min = (decimal)d.RetarderState;
                if (d.RetarderState > (float)max)
                    max = (decimal)d.RetarderState;
            }
            return new float[] { (float)min, (float)max };
        }

        public static float[] GetMinMaxAccelerator(IEcoFile ecoFile)
        {
            // The scan variables are overwritten at once; the range is always 0 to 110 whatever
            // the file holds, and ecoFile is not read.
            decimal min = decimal.MaxValue;
            decimal max = 0;

            min = 0;
            max = 110;
            return new float[] { (float)min, (float)max };
        }

        /// <summary>
        /// Return min max times
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static float[] GetMinMaxTime(IEcoFile ecoFile)
        {
            // The range is taken from the GetTripTime values, so it is in the time axis' unit
            // (days since the first sample).
            decimal min = decimal.MaxValue;
            decimal max = 0;

            // GetTripTime is recomputed here, so this also requires a non-empty Data list.
            foreach (double t in GetTripTime(ecoFile))
            {
                if (t < (double)min)
                    min = (decimal)t;
                if (t > (double)max)
                    max = (decimal)t;
            }
            return new float[] { (float)min, (float)max };
        }

        /// <summary>
        /// Return the highest and lowest distance
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static float[] GetMinMaxDistance(IEcoFile ecoFile)
        {
            // Same as passing inMiles = false, so values are returned unscaled.
            return GetMinMaxDistance(ecoFile, false);
        }

        /// <summary>
        /// Return the highest and lowest distance
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="inMiles"></param>
        /// <returns></returns>
        public static float[] GetMinMaxDistance(IEcoFile ecoFile, bool inMiles)
        {
            // Empty Data returns [decimal.MaxValue as float, 0]; with inMiles set that min is
            // multiplied by a factor below 1, so no overflow occurs.
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if (d.Distance < (float)min)
                    min = (decimal)d.Distance;
                if (d.Distance > (float)max)
                    max = (decimal)d.Distance;
            }
            if (inMiles)
            {
                // Distances are multiplied by the factor, so 100 becomes about 62.14.
                min *= (decimal)MILESCONVERSION;
                max *= (decimal)MILESCONVERSION;
            }
            return new float[] { (float)min, (float)max };
        }

        /// <summary>
        /// Return the complete distance range
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetDistance(IEcoFile ecoFile)
        {
            return GetDistance(ecoFile, false);
        }

        /// <summary>
        /// Return the complete Distance range
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="inMiles"></param>
        /// <returns></returns>
        public static double[] GetDistance(IEcoFile ecoFile, bool inMiles)
        {
            // One converted distance per sample, in Data order; scaling happens per value in
            // double.
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                double dist = d.Distance;
                if (inMiles)
                {
                    dist *= MILESCONVERSION;
                }
                data[i++] = dist;
            }
            return data;
        }

        /// <summary>
        /// Return the complete list of Retarder values
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetRetarder(IEcoFile ecoFile)
        {
            // RetarderState is widened to double per sample, with no scaling.
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                data[i++] = d.RetarderState;
            }
            return data;
        }

        public static double[] GetAccelerator(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // Non-V3 samples leave their slot at the array's default 0, while i still
                // advances, so indices stay aligned with Data.
                if (d is EcoFileData_V3)
                {
                    data[i] = ((EcoFileData_V3)d).Accelerator;
                }
                i++;
            }
            return data;
        }

        public static float[] GetMinMaxAverageConsumption(IEcoFile ecoFile, bool inGallons = false, bool inMiles = false)
        {
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                // The float comparisons work on raw values; unit conversion comes only after the
                // scan.
                if (d.AverageConsumption < (float)min)
                    min = (decimal)d.AverageConsumption;
                if (d.AverageConsumption > (float)max)
                    max = (decimal)d.AverageConsumption;
            }
            if (inGallons)
            {
                min *= (decimal)GALLONCONVERSION;
                max *= (decimal)GALLONCONVERSION;
            }
            // Both factors apply to the same value when both flags are set.
            if (inMiles)
            {
                // inMiles divides rather than multiplies, so 10 becomes about 16.09.
                min /= (decimal)MILESCONVERSION;
                max /= (decimal)MILESCONVERSION;
            }
            return new float[] { (float)min, (float)max };
        }

        public static float[] GetMinMaxAverageConsumptionGas(IEcoFile ecoFile, float WeightFactor, bool inMiles)
        {
            decimal min = decimal.MaxValue;
            decimal max = 0;

            // For any file that is not EcoFile_V3 the scan and scaling are skipped and
            // [decimal.MaxValue as float, 0] is returned.
            if (ecoFile is EcoFile_V3)
            {
                foreach (IEcoFileData d in ecoFile.Data)
                {
                    if (d is EcoFileData_V3)
                    {
                        if (((EcoFileData_V3)d).AverageGasConsumption < (float)min)
                            min = (decimal)((EcoFileData_V3)d).AverageGasConsumption;
                        if (((EcoFileData_V3)d).AverageGasConsumption > (float)max)
                            max = (decimal)((EcoFileData_V3)d).AverageGasConsumption;
                    }
                }
                // Scaling is applied after the scan; if no V3 sample was found, min is still
                // decimal.MaxValue and a WeightFactor above 1 throws OverflowException here.
                min *= (decimal)WeightFactor;
                max *= (decimal)WeightFactor;
                if (inMiles)
                {
                    // As for petrol averages, miles divide: 10 becomes about 16.09.
                    min /= (decimal)MILESCONVERSION;
                    max /= (decimal)MILESCONVERSION;
                }
            }
            return new float[] { (float)min, (float)max };
        }

        /// <summary>
        /// Get the complete list of average consumption values.
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="Overall"></param>
        /// <returns></returns>
        public static double[] GetAverageConsumption(IEcoFile ecoFile, bool Overall = false, bool inGallons = false, bool inMiles = false)
        {
            // Overall mode repeats the last sample's AverageConsumption in every slot, producing a
            // flat series the length of Data. The last sample is read directly, so Data must not
            // be empty.
            if (Overall)
            {
                double[] data = new double[ecoFile.Data.Count];
                double overall = ecoFile.Data[ecoFile.Data.Count - 1].AverageConsumption;
                if (inGallons)
                {
                    // The gallon and miles steps match the per-sample overload, so both modes
                    // agree in units.
                    overall *= GALLONCONVERSION;
                }

                if (inMiles)
                {
                    overall /= MILESCONVERSION;
                }
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = overall;
                }
                return data;
            }
            else
            {
                // Overload resolution picks the (IEcoFile, bool, bool) overload, since it needs no
                // defaulted arguments, so this call does not recurse into itself.
                return GetAverageConsumption(ecoFile, inGallons, inMiles);
            }
        }

        /// <summary>
        /// Get Average consumption for each point
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="inGallons"></param>
        /// <returns></returns>
        public static double[] GetAverageConsumption(IEcoFile ecoFile, bool inGallons, bool inMiles)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                // Each value is first multiplied by the gallon factor, then divided by the miles
                // factor, when the flags are set.
                double avgCons = d.AverageConsumption;
                if (inGallons)
                {
                    avgCons *= GALLONCONVERSION;
                }
                if (inMiles)
                {
                    avgCons /= MILESCONVERSION;
                }
                data[i++] = avgCons;
            }
            return data;
        }

        public static double[] GetAverageConsumptionGas(IEcoFile ecoFile, float WeightFactor, bool inMiles)
        {
            // For a file that is not EcoFile_V3 the array is returned all zeros, with the same
            // length as Data.
            double[] data = new double[ecoFile.Data.Count];
            if (ecoFile is EcoFile_V3)
            {
                int i = 0;
                // Each element is cast to EcoFileData, which the enclosing file type is expected
                // to satisfy; V3 gas values are then read through a second cast.
                foreach (EcoFileData d in ecoFile.Data)
                {
                    double avgConsGas = 0;
                    if (d is EcoFileData_V3)
                    {
                        avgConsGas = ((EcoFileData_V3)d).AverageGasConsumption;
                        if (inMiles)
                        {
                            avgConsGas /= MILESCONVERSION;
                        }
                        // The order of the miles and weight factors does not change the
                        // result.
                        avgConsGas *= WeightFactor;
                    }
                    data[i++] = avgConsGas;
                }
            }
            return data;
        }

        public static double[] GetAverageConsumptionGas(EcoFile ecoFile, bool Overall, float WeightFactor, bool inMiles)
        {
            if (Overall)
            {
                double[] data = new double[ecoFile.Data.Count];
                // The last sample is cast straight to EcoFileData_V3, with no type check, so a
                // non-V3 last sample throws InvalidCastException.
                double overall = ((EcoFileData_V3)ecoFile.Data[ecoFile.Data.Count - 1]).AverageGasConsumption;

                if (inMiles)
                {
                    overall /= MILESCONVERSION;
                }
                overall *= WeightFactor;

                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = overall;
                }
                return data;
            }
            else
            {
                // The cast picks the IEcoFile overload, which handles non-V3 files and samples by
                // returning zeros.
                return GetAverageConsumptionGas((IEcoFile)ecoFile, WeightFactor, inMiles);
            }
        }

        /// <summary>
        /// Get the average consumption per hour. At V3 and V1 it's not calculated, so we have to do it
        /// by a few calculations! Yepiee!
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="InGallons"></param>
        /// <returns></returns>
        public static double[] GetAverageConsumptionInTime(EcoFile ecoFile, bool InGallons)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // Elapsed time is measured from the first sample's TripTime, so the first sample
                // has 0 hours.
                TimeSpan ts = d.TripTime - ecoFile.Data[0].TripTime;
                float cons = d.Consumption;
                if (InGallons)
                {
                    cons *= GALLONCONVERSION;
                }
                // A zero elapsed time divides by 1 instead, so the first sample's value is its
                // consumption unchanged. Consumption 3 at 30 minutes gives 3 / 0.5 = 6.
                data[i++] = cons / (ts.TotalHours != 0 ? ts.TotalHours : 1);
            }
            return data;
        }

        public static double[] GetAverageConsumptionGasInTime(IEcoFile ecoFile, float WeightFactor)
        {
            double[] data = new double[ecoFile.Data.Count];
            if (ecoFile is EcoFile_V3)
            {
                int i = 0;
                foreach (EcoFileData d in ecoFile.Data)
                {
                    if (d is EcoFileData_V3)
                    {
                        // Same elapsed-time rule as the petrol version, but the WeightFactor is
                        // applied before dividing.
                        TimeSpan ts = d.TripTime - ecoFile.Data[0].TripTime;
                        float consGas = ((EcoFileData_V3)d).ConsumptionGas;
                        consGas *= WeightFactor;
                        data[i++] = consGas / (ts.TotalHours != 0 ? ts.TotalHours : 1);
                    }
                    else
                    {
                        // Non-V3 samples get 0 so the output stays aligned with Data; a non-V3
                        // file returns all zeros.
                        data[i++] = 0;
                    }
                }
            }
            return data;
        }

        public static float[] GetMinMaxCurrentConsumption(EcoFile ecoFile, bool inGallons, bool inMiles)
        {
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if (d.CurrentConsumption < (float)min)
                    min = (decimal)d.CurrentConsumption;
                if (d.CurrentConsumption > (float)max)
                    max = (decimal)d.CurrentConsumption;
            }
            // Current consumption bounds are multiplied by both factors when set, so with both
            // flags 10 becomes about 10 × 0.21997 × 0.62137, or 1.37.
            if (inGallons)
            {
                min *= (decimal)GALLONCONVERSION;
                max *= (decimal)GALLONCONVERSION;
            }
            if (inMiles)
            {
                min *= (decimal)MILESCONVERSION;
                max *= (decimal)MILESCONVERSION;
            }
            return new float[] { (float)min, (float)max };
        }

        public static float[] GetMinMaxCurrentConsumptionGas(IEcoFile ecoFile, float WeightFactor, bool inMiles)
        {
            decimal min = decimal.MaxValue;
            decimal max = 0;

            // For a file that is not EcoFile_V3 the bounds are returned unchanged as
            // [decimal.MaxValue as float, 0].
            if (ecoFile is EcoFile_V3)
            {
                foreach (IEcoFileData d in ecoFile.Data)
                {
                    if (d is EcoFileData_V3)
                    {
                        if (((EcoFileData_V3)d).CurrentGasConsumption < (float)min)
                            min = (decimal)((EcoFileData_V3)d).CurrentGasConsumption;
                        if (((EcoFileData_V3)d).CurrentGasConsumption > (float)max)
                            max = (decimal)((EcoFileData_V3)d).CurrentGasConsumption;
                    }
                }
                min *= (decimal)WeightFactor;
                max *= (decimal)WeightFactor;
                if (inMiles)
                {
                    // As in the petrol current-consumption range, the miles factor multiplies
                    // here, unlike the average-consumption ranges, which divide.
                    min *= (decimal)MILESCONVERSION;
                    max *= (decimal)MILESCONVERSION;
                }
            }
            return new float[] { (float)min, (float)max };
        }

        public static double[] GetCurrentConsumption(IEcoFile ecoFile)
        {
            // Same as passing inGallons = false, so values are returned unscaled.
            return GetCurrentConsumption(ecoFile, false);
        }

        public static double[] GetCurrentConsumption(IEcoFile ecoFile, bool inGallons)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // Each value is widened to double and optionally scaled, one entry per sample.
                double cons = d.CurrentConsumption;
                if (inGallons)
                {
                    cons *= GALLONCONVERSION;
                }
                data[i++] = cons;
            }
            return data;
        }

        public static double[] GetCurrentConsumptionGas(IEcoFile ecoFile, float WeightFactor)
        {
            double[] data = new double[ecoFile.Data.Count];
            if (ecoFile is EcoFile_V3)
            {
                int i = 0;
                foreach (IEcoFileData d in ecoFile.Data)
                {
                    // Non-V3 samples keep 0, and 0 times WeightFactor is still 0, so they appear
                    // as zeros; a non-V3 file returns all zeros.
                    double consGas = 0;
                    if (d is EcoFileData_V3)
                    {
                        consGas = ((EcoFileData_V3)d).CurrentGasConsumption;
                    }
                    consGas *= WeightFactor;
                    data[i++] = consGas;
                }
            }
            return data;
        }


        public static float[] GetMinMaxCurrentEngineRounds(IEcoFile ecoFile)
        {
            // Same range pattern: an empty Data gives [decimal.MaxValue as float, 0].
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if (d.CurrentEngineRounds < (float)min)
                    min = (decimal)d.CurrentEngineRounds;
                if (d.CurrentEngineRounds > (float)max)
                    max = (decimal)d.CurrentEngineRounds;
            }
            return new float[] { (float)min, (float)max };
        }

        public static double[] GetCurrentEngineRounds(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // Raw CurrentEngineRounds per sample, unscaled.
                data[i++] = d.CurrentEngineRounds;
            }
            return data;
        }

        public static float[] GetMinMaxAverageEngineRounds(IEcoFile ecoFile)
        {
            // Empty Data gives [decimal.MaxValue as float, 0], and the reported max is never below
            // 0.
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if (d.AverageEngineRounds < (float)min)
                    min = (decimal)d.AverageEngineRounds;
                if (d.AverageEngineRounds > (float)max)
                    max = (decimal)d.AverageEngineRounds;
            }
            return new float[] { (float)min, (float)max };
        }

        /// <summary>
        /// Get average engine rounds
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="Overall"></param>
        /// <returns></returns>
        public static double[] GetAverageEngineRounds(IEcoFile ecoFile, bool Overall)
        {
            // Overall mode repeats the last sample's AverageEngineRounds for every index; Data
            // must not be empty.
            if (Overall)
            {
                double[] data = new double[ecoFile.Data.Count];
                double overall = ecoFile.Data[ecoFile.Data.Count - 1].AverageEngineRounds;
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = overall;
                }
                return data;
            }
            else
            {
                // With one argument only the single-parameter overload matches, so this does not
                // recurse.
                return GetAverageEngineRounds(ecoFile);
            }
        }

        /// <summary>
        /// Get average engine rounds
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetAverageEngineRounds(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // Each sample's AverageEngineRounds is copied unscaled, one entry per sample in
                // Data order.
                data[i++] = d.AverageEngineRounds;
            }
            return data;
        }

        /// <summary>
        /// Get min max average speeds
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="inMiles"></param>
        /// <returns></returns>
        public static float[] GetMinMaxAverageSpeed(IEcoFile ecoFile, bool inMiles = false)
        {
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if (d.AverageSpeed < (float)min)
                    min = (decimal)d.AverageSpeed;
                if (d.AverageSpeed > (float)max)
                    max = (decimal)d.AverageSpeed;
            }
            // Speeds are multiplied by the miles factor, so 100 becomes about 62.14.
            if (inMiles)
            {
                min *= (decimal)MILESCONVERSION;
                max *= (decimal)MILESCONVERSION;
            }

            return new float[] { (float)min, (float)max };
        }

        /// <summary>
        /// Get average speeds
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <param name="Overall"></param>
        /// <returns></returns>
        public static double[] GetAverageSpeed(IEcoFile ecoFile, bool Overall = false, bool inMiles = false)
        {
            if (Overall)
            {
                double[] data = new double[ecoFile.Data.Count];
                // The last sample's running average stands for the whole trip; Data must not be
                // empty.
                double overall = ecoFile.Data[ecoFile.Data.Count - 1].AverageSpeed;
                if (inMiles)
                {
                    overall *= MILESCONVERSION;
                }
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = overall;
                }
                return data;
            }
            else
            {
                // The (IEcoFile, bool) overload is chosen because it needs no defaulted arguments,
                // so this does not call back into itself.
                return GetAverageSpeed(ecoFile, inMiles);
            }
        }

        /// <summary>
        /// Get average speed
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetAverageSpeed(IEcoFile ecoFile, bool inMiles)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // Each average speed is converted on its own when inMiles is set, one entry per
                // sample.
                double averageSpeed = d.AverageSpeed;
                if (inMiles)
                {
                    averageSpeed *= MILESCONVERSION;
                }
                data[i++] = averageSpeed;
            }
            return data;
        }

        public static float[] GetMinMaxCurrentSpeed(IEcoFile ecoFile)
        {
            // Same as passing inMiles = false, so values are returned unscaled.
            return GetMinMaxCurrentSpeed(ecoFile, false);
        }

        public static float[] GetMinMaxCurrentSpeed(IEcoFile ecoFile, bool inMiles)
        {
            // An empty Data gives [decimal.MaxValue as float, 0]; a factor below 1 keeps the min
            // from overflowing.
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if (d.CurrentSpeed < (float)min)
                    min = (decimal)d.CurrentSpeed;
                if (d.CurrentSpeed > (float)max)
                    max = (decimal)d.CurrentSpeed;
            }
            if (inMiles)
            {
                min *= (decimal)MILESCONVERSION;
                max *= (decimal)MILESCONVERSION;
            }
            return new float[] { (float)min, (float)max };
        }

        public static double[] GetCurrentSpeed(IEcoFile ecoFile)
        {
            // Same as passing inMiles = false, so values are returned unscaled.
            return GetCurrentSpeed(ecoFile, false);
        }

        public static double[] GetCurrentSpeed(IEcoFile ecoFile, bool inMiles)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // Each current speed is converted on its own when inMiles is set, one entry per
                // sample.
                double currentSpeed = d.CurrentSpeed;
                if (inMiles)
                {
                    currentSpeed *= MILESCONVERSION;
                }
                data[i++] = currentSpeed;
            }
            return data;
        }



        /// <summary>
        /// Get min max accelleration / deccelleration
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static float[] GetMinMaxAccDecceleration(IEcoFile ecoFile)
        {
            // min can go negative for decelerations, since it starts at decimal.MaxValue, but max
            // starts at 0 and so reports 0 when every sample is negative.
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if (d.AccDecceleration < (float)min)
                    min = (decimal)d.AccDecceleration;
                if (d.AccDecceleration > (float)max)
                    max = (decimal)d.AccDecceleration;
            }
            return new float[] { (float)min, (float)max };
        }

        public static double[] GetAverageAcceleration(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];
            // Plain arithmetic mean over all samples, repeated in every slot: values 1, -1 and 3
            // give 1 in each. Empty Data divides 0 by 0, giving NaN, but the result array is then
            // empty anyway.
            double avg_acc = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                avg_acc += d.AccDecceleration;
            }
            avg_acc /= ecoFile.Data.Count;
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = avg_acc;
            }
            return data;
        }

        public static double[] GetAverageDistance(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];
            // Mean of the Distance values across all samples, filled into every slot of a
            // Data-length array.
            double avg_distance = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                avg_distance += d.Distance;
            }
            avg_distance /= ecoFile.Data.Count;
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = avg_distance;
            }
            return data;
        }

        public static double[] GetAcceleration(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // AccDecceleration is copied per sample, keeping its sign.
                data[i++] = d.AccDecceleration;
            }
            return data;
        }

        /// <summary>
        /// Get min max emission
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static float[] GetMinMaxEmission(IEcoFile ecoFile)
        {
            // Same range pattern: an empty Data gives [decimal.MaxValue as float, 0].
            decimal min = decimal.MaxValue;
            decimal max = 0;

            foreach (EcoFileData d in ecoFile.Data)
            {
                if (d.Emission < (float)min)
                    min = (decimal)d.Emission;
                if (d.Emission > (float)max)
                    max = (decimal)d.Emission;
            }
            return new float[] { (float)min, (float)max };
        }

        public static double[] GetEmission(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];
            int i = 0;
            foreach (EcoFileData d in ecoFile.Data)
            {
                // Emission is copied per sample, unscaled.
                data[i++] = d.Emission;
            }
            return data;
        }

        /// <summary>
        /// Get Rolling downhill
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetRolling(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];

            for (int i = 0; i < ecoFile.Data.Count; i++)
            {

                // Slots start as 0 and become 1 only when the condition holds, giving a 0/1 flag
                // series aligned with Data.
                data[i] = 0;
                // A sample is flagged when speed and engine rounds are both above 0 while Gear
                // reads 0.
                if (ecoFile.Data[i].CurrentSpeed > 0 && ecoFile.Data[i].CurrentEngineRounds > 0 && ecoFile.Data[i].Gear == 0)
                {
                    data[i] = 1;
                }
            }
            return data;
        }

        /// <summary>
        /// Get Fuel cut off
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetFuelShutdown(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];

            for (int i = 0; i < ecoFile.Data.Count; i++)
            {

                data[i] = 0;
                // A sample is flagged when speed and engine rounds are above 0 and
                // CurrentConsumption is exactly 0; small non-zero values are not flagged.
                if (ecoFile.Data[i].CurrentSpeed > 0 && ecoFile.Data[i].CurrentEngineRounds > 0 && ecoFile.Data[i].CurrentConsumption == 0)
                {
                    data[i] = 1;
                }
            }
            return data;
        }

        /// <summary>
        /// Get Fuelgas cut off
        /// </summary>
        /// <param name="ecoFile"></param>
        /// <returns></returns>
        public static double[] GetGasShutdown(IEcoFile ecoFile)
        {
            double[] data = new double[ecoFile.Data.Count];

            for (int i = 0; i < ecoFile.Data.Count; i++)
            {

                data[i] = 0;
                // The && chain short-circuits, so the EcoFile_V3 and EcoFileData_V3 casts run only
                // after their type checks pass. Non-V3 files or samples therefore always get 0.
                if (ecoFile.Data[i].CurrentSpeed > 0 &&
                    ecoFile.Data[i].CurrentEngineRounds > 0 &&
                    ecoFile is EcoFile_V3 &&
                    ((EcoFile_V3)ecoFile).Data[i] is EcoFileData_V3 &&
                    ((EcoFileData_V3)ecoFile.Data[i]).CurrentGasConsumption == 0)
                {
                    data[i] = 1;
                }
            }
            return data;
        }
    }
}
