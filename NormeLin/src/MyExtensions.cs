/*
 * Turns plain values and ITab items into lists of SqlDataRecord rows, the form ADO.NET takes for a
 * table-valued parameter. Each ToSqlDataRecord overload builds a new SqlMetaData column layout and
 * one record for a single item, filling the columns by position in the same order as the metadata.
 * Each list overload passes its matching single-item overload as a lambda to the generic
 * ToSqlDataRecordList, which calls it once per item in enumeration order and collects the results.
 * No state is shared between calls, and every record gets its own metadata, so all rows made by
 * one list overload have the same columns.
 */
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin {
    /// <summary>
    /// Holds extension methods only; the single-item overloads fix the column names, types and
    /// order that the receiving table type on the server has to match.
    /// </summary>
    public static class MyExtensions {

     

        //Generic ToSqlDataRecordList
        public static List<SqlDataRecord> ToSqlDataRecordList<T>(this IEnumerable<T> list, Func<T, SqlDataRecord> func) {
            // The func check comes before the list check, so a null func throws even when the list
            // is also null.
            if(func == null) {
                throw new ArgumentNullException("func");
            }
            // A null list gives an empty list rather than an exception, so callers can pass an
            // absent collection without checking it first.
            if(list == null) {
                return new List<SqlDataRecord>();
            }
            // Any exception from func, including a null item or a null string field in an overload
            // below, is passed on to the caller, so the procedure never sees an empty or partial
            // table in place of the batch.
            List<SqlDataRecord> dataRecordList = new List<SqlDataRecord>();
            // The source is enumerated exactly once, here, so a lazy query runs at this point, and
            // row order follows enumeration order.
            foreach(T item in list) {
                SqlDataRecord record = func(item);
                dataRecordList.Add(record);
            }
            return dataRecordList;
        }

        /// <summary>
        /// Builds a one-column Int record whose column name comes from the caller, so the same
        /// method can serve any single-int table type.
        /// </summary>
        public static SqlDataRecord ToSqlDataRecord(this int item, string intColumnName) {
            SqlMetaData sqlIntMetaData = new SqlMetaData(intColumnName, SqlDbType.Int);
            SqlDataRecord intRecord = new SqlDataRecord(sqlIntMetaData);
            intRecord.SetInt32(0, item);
            return intRecord;
        }

        public static SqlDataRecord ToSqlDataRecord(this string item, string stringColumnName) {
            // A length of -1 declares NVarChar(max), so the string is not limited to a fixed
            // length.
            SqlMetaData sqlIntMetaData = new SqlMetaData(stringColumnName, SqlDbType.NVarChar, -1);
            SqlDataRecord intRecord = new SqlDataRecord(sqlIntMetaData);
            intRecord.SetString(0, item);
            return intRecord;
        }

        public static SqlDataRecord ToSqlDataRecord(this ITabNameAndColId item) {
            // Unlike the other string overloads, both columns here are VarChar rather than
            // NVarChar, each with max length.
            SqlMetaData nameMetaData = new SqlMetaData("Name", SqlDbType.VarChar, -1);
            SqlMetaData colIdMetaData = new SqlMetaData("ColId", SqlDbType.VarChar, -1);
            SqlDataRecord record = new SqlDataRecord(nameMetaData, colIdMetaData);
            record.SetString(0, item.Name);
            record.SetString(1, item.ColId);
            return record;
        }

        public static SqlDataRecord ToSqlDataRecord(this ITabGenericString item) {
            // The one-, two- and three-string overloads share the NasabaKey first column, and each
            // larger layout adds ZahiraName and then TahwilName after it, filled from String1,
            // String2 and String3 in that order.
            SqlMetaData nasMetaData = new SqlMetaData("NasabaKey", SqlDbType.NVarChar, -1);
            SqlDataRecord record = new SqlDataRecord(nasMetaData);
            record.SetString(0, item.String1);
            return record;
        }

        public static SqlDataRecord ToSqlDataRecord(this ITabGenericStringString item) {
            SqlMetaData nasMetaData = new SqlMetaData("NasabaKey", SqlDbType.NVarChar, -1);
            SqlMetaData zahMetaData = new SqlMetaData("ZahiraName", SqlDbType.NVarChar, -1);
            SqlDataRecord record = new SqlDataRecord(nasMetaData, zahMetaData);
            record.SetString(0, item.String1);
            record.SetString(1, item.String2);
            return record;
        }

        public static SqlDataRecord ToSqlDataRecord(this ITabGenericStringStringString item) {
            SqlMetaData nasMetaData = new SqlMetaData("NasabaKey", SqlDbType.NVarChar, -1);
            SqlMetaData zahMetaData = new SqlMetaData("ZahiraName", SqlDbType.NVarChar, -1);
            SqlMetaData tahMetaData = new SqlMetaData("TahwilName", SqlDbType.NVarChar, -1);
            SqlDataRecord record = new SqlDataRecord(nasMetaData, zahMetaData, tahMetaData);
            record.SetString(0, item.String1);
            record.SetString(1, item.String2);
            record.SetString(2, item.String3);
            return record;
        }

        public static SqlDataRecord ToSqlDataRecord(this Tuple<string,float> item) {
            SqlMetaData nasMetaData = new SqlMetaData("Name", SqlDbType.NVarChar, -1);
            // SqlDbType.Float is the 8-byte SQL float, so the item's float is widened to double by
            // SetDouble; for example 0.1f arrives as about 0.100000001490116, not exactly 0.1.
            SqlMetaData valueMetaData = new SqlMetaData("Value", SqlDbType.Float);
            SqlDataRecord record = new SqlDataRecord(nasMetaData, valueMetaData);
            // ToString on a string returns the same text, but it throws on a null Item1, which the
            // list method passes on to the caller.
            record.SetString(0, item.Item1.ToString());
            record.SetDouble(1, item.Item2);
            return record;
        }

        public static SqlDataRecord ToSqlDataRecord(this Tuple<int,int> item) {
            // The four columns match the names and types of the ITabGenericIntIntIntFloat overload
            // below, so pairs of ints can be sent to the same table type.
            SqlMetaData type = new SqlMetaData("Type", SqlDbType.Int);
            SqlMetaData nasMetaData = new SqlMetaData("Key", SqlDbType.Int);
            SqlMetaData textMetaData = new SqlMetaData("Int", SqlDbType.Int);
            SqlMetaData valueMetaData = new SqlMetaData("Float", SqlDbType.Float);
            SqlDataRecord record = new SqlDataRecord(type, nasMetaData, textMetaData, valueMetaData);
            record.SetInt32(0, item.Item1);
            record.SetInt32(1, item.Item2);
            // The Int and Float columns are always sent as NULL here, because a pair only fills
            // Type and Key.
            record.SetDBNull(2);
            record.SetDBNull(3);
            return record;
        }

        public static SqlDataRecord ToSqlDataRecord(this ITabGenericIntIntIntFloat item) {
            SqlMetaData type = new SqlMetaData("Type", SqlDbType.Int);
            SqlMetaData nasMetaData = new SqlMetaData("Key", SqlDbType.Int);
            SqlMetaData textMetaData = new SqlMetaData("Int", SqlDbType.Int);
            SqlMetaData valueMetaData = new SqlMetaData("Float", SqlDbType.Float);
            SqlDataRecord record = new SqlDataRecord(type, nasMetaData, textMetaData, valueMetaData);
            // Each nullable field is checked on its own and written as DBNull when it has no
            // value, so an empty field reaches SQL as NULL rather than 0; for example Int1 null,
            // Int2 5, Int3 7 and Float 2.5 give the row (NULL, 5, 7, 2.5).
            if(item.Int1 != null) {
                record.SetInt32(0, item.Int1.Value);
            } else {
                record.SetDBNull(0);
            }
            if(item.Int2 != null) {
                record.SetInt32(1, item.Int2.Value);
            } else {
                record.SetDBNull(1);
            }
            if(item.Int3 != null) {
                record.SetInt32(2, item.Int3.Value);
            } else {
                record.SetDBNull(2);
            }
            if(item.Float != null) {
                record.SetDouble(3, item.Float.Value);
            } else {
                record.SetDBNull(3);
            }

            return record;
        }

        public static SqlDataRecord ToSqlDataRecord(this ITabGenericIntIntDatetime item) {
            SqlMetaData type = new SqlMetaData("Type", SqlDbType.Int);
            SqlMetaData nasMetaData = new SqlMetaData("Key", SqlDbType.Int);
            // The third column is a SQL DateTime named NasabaDate, filled from Datetime1.
            SqlMetaData textMetaData = new SqlMetaData("NasabaDate", SqlDbType.DateTime);
            SqlDataRecord record = new SqlDataRecord(type, nasMetaData, textMetaData);
            // Same null-to-DBNull rule as above, applied to two ints and one date; for example
            // Int1 3, Int2 null and a set Datetime1 give (3, NULL, that date).
            if(item.Int1 != null) {
                record.SetInt32(0, item.Int1.Value);
            } else {
                record.SetDBNull(0);
            }
            if(item.Int2 != null) {
                record.SetInt32(1, item.Int2.Value);
            } else {
                record.SetDBNull(1);
            }
            if(item.Datetime1 != null) {
                record.SetDateTime(2, item.Datetime1.Value);
            } else {
                record.SetDBNull(2);
            }

            return record;
        }

        public static SqlDataRecord ToSqlDataRecord(this ITabGenericIntIntIntDatetime item) {
            SqlMetaData type = new SqlMetaData("Type", SqlDbType.Int);
            // The layout is Type, Key1, Key2 and Date, and the columns are filled from Int1, Int2,
            // Int3 and Datetime1 in that order.
            SqlMetaData nasMetaData = new SqlMetaData("Key1", SqlDbType.Int);
            SqlMetaData textMetaData = new SqlMetaData("Key2", SqlDbType.Int);
            SqlMetaData valueMetaData = new SqlMetaData("Date", SqlDbType.DateTime);
            SqlDataRecord record = new SqlDataRecord(type, nasMetaData, textMetaData, valueMetaData);
            // Each field is written as its value or DBNull, so every one of the four columns is
            // set on each row.
            if(item.Int1 != null) {
                record.SetInt32(0, item.Int1.Value);
            } else {
                record.SetDBNull(0);
            }
            if(item.Int2 != null) {
                record.SetInt32(1, item.Int2.Value);
            } else {
                record.SetDBNull(1);
            }
            if(item.Int3 != null) {
                record.SetInt32(2, item.Int3.Value);
            } else {
                record.SetDBNull(2);
            }
            if(item.Datetime1 != null) {
                record.SetDateTime(3, item.Datetime1.Value);
            } else {
                record.SetDBNull(3);
            }

            return record;
        }

        public static SqlDataRecord ToSqlDataRecord(this ITabDocLinkKeys item) {
            // TabName is NVarChar(max), the two int keys are Int, and the last three columns are
            // fixed-length NChar of 31.
            SqlMetaData tblName = new SqlMetaData("TabName", SqlDbType.NVarChar, -1);
            SqlMetaData key1 = new SqlMetaData("Int", SqlDbType.Int);
            SqlMetaData key2 = new SqlMetaData("Int1", SqlDbType.Int);
            SqlMetaData key3 = new SqlMetaData("String", SqlDbType.NChar, 31);
            SqlMetaData key4 = new SqlMetaData("String", SqlDbType.NChar, 31);
            SqlMetaData key5 = new SqlMetaData("String", SqlDbType.NChar, 31);
            SqlDataRecord record = new SqlDataRecord(tblName, key1, key2, key3, key4, key5);
            // TblName, Key1 and Key2 are written without a null check; Key1 and Key2 go straight
            // to SetInt32.
            record.SetString(0, item.TblName);
            record.SetInt32(1, item.Key1);
            record.SetInt32(2, item.Key2);
            // Key3, Key4 and Key5 are written only when they are not null; a null key is skipped,
            // so nothing is written to that column for this row.
            if(item.Key3 != null) {
                record.SetString(3, item.Key3);
            }
            if(item.Key4 != null) {
                record.SetString(4, item.Key4);
            }
            if(item.Key5 != null) {
                record.SetString(5, item.Key5);
            }
            return record;
        }

        //<---- Int 

        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<int> list, string columnName) {
            // The lambda captures columnName, so every record in the list gets that same single
            // column name; for example the ints 4 and 9 with "Id" give two one-column rows named
            // Id.
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord(columnName));
        }

        //<---- String 

        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<string> list, string columnName) {
            // Same shape as the int overload, with each string becoming one NVarChar(max) row
            // under the given column name.
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord(columnName));
        }

        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<ITabNameAndColId> list) {
            // Each of these list overloads only chooses which single-item overload the generic
            // method calls, so the column layout is decided entirely by that overload.
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord());
        }

        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<ITabGenericString> list) {
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord());
        }

        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<ITabGenericStringString> list) {
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord());
        }

        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<ITabGenericStringStringString> list) {
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord());
        }

        // Tuples 
        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<Tuple<string,float>> list) {
            // Each pair becomes a Name and Value row, with the float widened to double as
            // described in the single-item overload.
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord());
        }

        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<Tuple<int,int>> list) {
            // Every row carries the two ints plus the two NULL columns, so the list fits the
            // four-column Type, Key, Int and Float layout.
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord());
        }

        // Numeric
        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<ITabGenericIntIntIntFloat> list) {
            // Nullable fields become NULL column by column, as handled in the single-item
            // overload.
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord());
        }

        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<ITabGenericIntIntDatetime> list) {
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord());
        }

        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<ITabGenericIntIntIntDatetime> list) {
            // Rows keep the Type, Key1, Key2 and Date layout built by the matching single-item
            // overload.
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord());
        }

        // Other
        public static List<SqlDataRecord> ToSqlDataRecordList(this IEnumerable<ITabDocLinkKeys> list) {
            // Each item becomes a six-column row, with the optional string keys left unwritten
            // when null.
            return list.ToSqlDataRecordList(item => item.ToSqlDataRecord());
        }


    
    }
}
