/*
 * Holds the settings for a database backup job: server, user id, password, save location, time,
 * customer name, two state strings and a DataTable. Each is kept in a private field behind a
 * public get/set property that stores and returns the value unchanged, with no validation, so
 * nulls and empty strings pass through. Public read/write properties and the implicit
 * parameterless constructor give it the shape XmlSerializer needs, which matters if it is handed
 * to SaveData.
 */
using System;
using System.Data;


namespace DBBackupApp.Class
{
    public class FrmInformation
    {
        #region Attribute
        private string server;
        private string uid;
        private string password;
        private string backuptimestate;
        private string dblocationsave;
        /// <summary>
        /// Kept as a string, not a DateTime, so no parsing or format check happens here.
        /// </summary>
        private string dbtime;
        private string custname;
        /// <summary>
        /// Holds only a reference to the table, so rows changed by the caller or by this object are
        /// seen by both.
        /// </summary>
        private DataTable dt;
        private string purgingstate;
        #endregion

        #region Property
        public string SERVER
        {
            get
            {
                return this.server;
            }
            set
            {
                this.server = value;
            }
        }
        public string UID
        {
            get
            {
                return this.uid;
            }
            set
            {
                this.uid = value;
            }
        }
        public string PASSWORD
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
            }
        }
        /// <summary>
        /// The setter does not copy the table; replacing it here has no effect on a table already
        /// handed out by the getter.
        /// </summary>
        public DataTable DT
        {
            get
            {
                return this.dt;
            }
            set
            {
                this.dt = value;
            }
        }

        public string DBLOCATIONSAVE
        {
            get
            {
                return this.dblocationsave;
            }
            set
            {
                this.dblocationsave = value;
            }
        }

        public string DBTime
        {
            get
            {
                return this.dbtime;
            }
            set
            {
                this.dbtime = value;
            }
        }

        public string CustName
        {
            get
            {
                return this.custname;
            }
            set
            {
                this.custname = value;
            }
        }

        public string BackUpTimeState
        {
            get
            {
                return this.backuptimestate;
            }
            set
            {
                this.backuptimestate = value;
            }
        }

        public string PurgingState
        {
            get
            {
                return this.purgingstate;
            }
            set
            {
                this.purgingstate = value;
            }
        }
        #endregion 



    }
}
