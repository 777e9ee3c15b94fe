/*
 * Lets a user choose MySQL databases, save backup settings to XML, and run or purge backups from
 * those settings. Connecting lists every schema that holds a base table with a fixed name, pairs
 * each schema with the company names read from it, and shows them in a grid with a "select"
 * checkbox column. Save writes the server, credentials, ticked rows, target folder, schedule mode
 * and time, and purge age to an XML file, reloads the grid from that file, then restarts a Windows
 * service. Backup and Purging File read only the saved XML, not the screen, so Save must run
 * first. For each saved database, Backup exports a .sql file with MySqlBackup, zips it, deletes
 * the .sql and writes log lines; export events and a timer share the progress fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Configuration;
using DBBackupApp.Class;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using System.IO.Compression;

namespace DBBackupApp.Forms
{
    public partial class frmGeneralSetup : Form
    {
        public string mysqldumpPath = string.Empty;
        /// <summary>
        /// Shared by Createconnection and Backupreal; Backupreal replaces it for each database and
        /// its finally block closes whichever instance is current.
        /// </summary>
        MySqlConnection connection;

        /// <summary>
        /// SERVER through CUSTNAME are reset from the saved settings on every pass of the
        /// Backupreal loop; timerRead_Tick reads CUSTNAME to relabel the progress line.
        /// </summary>
        string SERVER;
        string DBNAME;
        string UID;
        string PASSWORD;
        string DBLOCATIONSAVE;
        string file;
        string CUSTNAME;
        private StreamWriter OutputStream;
        /// <summary>
        /// Holds the MySqlBackup for the database being exported now; CancelBackup needs it, so it
        /// must not be called before a backup has started.
        /// </summary>
        private MySqlBackup mb;
        /// <summary>
        /// timerRead refreshes the progress bar every 100 ms during an export; timerStop is a
        /// one-shot that stops timerRead 150 ms after an export completes.
        /// </summary>
        private Timer timerRead;
        private Timer timerStop;

        private string CurrentTableName = "";
        /// <summary>
        /// A snapshot of the last progress event; only PercentageComplete is read back, by the
        /// progress bar and the timer.
        /// </summary>
        private long TotalRowsInCurrentTable = 0, TotalRowsInAllTables = 0, CurrentRowInCurrentTable = 0, CurrentRowInAllTable = 0;
        private int TotalTables = 0, CurrentTableIndex = 0, PercentageComplete = 0, PercentageGetTotalRowsCompleted = 0;
        private bool stopTimer1 = false;

        public frmGeneralSetup()
        {
            InitializeComponent();
        }
        private void frmGeneralSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clear empties the grid and its header checkbox, so Load is enabled to let the saved
            // settings be shown again.
            Clear();
            btnLoad.Enabled = true;
            btnClear.Enabled = true;
        }
        private void Clear()
        {
            txtPassword.ResetText();
            txtPassword.ResetText();
            txtBckupFileLocation.ResetText();
            // The daily time picker goes back to the current time; the weekly pickers and the
            // radio buttons are left as they are.
            dtPicker.Value = System.DateTime.Now;

            // The data source must be detached before Rows.Clear, because a bound grid does not
            // allow its rows to be cleared directly; Controls.Clear removes the header checkbox
            // added by Createconnection.
            dgdataLoad.DataSource = null;
            dgdataLoad.Rows.Clear();
            dgdataLoad.Columns.Clear();
            dgdataLoad.Controls.Clear();
            dgdataLoad.Refresh();
        }
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // If the dialog is cancelled, SelectedPath stays at its starting value, which then
            // replaces the location text.
            FolderBrowserDialog Foldbrowsdiag = new FolderBrowserDialog();
            Foldbrowsdiag.ShowDialog();
            txtBckupFileLocation.Text = Foldbrowsdiag.SelectedPath.ToString();
        }
        //***Create  DB Connection******/
        public void Createconnection()
        {
            try
            {
                // No DATABASE is given, so the query below can see INFORMATION_SCHEMA for every
                // schema the account may read.
                string connectionString = "SERVER=" + txtSrvrName.Text + ";UID=" + txtUserId.Text + ";" +
                    "PASSWORD=" + txtPassword.Text + ";";

                connection = new MySqlConnection(connectionString);
                MySqlCommand objCommand = connection.CreateCommand();
                // Returns one row per schema that holds a base table with this fixed name; only
                // those schemas are offered for backup.
                objCommand.CommandText = "SELECT  table_schema " +
                  "FROM INFORMATION_SCHEMA.TABLES " +
                  "WHERE  TABLE_TYPE = 'BASE TABLE' and table_name='co_companyprofile' " +
                 "" +
                  "";
                connection.Open();
                MySqlDataReader myReader = objCommand.ExecuteReader();

                dgdataLoad.DataSource = null;
                dgdataLoad.Rows.Clear();

                DataTable dtFinalResult = new DataTable();
                DataTable dtFinal = new DataTable();
                DataColumn column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "DataBaseName";
                dtFinalResult.Columns.Add(column);

                // Each field of the row is joined into one string, and with a single column that
                // is just the schema name.
                while (myReader.Read())
                {
                    string values = "";
                    for (int i = 0; i < myReader.FieldCount; i++)
                        values += myReader.GetValue(i).ToString();
                    dtFinalResult.Rows.Add(values);
                }
                // Id is added only after the rows exist and is then set by position: three schemas
                // get Ids 1, 2 and 3.
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "Id";
                dtFinalResult.Columns.Add(column);
                for (int i = 0; i < dtFinalResult.Rows.Count; i++)
                {
                    dtFinalResult.Rows[i]["Id"] = i + 1;
                }

                myReader.Close();
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "CustomerName";
                dtFinal.Columns.Add(column);

                // The first reader must be closed before this loop, because one connection cannot
                // run a second command while a reader is still open on it.
                foreach (DataRow row in dtFinalResult.Rows)
                {
                    string values = "";
                    string DBName = row["DataBaseName"].ToString();
                    MySqlCommand cmdCompany = connection.CreateCommand();
                    // Backticks inside the name are doubled so the name stays one quoted
                    // identifier: a schema named a`b becomes `a``b`.
                    cmdCompany.CommandText = "select  CompanyName from  `" + DBName.Replace("`", "``") + "`. co_companyprofile ";
                    MySqlDataReader myReader1 = cmdCompany.ExecuteReader();
                    // Every row of each schema's table is appended, so a schema whose table has
                    // two rows adds two names and moves the later names down by one.
                    while (myReader1.Read())
                    {
                        values = "";
                        for (int i = 0; i < myReader1.FieldCount; i++)
                            values += myReader1.GetValue(i).ToString();
                        dtFinal.Rows.Add(values);
                    }
                    myReader1.Close();
                }


                // These Ids are also positional, so the nth company name gets the same Id as the
                // nth schema name, and that shared Id is the key the merge works on.
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "Id";
                dtFinal.Columns.Add(column);
                for (int i = 0; i < dtFinal.Rows.Count; i++)
                {
                    dtFinal.Rows[i]["Id"] = i + 1;
                }

                DataTable[] tables = new DataTable[] { dtFinalResult, dtFinal };

                // Both tables are passed with "Id" as the key column, and the merged result
                // becomes the grid's data source.
                DataTable mergedAllById = DBBackupApp.Class.MergeMethod.MergeAll(tables, "Id");
                dgdataLoad.DataSource = mergedAllById;

                //Adding New CheckBox Column
                DataGridViewCheckBoxColumn dgcCheck = new DataGridViewCheckBoxColumn();
                dgcCheck.Name = "select";
                dgcCheck.Width = 30;
                dgcCheck.DefaultCellStyle.Alignment
                = DataGridViewContentAlignment.MiddleCenter;
                // Inserted at index 0 and named "select"; btnSave_Click and save find the ticks by
                // that name.
                dgdataLoad.Columns.Insert(0, dgcCheck);
               
                //Adding Header CheckBox
                Rectangle rect = dgdataLoad.GetCellDisplayRectangle(0, -1, true);
                rect.X = rect.Location.X + (rect.Width / 4);
                CheckBox checkboxHeader = new CheckBox();
                checkboxHeader.Name = "checkboxHeader";
                checkboxHeader.Size = new Size(18, 18);
                // The checkbox is a child control of the grid, so clearing grid.Controls is what
                // removes it before a rebuild.
                checkboxHeader.Location = rect.Location; checkboxHeader.CheckedChanged += new EventHandler(checkboxHeader_CheckedChanged);
                dgdataLoad.Controls.Add(checkboxHeader);
                // Adding, deleting and resizing rows are turned off, so the grid holds exactly the
                // bound rows.
                dgdataLoad.AllowUserToAddRows = false;
                dgdataLoad.AllowUserToDeleteRows = false;
                dgdataLoad.AllowUserToResizeRows = false;
                // DisplayIndex changes only where a column is drawn, not its Columns index, so the
                // Columns[1] to [3] lines below still follow the order of the merged table.
                dgdataLoad.Columns["Id"].DisplayIndex = 1;
                dgdataLoad.Columns["CustomerName"].DisplayIndex = 2;
                dgdataLoad.Columns["DataBaseName"].DisplayIndex = 3;
                // Headers are assigned by position, which assumes the merged table's columns are
                // DataBaseName, Id and CustomerName in that order after the checkbox column.
                dgdataLoad.Columns[1].HeaderText = "Database Name";
                dgdataLoad.Columns[2].HeaderText = "Si.No ";
                dgdataLoad.Columns[3].HeaderText = "Customer Name";
                dgdataLoad.Columns[1].ReadOnly = true;
                dgdataLoad.Columns[2].ReadOnly = true;
                dgdataLoad.Columns[3].ReadOnly = true;
            }
            catch (MySqlException ex)
            {
                // Only two error numbers get a message: failure to reach the host, and number 0,
                // which is shown as a login problem. Any other MySqlException is caught and
                // nothing is shown.
                switch (ex.Number)
                {
                    case (int)MySqlErrorCode.UnableToConnectToHost:
                        MessageBox.Show("Please Enter Valid Server Name", "Server Name Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case 0:
                        MessageBox.Show("Please Check UserId or Password", "Login Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
        }
        private void checkboxHeader_CheckedChanged(object sender, EventArgs e)
        {       
            // Every row's checkbox cell (column 0) is set to the header box's state; the header
            // box is looked up by name each time rather than kept in a field.
            for (int i = 0; i < dgdataLoad.RowCount; i++)
            {
                dgdataLoad[0,i].Value = ((CheckBox)dgdataLoad.Controls.Find("checkboxHeader", true)[0]).Checked;
            }
            // EndEdit commits the current cell, so a cell that was being edited takes the new
            // value too.
            dgdataLoad.EndEdit();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The checks run in this order: server name, user id, backup folder, then at least one
            // ticked row. The first failure shows its own message and save is not called.
            bool flagview = false;
            if (txtSrvrName.Text != "")
            {
               
                if (txtUserId.Text != "")
                {
                    if (txtBckupFileLocation.Text != "")
                    {
                        bool Ischecked;
                        foreach (DataGridViewRow row in dgdataLoad.Rows)
                        {
                            // EditedFormattedValue also sees a tick that has not yet been
                            // committed in the current cell, so a box ticked just before clicking
                            // Save still counts.
                            Ischecked = Convert.ToBoolean(row.Cells["select"].EditedFormattedValue);
                            if (Ischecked)
                            {
                                flagview = true;
                                break;
                            }
                        }
                        if (flagview)
                        {
                            save();
                        }
                        else
                        {
                            MessageBox.Show("Please select Database from Grid !!", "Select Record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select Database save location path !!", "Select Data Base Location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Please Enter User Id !!", "User Id Empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Please Enter Server Name !!", "Server Name Empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void save()
        {
            try
            {
                FrmInformation objfrm = new FrmInformation();
                objfrm.SERVER = txtSrvrName.Text;
                objfrm.UID = txtUserId.Text;
                objfrm.PASSWORD = txtPassword.Text;
                DataTable table = (DataTable)dgdataLoad.DataSource;
                // Clone copies only the columns; ImportRow then copies each ticked row, so the
                // saved table holds just the chosen databases.
                DataTable dt = table.Clone();


                // The cast through DataRowView needs a grid bound to a DataTable; Createconnection
                // and loadData both bind one.
                var rows = from r in dgdataLoad.Rows.OfType<DataGridViewRow>()
                           where Convert.ToBoolean(r.Cells["select"].Value) // checkbox column
                           select ((DataRowView)r.DataBoundItem).Row;
                foreach (var row in rows)
                    dt.ImportRow(row);

                objfrm.DT = dt;
                objfrm.DBLOCATIONSAVE = txtBckupFileLocation.Text;
                // The checked radio button's Text is stored as the mode. loadData matches the
                // exact texts "Every Day Backup" and "Weekly Backup", so renaming a button stops
                // its setting from loading back.
                foreach (Control c in pnlOptionBackup.Controls)
                {
                    if (c is RadioButton)
                    {
                        RadioButton rb = c as RadioButton;
                        if (rb.Checked)
                        {
                            objfrm.BackUpTimeState = rb.Text;
                            if (rdEvryDay.Checked)
                            {
                                // HH:mm gives a 24-hour time, so 2:05 PM is stored as "14:05";
                                // loadData and NextBackupTime parse this string.
                                objfrm.DBTime = dtPicker.Value.ToString("HH:mm");
                            }
                            if (rdWeklyTime.Checked)
                            {
                                objfrm.DBTime = dtpickerwklyTime.Value.ToString("HH:mm");
                            }
                        }
                    }
                }

                foreach (Control c in pnlBackupFile.Controls)
                {
                    if (c is RadioButton)
                    {
                        RadioButton rb = c as RadioButton;
                        if (rb.Checked)
                        {
                            // Stored as the button text, for example "30 Days Ago"; loadData and
                            // btnPurgingFile_Click compare against these exact strings.
                            objfrm.PurgingState = rb.Text;
                        }
                    }
                }

                SaveDataXML.SaveData(objfrm, "data.xml");
                MessageBox.Show("Your Settings Save Successfully", "Success Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Clear empties the grid first, then loadData rebuilds it from the XML file, so
                // the screen shows what was read back from disk.
                Clear();
                btnClear.Enabled = true;
                btnLoad.Enabled = true;
                loadData();
                // Any failure to stop or start the service is caught inside RestartWindowsService
                // and shown there, so it does not reach the catch below.
                RestartWindowsService("SelviZoService");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void RunAsAdmin()
        {
            ProcessStartInfo proc = new ProcessStartInfo();
            proc.UseShellExecute = true;
            proc.WorkingDirectory = Environment.CurrentDirectory;
            proc.FileName = Application.ExecutablePath;
            proc.Verb = "runas";

            try
            {
                RestartWindowsService("SelviZoService");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void RestartWindowsService(string serviceName)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                // The service is stopped only when it is running or starting; in any other state
                // the call moves straight to the wait.
                if ((service.Status.Equals(ServiceControllerStatus.Running)) || (service.Status.Equals(ServiceControllerStatus.StartPending)))
                {
                    service.Stop();
                }
                // Throws a timeout exception if the service has not stopped within 30 seconds, and
                // then Start is never reached.
                service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));

                // now start the service
                service.Start();
                // Waits up to 30 seconds more for Running; the success message appears only when
                // both waits have passed.
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                MessageBox.Show("Your Settings Configured Successfully Service Was Restart", "Service Reatart Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public static void RestartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                // Both waits share one budget: the time spent stopping is taken from the timeout
                // given to starting. With 30000 ms and a stop that takes 12000 ms, the start wait
                // gets 18000 ms.
                int millisec1 = Environment.TickCount;
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                // Unlike RestartWindowsService, Stop is called whatever the current status is.
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                // count the rest of the timeout
                int millisec2 = Environment.TickCount;
                timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnDBConnect_Click(object sender, EventArgs e)
        {
            if (txtSrvrName.Text != "" && txtUserId.Text != "")
            {
                // The grid and its header checkbox are removed before Createconnection adds new
                // ones, so repeated connects do not stack header checkboxes.
                dgdataLoad.DataSource = null;
                dgdataLoad.Rows.Clear();
                dgdataLoad.Columns.Clear();
                dgdataLoad.Controls.Clear();
                Createconnection();
            }
            else
            {
                MessageBox.Show("Please enter Server Name or  UserId ", "DB Connection Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmGeneralSetup_Load(object sender, EventArgs e)
        {
            // These defaults apply only until loadData; if the XML file exists, its saved mode,
            // time and purge age replace them.
            rdEvryDay.Checked = true;
            rd15daysago.Checked = true;
            loadData();
            btnSave.Enabled = true;
            btnLoad.Enabled = true;
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the export runs and is enabled again in Backupreal's
            // finally block, even after an error.
            btnBackup.Enabled = false;
            Backupreal();

        }
        public void Backupreal()
        {
            try
            {
                // The same folder path is built in loadData, WriteToFile and btnPurgingFile_Click;
                // a change to the folder or file name must be made in all of them.
                string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Ask4DBBackup";
                string logfile;
                string xmlPath = appFolder + "\\data.xml";
                logfile = appFolder + "\\Log.txt";
                // Without the XML file nothing happens and no message is shown.
                if (File.Exists(xmlPath))
                {
                    // The log is emptied at the start of each run, so it holds only the latest
                    // run's lines.
                    File.WriteAllText(logfile, string.Empty);
                    XmlSerializer serializer = new XmlSerializer(typeof(FrmInformation));
                    FrmInformation cust;
                    using (FileStream myFileStream = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        cust = (FrmInformation)serializer.Deserialize(myFileStream);
                    WriteToFile("Database Backup Started: " + DateTime.Now);
                    for (int k = 0; k < cust.DT.Rows.Count; k++)
                    {
                        lblPercentage.Text = "";
                        lblDbName.Text = "";
                        SERVER = cust.SERVER.ToString();
                        UID = cust.UID.ToString();
                        PASSWORD = cust.PASSWORD.ToString();
                        DBNAME = cust.DT.Rows[k]["DataBaseName"].ToString();
                        CUSTNAME = cust.DT.Rows[k]["CustomerName"].ToString();
                        DBLOCATIONSAVE = cust.DBLOCATIONSAVE.ToString();
                        // Dots are removed and spaces become underscores before the name goes into
                        // file names: "My Shop." becomes "My_Shop".
                        CUSTNAME = CUSTNAME.Replace(".", "");
                        CUSTNAME = CUSTNAME.Replace(" ", "_");
                        lblDbName.Text = "Now Backup Database is:- " + CUSTNAME;
                        lblDbName.Update();
                        // The file name is the cleaned customer name, a 12-digit yyyyMMddHHmm
                        // timestamp and a fixed suffix, inside the saved folder.
                        file = DBLOCATIONSAVE + "\\" + CUSTNAME + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture) + "_WELRAREN.sql";
                        // connectionString1 names the database for MySqlBackup. connectionString2
                        // leaves it out, so the existence check can connect even when that
                        // database is missing.
                        string connectionString1 = "SERVER=" + SERVER + ";DATABASE=" + DBNAME + ";UID=" + UID + ";" +
                             "PASSWORD=" + PASSWORD + ";";
                        string connectionString2 = "SERVER=" + SERVER + ";UID=" + UID + ";" +
                            "PASSWORD=" + PASSWORD + ";CharSet=utf8;";

                        connection = new MySqlConnection(connectionString2);
                        MySqlCommand command1 = connection.CreateCommand();
                        // The schema name is passed as a parameter; a count of 0 means the saved
                        // database no longer exists on the server.
                        command1.CommandText = "SELECT count(*) FROM INFORMATION_SCHEMA.SCHEMATA WHERE schema_name=@schemaName;";
                        command1.Parameters.AddWithValue("@schemaName", DBNAME);
                        connection.Open();
                        MySqlDataReader rdr = command1.ExecuteReader();
                        if (rdr.Read())
                        {

                            // A missing database gets a message and a failure line in the log, and
                            // the loop moves on to the next saved row.
                            if (Convert.ToInt32(rdr[0].ToString()) < 1)
                            {
                                MessageBox.Show("No Database Available in " + DBNAME + "Database Server", "DatabaseError");
                                WriteToFile("Database Name: " + CUSTNAME + " Backup Failure");
                                connection.Close();
                                continue;
                            }
                        }
                        rdr.Close();
                        connection.Close();
                        mb = new MySqlBackup(connectionString1);
                        mb.ExportInfo.FileName = file;
                        // Any earlier timer is stopped before it is replaced; otherwise it would
                        // keep ticking with no reference left to stop it.
                        if (timerRead != null) timerRead.Stop();
                        timerRead = new Timer();
                        timerRead.Interval = 100;
                        timerRead.Tick += new EventHandler(timerRead_Tick);
                        timerRead.Start();

                        // Handlers are attached to a new MySqlBackup for each database, so each
                        // instance has only one subscription.
                        mb.ExportProgressChanged += new MySqlBackup.exportProgressChange(mb_ExportProgressChanged);
                        mb.ExportCompleted += new MySqlBackup.exportComplete(mb_ExportCompleted);
                        mb.Export();

                        string zipPath = DBLOCATIONSAVE + "\\" + CUSTNAME + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture) + "_WELRAREN.zip";
                        string FileToZip = CUSTNAME + DateTime.Now.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture) + "_WELRAREN.sql";

                        // Update mode opens the zip if it exists or creates it, and the entry
                        // inside is named with the .sql file name only, without its folder.
                        using (ZipArchive archive = ZipFile.Open(zipPath, ZipArchiveMode.Update))
                        {
                            archive.CreateEntryFromFile(file, FileToZip);
                            // The .sql file is deleted once its contents have been copied into the
                            // archive entry, so only the .zip is left in the folder.
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                        }
                    }

                    MessageBox.Show("Database Backup Saved Successfully " + DBLOCATIONSAVE + " In this Location", "DB Backup Success Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    WriteToFile("Database Backup Stopped : " + DateTime.Now);
                    // Uses the saved time of the last settings read and only writes the next run's
                    // delay to the log.
                    NextBackupTime(cust.DBTime);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The finally runs whether the run finished, returned early or threw, so the
                // connection is closed and Backup becomes usable again.
                if (connection != null) connection.Close();
                btnBackup.Enabled = true;
            }
        }

        private void mb_ExportProgressChanged(object sender, ExportProgressArg e)
        {
            PercentageGetTotalRowsCompleted = e.PercentageGetTotalRowsCompleted;
            PercentageComplete = e.PercentageCompleted;
            CurrentTableName = e.CurrentTableName;
            TotalRowsInCurrentTable = e.TotalRowsInCurrentTable;
            TotalRowsInAllTables = e.TotalRowsInAllTables;
            CurrentRowInCurrentTable = e.CurrentRowInCurrentTable;
            CurrentRowInAllTable = e.CurrentRowInAllTable;
            TotalTables = e.TotalTables;
            CurrentTableIndex = e.CurrentTableIndex;
            // Setting Value throws if it falls outside the bar's Minimum to Maximum, which is 0 to
            // 100 unless changed, so the percentage must stay in that range.
            pgbarbackup.Value = PercentageComplete;
            lblPercentage.Text = "Status: " + PercentageComplete + "% Completed";
        }
        private void timerRead_Tick(object sender, EventArgs e)
        {
            pgbarbackup.Value = PercentageComplete;
            lblDbName.Text = "Now Backup Database is:- " + CUSTNAME;
        }
        public void CancelBackup()
        {
            // Asks the current MySqlBackup instance to stop its export.
            mb.CancelExport();
        }
        void mb_ExportCompleted(object sender, ExportCompleteArg e)
        {
            // A new one-shot timer is made for each completed export; timerRead keeps refreshing
            // for another 150 ms before timerStop_Tick stops it.
            timerStop = new Timer();
            timerStop.Interval = 150;
            timerStop.Tick += new EventHandler(timerStop_Tick);
            timerStop.Start();
        }
        private void timerStop_Tick(object sender, EventArgs e)
        {
            ((Timer)sender).Stop();
            // The sender is the timerStop that fired, stopped so it runs only once; timerRead is
            // stopped along with it.
            timerRead.Stop();
        }
        private void WriteToFile(string text)
        {
            // The folder is created on demand, so the first log line can be written before any
            // settings have been saved.
            string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Ask4DBBackup";
            // If directory does not exist, create it
            if (!Directory.Exists(appFolder))
            {
                Directory.CreateDirectory(appFolder);
            }
            appFolder += "\\Log.txt";
            // true opens the log in append mode; the file is emptied only by Backupreal at the
            // start of a run.
            using (StreamWriter writer = new StreamWriter(appFolder, true))
            {
                // A literal "{0}" in the text is replaced with the current time; the callers shown
                // add their own timestamps, so their text is written unchanged.
                writer.WriteLine(text.Replace("{0}", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt")));
                writer.Close();
            }
        }

        /**** Function To schedule Database Backup Time********/
        private void NextBackupTime(string text)
        {
            // Parsing a time string such as "14:30" gives that time today. If it has already
            // passed, the next one is tomorrow: at 16:00 it is 22 hours 30 minutes away.
            DateTime NextBakupTime = DateTime.Parse(text);
            if (DateTime.Now > NextBakupTime)
                NextBakupTime = NextBakupTime.AddDays(1);
            // Only the time of day is used, so the gap is always less than one day, whichever mode
            // was saved.
            TimeSpan diff = NextBakupTime.Subtract(DateTime.Now);
          
            var schedule = String.Format("{0} day(s) {1} hour(s) {2} minute(s) {3} seconds(s)", diff.Days, diff.Hours, diff.Minutes,diff.Seconds);

            WriteToFile("DB Service Scheduled to Run After: " + schedule);
            
        }

        private void cmbDBtoBackup_Click(object sender, EventArgs e)
        {
            // Same check as btnDBConnect_Click, but the grid is not cleared first.
            if (txtSrvrName.Text != "" && txtUserId.Text != "")
            {


                Createconnection();
            }
            else
            {
                MessageBox.Show("Please enter Server Name or  UserId ", "DB Connection Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            loadData();
            // Load is turned off after one use; Clear and Save turn it back on.
            btnLoad.Enabled = false;
            btnClear.Enabled = true;

         
        }

        public void loadData()
        {
            string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Ask4DBBackup";
            string xmlPath = appFolder + "\\data.xml";
            if (File.Exists(xmlPath))
            {
                dgdataLoad.DataSource = null;
                dgdataLoad.Rows.Clear();
                dgdataLoad.Columns.Clear();
                dgdataLoad.Controls.Clear();
                dgdataLoad.Refresh();
                XmlSerializer serializer = new XmlSerializer(typeof(FrmInformation));
                // Read-only access with FileShare.Read lets other readers open the file at the
                // same time.
                FileStream myFileStream = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                FrmInformation cust = (FrmInformation)serializer.Deserialize(myFileStream);
                txtSrvrName.Text = cust.SERVER;
                txtUserId.Text = cust.UID;
                txtPassword.Text = cust.PASSWORD;
                dgdataLoad.DataSource = null;
                dgdataLoad.Rows.Clear();
                // The saved table is bound directly, so its rows are the same DataRows that save
                // later imports from.
                dgdataLoad.DataSource = cust.DT;

                DataGridViewCheckBoxColumn dgcCheck = new DataGridViewCheckBoxColumn();
                // TrueValue and FalseValue make the cell hold plain booleans, which save converts
                // with Convert.ToBoolean.
                dgcCheck.TrueValue = true;
                dgcCheck.FalseValue = false;
                dgcCheck.ThreeState = false;
                dgcCheck.Name = "select";
                dgdataLoad.Columns.Insert(0, dgcCheck);
                dgcCheck.Selected = true;
                dgcCheck.Width = 30;
                dgcCheck.DefaultCellStyle.Alignment
                = DataGridViewContentAlignment.MiddleCenter; // put check box
                foreach (DataGridViewRow row in dgdataLoad.Rows)//looping Each row 
                {
                    // Every loaded row starts ticked, so saving again without changes keeps every
                    // saved database.
                    row.Cells["select"].Value = true; //select the Checkbox cell value 
                }
                dgdataLoad.AutoResizeColumns();
                dgdataLoad.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgdataLoad.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells; // autosize to fit contents (if it fits)
                dgdataLoad.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgdataLoad.AllowUserToAddRows = false;
                dgdataLoad.AllowUserToDeleteRows = false;
                dgdataLoad.AllowUserToResizeRows = false;
                // As in Createconnection, DisplayIndex changes only the visual order, so the
                // HeaderText lines still address the table's own column positions.
                dgdataLoad.Columns["Id"].DisplayIndex = 1;
                dgdataLoad.Columns[3].HeaderText = "Customer Name ";
                dgdataLoad.Columns[1].HeaderText = "Database Name ";
                dgdataLoad.Columns[2].HeaderText = "Si.No";
                dgdataLoad.Columns["Id"].DisplayIndex = 1;
                dgdataLoad.Columns["CustomerName"].DisplayIndex = 2;
                dgdataLoad.Columns["DataBaseName"].DisplayIndex = 3;
                dgdataLoad.Columns[0].ReadOnly = false;
                dgdataLoad.Columns[1].ReadOnly = true;
                dgdataLoad.Columns[2].ReadOnly = true;
                dgdataLoad.Columns[3].ReadOnly = true;
                txtBckupFileLocation.Text = cust.DBLOCATIONSAVE;

                // Only these exact texts are recognised; any other stored value leaves the radio
                // buttons and time pickers as they were.
                if (cust.BackUpTimeState == "Weekly Backup")
                {
                    rdWeklyTime.Checked = true;
                    // ParseExact needs exactly "HH:mm", such as "09:05"; any other form throws a
                    // FormatException, which loadData does not catch.
                    dtpickerwklyTime.Value = DateTime.ParseExact(cust.DBTime.ToString(), "HH:mm", CultureInfo.InvariantCulture);
                }
                if (cust.BackUpTimeState == "Every Day Backup")
                {
                    rdEvryDay.Checked = true;
                    dtPicker.Value = DateTime.ParseExact(cust.DBTime.ToString(), "HH:mm", CultureInfo.InvariantCulture);
                }
                // These checks compare against the radio button texts stored by save; with no
                // match, the purge choice keeps its current selection.
                if (cust.PurgingState == "15 Days Ago")
                {
                    rd15daysago.Checked = true;
                }
                if (cust.PurgingState == "30 Days Ago")
                {
                    rd30daysago.Checked = true;
                }
                if (cust.PurgingState == "45 Days Ago")
                {
                    rd45daysago.Checked = true;
                }
                if (cust.PurgingState == "60 Days Ago")
                {
                    rd60daysago.Checked = true;
                }
                if (cust.PurgingState == "90 Days Ago")
                {
                    rd90daysago.Checked = true;
                }

                myFileStream.Close();
            }
            else
            {
                // Shown on every form load until a settings file exists.
                MessageBox.Show("Configuration Setup File was Not Created,Please Setup Configuration File.", "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Application.Exit is called only after a Yes; No leaves the form open.
            if (MessageBox.Show("Do you want to exit?", "DB Backup Close", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                Application.Exit();
        }

        private void rdEvryDay_CheckedChanged(object sender, EventArgs e)
        {
            // The handler does not check whether the button became checked or unchecked; it always
            // shows the daily picker and hides the weekly pickers.
            dtpickerWeekly.Visible = false;
            dtpickerwklyTime.Visible = false;
            dtPicker.Visible = true;
        }

        private void rdWeklyTime_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the weekly date and time pickers and hides the daily one, again without
            // checking the new Checked value.
            dtpickerWeekly.Visible = true;
            dtpickerwklyTime.Visible = true;
            dtPicker.Visible = false;
        }
        private void btnPurgingFile_Click(object sender, EventArgs e)
        {
            string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Ask4DBBackup";
            string xmlPath = appFolder + "\\data.xml";
            // With no settings file nothing happens and no message is shown.
            if (File.Exists(xmlPath))
            {
              try
              {
                XmlSerializer serializer = new XmlSerializer(typeof(FrmInformation));
                FrmInformation cust;
                using (FileStream myFileStream = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    cust = (FrmInformation)serializer.Deserialize(myFileStream);
                // Listing the folder throws if it does not exist, and the catch below shows that
                // message.
                string[] fileArrays = Directory.GetFiles(cust.DBLOCATIONSAVE.ToString());
                // PurgingState holds one stored text, so at most one of the five branches runs;
                // with no match nothing is deleted and no message appears.
                if (cust.PurgingState == "15 Days Ago")
                {
                    // Only zips matching the backup suffix pattern are selected, aged by last
                    // access time: with 15 days, a zip last opened 16 days ago is deleted and one
                    // opened 10 days ago is kept.
                    List<FileInfo> files = Directory.GetFiles(cust.DBLOCATIONSAVE.ToString(), "*_WELRAREN.zip").Select(str => new FileInfo(str)).Where(file => file.LastAccessTime < DateTime.Now.AddDays(-15)).ToList();
                    if (files.Count != 0)
                    {
                        foreach (FileInfo file in files)
                        {
                            // A delete failure ends the loop at that file; files already deleted
                            // stay deleted and the catch shows the error.
                            file.Delete();
                        }
                        MessageBox.Show("15 Days Files Deleted Successfully.", "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("No Files Available For 15 Days Slected.", "Alert Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                if (cust.PurgingState == "30 Days Ago")
                {
                    // Same selection with a 30-day limit on last access time.
                    List<FileInfo> files = Directory.GetFiles(cust.DBLOCATIONSAVE.ToString(), "*_WELRAREN.zip").Select(str => new FileInfo(str)).Where(file => file.LastAccessTime < DateTime.Now.AddDays(-30)).ToList();
                    if (files.Count != 0)
                    {
                        foreach (FileInfo file in files)
                        {
                            file.Delete();
                        }
                        MessageBox.Show("30 Days Files Deleted Successfully.", "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("No Files Available For 30 Days Slected.", "Alert Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                if (cust.PurgingState == "45 Days Ago")
                {
                    // Same selection with a 45-day limit.
                    List<FileInfo> files = Directory.GetFiles(cust.DBLOCATIONSAVE.ToString(), "*_WELRAREN.zip").Select(str => new FileInfo(str)).Where(file => file.LastAccessTime < DateTime.Now.AddDays(-45)).ToList();
                    if (files.Count != 0)
                    {
                        foreach (FileInfo file in files)
                        {
                            file.Delete();
                        }
                        MessageBox.Show("45 Days Files Deleted Successfully.", "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("No Files Available For 45 Days Slected.", "Alert Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                if (cust.PurgingState == "60 Days Ago")
                {
                    // Same selection with a 60-day limit.
                    List<FileInfo> files = Directory.GetFiles(cust.DBLOCATIONSAVE.ToString(), "*_WELRAREN.zip").Select(str => new FileInfo(str)).Where(file => file.LastAccessTime < DateTime.Now.AddDays(-60)).ToList();
                    if (files.Count != 0)
                    {
                        foreach (FileInfo file in files)
                        {
                            file.Delete();
                        }
                        MessageBox.Show("60 Days Files Deleted Successfully.", "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("No Files Available For 60 Days Slected.", "Alert Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                if (cust.PurgingState == "90 Days Ago")
                {
                    // Same selection with a 90-day limit.
                    List<FileInfo> files = Directory.GetFiles(cust.DBLOCATIONSAVE.ToString(), "*_WELRAREN.zip").Select(str => new FileInfo(str)).Where(file => file.LastAccessTime < DateTime.Now.AddDays(-90)).ToList();
                    if (files.Count != 0)
                    {
                        foreach (FileInfo file in files)
                        {
                            file.Delete();
                        }
                        MessageBox.Show("90 Days Files Deleted Successfully.", "Information Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("No Files Available For 90 Days Slected.", "Alert Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
              }
              catch (Exception ex)
              {
                  MessageBox.Show(ex.Message);
              }
            }
        }

        private void pnlTimeSetup_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
