using System.Data;

namespace DBBackupApp.Class
{
    public class MergeMethod
    {
        /// <summary>
        /// One table named "MergedTable" with the columns of all the tables, in their order, and
        /// their rows joined on the key column.
        /// </summary>
        public static DataTable MergeAll(DataTable[] tables, string primaryKeyColumn)
        {
            DataTable merged = new DataTable("MergedTable");
            foreach (DataTable table in tables)
            {
                table.PrimaryKey = new DataColumn[] { table.Columns[primaryKeyColumn] };
                merged.Merge(table, false, MissingSchemaAction.AddWithKey);
            }
            return merged;
        }
    }
}
