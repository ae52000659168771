/*
 * Small helpers for the Velrevia interface: number and text conversion of field values, conversion
 * between DateTime and an integer date made of years since 1900 times 1000 plus the day of the
 * year, renaming of ODBC command parameters, and logging to the log and a form together. The
 * methods do not call each other, apart from the string overload of FromJDEWardsDate, which parses
 * and forwards to the int one. SwapParams must run after all named parameters are added and before
 * the command executes.
 */
namespace Jalvavel.Interfaces.Velrevia.Base
{
    using System;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using System.IO;
    using System.Linq;

    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ValvoNia.Single;
    using Jalvavel.Forms;

    internal static class VelreviaExtensions
    {
        /// <summary>
        /// Returns 0 when the value has no text. A dot becomes a comma before parsing, but only
        /// when the dot is not the first character.
        /// </summary>
        public static double ParseVelreviaDouble(this object value)
        {
            string text = value.ToStringValue();
            if (text != null)
            {
                if (text.IndexOf(".") > 0)
                {
                    text = text.Replace(".", ",");
                }

                return text.ToDouble(0);
            }

            return 0;
        }

        public static DateTime FromJDEWardsDate(this string jdeDate) { return FromJDEWardsDate(Convert.ToInt32(jdeDate)); }

        /// <summary>
        /// The last three digits give the day of the year and the rest give years after 1900. For
        /// 121045: day 45, year 1900+121=2021; MinValue plus 2020 years is 1 Jan 2021, and plus 44
        /// days is 14 Feb 2021.
        /// </summary>
        public static DateTime FromJDEWardsDate(this int jdeDate)
        {
            int count = Convert.ToInt32(jdeDate.ToString().Right(3));
            var result = DateTime.MinValue;
            var millenium = 1900 + (jdeDate / 1000);
            result = result.AddYears(millenium - 1);
            return result.AddDays(count - 1);
        }

        /// <summary>
        /// Inverse of FromJDEWardsDate: 14 Feb 2021 gives (2021-1900)*1000+45 = 121045.
        /// </summary>
        public static int ToJDEWardsDate(this DateTime dateTime)
        {
            return ((dateTime.Year - 1900) * 1000) + dateTime.DayOfYear;
        }

        public static void Release(this StreamWriter sw)
        {
            if (sw == null)
            {
                return;
            }

            sw.Flush();
            sw.Close();
            sw.Dispose();

            sw = null;
        }

        public static double ToSquareInches(double squareMeters)
        {
            // One square metre is about 1550.0031 square inches.
            return squareMeters * 1550.0031;
        }

        /// <summary>
        /// ODBC parameters are positional, so each ?name? marker becomes a plain ? and the
        /// parameter list is rebuilt in marker order. For "a=?y? AND b=?x?", added as x then y, the
        /// list becomes y, x. A name used twice gets one copy per marker, and a marker with no
        /// matching parameter adds none.
        /// </summary>
        public static void SwapParams(this OdbcCommand command)
        {
            System.Collections.Generic.List<OdbcParameter> newParameters = new List<OdbcParameter>();
            command.CommandText = System.Text.RegularExpressions.Regex.Replace(
                command.CommandText,
                @"\?(\w+)\?",
                match =>
                {
                    OdbcParameter _param = command.Parameters.OfType<OdbcParameter>()
                        .FirstOrDefault(a => a.ParameterName == match.Groups[1].Value);
                    if (_param != null)
                    {
                        // The copies carry only the name, OdbcType and Value.
                        OdbcParameter _newParam = command.CreateParameter();
                        _newParam.ParameterName = _param.ParameterName;
                        _newParam.OdbcType = _param.OdbcType;
                        _newParam.Value = _param.Value;
                        newParameters.Add(_newParam);
                    }

                    return "?";
                });

            command.Parameters.Clear();
            command.Parameters.AddRange(newParameters.ToArray());
        }

        /// <summary>
        /// Sends the exception both to the log and to the form's message list.
        /// </summary>
        public static void LogMessage(this BackGroundWorkerForm bgw, Exception ex)
        {
            Log.WriteLog(ex);
            bgw.AddLogMessage(ex);
        }

        public static void LogMessage(this BackGroundWorkerForm bgw, LogEventType type, string message)
        {
            Log.WriteLog(type, message);
            bgw.AddLogMessage(message);
        }

        public static string ToDefaultString(this object parameter, string defaultValue = null)
        {
            // Gives defaultValue for null or DBNull, and also when ToString throws.
            try { return CompareFunctions.NullOrDbNull(parameter) ? defaultValue : parameter.ToString(); } catch { return defaultValue; }
        }
    }
}
