// Stand-in for the maker's web services (stubs/VendorService): the data files behind its .asmx services.
// Rows are read from App_Data/<name>.xml; what a service is sent is appended to App_Data/<name>.txt,
// one line per call, the values separated by tabs.
using System;
using System.Data;
using System.IO;
using System.Web;

namespace Service.Web
{
    public static class VendorData
    {
        static readonly object Sync = new object();

        static string path(string file) { return HttpContext.Current.Server.MapPath("~/App_Data/" + file); }

        /// <summary>The rows of App_Data/name.xml whose column equals value, less that column (all rows when column is null), as a table named name.</summary>
        public static DataTable Rows(string name, string column, string value)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(path(name + ".xml"));
            DataTable all = ds.Tables[0], dt = all.Clone();
            dt.TableName = name;
            foreach (DataRow dr in all.Rows)
                if (column == null || dr[column].ToString() == value) dt.ImportRow(dr);
            if (column != null) dt.Columns.Remove(column);
            return dt;
        }

        /// <summary>Appends one line of values to App_Data/name.txt.</summary>
        public static void Record(string name, params object[] values)
        {
            string[] parts = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
                parts[i] = Convert.ToString(values[i]).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
            lock (Sync) File.AppendAllText(path(name + ".txt"), string.Join("\t", parts) + Environment.NewLine);
        }
    }
}
