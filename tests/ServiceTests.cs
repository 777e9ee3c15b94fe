/*
 * Runs the Windows service class in-process and checks what it leaves behind: the zips and other
 * files in the backup folder and the lines in the shared log. The non-public OnStart, OnStop and
 * timer callback are reached through reflection, while Backupreal and Purging are called directly.
 * Each test first writes data.xml with Env.Settings and mostly empties or seeds the log, so log
 * assertions can be anchored at its start. The installer test only reads the installer's settings.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading.Tasks;
using DBBackupServiceTest;
using Xunit;

namespace DBBackup.Tests
{
    public class ServiceTests
    {
        // The service control manager calls these; here the test does.
        static void Call(DBBService service, string method, params object[] args) =>
            typeof(DBBService).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, args);

        [Fact]
        public void Start_with_the_time_passed_backs_up_purges_and_schedules_the_next_run_and_Stop_logs()
        {
            Env.Databases(3, "dbbtest_a=Alpha Co.");
            string folder = Env.NewFolder();
            // 16 days against the 15-day age, so Purging must delete it, leaving only the new zip.
            Env.FileLastAccessed(folder, "Old202601010000_WELRAREN.zip", 16);
            // A daily time of 00:00 has already passed today, so OnStart backs up at once and the
            // next run falls within the coming day, hence "0 day(s)".
            Env.Settings(folder, "Every Day Backup", "00:00", "15 Days Ago", "dbbtest_a=Alpha Co.");
            File.AppendAllText(Env.LogFile, "an earlier line\n");
            var service = new DBBService();

            // OnStart returns while the dump still waits for a client's lock on the table.
            using (Env.Locked("dbbtest_a.items"))
                Assert.True(Task.Run(() => Call(service, "OnStart", new object[] { new string[0] })).Wait(5000));
            Env.WaitForLog("scheduled to run after");
            Assert.Contains("(1,'item1'),(2,'item2'),(3,'item3')", Env.DumpInZip(folder, "Alpha_Co"));
            Assert.Single(Env.Files(folder));
            // Anchored at the start, so the earlier line appended above must be gone.
            Assert.Matches("^SelviZo Service Started.*\nSelviZo Service Mode: Every Day Backup .*\n15 Days Files Deleted Successfully .*\n" +
                "SelviZo Service scheduled to run after: 0 day\\(s\\) \\d+ hour\\(s\\)", Env.Log);

            Call(service, "OnStop");
            Assert.Matches("\nSelviZo Service Stoped.*\n$", Env.Log);
        }

        [Fact]
        public void Start_without_the_settings_folder_asks_for_the_settings_and_Stop_logs()
        {
            // Deleting the whole folder removes data.xml along with the old log.
            if (Directory.Exists(Env.Folder)) Directory.Delete(Env.Folder, true);
            var service = new DBBService();
            Call(service, "OnStart", new object[] { new string[0] });
            Env.WaitForLog("Plz Load Data");
            Assert.Matches("^SelviZo Service Started.*\nPlz Load Data or Fill the Forms And Save ", Env.Log);

            Call(service, "OnStop");
            Assert.Matches("\nSelviZo Service Stoped.*\n$", Env.Log);
        }

        [Fact]
        public void Backupreal_logs_a_missing_database_and_still_backs_up_the_next()
        {
            // dbbtest_missing is dropped and not made again, yet it stays listed in the settings
            // ahead of dbbtest_a.
            Env.Databases(3, "dbbtest_missing", "dbbtest_a=Alpha Co.");
            string folder = Env.NewFolder();
            Env.Settings(folder, "Every Day Backup", "06:30", "15 Days Ago", "dbbtest_missing=Gone Ltd", "dbbtest_a=Alpha Co.");
            File.WriteAllText(Env.LogFile, "");

            new DBBService().Backupreal();
            // The failure names the customer, "Gone Ltd" as Gone_Ltd, and is the log's only line;
            // the loop still goes on to the next database.
            Assert.Equal("Database Name: Gone_Ltd Backup Failure\n", Env.Log);
            Assert.Contains("(1,'item1'),(2,'item2'),(3,'item3')", Env.DumpInZip(folder, "Alpha_Co"));
            Assert.Single(Env.Files(folder));
        }

        [Fact]
        public void Purging_deletes_only_the_backups_older_than_the_saved_age()
        {
            string folder = Env.NewFolder();
            Env.Settings(folder, "Weekly Backup", "06:30", "30 Days Ago");
            // 31 and 29 days fall on either side of the 30-day age.
            Env.FileLastAccessed(folder, "Old202601010000_WELRAREN.zip", 31);
            Env.FileLastAccessed(folder, "Young202601010000_WELRAREN.zip", 29);
            File.WriteAllText(Env.LogFile, "");
            var service = new DBBService();

            service.Purging();
            Assert.Equal(new[] { "Young202601010000_WELRAREN.zip" }, Env.Files(folder));
            // The second run finds nothing left to delete and logs the other message; both lines
            // end in a 12-digit stamp.
            service.Purging();
            Assert.Matches("^30 Days Files Deleted Successfully \\d{12}\nNo Files Available For 30 Days Slected \\d{12}\n$", Env.Log);
        }

        [Fact]
        public void Timer_tick_empties_the_log_and_schedules_again()
        {
            Env.Settings(Env.NewFolder(), "Weekly Backup", "00:00", "15 Days Ago");
            File.WriteAllText(Env.LogFile, "an earlier line\n");
            var service = new DBBService();

            // The timer callback gets a null state. With a weekly time of 00:00 the next run is
            // six days and some hours ahead.
            Call(service, "SchedularCallback", new object[] { null });
            Assert.Matches("^SelviZo Service Log: .*\nSelviZo Service Mode: Weekly Backup .*\nNo Files Available For 15 Days Slected .*\n" +
                "SelviZo Service scheduled to run after: 6 day\\(s\\)", Env.Log);
            Call(service, "OnStop");
        }

        [Fact]
        public void The_installer_registers_SelviZoService_as_LocalSystem_with_automatic_start()
        {
            // Only reads the installer objects; nothing is registered with the service control
            // manager.
            var installers = new ProjectInstaller().Installers;
            var service = installers.OfType<ServiceInstaller>().Single();
            Assert.Equal("SelviZoService", service.ServiceName);
            Assert.Equal(ServiceStartMode.Automatic, service.StartType);
            Assert.Equal(ServiceAccount.LocalSystem, installers.OfType<ServiceProcessInstaller>().Single().Account);
        }
    }
}
