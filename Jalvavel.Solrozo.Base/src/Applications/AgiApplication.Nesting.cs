/*
 * Reads fields from a dynamic nesting record and turns them into plate nesting info entries and
 * clamp lists. GetFieldValue and GetDoubleValue fetch a field by name and convert it, returning
 * the type's default when the record, field or conversion is missing. ComputeNestingInfo takes
 * such values and adds an entry only when at least one of them is meaningful.
 */
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication
    {
        protected static void ComputeNestingInfo(List<PlateNestingInfos> plateNestingInfos, string name, string description, double? length, double? time, double? quantity)
        {
            if ((length != null || time != null || quantity != null))
            {
                PlateNestingInfos pni = new PlateNestingInfos();
                // The entry is added only if at least one value passes its check; for example, a
                // length of 0.005, a null time and a quantity of 0 add nothing.
                bool isOk = false;
                pni.Name = name;
                pni.Description = description;
                if (length != null)
                {
                    // Lengths within 0.01 of zero are treated as absent.
                    if ( Math.Abs( (double)length ) > 0.01 )
                    {
                    pni.Length = (float)length;
                    isOk = true;
                    }
                }
                if (time != null)
                {
                    if (time != 0)
                    {
                        // Time arrives in minutes and is stored as whole seconds; for example, 1.5
                        // minutes becomes 90, and fractions of a second are truncated.
                        TimeSpan ts = TimeSpan.FromMinutes((double)time);
                        pni.TimeSpend = (int)ts.TotalSeconds;
                        isOk = true;
                    }
                }
                if (quantity != null)
                {
                    if (quantity != 0)
                    {
                        // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5
                        // becomes 4.
                        pni.Quantity = (int)(Math.Round((double)quantity));
                        isOk = true;
                    }
                }
                if (isOk)
                    plateNestingInfos.Add(pni);
            }
        }

        internal static double? GetDoubleValue(dynamic agiNesting, string fieldName)
        {
            return GetFieldValue<double?>(agiNesting, fieldName);
        }

        internal static T GetFieldValue<T>(dynamic agiNesting, string fieldName)
        {
            // A null nesting object or a null Record both give default(T).
            if (agiNesting?.Record != null)
            {
                object obj = agiNesting.Record.GetFieldValue(fieldName);
                if (obj != null && obj != DBNull.Value)
                {
                    try
                    {
                        // For a nullable T, the value is converted to the underlying type. For
                        // example, a stored integer becomes a double for double?.
                        return (T)Convert.ChangeType(obj, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
                    }
                    catch
                    {
                        // If conversion throws, the raw value is returned only when it already is
                        // a T; otherwise default(T) is returned.
                        if (obj is T) return (T)obj;
                    }
                }
            }

            return default(T);
        }

        private List<PnClamp> CopyZoneClamps(dynamic clamps)
        {
            List<PnClamp> pnClamps = null;
            // When clamps is null or empty, the method returns null rather than an empty list.
            if (clamps?.Count > 0)
            {
                pnClamps = new List<PnClamp>();
                foreach (var ac in clamps)
                {
                    PnClamp cp = new PnClamp()
                    {  
                        IsActive = ac.Activation,
                        Position = ac.APos,
                    };
                    pnClamps.Add(cp);
                }
            }
            return pnClamps;
        }
    }
}
