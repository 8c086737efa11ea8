/*
 * Builds synthetic trip files for player tests. WriteEcoFile fills an EcoFile with predictable
 * values for each sample and writes it. ReadTrip parses such a file into a Trip, and AddToProject
 * links a trip and a new trainee into a project. Writing and reading are separate calls, so one
 * file can be read several times.
 */
using System;
using System.IO;
using PribeVo.EcoFileLib;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoProject;
using PribeVo.eco.EcoDataLib;

namespace AlbeVio.Tests.Player
{
    /// <summary>
    /// Writes eco trip files with the file library's own writer and reads them back as trips.
    /// </summary>
    public static class TripSamples
    {
        /// <summary>
        /// One sample per second (raw timestamps 1000 apart, 1024 ms): speed = speed0 + i, rpm =
        /// 800 + 100 i, gear = 1 + (i / 10) % 6 (cumulative gear times counted up), 10 m per sample.
        /// </summary>
        public static string WriteEcoFile(string dir, string name, int samples, float speed0, DateTime begin)
        {
            EcoFile file = new EcoFile();
            file.Header.TripBegin = begin;
            // The header count is set to the number of samples added below.
            file.Header.CountRecords = (uint)samples;
            uint[] gearMs = new uint[8];
            for (int i = 0; i < samples; i++)
            {
                EcoFileData d = new EcoFileData();
                d.SetIndex(i);
                d.Timestamp = (uint)(1000 + 1000 * i);
                d.CurrentSpeed = speed0 + i;
                d.AverageSpeed = speed0 + i / 2f;
                d.CurrentEngineRounds = 800 + 100 * i;
                d.AverageEngineRounds = 800 + 50 * i;
                // Every fifth sample (i = 4, 9, 14, ...) has zero current consumption; the others
                // rise by 0.1 per ten samples.
                d.CurrentConsumption = i % 5 == 4 ? 0 : 2 + i / 10f;
                d.AverageConsumption = 8 + i / 10f;
                d.Consumption = 0.01f * i;
                d.Distance = 0.01f * i;
                // Cycles -1, 0, 1 as i goes 0, 1, 2.
                d.AccDecceleration = i % 3 - 1;
                // The gear steps every ten samples and wraps after 6: i = 25 gives 1 + 2 % 6 = 3,
                // and i = 60 gives 1 again.
                d.Gear = (uint)(1 + (i / 10) % 6);
                // The first sample adds no time, and each later one adds 1024 ms to its own gear,
                // so the gear times accumulate.
                if (i > 0) gearMs[d.Gear] += 1024;
                // Every sample carries the running totals for gears 0 to 6, not just for its own
                // gear.
                for (uint g = 0; g < 7; g++) d.SetGearTime(g, gearMs[g]);
                // Brake is on at i = 3, 10, 17, ...
                d.Brake = i % 7 == 3;
                file.Data.Add(d);
            }
            string path = Path.Combine(dir, name);
            using (FileStream fs = new FileStream(path, FileMode.Create)) file.Write(fs);
            return path;
        }

        public static Trip ReadTrip(string path)
        {
            Trip trip = new Trip();
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read)) trip.Read(fs);
            // Filename is set after Read, so the trip records the path it came from.
            trip.Filename = path;
            return trip;
        }

        public static TripInformation AddToProject(Project project, Trip trip, int index, string forename, string surname)
        {
            TripInformation ti = new TripInformation();
            ti.Project = project;
            ti.Trip = trip;
            ti.Index = index;
            ti.Trainee = new Trainee(forename, surname);
            // The link goes both ways: the entry points at the project and is added to its
            // TripCollection.
            project.TripCollection.Add(ti);
            return ti;
        }
    }
}
