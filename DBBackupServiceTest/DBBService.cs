/*
 * Runs as a Windows service that backs up MySQL databases listed in a saved settings XML, zips
 * each dump and deletes old zips on a schedule. OnStart empties the log and hands ScheduleService
 * to the thread pool. ScheduleService reads data.xml, runs Backupreal then Purging if the saved
 * time is already past, and arms a one-shot timer for the next run. Each timer firing goes through
 * SchedularCallback, which empties the log and calls ScheduleService again, so every cycle
 * re-reads the settings. Backupreal, Purging and ScheduleService each deserialize data.xml on
 * their own, and WriteToFile appends timestamped lines to Log.txt beside it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Diagnostics;
using System.ServiceProcess;
using MySql.Data.MySqlClient;
using System.Threading;
using System.IO;
using System.Globalization;
using System.Xml.Serialization;
using System.IO.Compression;


namespace DBBackupServiceTest
{
    /// <summary>
    /// ServiceBase subclass: the service control manager calls OnStart and OnStop, while scheduled
    /// work runs on a thread-pool thread at start and on timer threads after that.
    /// </summary>
    public class DBBService : ServiceBase
    {
        /// <summary>
        /// One-shot timer for the next cycle: ScheduleService disposes the previous one, creates a
        /// new one with no due time, then sets its due time with no period; OnStop disposes it.
        /// </summary>
        Timer Schedular;
        /// <summary>
        /// These connection and naming fields are rewritten on each pass of Backupreal's row loop
        /// and hold the values of the last row handled; Purging also sets DBLOCATIONSAVE.
        /// </summary>
        private string SERVER;
        private string DBNAME;
        private string CUSTNAME;
        private string UID;
        private string PASSWORD;
        private string DBLOCATIONSAVE;
        private string dailytime;
        /// <summary>
        /// Replaced for every row in Backupreal; the finally block there closes only the last one
        /// assigned.
        /// </summary>
        MySqlConnection connection;
        public string mysqldumpPath = string.Empty;        
          StreamWriter OutputStream = null;
        private string PURGINGSTATE;
        private IContainer components = null;

        public DBBService()
        {
            InitializeComponent();
          
        }
        /// <summary>
        /// Creates the log folder and truncates Log.txt before any scheduling is done, so each
        /// start begins a fresh log.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); // Telling which application data you need
            string LOGPATH = commonPath + @"\Ask4DBBackup";
            string FILENAME = LOGPATH + @"\Log.txt";
            // CreateDirectory does nothing when the folder already exists, and WriteAllText would
            // throw without the folder.
            Directory.CreateDirectory(LOGPATH);
            File.WriteAllText(FILENAME, string.Empty);
            WriteToFile("SelviZo Service Started{0}");
            // The first run may back up at once, so it leaves OnStart to the thread pool.
            ThreadPool.QueueUserWorkItem(state => this.ScheduleService());
        }

        protected override void OnStop()
        {
            WriteToFile("SelviZo Service Stoped{0}");
            // The null check covers a stop before ScheduleService has created a timer, for example
            // when data.xml was missing.
            this.Schedular?.Dispose();
        }

        /// <summary>
        /// Handles each database row in the settings: checks that the schema exists, exports it to
        /// a .sql file, adds that file to a zip and deletes the .sql. A failure on any row ends the
        /// whole pass, so later rows in DT are not backed up.
        /// </summary>
        public void Backupreal()
        {
            try{
                 
                   string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); // Telling which application data you need
                    string LOGPATH = commonPath + @"\Ask4DBBackup";
                    string FILELOCATION = LOGPATH + @"\data.xml";

                    string FILENAME = LOGPATH + @"\Log.txt";
                    // Without data.xml nothing is backed up; only a log line is written.
                    if (File.Exists(FILELOCATION))
                    {

                        XmlSerializer xml = new XmlSerializer(typeof(FrmInformation));

                        FrmInformation ce;
                        // FileShare.Read lets other readers open data.xml at the same time; the
                        // stream is closed as soon as the settings are read.
                        using (FileStream fs = new FileStream(FILELOCATION, FileMode.Open, FileAccess.Read, FileShare.Read))
                            ce = (FrmInformation)xml.Deserialize(fs);

                        // One pass per DataRow; each row needs DataBaseName and CustomerName
                        // columns, otherwise the indexer throws and the catch below stops the
                        // service.
                        foreach (DataRow row in ce.DT.Rows)
                        {
                            // Server, user, password and save folder come from the settings
                            // object, so they are the same for every row; only the database and
                            // customer names vary.
                            SERVER = ce.SERVER.ToString();
                            UID = ce.UID.ToString();
                            PASSWORD = ce.PASSWORD.ToString();
                            DBNAME = row["DataBaseName"].ToString();
                            CUSTNAME = row["CustomerName"].ToString();
                            DBLOCATIONSAVE = ce.DBLOCATIONSAVE.ToString();
                            // Only dots and spaces are changed, so "A.B Co" becomes "AB_Co"; any
                            // other character, a backslash included, goes into the path unchanged.
                            CUSTNAME = CUSTNAME.Replace(".", "");
                            CUSTNAME = CUSTNAME.Replace(" ", "_");
                            // File name is customer name plus a minute timestamp, e.g.
                            // "AB_Co202401311530_WELRAREN.sql"; Purging only matches names ending
                            // in "_WELRAREN.zip".
                            String file = DBLOCATIONSAVE +"\\"+ CUSTNAME + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture) + "_WELRAREN.sql";

                            // constr names the database for the export, while constr2 leaves it
                            // out so the connection opens even when that schema is missing and the
                            // count query can check for it first.
                            String constr = "SERVER=" + SERVER + ";DATABASE=" + DBNAME + ";UID=" + UID + ";PASSWORD=" + PASSWORD + ";";
                            String constr2 = "SERVER=" + SERVER + ";UID=" + UID + ";PASSWORD=" + PASSWORD + "; CharSet=utf8;;";
                            connection = new MySqlConnection(constr2);
                            MySqlCommand cmd = connection.CreateCommand();
                            // The schema name is passed as a parameter rather than joined into the
                            // SQL; count(*) returns exactly one row, so Read normally succeeds.
                            cmd.CommandText = "SELECT count(*) FROM INFORMATION_SCHEMA.SCHEMATA WHERE schema_name=@schemaName;";
                            cmd.Parameters.AddWithValue("@schemaName", DBNAME);
                            connection.Open();
                            MySqlDataReader rdr = cmd.ExecuteReader();
                            if (rdr.Read())
                            {
                                // A missing schema is logged and skipped; the later rows are
                                // still backed up.
                                if (Convert.ToInt32(rdr[0].ToString()) < 1)
                                {
                                    WriteToFile("Database Name: " + CUSTNAME + " Backup Failure");
                                    connection.Close();
                                    continue;
                                }
                            }
                            // Reader and connection are closed before the export because
                            // MySqlBackup is handed the connection string, not this connection.
                            rdr.Close();
                            connection.Close();

                            MySqlBackup mb = new MySqlBackup(constr);
                            // The dump goes straight to the .sql path built above, inside the save
                            // folder from the settings.
                            mb.ExportInfo.FileName = file;
                            mb.Export();

                    // The zip and entry names read the clock again; if the minute turns after the
                    // .sql file is named, the names differ from the .sql file name.
                    string ZIPLOCATION = DBLOCATIONSAVE + "\\"+ CUSTNAME +  DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture) + "_WELRAREN.zip";
                    string entryNameInZip = CUSTNAME + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture) + "_WELRAREN.sql";
                    // ZipArchiveMode.Update opens an archive of that name if one exists and
                    // creates it otherwise, so two rows with the same cleaned customer name in the
                    // same minute add both entries to one zip.
                    using (ZipArchive zip = System.IO.Compression.ZipFile.Open(ZIPLOCATION,ZipArchiveMode.Update))
                    {
                        // The .sql is deleted only after its entry is written, so a failure while
                        // zipping leaves the dump on disk.
                        zip.CreateEntryFromFile(file, entryNameInZip);
                        if (File.Exists(file))
                        {
                            File.Delete(file);
                        }
                        
                    }
                         }

                    }
                    else
                    {
                         WriteToFile("No File Was Available In This Location Please Check Application  : " + FILELOCATION);
                    
                    }
            }
             catch (Exception ex)
            {
                // Any exception is logged with its stack trace and then stops the service named
                // "SelviZoService".
                WriteToFile("SelviZo Service Error on: {0} " + ex.Message + ex.StackTrace);
                //Stop the Service
                using (ServiceController service = new ServiceController("SelviZoService"))
                {
                    service.Stop();
                }
            }
            finally
            {
                // ADO.NET allows Close on an already closed connection, so this can follow the
                // closes in the loop without error.
                if (connection != null) connection.Close();
            }
        }

        private void OnDataReceived(object Sender, DataReceivedEventArgs e)
        {
            // If we have meaningful data, write it.
            if (e.Data != null)
            {
                OutputStream.WriteLine(e.Data);               
            }
        }  
             
        /// <summary>
        /// Deletes *_WELRAREN.zip files whose last access time is older than the retention period
        /// saved in the settings.
        /// </summary>
        public void Purging()
        {
               
                    string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); // Telling which application data you need
                    string LOGPATH = commonPath + @"\Ask4DBBackup";
                    string FILELOCATION = LOGPATH + @"\data.xml";
                      // Purging has no catch of its own; an exception here, such as a save folder
                      // that no longer exists, propagates to the caller, and from ScheduleService
                      // that is the catch which stops the service.
                      if (File.Exists(FILELOCATION))
                    {

                        XmlSerializer xml = new XmlSerializer(typeof(FrmInformation));

                        FrmInformation ce;
                        using (FileStream fs = new FileStream(FILELOCATION, FileMode.Open, FileAccess.Read, FileShare.Read))
                            ce = (FrmInformation)xml.Deserialize(fs);
                        String[] zipfilepath = Directory.GetFiles(ce.DBLOCATIONSAVE.ToString());
                        DBLOCATIONSAVE = ce.DBLOCATIONSAVE.ToString();
                        PURGINGSTATE = ce.PurgingState.ToString();
                        // PurgingState must match one of the five exact strings below; any other
                        // value deletes nothing and writes no log line, and a null value already
                        // throws at the ToString call above.
                        if (ce.PurgingState == "15 Days Ago")
                        {
                            // A zip is deleted when its last access time is more than 15 days
                            // before now, e.g. run at noon on the 20th, one last accessed before
                            // noon on the 5th goes; reading a zip can move that time forward.
                            var filesPaths = Directory.GetFiles(ce.DBLOCATIONSAVE.ToString(), "*_WELRAREN.zip").Select(str => new FileInfo(str)).Where(file => file.LastAccessTime < DateTime.Now.AddDays(-15)).ToList();

                            if (filesPaths.Count != 0)
                            {
                                foreach (FileInfo file in filesPaths)
                                        {
                                    // A file that cannot be deleted throws out of the loop,
                                    // leaving the rest of the list in place.
                                    file.Delete();
                                }
                                    WriteToFile("15 Days Files Deleted Successfully " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                           }
                            else
                            {
                                WriteToFile("No Files Available For 15 Days Slected " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                            }
                 
                        }
                        // The blocks for 30, 45, 60 and 90 days repeat the 15-day block with a
                        // different cut-off and log text; since the strings differ, at most one
                        // block runs.
                        if (ce.PurgingState == "30 Days Ago")
                        {
                            var filesPaths = Directory.GetFiles(ce.DBLOCATIONSAVE.ToString(), "*_WELRAREN.zip").Select(str => new FileInfo(str)).Where(file => file.LastAccessTime < DateTime.Now.AddDays(-30)).ToList();

                            if (filesPaths.Count != 0)
                            {
                                foreach (FileInfo file in filesPaths)
                                        {
                                    file.Delete();
                                }
                                    WriteToFile("30 Days Files Deleted Successfully " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                                }
                            else
                            {
                                WriteToFile("No Files Available For 30 Days Slected " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                            }
                        }
                        if (ce.PurgingState == "45 Days Ago")
                        {

                            var filesPaths = Directory.GetFiles(ce.DBLOCATIONSAVE.ToString(), "*_WELRAREN.zip").Select(str => new FileInfo(str)).Where(file => file.LastAccessTime < DateTime.Now.AddDays(-45)).ToList();

                            if (filesPaths.Count != 0)
                            {
                                foreach (FileInfo file in filesPaths)
                                            {
                                    file.Delete();
                                   }
                                  WriteToFile("45 Days Files Deleted Successfully " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                              }
                            else
                            {
                                WriteToFile("No Files Available For 45 Days Slected " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                            }
 
                       }
                        if (ce.PurgingState == "60 Days Ago")
                        {

                            var filesPaths = Directory.GetFiles(ce.DBLOCATIONSAVE.ToString(), "*_WELRAREN.zip").Select(str => new FileInfo(str)).Where(file => file.LastAccessTime < DateTime.Now.AddDays(-60)).ToList();

                            if (filesPaths.Count != 0)
                            {
                                foreach (FileInfo file in filesPaths)
                                {
                                    file.Delete();
                                }
                                WriteToFile("60 Days Files Deleted Successfully " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                WriteToFile("No Files Available For 60 Days Slected " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                            }
                        }
                        if (ce.PurgingState == "90 Days Ago")
                        {

                            var filesPaths = Directory.GetFiles(ce.DBLOCATIONSAVE.ToString(), "*_WELRAREN.zip").Select(str => new FileInfo(str)).Where(file => file.LastAccessTime < DateTime.Now.AddDays(-90)).ToList();

                            if (filesPaths.Count != 0)
                            {
                                foreach (FileInfo file in filesPaths)
                                {
                                    file.Delete();
                                }
                                WriteToFile("90 Days Files Deleted Successfully " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                WriteToFile("No Files Available For 90 Days Slected " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                            }
                        }

                    }
                    else
                    {
                         WriteToFile("Plz Load Data or Fill the Forms And Save " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                    }
                           
        }
        /// <summary>
        /// Runs once at start and once per timer firing; any exception from reading the settings,
        /// from Purging or from the timer setup is logged in the catch below and stops the service.
        /// </summary>
        public void ScheduleService()
        {
            try
            {

                string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); // Telling which application data you need
                string LOGPATH = commonPath + @"\Ask4DBBackup";
                 string FILELOCATION = LOGPATH + @"\data.xml";

                    if (File.Exists(FILELOCATION))
                    {
                        
                        XmlSerializer xml = new XmlSerializer(typeof(FrmInformation));

                        FrmInformation ce;
                        using (FileStream fs = new FileStream(FILELOCATION, FileMode.Open, FileAccess.Read, FileShare.Read))
                            ce = (FrmInformation)xml.Deserialize(fs);

                        // The old timer is disposed before a new one replaces the field, so the
                        // old one no longer fires.
                        Schedular?.Dispose();
                        // This Timer constructor starts with an infinite due time and passes the
                        // timer itself as the callback state, so nothing fires until Change below.
                        Schedular = new Timer(new TimerCallback(SchedularCallback));
                        string mode = ce.BackUpTimeState.ToString();
                        WriteToFile("SelviZo Service Mode: " + mode + " {0}");

                        //Set the Default Time.
                        DateTime scheduledTime = DateTime.MinValue;

                        if (mode == "Every Day Backup")
                        {
                            //Get the Scheduled Time from the saved settings.
                      
                          dailytime = ce.DBTime.ToString();
                          // DateTime.Parse uses the current culture; a time-only value such as
                          // "14:30" gives today's date at that time.
                          scheduledTime = DateTime.Parse(dailytime);
                          // e.g. DBTime "14:30" checked at 15:00 runs the backup and purge now, on
                          // this thread, and targets 14:30 tomorrow; checked at 10:00 it runs
                          // nothing and targets 14:30 today.
                          if (DateTime.Now > scheduledTime)
                            {
                                //If Scheduled Time is passed set Schedule for the next day.                               
                                 Backupreal();
                                 Purging();
                                scheduledTime = scheduledTime.AddDays(1);
                            }
                        }
                        if (mode == "Weekly Backup")
                        {
                            //Get the Scheduled Time from the saved settings.

                            dailytime = ce.DBTime.ToString();
                            scheduledTime = DateTime.Parse(dailytime);
                            // With a time-only DBTime, a service start after that time on any day
                            // runs a backup at once and the next one seven days later, so the
                            // weekday is set by when the service starts, not by the settings.
                            if (DateTime.Now > scheduledTime)
                            {
                                //If Scheduled Time is passed set Schedule for the next week.

                                Backupreal();
                                Purging();
                                scheduledTime = scheduledTime.AddDays(7);
                            }
                        }
                        // Computed after any backup and purge, so their running time is already
                        // taken out of the wait.
                        TimeSpan timeSpan = scheduledTime.Subtract(DateTime.Now);
                        string schedule = string.Format("{0} day(s) {1} hour(s) {2} minute(s) {3} seconds(s)", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);

                        WriteToFile("SelviZo Service scheduled to run after: " + schedule + " {0}");

                        //Get the difference in Milliseconds between the Scheduled and Current Time.
                        int dueTime = Convert.ToInt32(timeSpan.TotalMilliseconds);

                        //Change the Timer's Due Time.
                        Schedular.Change(dueTime, Timeout.Infinite);
                    }
                    else
                    {
                         WriteToFile("Plz Load Data or Fill the Forms And Save " + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
                    }
            }
            catch (Exception ex)
            {
                WriteToFile("SelviZo Service Error on: {0} " + ex.Message + ex.StackTrace);

                //Stop the Service
                using (ServiceController service = new ServiceController("SelviZoService"))
                {
                    service.Stop();
                }
            }
            
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer fires; it empties Log.txt, so the log holds
        /// only the current cycle, and the timer passed in as state is not read.
        /// </summary>
        private void SchedularCallback(object e)
        {
            string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); // Telling which application data you need
            string LOGPATH = commonPath + @"\Ask4DBBackup";
            string FILENAME = LOGPATH + @"\Log.txt";
            File.WriteAllText(FILENAME, string.Empty);
            WriteToFile("SelviZo Service Log: {0}");
            this.ScheduleService();
        }

        /// <summary>
        /// Each {0} in the text becomes the current time; other braces are written as they are.
        /// </summary>
        private void WriteToFile(string text)
        {

            string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); // Telling which application data you need
            string LOGPATH = commonPath + @"\Ask4DBBackup";
            // The folder is recreated if it was removed while the service runs, since StreamWriter
            // does not create folders.
            if (!Directory.Exists(LOGPATH))
            {
               Directory.CreateDirectory(LOGPATH);
            }
                
                
                string path = LOGPATH + @"\Log.txt";
           

            // Append mode creates Log.txt when missing and adds to it otherwise; each call opens
            // and closes the file.
            using (StreamWriter writer = new StreamWriter(path, true))
            {
                // The time uses 12-hour hh with the current culture's AM/PM designator, e.g. 15:30
                // prints as 03:30:00 PM.
                writer.WriteLine(text.Replace("{0}", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt")));
                writer.Close();
            }
        }

        /// <summary>
        /// Disposes the component container only on explicit disposal and when one exists, then
        /// lets ServiceBase release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "PrivevoDBBService";
        }
    }
}
