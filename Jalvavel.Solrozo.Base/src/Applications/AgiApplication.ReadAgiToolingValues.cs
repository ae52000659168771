/*
 * Reads values from late-bound objects through reflection and turns them into typed .NET values.
 * Tooling values are read as a count plus one-based indexed items. Plate nesting values are read
 * one by one through a static method of this class that is looked up by name, then combined into
 * two summary rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Tools;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry;

namespace Jalvavel.Solrozo.Base.Applications
{
#pragma warning disable CS0612 // Le type ou le membre est obsolète
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication, IActcutBaseApplication, IDisposable
    {
        private static T[] ReadAgiToolingValues<T>(object userFields, string fieldName)
        {
            // A null count converts to 0, which gives an empty array.
            int count = Convert.ToInt32(InvokeAgiMember(userFields, StringTable.Get(27152), fieldName), CultureInfo.InvariantCulture);
            T[] values = new T[count];
            for (int index = 0; index < count; index++)
            {
                // The member is read with a one-based index, so the loop's 0..count-1 is shifted
                // by one.
                values[index] = ConvertAgiValue<T>(InvokeAgiMember(userFields, StringTable.Get(27233), fieldName, index + 1));
            }
            return values;
        }

        internal static List<PlateNestingInfos> GetPlateNestingInfos(object agiNesting)
        {
            object nestingData = agiNesting.GetType().InvokeMember(StringTable.Get(27262), BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public, null, agiNesting, null);
            List<PlateNestingInfos> infos = null;
            // Without that property, the method returns null rather than an empty list, so callers
            // must check for null.
            if (nestingData != null)
            {
                infos = new List<PlateNestingInfos>();
                double? firstValue = ReadNestingValue(agiNesting, StringTable.Get(27223));
                double? secondValue = ReadNestingValue(agiNesting, StringTable.Get(27227));
                double? thirdValue = ReadNestingValue(agiNesting, StringTable.Get(27553));
                ComputeNestingInfo(infos, Traduction.TradWord(StringTable.Get(27561)), Traduction.TradWord(StringTable.Get(27582)), firstValue, secondValue, thirdValue);
                firstValue = ReadNestingValue(agiNesting, StringTable.Get(27534));
                secondValue = ReadNestingValue(agiNesting, StringTable.Get(27541));
                // The second row has only two values, so its third argument is null.
                ComputeNestingInfo(infos, Traduction.TradWord(StringTable.Get(27546)), Traduction.TradWord(StringTable.Get(27582)), firstValue, secondValue, default(double?));
            }
            return infos;
        }

        private static double? ReadNestingValue(object agiNesting, string valueName)
        {
            // The static method is found by name and may be non-public; passing a null target is
            // what makes it a static call.
            object value = typeof(AgiApplication).InvokeMember(StringTable.Get(27204), BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, null, new object[] { agiNesting, valueName });
            // A null result stays null rather than becoming 0, so a missing value can be told
            // apart from zero.
            if (value == null)
            {
                return null;
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static object InvokeAgiMember(object target, string memberName, params object[] arguments)
        {
            return target.GetType().InvokeMember(memberName, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, target, arguments);
        }

        private static T ConvertAgiValue<T>(object value)
        {
            if (value is T typedValue)
            {
                return typedValue;
            }
            if (value == null)
            {
                return default(T);
            }
            // For a nullable T, the value is converted to its underlying type: with T as int? and
            // a boxed 3.0, ChangeType gives the int 3, and that unboxes into int?.
            Type targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
        }
    }
#pragma warning restore CS0612 // Le type ou le membre est obsolète
}
