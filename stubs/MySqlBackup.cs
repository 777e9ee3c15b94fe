// Stand-in for the MySqlBackup class that frmGeneralSetup and DBBService call, in namespace
// MySql.Data.MySqlClient: no served package has this API. Only the members the two programs call
// are here; the dump itself is handed on to the NuGet package MySqlBackup.NET.MySqlConnector.
using System;

namespace MySql.Data.MySqlClient
{
    public class MySqlBackup
    {
        public delegate void exportProgressChange(object sender, ExportProgressArg e);
        public delegate void exportComplete(object sender, ExportCompleteArg e);

        public event exportProgressChange ExportProgressChanged;
        public event exportComplete ExportCompleted;

        public class ExportInformations
        {
            public string FileName { get; set; }
        }

        public ExportInformations ExportInfo = new ExportInformations();

        private readonly string connectionString;
        private MySqlConnector.MySqlBackup backup;
        private int percentageGetTotalRowsCompleted;

        public MySqlBackup(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void Export()
        {
            using (var connection = new MySqlConnector.MySqlConnection(connectionString))
            using (var command = connection.CreateCommand())
            using (backup = new MySqlConnector.MySqlBackup(command))
            {
                connection.Open();
                backup.GetTotalRowsProgressChanged += (s, e) =>
                    percentageGetTotalRowsCompleted = e.TotalTables == 0 ? 100 : e.CurrTable * 100 / e.TotalTables;
                backup.ExportProgressChanged += (s, e) =>
                    ExportProgressChanged?.Invoke(this, new ExportProgressArg(e, percentageGetTotalRowsCompleted));
                backup.ExportCompleted += (s, e) => ExportCompleted?.Invoke(this, new ExportCompleteArg());
                backup.ExportToFile(ExportInfo.FileName);
            }
        }

        public void CancelExport()
        {
            backup.StopAllProcess();
        }
    }

    public class ExportProgressArg : EventArgs
    {
        internal ExportProgressArg(MySqlConnector.ExportProgressArgs e, int percentageGetTotalRowsCompleted)
        {
            PercentageGetTotalRowsCompleted = percentageGetTotalRowsCompleted;
            PercentageCompleted = e.TotalRowsInAllTables == 0 ? 100
                : (int)Math.Min(100, e.CurrentRowIndexInAllTables * 100 / e.TotalRowsInAllTables);
            CurrentTableName = e.CurrentTableName;
            TotalRowsInCurrentTable = e.TotalRowsInCurrentTable;
            TotalRowsInAllTables = e.TotalRowsInAllTables;
            CurrentRowInCurrentTable = e.CurrentRowIndexInCurrentTable;
            CurrentRowInAllTable = e.CurrentRowIndexInAllTables;
            TotalTables = e.TotalTables;
            CurrentTableIndex = e.CurrentTableIndex;
        }

        public int PercentageGetTotalRowsCompleted { get; }
        public int PercentageCompleted { get; }
        public string CurrentTableName { get; }
        public long TotalRowsInCurrentTable { get; }
        public long TotalRowsInAllTables { get; }
        public long CurrentRowInCurrentTable { get; }
        public long CurrentRowInAllTable { get; }
        public int TotalTables { get; }
        public int CurrentTableIndex { get; }
    }

    public class ExportCompleteArg : EventArgs
    {
    }
}
