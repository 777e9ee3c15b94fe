namespace DBBackupApp.Forms
{
    partial class frmGeneralSetup
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGeneralSetup));
            this.lblSrvrName = new System.Windows.Forms.Label();
            this.txtSrvrName = new System.Windows.Forms.TextBox();
            this.lblUserId = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblDBtoBackup = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblBackupfleLocation = new System.Windows.Forms.Label();
            this.txtBckupFileLocation = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDBConnect = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.dtPicker = new System.Windows.Forms.DateTimePicker();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.dgdataLoad = new System.Windows.Forms.DataGridView();
            this.lblDBBackupTime = new System.Windows.Forms.Label();
            this.rdEvryDay = new System.Windows.Forms.RadioButton();
            this.rdWeklyTime = new System.Windows.Forms.RadioButton();
            this.dtpickerWeekly = new System.Windows.Forms.DateTimePicker();
            this.pnlOptionBackup = new System.Windows.Forms.Panel();
            this.pnlTimeSetup = new System.Windows.Forms.Panel();
            this.dtpickerwklyTime = new System.Windows.Forms.DateTimePicker();
            this.lblDeleteBackupFile = new System.Windows.Forms.Label();
            this.pnlBackupFile = new System.Windows.Forms.Panel();
            this.rd90daysago = new System.Windows.Forms.RadioButton();
            this.rd60daysago = new System.Windows.Forms.RadioButton();
            this.rd45daysago = new System.Windows.Forms.RadioButton();
            this.rd30daysago = new System.Windows.Forms.RadioButton();
            this.rd15daysago = new System.Windows.Forms.RadioButton();
            this.btnPurgingFile = new System.Windows.Forms.Button();
            this.pgbarbackup = new System.Windows.Forms.ProgressBar();
            this.lblPercentage = new System.Windows.Forms.Label();
            this.lblDbName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgdataLoad)).BeginInit();
            this.pnlOptionBackup.SuspendLayout();
            this.pnlTimeSetup.SuspendLayout();
            this.pnlBackupFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSrvrName
            // 
            this.lblSrvrName.AutoSize = true;
            this.lblSrvrName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSrvrName.Location = new System.Drawing.Point(72, 54);
            this.lblSrvrName.Name = "lblSrvrName";
            this.lblSrvrName.Size = new System.Drawing.Size(147, 16);
            this.lblSrvrName.TabIndex = 0;
            this.lblSrvrName.Text = "Enter Server Name :";
            // 
            // txtSrvrName
            // 
            this.txtSrvrName.Location = new System.Drawing.Point(234, 50);
            this.txtSrvrName.Name = "txtSrvrName";
            this.txtSrvrName.Size = new System.Drawing.Size(282, 20);
            this.txtSrvrName.TabIndex = 1;
            this.txtSrvrName.Text = "localhost";
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserId.Location = new System.Drawing.Point(157, 81);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new System.Drawing.Size(62, 16);
            this.lblUserId.TabIndex = 2;
            this.lblUserId.Text = "User Id:";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(139, 110);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(80, 16);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "Password:";
            // 
            // lblDBtoBackup
            // 
            this.lblDBtoBackup.AutoSize = true;
            this.lblDBtoBackup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBtoBackup.Location = new System.Drawing.Point(231, 149);
            this.lblDBtoBackup.Name = "lblDBtoBackup";
            this.lblDBtoBackup.Size = new System.Drawing.Size(211, 16);
            this.lblDBtoBackup.TabIndex = 4;
            this.lblDBtoBackup.Text = "Select Database  To Backup:";
            // 
            // txtUserId
            // 
            this.txtUserId.Enabled = false;
            this.txtUserId.Location = new System.Drawing.Point(234, 81);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(190, 20);
            this.txtUserId.TabIndex = 5;
            this.txtUserId.Text = "root";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(234, 110);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(190, 20);
            this.txtPassword.TabIndex = 6;
            // 
            // lblBackupfleLocation
            // 
            this.lblBackupfleLocation.AutoSize = true;
            this.lblBackupfleLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBackupfleLocation.Location = new System.Drawing.Point(62, 316);
            this.lblBackupfleLocation.Name = "lblBackupfleLocation";
            this.lblBackupfleLocation.Size = new System.Drawing.Size(157, 16);
            this.lblBackupfleLocation.TabIndex = 8;
            this.lblBackupfleLocation.Text = "Backup File Location:";
            // 
            // txtBckupFileLocation
            // 
            this.txtBckupFileLocation.Location = new System.Drawing.Point(234, 316);
            this.txtBckupFileLocation.Name = "txtBckupFileLocation";
            this.txtBckupFileLocation.Size = new System.Drawing.Size(282, 20);
            this.txtBckupFileLocation.TabIndex = 9;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(522, 313);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 10;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(234, 616);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save ";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(315, 616);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 12;
            this.btnClear.Text = "Clear All";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDBConnect
            // 
            this.btnDBConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDBConnect.Location = new System.Drawing.Point(430, 110);
            this.btnDBConnect.Name = "btnDBConnect";
            this.btnDBConnect.Size = new System.Drawing.Size(105, 23);
            this.btnDBConnect.TabIndex = 13;
            this.btnDBConnect.Text = "DB Connect";
            this.btnDBConnect.UseVisualStyleBackColor = true;
            this.btnDBConnect.Click += new System.EventHandler(this.btnDBConnect_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackup.Location = new System.Drawing.Point(287, 645);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(103, 29);
            this.btnBackup.TabIndex = 14;
            this.btnBackup.Text = "Backup";
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // dtPicker
            // 
            this.dtPicker.CustomFormat = "\"HH:mm\"";
            this.dtPicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPicker.Location = new System.Drawing.Point(4, 3);
            this.dtPicker.Name = "dtPicker";
            this.dtPicker.ShowUpDown = true;
            this.dtPicker.Size = new System.Drawing.Size(89, 20);
            this.dtPicker.TabIndex = 15;
            // 
            // btnLoad
            // 
            this.btnLoad.Enabled = false;
            this.btnLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoad.Location = new System.Drawing.Point(396, 616);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(75, 23);
            this.btnLoad.TabIndex = 17;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(477, 616);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 18;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // dgdataLoad
            // 
            this.dgdataLoad.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgdataLoad.Location = new System.Drawing.Point(234, 181);
            this.dgdataLoad.Name = "dgdataLoad";
            this.dgdataLoad.Size = new System.Drawing.Size(456, 104);
            this.dgdataLoad.TabIndex = 21;
            // 
            // lblDBBackupTime
            // 
            this.lblDBBackupTime.AutoSize = true;
            this.lblDBBackupTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBBackupTime.Location = new System.Drawing.Point(86, 369);
            this.lblDBBackupTime.Name = "lblDBBackupTime";
            this.lblDBBackupTime.Size = new System.Drawing.Size(132, 16);
            this.lblDBBackupTime.TabIndex = 16;
            this.lblDBBackupTime.Text = " DB Backup Time:";
            // 
            // rdEvryDay
            // 
            this.rdEvryDay.AutoSize = true;
            this.rdEvryDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdEvryDay.Location = new System.Drawing.Point(3, 9);
            this.rdEvryDay.Name = "rdEvryDay";
            this.rdEvryDay.Size = new System.Drawing.Size(138, 19);
            this.rdEvryDay.TabIndex = 22;
            this.rdEvryDay.Text = "Every Day Backup";
            this.rdEvryDay.UseVisualStyleBackColor = true;
            this.rdEvryDay.CheckedChanged += new System.EventHandler(this.rdEvryDay_CheckedChanged);
            // 
            // rdWeklyTime
            // 
            this.rdWeklyTime.AutoSize = true;
            this.rdWeklyTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdWeklyTime.Location = new System.Drawing.Point(175, 9);
            this.rdWeklyTime.Name = "rdWeklyTime";
            this.rdWeklyTime.Size = new System.Drawing.Size(121, 19);
            this.rdWeklyTime.TabIndex = 23;
            this.rdWeklyTime.Text = "Weekly Backup";
            this.rdWeklyTime.UseVisualStyleBackColor = true;
            this.rdWeklyTime.CheckedChanged += new System.EventHandler(this.rdWeklyTime_CheckedChanged);
            // 
            // dtpickerWeekly
            // 
            this.dtpickerWeekly.CustomFormat = "dd-MM-yyyy";
            this.dtpickerWeekly.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpickerWeekly.Location = new System.Drawing.Point(164, 3);
            this.dtpickerWeekly.Name = "dtpickerWeekly";
            this.dtpickerWeekly.Size = new System.Drawing.Size(79, 20);
            this.dtpickerWeekly.TabIndex = 24;
            // 
            // pnlOptionBackup
            // 
            this.pnlOptionBackup.BackColor = System.Drawing.Color.Silver;
            this.pnlOptionBackup.Controls.Add(this.rdEvryDay);
            this.pnlOptionBackup.Controls.Add(this.rdWeklyTime);
            this.pnlOptionBackup.Location = new System.Drawing.Point(234, 360);
            this.pnlOptionBackup.Name = "pnlOptionBackup";
            this.pnlOptionBackup.Size = new System.Drawing.Size(382, 42);
            this.pnlOptionBackup.TabIndex = 25;
            // 
            // pnlTimeSetup
            // 
            this.pnlTimeSetup.Controls.Add(this.dtpickerwklyTime);
            this.pnlTimeSetup.Controls.Add(this.dtPicker);
            this.pnlTimeSetup.Controls.Add(this.dtpickerWeekly);
            this.pnlTimeSetup.Location = new System.Drawing.Point(233, 408);
            this.pnlTimeSetup.Name = "pnlTimeSetup";
            this.pnlTimeSetup.Size = new System.Drawing.Size(383, 31);
            this.pnlTimeSetup.TabIndex = 26;
            this.pnlTimeSetup.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTimeSetup_Paint);
            // 
            // dtpickerwklyTime
            // 
            this.dtpickerwklyTime.CustomFormat = "\"HH:mm\"";
            this.dtpickerwklyTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpickerwklyTime.Location = new System.Drawing.Point(249, 3);
            this.dtpickerwklyTime.Name = "dtpickerwklyTime";
            this.dtpickerwklyTime.ShowUpDown = true;
            this.dtpickerwklyTime.Size = new System.Drawing.Size(89, 20);
            this.dtpickerwklyTime.TabIndex = 25;
            // 
            // lblDeleteBackupFile
            // 
            this.lblDeleteBackupFile.AutoSize = true;
            this.lblDeleteBackupFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeleteBackupFile.Location = new System.Drawing.Point(70, 477);
            this.lblDeleteBackupFile.Name = "lblDeleteBackupFile";
            this.lblDeleteBackupFile.Size = new System.Drawing.Size(148, 16);
            this.lblDeleteBackupFile.TabIndex = 27;
            this.lblDeleteBackupFile.Text = " Delete Backup File:";
            // 
            // pnlBackupFile
            // 
            this.pnlBackupFile.BackColor = System.Drawing.Color.Silver;
            this.pnlBackupFile.Controls.Add(this.rd90daysago);
            this.pnlBackupFile.Controls.Add(this.rd60daysago);
            this.pnlBackupFile.Controls.Add(this.rd45daysago);
            this.pnlBackupFile.Controls.Add(this.rd30daysago);
            this.pnlBackupFile.Controls.Add(this.rd15daysago);
            this.pnlBackupFile.Location = new System.Drawing.Point(233, 456);
            this.pnlBackupFile.Name = "pnlBackupFile";
            this.pnlBackupFile.Size = new System.Drawing.Size(423, 62);
            this.pnlBackupFile.TabIndex = 28;
            // 
            // rd90daysago
            // 
            this.rd90daysago.AutoSize = true;
            this.rd90daysago.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rd90daysago.Location = new System.Drawing.Point(139, 32);
            this.rd90daysago.Name = "rd90daysago";
            this.rd90daysago.Size = new System.Drawing.Size(104, 19);
            this.rd90daysago.TabIndex = 4;
            this.rd90daysago.Text = "90 Days Ago";
            this.rd90daysago.UseVisualStyleBackColor = true;
            // 
            // rd60daysago
            // 
            this.rd60daysago.AutoSize = true;
            this.rd60daysago.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rd60daysago.Location = new System.Drawing.Point(29, 32);
            this.rd60daysago.Name = "rd60daysago";
            this.rd60daysago.Size = new System.Drawing.Size(104, 19);
            this.rd60daysago.TabIndex = 3;
            this.rd60daysago.Text = "60 Days Ago";
            this.rd60daysago.UseVisualStyleBackColor = true;
            // 
            // rd45daysago
            // 
            this.rd45daysago.AutoSize = true;
            this.rd45daysago.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rd45daysago.Location = new System.Drawing.Point(246, 4);
            this.rd45daysago.Name = "rd45daysago";
            this.rd45daysago.Size = new System.Drawing.Size(104, 19);
            this.rd45daysago.TabIndex = 2;
            this.rd45daysago.Text = "45 Days Ago";
            this.rd45daysago.UseVisualStyleBackColor = true;
            // 
            // rd30daysago
            // 
            this.rd30daysago.AutoSize = true;
            this.rd30daysago.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rd30daysago.Location = new System.Drawing.Point(139, 4);
            this.rd30daysago.Name = "rd30daysago";
            this.rd30daysago.Size = new System.Drawing.Size(104, 19);
            this.rd30daysago.TabIndex = 1;
            this.rd30daysago.Text = "30 Days Ago";
            this.rd30daysago.UseVisualStyleBackColor = true;
            // 
            // rd15daysago
            // 
            this.rd15daysago.AutoSize = true;
            this.rd15daysago.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rd15daysago.Location = new System.Drawing.Point(29, 4);
            this.rd15daysago.Name = "rd15daysago";
            this.rd15daysago.Size = new System.Drawing.Size(104, 19);
            this.rd15daysago.TabIndex = 0;
            this.rd15daysago.Text = "15 Days Ago";
            this.rd15daysago.UseVisualStyleBackColor = true;
            // 
            // btnPurgingFile
            // 
            this.btnPurgingFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPurgingFile.Location = new System.Drawing.Point(396, 645);
            this.btnPurgingFile.Name = "btnPurgingFile";
            this.btnPurgingFile.Size = new System.Drawing.Size(119, 29);
            this.btnPurgingFile.TabIndex = 29;
            this.btnPurgingFile.Text = "Purging File";
            this.btnPurgingFile.UseVisualStyleBackColor = true;
            this.btnPurgingFile.Click += new System.EventHandler(this.btnPurgingFile_Click);
            // 
            // pgbarbackup
            // 
            this.pgbarbackup.Location = new System.Drawing.Point(233, 561);
            this.pgbarbackup.Name = "pgbarbackup";
            this.pgbarbackup.Size = new System.Drawing.Size(423, 23);
            this.pgbarbackup.TabIndex = 30;
            // 
            // lblPercentage
            // 
            this.lblPercentage.AutoSize = true;
            this.lblPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPercentage.Location = new System.Drawing.Point(237, 591);
            this.lblPercentage.Name = "lblPercentage";
            this.lblPercentage.Size = new System.Drawing.Size(0, 15);
            this.lblPercentage.TabIndex = 31;
            // 
            // lblDbName
            // 
            this.lblDbName.AutoSize = true;
            this.lblDbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDbName.Location = new System.Drawing.Point(236, 539);
            this.lblDbName.Name = "lblDbName";
            this.lblDbName.Size = new System.Drawing.Size(0, 15);
            this.lblDbName.TabIndex = 32;
            // 
            // frmGeneralSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(947, 694);
            this.Controls.Add(this.lblDbName);
            this.Controls.Add(this.lblPercentage);
            this.Controls.Add(this.pgbarbackup);
            this.Controls.Add(this.btnPurgingFile);
            this.Controls.Add(this.pnlBackupFile);
            this.Controls.Add(this.lblDeleteBackupFile);
            this.Controls.Add(this.pnlTimeSetup);
            this.Controls.Add(this.pnlOptionBackup);
            this.Controls.Add(this.dgdataLoad);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.lblDBBackupTime);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.btnDBConnect);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtBckupFileLocation);
            this.Controls.Add(this.lblBackupfleLocation);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUserId);
            this.Controls.Add(this.lblDBtoBackup);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUserId);
            this.Controls.Add(this.txtSrvrName);
            this.Controls.Add(this.lblSrvrName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGeneralSetup";
            this.Text = " Setup Form";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGeneralSetup_FormClosing);
            this.Load += new System.EventHandler(this.frmGeneralSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgdataLoad)).EndInit();
            this.pnlOptionBackup.ResumeLayout(false);
            this.pnlOptionBackup.PerformLayout();
            this.pnlTimeSetup.ResumeLayout(false);
            this.pnlBackupFile.ResumeLayout(false);
            this.pnlBackupFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblSrvrName;
        private System.Windows.Forms.TextBox txtSrvrName;
        private System.Windows.Forms.Label lblUserId;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblDBtoBackup;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblBackupfleLocation;
        private System.Windows.Forms.TextBox txtBckupFileLocation;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnDBConnect;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.DateTimePicker dtPicker;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.DataGridView dgdataLoad;
        private System.Windows.Forms.Label lblDBBackupTime;
        private System.Windows.Forms.RadioButton rdEvryDay;
        private System.Windows.Forms.RadioButton rdWeklyTime;
        private System.Windows.Forms.DateTimePicker dtpickerWeekly;
        private System.Windows.Forms.Panel pnlOptionBackup;
        private System.Windows.Forms.Panel pnlTimeSetup;
        private System.Windows.Forms.Label lblDeleteBackupFile;
        private System.Windows.Forms.Panel pnlBackupFile;
        private System.Windows.Forms.RadioButton rd90daysago;
        private System.Windows.Forms.RadioButton rd60daysago;
        private System.Windows.Forms.RadioButton rd45daysago;
        private System.Windows.Forms.RadioButton rd30daysago;
        private System.Windows.Forms.RadioButton rd15daysago;
        private System.Windows.Forms.DateTimePicker dtpickerwklyTime;
        private System.Windows.Forms.Button btnPurgingFile;
        private System.Windows.Forms.ProgressBar pgbarbackup;
        private System.Windows.Forms.Label lblPercentage;
        private System.Windows.Forms.Label lblDbName;
    }
}
