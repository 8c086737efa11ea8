/*
 * Tests three static helpers against a private temp folder: the Profiler's section reading and
 * writing of a settings file, FormatTimeSpan, and the Chipcard scanner. The scanner's path, state
 * and ID are static and carry over from one call to the next. Each test instance creates its own
 * GUID-named folder and removes it in Dispose.
 */
using System;
using System.IO;
using PribeVo.DravoTix;
using Xunit;

namespace AlbeVio.Tests.Base
{
    public class DravoTixTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "dravotix-" + Guid.NewGuid().ToString("N"));

        public DravoTixTests()
        {
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            // The delete is recursive, and a failure here is swallowed so cleanup never turns a
            // passed test into a failed one.
            try { Directory.Delete(m_Dir, true); } catch (Exception) { }
        }

        [Fact]
        public void ProfilerSectionsAreWrittenReplacedAndRemoved()
        {
            // A name with an umlaut and a comma checks that such file names work as paths.
            string ini = Path.Combine(m_Dir, "Müller, Hans.tre");
            // Before the first write the file does not exist, and reading a section throws instead
            // of giving an empty result.
            Assert.Throws<FileNotFoundException>(() => Profiler.GetSection("Trainee", ini));

            Assert.True(Profiler.WriteSection("Trainee", new string[] { "Key=1", "Lastname=Müller" }, ini));
            Assert.True(Profiler.WriteSection("Group", "Filename=Group(1).dgp", ini));
            // Writing a section again replaces it whole: Key=1 and Lastname vanish, leaving only
            // Key=2.
            Assert.True(Profiler.WriteSection("Trainee", new string[] { "Key=2" }, ini));
            // WriteString adds the key to the existing Group section, after the line already
            // there.
            Assert.True(Profiler.WriteString("Group", "Name", "Generales", ini));

            Assert.Equal(new string[] { "Key=2" }, Profiler.GetSection("Trainee", ini));
            Assert.Equal(new string[] { "Filename=Group(1).dgp", "Name=Generales" }, Profiler.GetSection("Group", ini));
            Assert.Empty(Profiler.GetSection("Vehicle", ini));

            Assert.True(Profiler.RemoveSection("Group", ini));
            Assert.Empty(Profiler.GetSection("Group", ini));
            // an absent section counts as removed (Trainee.Save relies on it)
            Assert.True(Profiler.RemoveSection("Group", ini));
            // Writing an empty string leaves the section with no entries.
            Assert.True(Profiler.WriteSection("Trainee", "", ini));
            Assert.Empty(Profiler.GetSection("Trainee", ini));
        }

        [Fact]
        public void FormatTimeSpanGivesTotalHoursAndSign()
        {
            TimeSpan span = new TimeSpan(1, 2, 3, 4);
            // One day and two hours give 26 in the hours field, so hours are total hours and don't
            // wrap at 24.
            Assert.Equal("26:03:04", Formatting.FormatTimeSpan(span, "hh:mm:ss"));
            Assert.Equal("26:03:04", Formatting.FormatTimeSpan(span, "00:00:00"));
            // Minus five minutes nine seconds gives a leading minus before the magnitude, and the
            // capital HH pattern works too.
            Assert.Equal("-00:05:09", Formatting.FormatTimeSpan(new TimeSpan(0, -5, -9), "HH:mm:ss"));
        }

        [Fact]
        public void ChipcardFolderIsScannedForTripsAndDrivers()
        {
            string card = Path.Combine(m_Dir, "card");
            Directory.CreateDirectory(card);
            File.WriteAllText(Path.Combine(card, "trip1.tra"), "t");
            File.WriteAllText(Path.Combine(card, "driver.idn"), "d");
            Chipcard.ChipCardPath = card;

            // The folder set in ChipCardPath comes first among the possible paths.
            string[] paths = Chipcard.GetPossiblePaths();
            Assert.Equal(card, paths[0]);
            Assert.Equal(2, Chipcard.Scan(paths).Length);
            // ChipcardState is a flag set, and the masks test each flag alone, so other bits that
            // Scan sets don't affect the result.
            Chipcard.ChipCardStates state = Chipcard.ChipcardState;
            Assert.Equal(Chipcard.ChipCardStates.ChipFound, state & Chipcard.ChipCardStates.ChipFound);
            Assert.Equal(Chipcard.ChipCardStates.ChipIsTripPresent | Chipcard.ChipCardStates.ChipIsDriverPresent,
                state & (Chipcard.ChipCardStates.ChipIsTripPresent | Chipcard.ChipCardStates.ChipIsDriverPresent));
            Assert.Single(Chipcard.Scan(paths, "tra"));
            string id = Chipcard.GetUniqueID();
            Assert.NotEqual("", id);

            // a new trip on the card is new content to import
            File.WriteAllText(Path.Combine(card, "trip2.tra"), "t2");
            Chipcard.Scan(paths);
            // The ID follows the last Scan: only after rescanning does the added trip change it.
            Assert.NotEqual(id, Chipcard.GetUniqueID());

            Directory.Delete(card, true);
            Assert.Empty(Chipcard.Scan(paths));
            // With the folder gone the state is exactly DriveRemoved, with no leftover found or
            // present flags.
            Assert.Equal(Chipcard.ChipCardStates.DriveRemoved, Chipcard.ChipcardState);
        }
    }
}
