/*
 * Drives the setup window through its buttons, grid and pickers as a user would, on the test's own
 * thread. The tests check the message boxes it raises, the data.xml it writes and the backups it
 * makes. Each test opens a fresh window with Open, and Press clicks a button while Ui.Messages
 * answers the boxes and returns their texts in order. Most tests first delete data.xml or write it
 * with Env.Settings, and some make databases with Env.Databases, because the window reads data.xml
 * when it opens and lists the server's databases on DB Connect. Backups land in a fresh temporary
 * folder that Env.Files and Env.DumpInZip inspect afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DBBackupApp.Forms;
using Xunit;

namespace DBBackup.Tests
{
    public class SetupWindowTests
    {
        /// <summary>
        /// Show raises the window's Load, and Ui.Messages answers any boxes it opens; their texts
        /// come back through messages.
        /// </summary>
        static frmGeneralSetup Open(out List<string> messages)
        {
            var form = new frmGeneralSetup();
            messages = Ui.Messages(form.Show);
            return form;
        }

        static DataGridView Grid(Form form) => form.Find<DataGridView>("dgdataLoad");

        /// <summary>
        /// The four cells of a grid row, in the order the tests compare them: the tick, database,
        /// Id and customer.
        /// </summary>
        static object[] Row(DataGridViewRow row) =>
            new[] { row.Cells["select"].Value, row.Cells["DataBaseName"].Value, row.Cells["Id"].Value, row.Cells["CustomerName"].Value };

        [Fact]
        public void Opening_fills_the_window_from_data_xml_with_its_saved_mode_and_purge_age_or_says_it_is_missing()
        {
            // Without data.xml the window opens with one box saying so.
            File.Delete(Env.DataXml);
            using (Open(out var messages))
                Assert.Equal(new[] { "Configuration Setup File was Not Created,Please Setup Configuration File." }, messages);

            string folder = Env.NewFolder();
            Env.Settings(folder, "Weekly Backup", "21:15", "30 Days Ago", "dbbtest_a=Alpha Co.", "dbbtest_b=Beta");
            using (var form = Open(out var messages))
            {
                Assert.Empty(messages);
                Assert.Equal("localhost", form.Find<TextBox>("txtSrvrName").Text);
                Assert.Equal("root", form.Find<TextBox>("txtUserId").Text);
                Assert.Equal(Env.Password, form.Find<TextBox>("txtPassword").Text);
                Assert.Equal(folder, form.Find<TextBox>("txtBckupFileLocation").Text);
                // Rows loaded from data.xml come back ticked, with the Ids that Settings gave
                // them.
                Assert.Equal(new[] { new object[] { true, "dbbtest_a", 1, "Alpha Co." }, new object[] { true, "dbbtest_b", 2, "Beta" } },
                    Grid(form).Rows.Cast<DataGridViewRow>().Select(Row));
                // The saved mode selects the weekly radio and its time picker; "30 Days Ago"
                // selects the matching purge radio.
                Assert.True(form.Find<RadioButton>("rdWeklyTime").Checked);
                Assert.Equal("21:15", form.Find<DateTimePicker>("dtpickerwklyTime").Value.ToString("HH:mm"));
                Assert.True(form.Find<RadioButton>("rd30daysago").Checked);
            }
        }

        [Fact]
        public void DB_Connect_lists_the_databases_holding_co_companyprofile_with_their_company_names()
        {
            Env.Databases(3, "dbbtest_a=Alpha Co.", "dbbtest_b=Beta");
            File.Delete(Env.DataXml);
            using (var form = Open(out _))
            {
                // With no data.xml the window starts with server localhost and user root, so only
                // the password is typed in.
                form.Find<TextBox>("txtPassword").Text = Env.Password;
                Assert.Empty(form.Press("btnDBConnect"));

                var rows = Grid(form).Rows.Cast<DataGridViewRow>().ToList();
                // Ids run 1, 2, 3 over every listed row, including any other database on the
                // server that holds co_companyprofile, so the two test databases are picked out
                // below.
                Assert.Equal(Enumerable.Range(1, rows.Count), rows.Select(r => (int)r.Cells["Id"].Value));
                var listed = rows.Where(r => new[] { "dbbtest_a", "dbbtest_b" }.Contains(r.Cells["DataBaseName"].Value)).ToList();
                Assert.Equal(new[] { "dbbtest_a Alpha Co.", "dbbtest_b Beta" }, listed.Select(r => r.Cells["DataBaseName"].Value + " " + r.Cells["CustomerName"].Value));

                ((CheckBox)Grid(form).Controls.Find("checkboxHeader", true).Single()).Checked = true;
                // Ticking the header checkbox in the grid ticks every row's select cell.
                Assert.All(rows, r => Assert.Equal(true, r.Cells["select"].Value));
            }
        }

        [Fact]
        public void DB_Connect_tells_an_empty_user_an_unknown_host_and_a_wrong_password_apart()
        {
            File.Delete(Env.DataXml);
            using (var form = Open(out _))
            {
                // Each press must raise exactly one box, and the three cases give three different
                // texts: an empty user, a host that does not resolve, then a wrong password on a
                // reachable host.
                form.Find<TextBox>("txtUserId").Text = "";
                Assert.Equal(new[] { "Please enter Server Name or  UserId " }, form.Press("btnDBConnect"));

                form.Find<TextBox>("txtUserId").Text = "root";
                form.Find<TextBox>("txtSrvrName").Text = "nohost.invalid";
                Assert.Equal(new[] { "Please Enter Valid Server Name" }, form.Press("btnDBConnect"));

                form.Find<TextBox>("txtSrvrName").Text = "localhost";
                form.Find<TextBox>("txtPassword").Text = Env.Password + "-wrong";
                Assert.Equal(new[] { "Please Check UserId or Password" }, form.Press("btnDBConnect"));
            }
        }

        [Fact]
        public void Browse_puts_the_chosen_folder_into_Backup_File_Location()
        {
            File.Delete(Env.DataXml);
            // The dialog's tree starts at the desktop.
            string folder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "dbbtest_browse")).FullName;
            using (var form = Open(out _))
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // Chooses the folder in the dialog's tree, as a user does, and presses OK.
                timer.Tick += (s, e) =>
                {
                    // The only other open form is the folder dialog. SelectedPath is set by
                    // reflection because it is found on the tree's runtime type, not on TreeView.
                    foreach (var dialog in Application.OpenForms.OfType<Form>().Where(f => f != form).ToList())
                    {
                        var tree = dialog.Controls.OfType<TreeView>().Single();
                        tree.GetType().GetProperty("SelectedPath").SetValue(tree, folder);
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    }
                };
                timer.Start();
                // The click returns only after the timer has pressed OK in the modal dialog, so
                // the text box is read after the choice.
                form.Find<Button>("btnBrowse").PerformClick();
                Assert.Equal(folder, form.Find<TextBox>("txtBckupFileLocation").Text);
            }
        }

        [Fact]
        public void Save_writes_the_ticked_rows_the_weekly_time_and_the_purge_age()
        {
            Env.Databases(3, "dbbtest_a=Alpha Co.", "dbbtest_b=Beta");
            File.Delete(Env.DataXml);
            string folder = Env.NewFolder();
            using (var form = Open(out _))
            {
                form.Find<TextBox>("txtPassword").Text = Env.Password;
                form.Press("btnDBConnect");
                // Only dbbtest_b is ticked; rows listed by DB Connect start unticked.
                Grid(form).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["DataBaseName"].Value == "dbbtest_b").Cells["select"].Value = true;
                form.Find<TextBox>("txtBckupFileLocation").Text = folder;
                form.Find<RadioButton>("rdWeklyTime").Checked = true;
                // Only the time of day is saved: 7:45 today is written as "07:45".
                form.Find<DateTimePicker>("dtpickerwklyTime").Value = DateTime.Today.AddHours(7).AddMinutes(45);
                form.Find<RadioButton>("rd45daysago").Checked = true;

                Assert.Equal("Your Settings Save Successfully", form.Press("btnSave").First());
            }
            var saved = Env.SavedSettings();
            // Names first, then customers: with the single ticked row this is exactly dbbtest_b
            // then Beta, so the unticked rows must not be saved.
            Assert.Equal(new object[] { "dbbtest_b", "Beta" }, saved.DT.Rows.Cast<System.Data.DataRow>().Select(r => r["DataBaseName"] + "").Concat(saved.DT.Rows.Cast<System.Data.DataRow>().Select(r => r["CustomerName"] + "")));
            Assert.Equal(new[] { "localhost", "root", Env.Password, folder, "Weekly Backup", "07:45", "45 Days Ago" },
                new[] { saved.SERVER, saved.UID, saved.PASSWORD, saved.DBLOCATIONSAVE, saved.BackUpTimeState, saved.DBTime, saved.PurgingState });
        }

        [Fact]
        public void Save_asks_for_each_missing_field_and_for_a_ticked_row()
        {
            File.Delete(Env.DataXml);
            using (var form = Open(out _))
            {
                // The checks run in this order: server, user, backup location, then a ticked row.
                // Each box stops the save, so data.xml is still absent at the end.
                form.Find<TextBox>("txtSrvrName").Text = "";
                Assert.Equal(new[] { "Please Enter Server Name !!" }, form.Press("btnSave"));
                form.Find<TextBox>("txtSrvrName").Text = "localhost";
                form.Find<TextBox>("txtUserId").Text = "";
                Assert.Equal(new[] { "Please Enter User Id !!" }, form.Press("btnSave"));
                form.Find<TextBox>("txtUserId").Text = "root";
                Assert.Equal(new[] { "Please select Database save location path !!" }, form.Press("btnSave"));

                Env.Databases(3, "dbbtest_a=Alpha Co.");
                form.Find<TextBox>("txtPassword").Text = Env.Password;
                form.Press("btnDBConnect");
                form.Find<TextBox>("txtBckupFileLocation").Text = Env.NewFolder();
                Assert.Equal(new[] { "Please select Database from Grid !!" }, form.Press("btnSave"));
            }
            Assert.False(File.Exists(Env.DataXml));
        }

        [Fact]
        public void Load_fills_the_window_from_data_xml_again()
        {
            string folder = Env.NewFolder();
            Env.Settings(folder, "Every Day Backup", "06:30", "60 Days Ago", "dbbtest_a=Alpha Co.");
            using (var form = Open(out _))
            {
                // Every edited field differs from data.xml, so Load must restore each one.
                form.Find<TextBox>("txtSrvrName").Text = "elsewhere";
                form.Find<TextBox>("txtBckupFileLocation").Text = "";
                form.Find<RadioButton>("rd15daysago").Checked = true;
                form.Find<DateTimePicker>("dtPicker").Value = DateTime.Now;

                Assert.Empty(form.Press("btnLoad"));
                Assert.Equal("localhost", form.Find<TextBox>("txtSrvrName").Text);
                Assert.Equal(folder, form.Find<TextBox>("txtBckupFileLocation").Text);
                Assert.True(form.Find<RadioButton>("rd60daysago").Checked);
                // An Every Day mode sets the daily picker dtPicker, not the weekly ones.
                Assert.Equal("06:30", form.Find<DateTimePicker>("dtPicker").Value.ToString("HH:mm"));
                Assert.Equal(new object[] { true, "dbbtest_a", 1, "Alpha Co." }, Row(Grid(form).Rows[0]));
            }
        }

        [Fact]
        public void Clear_All_empties_the_password_folder_and_grid_and_works_on_an_empty_grid()
        {
            File.Delete(Env.DataXml);
            // On an empty grid Clear All must raise no box.
            using (var form = Open(out _))
                Assert.Empty(form.Press("btnClear"));

            Env.Settings(Env.NewFolder(), "Every Day Backup", "06:30", "15 Days Ago", "dbbtest_a=Alpha Co.");
            using (var form = Open(out _))
            {
                form.Press("btnClear");
                Assert.Equal("", form.Find<TextBox>("txtPassword").Text);
                Assert.Equal("", form.Find<TextBox>("txtBckupFileLocation").Text);
                // The grid loses its columns, not just its rows.
                Assert.Empty(Grid(form).Columns);
                // The daily picker is reset to the current time, within the last minute.
                Assert.InRange(form.Find<DateTimePicker>("dtPicker").Value, DateTime.Now.AddMinutes(-1), DateTime.Now);
            }
        }

        [Fact]
        public void Backup_zips_each_saved_database_and_logs_one_that_no_longer_exists()
        {
            Env.Databases(3, "dbbtest_missing", "dbbtest_a=Alpha Co.");
            string folder = Env.NewFolder();
            Env.Settings(folder, "Every Day Backup", "06:30", "15 Days Ago", "dbbtest_missing=Gone Ltd", "dbbtest_a=Alpha Co.");
            using (var form = Open(out _))
            {
                // The missing database gets its own box, but the loop goes on to the next one.
                // That box joins the database name to the words around it without spaces, and the
                // success box names the folder.
                Assert.Equal(new[] { "No Database Available in dbbtest_missingDatabase Server", "Database Backup Saved Successfully " + folder + " In this Location" },
                    form.Press("btnBackup"));
                // After the run the button is enabled again, the bar stands at 100 and the label
                // keeps the last database's customer name.
                Assert.True(form.Find<Button>("btnBackup").Enabled);
                Assert.Equal(100, form.Find<ProgressBar>("pgbarbackup").Value);
                Assert.Equal("Now Backup Database is:- Alpha_Co", form.Find<Label>("lblDbName").Text);
            }
            // The company "Alpha Co." becomes Alpha_Co in the zip's name and in the label.
            Assert.Contains("INSERT INTO `items`(`id`,`name`) VALUES(1,'item1'),(2,'item2'),(3,'item3');", Env.DumpInZip(folder, "Alpha_Co"));
            Assert.Single(Env.Files(folder));
            // The window logs the same failure line as the service, between its start and stop
            // lines, then a scheduling line.
            Assert.Matches("^Database Backup Started: .*\nDatabase Name: Gone_Ltd Backup Failure\nDatabase Backup Stopped : .*\nDB Service Scheduled to Run After: ", Env.Log);

            // A server that can't be reached: the error is shown, Backup comes back and data.xml can be saved again.
            File.WriteAllText(Env.DataXml, File.ReadAllText(Env.DataXml).Replace("<SERVER>localhost<", "<SERVER>nohost.invalid<"));
            using (var form = Open(out _))
            {
                // The text is the connector's exception message, shown as the only box.
                Assert.Equal(new[] { "Unable to connect to any of the specified MySQL hosts." }, form.Press("btnBackup"));
                Assert.True(form.Find<Button>("btnBackup").Enabled);
                Env.Settings(folder, "Every Day Backup", "06:30", "15 Days Ago");
            }
        }

        [Fact]
        public void CancelBackup_stops_the_running_export()
        {
            // 300,000 rows make the export run long enough to be stopped part-way.
            Env.Databases(300000, "dbbtest_big=Big");
            string folder = Env.NewFolder();
            Env.Settings(folder, "Every Day Backup", "06:30", "15 Days Ago", "dbbtest_big=Big");
            using (var form = Open(out _))
            {
                var progress = form.Find<ProgressBar>("pgbarbackup");
                // The canceller runs on a pool thread because Press blocks the test's thread until
                // the click returns. It waits for the bar to leave 0, so the export has started,
                // and then calls CancelBackup.
                var canceller = Task.Run(() =>
                {
                    while (progress.Value == 0) Thread.Sleep(5);
                    form.CancelBackup();
                });
                form.Press("btnBackup");
                canceller.Wait();
            }
            // A zip is still written, but without the last row.
            Assert.DoesNotContain("(300000,'item300000')", Env.DumpInZip(folder, "Big"));
        }

        [Fact]
        public void Purging_File_deletes_only_the_backups_older_than_the_saved_age()
        {
            string folder = Env.NewFolder();
            Env.Settings(folder, "Every Day Backup", "06:30", "30 Days Ago", "dbbtest_a=Alpha Co.");
            Env.FileLastAccessed(folder, "Old202601010000_WELRAREN.zip", 31);
            Env.FileLastAccessed(folder, "Young202601010000_WELRAREN.zip", 29);
            // Other.zip is 40 days old yet kept, so the purge picks files by their name as well as
            // their age.
            Env.FileLastAccessed(folder, "Other.zip", 40);
            using (var form = Open(out _))
            {
                Assert.Equal(new[] { "30 Days Files Deleted Successfully." }, form.Press("btnPurgingFile"));
                Assert.Equal(new[] { "Other.zip", "Young202601010000_WELRAREN.zip" }, Env.Files(folder));
                // With nothing old left, the second press gets the other message.
                Assert.Equal(new[] { "No Files Available For 30 Days Slected." }, form.Press("btnPurgingFile"));
            }

            // A folder that is gone: the error is shown, and data.xml can be saved again.
            string gone = Path.Combine(folder, "gone");
            Env.Settings(gone, "Every Day Backup", "06:30", "30 Days Ago");
            using (var form = Open(out _))
            {
                // For a folder that does not exist, the single box names that folder's path.
                Assert.Contains(gone, Assert.Single(form.Press("btnPurgingFile")));
                Env.Settings(folder, "Every Day Backup", "06:30", "30 Days Ago");
            }
        }

        [Fact]
        public void Every_Day_and_Weekly_show_their_own_time_pickers()
        {
            File.Delete(Env.DataXml);
            using (var form = Open(out _))
            {
                // Weekly shows its day and time pickers and hides the daily one; Every Day shows
                // only the daily one.
                form.Find<RadioButton>("rdWeklyTime").Checked = true;
                Assert.Equal(new[] { true, true, false }, new[] { "dtpickerWeekly", "dtpickerwklyTime", "dtPicker" }.Select(n => form.Find<DateTimePicker>(n).Visible));
                form.Find<RadioButton>("rdEvryDay").Checked = true;
                Assert.Equal(new[] { false, false, true }, new[] { "dtpickerWeekly", "dtpickerwklyTime", "dtPicker" }.Select(n => form.Find<DateTimePicker>(n).Visible));
            }
        }

        [Fact]
        public void Exit_asks_and_closes_the_window_on_Yes()
        {
            File.Delete(Env.DataXml);
            using (var form = Open(out _))
            {
                var closing = new List<CloseReason>();
                // Cancelled here, so that Application.Exit posts no quit that would end a later test's message box.
                form.FormClosing += (s, e) => { closing.Add(e.CloseReason); e.Cancel = true; };
                // Answering No leaves the window open. Yes closes it through Application.Exit,
                // which is why the recorded reason is ApplicationExitCall.
                Assert.Equal(new[] { "Do you want to exit?" }, form.Press("btnExit", DialogResult.No));
                Assert.Empty(closing);
                form.Press("btnExit", DialogResult.Yes);
                Assert.Equal(CloseReason.ApplicationExitCall, Assert.Single(closing));
            }
        }
    }
}
