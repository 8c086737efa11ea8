/*
 * Supplies report tests with a ready project and a way to print without a printer. WriteTrip
 * writes a trip at constant speed with the file library and reads it straight back. AddTrip links
 * the trip into a project with its trainee, trainer and vehicle, and MakeProject builds two
 * trainees with two trips each. PrintPages runs a form's private pd_PrintPage handler onto
 * bitmaps, and Ink counts dark pixels so tests can tell a page with content from a blank one.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using PribeVo.EcoFileLib;
using PribeVo.eco;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoProject;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoVehicle;

namespace AlbeVio.Tests.Report
{
    /// <summary>
    /// A project with trainees and trips written by the file library's own writer, and a way to run
    /// a print-page handler onto a bitmap on a machine without printers.
    /// </summary>
    public static class ReportSamples
    {
        /// <summary>One sample a second; the average consumption is consume for the whole trip.</summary>
        public static Trip WriteTrip(string dir, string name, int samples, float speed, float consume, DateTime begin)
        {
            EcoFile file = new EcoFile();
            file.Header.TripBegin = begin;
            file.Header.CountRecords = (uint)samples;
            for (int i = 0; i < samples; i++)
            {
                EcoFileData d = new EcoFileData();
                d.SetIndex(i);
                d.Timestamp = (uint)(1000 + 1000 * i);
                d.CurrentSpeed = speed;
                d.AverageSpeed = speed;
                d.CurrentEngineRounds = 1500;
                d.AverageEngineRounds = 1500;
                d.CurrentConsumption = consume;
                d.AverageConsumption = consume;
                // Cumulative fuel is consume per 100 times distance. With consume 9.0 at i = 119,
                // distance is 2.38 and fuel is 0.2142, whose ratio gives back 9.0 per 100.
                d.Consumption = consume / 100f * 0.02f * i;
                d.Distance = 0.02f * i;
                d.Gear = 3;
                // Brake is on at i = 5, 15, ..., 115, which is twelve samples in a 120-sample
                // trip.
                d.Brake = i % 10 == 5;
                file.Data.Add(d);
            }
            string path = Path.Combine(dir, name);
            using (FileStream fs = new FileStream(path, FileMode.Create)) file.Write(fs);
            Trip trip = new Trip();
            // Reading back from disk makes the trip exactly what the file reader produces from the
            // written bytes.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read)) trip.Read(fs);
            trip.Filename = path;
            return trip;
        }

        public static TripInformation AddTrip(Project project, Trainee trainee, Trainer trainer, Vehicle vehicle, Trip trip, int index)
        {
            TripInformation ti = new TripInformation();
            ti.Project = project;
            ti.Trip = trip;
            ti.Index = index;
            ti.Trainee = trainee;
            ti.Trainer = trainer;
            ti.Vehicle = vehicle;
            project.TripCollection.Add(ti);
            return ti;
        }

        /// <summary>Two trainees with two trips each (9.0 then 7.5, 8.0 then 7.0 l/100km), one trainer, one vehicle.</summary>
        public static Project MakeProject(string dir)
        {
            Project project = new Project();
            project.Name = "Eco Training";
            project.Location = "Berlin";
            project.StartTime = new DateTime(2024, 5, 6, 9, 0, 0);
            project.EndTime = new DateTime(2024, 5, 6, 16, 0, 0);
            project.CurrencyCulture = "de-DE";
            Trainer trainer = new Trainer("Tina", "Trainer");
            project.Personal.Trainer.Add(trainer.Key, trainer);
            Vehicle vehicle = new Vehicle("Test car");
            vehicle.Manufacturer = "Maker";
            vehicle.Model = "Model";
            vehicle.FuelType = PribeVo.TaldaNo.CarTypes.FuelTypes.Diesel;
            project.Vehicles.Add(vehicle);
            string[][] names = { new[] { "Anna", "Alpha" }, new[] { "Bernd", "Beta" } };
            float[][] consume = { new[] { 9.0f, 7.5f }, new[] { 8.0f, 7.0f } };
            for (int p = 0; p < 2; p++)
            {
                Trainee trainee = new Trainee(names[p][0], names[p][1]);
                project.Personal.Trainees.Add(trainee.Key, trainee);
                for (int t = 0; t < 2; t++)
                {
                    // Each trip has 120 samples, at speed 50 for the first and 45 for the second.
                    // Trips start at 9:00 or 11:00, plus ten minutes for the second trainee, and
                    // each file is named by surname and t. The stored trip index is t + 1.
                    Trip trip = WriteTrip(dir, names[p][1] + t + ".tra", 120, 50 - 5 * t, consume[p][t], new DateTime(2024, 5, 6, 9 + 2 * t, 10 * p, 0));
                    AddTrip(project, trainee, trainer, vehicle, trip, t + 1);
                }
            }
            return project;
        }

        /// <summary>Runs the private print-page handler of a form onto an A4-sized bitmap, page by page.</summary>
        public static Bitmap[] PrintPages(object form, PageSettings page)
        {
            // The handler is looked up by name among non-public instance methods, so the form must
            // have one called exactly this.
            MethodInfo handler = form.GetType().GetMethod("pd_PrintPage", BindingFlags.Instance | BindingFlags.NonPublic);
            System.Collections.Generic.List<Bitmap> pages = new System.Collections.Generic.List<Bitmap>();
            PrintDocument doc = new PrintDocument();
            bool more = true;
            // The five-page cap ends the loop even if a handler keeps asking for more pages.
            while (more && pages.Count < 5)
            {
                // 827 x 1169 is A4 in hundredths of an inch, the unit PrintPageEventArgs uses.
                // Each page gets a fresh bitmap that the caller owns.
                Bitmap bmp = new Bitmap(827, 1169);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // The margins are 40 on each side: 40 + 747 = 787 = 827 - 40, and 40 + 1089 =
                    // 1129 = 1169 - 40.
                    PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(40, 40, 747, 1089), new Rectangle(0, 0, 827, 1169), page);
                    handler.Invoke(form, new object[] { doc, e });
                    // HasMorePages is read after the handler returns; true asks for another page.
                    more = e.HasMorePages;
                }
                pages.Add(bmp);
            }
            return pages.ToArray();
        }

        /// <summary>Number of pixels that are not white.</summary>
        public static int Ink(Bitmap bmp)
        {
            int n = 0;
            // Only every second column of every second row is read, so an 827 x 1169 page is
            // checked at 414 x 585 points; compare counts only with each other.
            for (int y = 0; y < bmp.Height; y += 2)
                for (int x = 0; x < bmp.Width; x += 2)
                {
                    Color c = bmp.GetPixel(x, y);
                    // A pixel counts as ink if any channel is below 200, so very light pixels
                    // close to white don't count.
                    if (c.R < 200 || c.G < 200 || c.B < 200) n++;
                }
            return n;
        }

        public static string TempDir()
        {
            // The folder sits under TestRun.Folder with a GUID name, so no two calls share a
            // folder.
            string dir = Path.Combine(TestRun.Folder, "albevio_g_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
