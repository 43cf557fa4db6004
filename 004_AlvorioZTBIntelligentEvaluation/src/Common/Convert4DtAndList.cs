/*
 * Converts between typed object sequences and DataTables by reflection over public properties,
 * matching columns to properties by name. ListToDt builds columns from T and loads one row per
 * item; DtToList<T>.ConvertToModel creates a T per row and copies matching non-null cells into
 * writable properties.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;

    public class Convert4DtAndList
    {
        public static DataTable ListToDt<T>(IEnumerable<T> collection)
        {
            // Columns follow the public property order and types of T, a nullable type giving its
            // underlying type; a null value is stored as DBNull.
            PropertyInfo[] propertys = typeof(T).GetProperties();
            DataTable dt = new DataTable();
            dt.Columns.AddRange(propertys.Select<PropertyInfo, DataColumn>(p => new DataColumn(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType)).ToArray<DataColumn>());
            int i = 0;
            // Count and ElementAt walk the sequence again for each row, so a deferred query must
            // yield the same items every time it is enumerated.
            if (collection.Count<T>() > 0)
            {
                for (i = 0; i < collection.Count<T>(); i++)
                {
                    ArrayList tempList = new ArrayList();
                    object[] array;
                    foreach (PropertyInfo pi in propertys)
                    {
                        object obj = pi.GetValue(collection.ElementAt<T>(i), null);
                        tempList.Add(obj);
                    }
                    array = tempList.ToArray();
                    // Values follow the same property order as the columns; passing true accepts
                    // changes, so each loaded row is Unchanged.
                    dt.LoadDataRow(array, true);
                }
            }
            return dt;
        }

        public class DtToList<T> where T : new()
        {
            public static List<T> ConvertToModel(DataTable dt)
            {
                List<T> rList = new List<T>();
                string cName = "";
                foreach (DataRow dr in dt.Rows)
                {
                    T t = new T();
                    PropertyInfo[] propertys = t.GetType().GetProperties();
                    foreach (PropertyInfo pi in propertys)
                    {
                        cName = pi.Name;
                        // Properties with no matching column or no setter keep what the
                        // parameterless constructor gave them; an empty table gives an empty list.
                        if (dt.Columns.Contains(cName) && pi.CanWrite)
                        {
                            object value = dr[cName];
                            if (value != DBNull.Value)
                            {
                                // A DBNull cell is skipped and the property keeps its default; a
                                // cell of another type, such as Int32 into a long property, makes
                                // SetValue throw.
                                pi.SetValue(t, value, null);
                            }
                        }
                    }
                    rList.Add(t);
                }
                return rList;
            }
        }
    }
}
