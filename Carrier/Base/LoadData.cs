/*
 * Reads one carrier's login name and password from table tsollelinusr, leaving both empty
 * whenever no single row is found.
 */
using System;
using System.Data;
using Carrier.DB;

namespace Carrier.Base
{
    public class LoadData
    {

        public static void loadUsr(string carrier, out string usr, out string pwd)
        {
            // Both out values are set first, so an empty carrier or a caught exception still
            // returns empty strings.
            usr = "";
            pwd = "";
            if (string.IsNullOrEmpty(carrier))
            {

            }
            else
            {
                try
                {
                    // Doubling single quotes keeps the value inside the SQL literal, so O'Neil
                    // becomes O''Neil.
                    string str = "select * from tsollelinusr where carrier='" + carrier.Replace("'", "''") + "'";
                    DataTable dt = DbManagerSQL.Query(str).Tables[0];
                    // Zero or several matching rows leave both values empty.
                    if (dt.Rows.Count == 1)
                    {
                        usr = dt.Rows[0]["usr"].ToString();
                        pwd = dt.Rows[0]["pwd"].ToString();
                    }
                }
                catch
                {

                }
            }
        }
    }
}
