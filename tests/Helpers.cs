/*
 * Shared setup and inspection for the tests. Env prepares the MariaDB databases, data.xml and
 * backup folders, and reads back the log, the saved settings and the zipped dumps. Ui answers the
 * window's modal message boxes and finds its controls by name. All tests share one server, one
 * settings folder and one log file, so the assembly attribute below turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DBBackupApp.Class;
using MySql.Data.MySqlClient;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DBBackup.Tests
{
    /// <summary>The MariaDB that .ci/run starts, the settings folder and the tests' own input.</summary>
    static class Env
    {
        public static readonly string Password = Environment.GetEnvironmentVariable("DBBACKUP_TEST_PASSWORD") ?? "";
        public static readonly string Folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Ask4DBBackup";
        public static readonly string DataXml = Folder + "\\data.xml";
        public static readonly string LogFile = Folder + "\\Log.txt";
        public static string Log => File.ReadAllText(LogFile);

        /// <summary>Waits up to ten seconds for the log, which the service writes from the thread pool, to match.</summary>
        public static void WaitForLog(string pattern)
        {
            // 200 tries 50 ms apart make the ten seconds. FileShare.ReadWrite lets the log be read
            // while another handle has it open for writing. After the last try it returns without
            // error, so the caller's own assertions report the mismatch.
            for (int i = 0; i < 200; i++, System.Threading.Thread.Sleep(50))
                using (var reader = new StreamReader(new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    if (System.Text.RegularExpressions.Regex.IsMatch(reader.ReadToEnd(), pattern)) return;
        }

        /// <summary>Drops the databases, then makes those given with a company name again, each
        /// holding co_companyprofile and a table "items" with the given number of rows.</summary>
        public static void Databases(int rows, params string[] nameAndCompany)
        {
            using (var connection = new MySqlConnection("SERVER=localhost;UID=root;PASSWORD=" + Password))
            {
                connection.Open();
                // Each argument splits on '=': "dbbtest_a=Alpha Co." gives database dbbtest_a and
                // company Alpha Co. A bare "dbbtest_missing" has one part, so it is only dropped
                // and stays absent.
                foreach (var pair in nameAndCompany.Select(n => n.Split('=')))
                {
                    Sql(connection, "DROP DATABASE IF EXISTS " + pair[0]);
                    if (pair.Length == 1) continue;
                    Sql(connection, "CREATE DATABASE " + pair[0]);
                    Sql(connection, "CREATE TABLE " + pair[0] + ".co_companyprofile (CompanyName varchar(100))");
                    Sql(connection, "INSERT INTO " + pair[0] + ".co_companyprofile VALUES (@name)", pair[1]);
                    Sql(connection, "CREATE TABLE " + pair[0] + ".items (id int primary key, name varchar(20))");
                    // seq_1_to_N is a virtual table of MariaDB's Sequence engine holding 1 to N,
                    // so rows = 3 inserts (1,'item1'), (2,'item2') and (3,'item3'), the text the
                    // dump assertions look for.
                    Sql(connection, "INSERT INTO " + pair[0] + ".items SELECT seq, CONCAT('item', seq) FROM " + pair[0] + ".seq_1_to_" + rows);
                }
            }
        }

        /// <summary>Holds a write lock on the table until disposed, so that a dump of it waits.</summary>
        public static IDisposable Locked(string table)
        {
            // Pooling is off so that disposing the connection ends the session, which is what
            // releases a LOCK TABLES lock; a pooled connection could stay open and keep the table
            // locked.
            var connection = new MySqlConnection("SERVER=localhost;UID=root;Pooling=false;PASSWORD=" + Password);
            connection.Open();
            Sql(connection, "LOCK TABLES " + table + " WRITE");
            return connection;
        }

        static void Sql(MySqlConnection connection, string text, string name = null)
        {
            var command = new MySqlCommand(text, connection);
            command.Parameters.AddWithValue("@name", name);
            command.ExecuteNonQuery();
        }

        /// <summary>Writes data.xml as the window's Save does; each row is "database=customer".</summary>
        public static void Settings(string folder, string mode, string time, string purge, params string[] rows)
        {
            var table = new DataTable("MergedTable");
            table.Columns.Add("DataBaseName");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("CustomerName");
            foreach (var row in rows)
                table.Rows.Add(row.Split('=')[0], table.Rows.Count + 1, row.Split('=')[1]);
            SaveDataXML.SaveData(new FrmInformation
            {
                SERVER = "localhost", UID = "root", PASSWORD = Password, DT = table, DBLOCATIONSAVE = folder,
                BackUpTimeState = mode, DBTime = time, PurgingState = purge
            }, "data.xml");
        }

        public static FrmInformation SavedSettings()
        {
            using (var stream = File.OpenRead(DataXml))
                return (FrmInformation)new System.Xml.Serialization.XmlSerializer(typeof(FrmInformation)).Deserialize(stream);
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dbbtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void FileLastAccessed(string folder, string name, int daysAgo)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, "");
            // The purge tests go by last access time, so the file is made empty and dated back: 31
            // days against a 30-day age puts it past the limit, and 29 leaves it inside.
            File.SetLastAccessTime(path, DateTime.Now.AddDays(-daysAgo));
        }

        public static string[] Files(string folder) => Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        /// <summary>The dump inside the one zip whose name is the customer, a minute stamp and _WELRAREN.</summary>
        public static string DumpInZip(string folder, string customer)
        {
            // Single throws unless exactly one name matches. The customer text goes into the
            // pattern unescaped, so callers pass it as it appears in the file name, e.g.
            // "Alpha_Co" for the company "Alpha Co.".
            string zip = Files(folder).Single(n => System.Text.RegularExpressions.Regex.IsMatch(n, "^" + customer + @"\d{12}_WELRAREN\.zip$"));
            using (var archive = System.IO.Compression.ZipFile.OpenRead(Path.Combine(folder, zip)))
            using (var reader = new StreamReader(archive.GetEntry(zip.Replace(".zip", ".sql")).Open()))
                return reader.ReadToEnd();
        }
    }

    /// <summary>Message boxes are modal: a timer on the test's thread closes each one with the
    /// given answer and keeps its text.</summary>
    static class Ui
    {
        /// <summary>
        /// Reflection on MessageBox's non-public nested form type and its text field. It finds
        /// boxes only where they are shown as Forms in Application.OpenForms, and a missing nested
        /// type makes this initializer throw.
        /// </summary>
        static readonly FieldInfo MessageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        public static List<string> Messages(Action action, DialogResult answer = DialogResult.OK)
        {
            var texts = new List<string>();
            // A Windows Forms timer ticks through this thread's message loop, which the modal box
            // keeps running, so the handler runs while action() is still blocked inside the box.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The list is copied first because setting DialogResult closes the box and
                    // changes OpenForms. Texts are added as boxes appear, so several boxes in one
                    // action come back in sequence.
                    foreach (var box in Application.OpenForms.OfType<Form>().Where(f => MessageText.DeclaringType.IsInstanceOfType(f)).ToList())
                    {
                        texts.Add((string)MessageText.GetValue(box));
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            // Empty when the action showed no box; the timer is disposed first, so it cannot
            // answer a later test's boxes.
            return texts;
        }

        public static T Find<T>(this Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static List<string> Press(this Form form, string button, DialogResult answer = DialogResult.OK) =>
            Messages(form.Find<Button>(button).PerformClick, answer);
    }
}
