using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using PribeVo.eco;
using Xunit;

namespace AlbeVio.Tests.Base
{
    /// <summary>
    /// Settings kept by AlbeVioBase in its SQLite file (the test run's own, see TestRun).
    /// Each test puts back what it changed.
    /// </summary>
    public class SettingsTests
    {
        private static readonly string DbFile = TestRun.SettingsFile;

        [Fact]
        public void SettingIsReadBackAndStaysInTheDatabaseFile()
        {
            AlbeVioBase settings = AlbeVioBase.GetInstance();
            string name = "Value" + Guid.NewGuid().ToString("N");
            try
            {
                // the three-argument form stores a string, as the report options do
                Assert.True(settings.SetRegistryValue("Tests", name, "Ä 1,5"));
                Assert.Equal("Ä 1,5", settings.GetRegistryValue("Tests", name, "none"));

                // reopen the file as the next start of the program does
                using (SQLiteConnection db = new SQLiteConnection("Data Source=" + DbFile + ";Version=3;"))
                {
                    db.Open();
                    SQLiteCommand cmd = new SQLiteCommand("SELECT value FROM settings WHERE category = @category AND name = @name", db);
                    cmd.Parameters.AddWithValue("@category", "Tests");
                    cmd.Parameters.AddWithValue("@name", name);
                    Assert.Equal("Ä 1,5", cmd.ExecuteScalar());
                }

                // two threads at once share the one settings connection
                int failures = 0;
                System.Threading.ThreadStart work = delegate
                {
                    for (int i = 0; i < 100; i++)
                        if (!settings.SetRegistryValue("Tests", name, "Ä 1,5") || !"Ä 1,5".Equals(settings.GetRegistryValue("Tests", name, "none")))
                            System.Threading.Interlocked.Increment(ref failures);
                };
                System.Threading.Thread other = new System.Threading.Thread(work);
                other.Start();
                work();
                other.Join();
                Assert.Equal(0, failures);
            }
            finally
            {
                settings.DeleteRegistryKey("Tests", name);
            }
        }

        [Fact]
        public void SubPathAndDWordFlagSettingsAreReadBack()
        {
            AlbeVioBase settings = AlbeVioBase.GetInstance();
            string subPath = settings.RegistryPath + @"Tests\";
            string name = "Path" + Guid.NewGuid().ToString("N");
            string flag = "Flag" + Guid.NewGuid().ToString("N");
            try
            {
                // stored under a sub-path with trailing backslash (as the DataSubPath\ keys) and read back
                settings.SetRegistryValue(subPath, name, "MyTrips", RegistryValueKind.String);
                Assert.Equal("MyTrips", settings.GetRegistryValue(subPath, name, "Fahrten/"));

                // a flag stored as DWord (as frmMain stores HideHeader) is read as the stored value
                settings.SetRegistryValue("Tests\\PageSettings", flag, false, RegistryValueKind.DWord);
                Assert.Equal(false, settings.GetRegistryValue("Tests\\PageSettings", flag, true));
                settings.SetRegistryValue("Tests\\PageSettings", flag, 1, RegistryValueKind.DWord);
                Assert.Equal(true, settings.GetRegistryValue("Tests\\PageSettings", flag, false));
            }
            finally
            {
                settings.DeleteRegistryKey(subPath, name);
                settings.DeleteRegistryKey("Tests\\PageSettings", flag);
            }
        }

        [Fact]
        public void RegistryValueIsCopiedAtStartOnlyWhereTheDatabaseLacksIt()
        {
            AlbeVioBase settings = AlbeVioBase.GetInstance();
            string name = "Value" + Guid.NewGuid().ToString("N");
            MethodInfo start = typeof(AlbeVioBase).GetMethod("InitDatabase", BindingFlags.Instance | BindingFlags.NonPublic);
            RegistryKey key = Registry.CurrentUser.CreateSubKey(settings.RegistryPath);
            try
            {
                key.SetValue(name, "FromRegistry");
                start.Invoke(settings, null);
                Assert.Equal("FromRegistry", settings.GetRegistryValue(settings.RegistryPath, name, "none"));

                // changed in the program, the value stays at the next start
                settings.SetRegistryValue(settings.RegistryPath, name, "Changed");
                start.Invoke(settings, null);
                Assert.Equal("Changed", settings.GetRegistryValue(settings.RegistryPath, name, "none"));
            }
            finally
            {
                key.DeleteValue(name, false);
                key.Close();
                settings.DeleteRegistryKey(settings.RegistryPath, name);
            }
        }

        [Fact]
        public void PageSettingsAreGivenWithoutAPrinter()
        {
            // the test machine has no printer installed; certificates read these on creation
            var page = AlbeVioBase.GetInstance().getPageSettings("Certificate");
            Assert.NotNull(page);
        }
    }
}
