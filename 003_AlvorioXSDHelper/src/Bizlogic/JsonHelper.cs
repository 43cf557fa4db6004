/*
 * Turns a JSON object string into a one-row DataTable, with a column per top-level key, and
 * returns that row.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.XSDHelper.Bizlogic
{
    public class JsonHelper
    {
        public static DataRow JsonToDataRow(string JsonStr)
        {
            try
            {
                Dictionary<string, object> m_Data = JsonConvert.DeserializeObject<Dictionary<string, object>>(JsonStr);

                DataTable dt = new DataTable();
                DataRow row = dt.NewRow();
                foreach (KeyValuePair<string, object> kv in m_Data)
                {
                    // Column lookup ignores case, so keys such as "Id" and "id" share one column
                    // and the later value overwrites the earlier.
                    if (!dt.Columns.Contains(kv.Key))
                    {
                        dt.Columns.Add(kv.Key);
                        row[kv.Key] = kv.Value;
                    }
                    else
                    {
                        row[kv.Key] = kv.Value;
                    }
                }
                // Adding the row attaches it to the table; Rows[0] is that same row.
                dt.Rows.Add(row);
                return dt.Rows[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
