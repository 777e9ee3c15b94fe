/*
 * Plain settings object that XmlSerializer reads from data.xml; DT holds one database per row, and
 * the other properties apply to every row.
 */
using System.Data;

namespace DBBackupServiceTest
{
    public class FrmInformation
    {
        public string SERVER { get; set; }
        public string UID { get; set; }
        public string PASSWORD { get; set; }
        public DataTable DT { get; set; }
        public string DBLOCATIONSAVE { get; set; }
        public string DBTime { get; set; }

        public string CustName { get; set; }

        public string BackUpTimeState { get; set; }

        public string PurgingState { get; set; }
    }

}
