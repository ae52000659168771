/*
 * Links error types to the fixes that can handle them. The collection stores chosen fixes keyed by
 * error type. The helper returns the fix list for one error type and gathers, for a set of element
 * ids, every distinct error type found with its fix list.
 */
using System.Collections.Generic;
using System.Data;
using System.Collections.ObjectModel;
using ValvoNia.Base.TradCombos;
using PartErrorTypeValue = ValvoNia.Cad.Cam3D.ProjectStructure.PartErrorTypeValue;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction
{
	/// <summary>
	/// Keyed by each fix's ErrorType, so a second fix for the same error type cannot be added
	/// (KeyedCollection throws on a duplicate key).
	/// </summary>
	public class FixErrorPartActionCollection : KeyedCollection<PartErrorTypeValue, IFixErrorPartActionType>
	{
		public FixErrorPartActionCollection()
		{
		}

		protected override PartErrorTypeValue GetKeyForItem(IFixErrorPartActionType item)
		{
			return item.ErrorType;
		}
	}

	public static class FixErrorPartActionHelper
	{
		public static IFixErrorPartActionType[] GetFixListByErrorType(PartErrorTypeValue partError)
		{
			switch (partError)
			{
				// PartMajorError maps to the haunch fixes; any type not listed here gets an empty
				// array.
				case PartErrorTypeValue.HoleError:
					return FixType.FixErrorHole.GetFixList();
				case PartErrorTypeValue.PartMacroProblem:
					return FixType.FixErrorMacro.GetFixList();
				case PartErrorTypeValue.Part:
					return FixType.FixErrorPart.GetFixList();
				case PartErrorTypeValue.PartMajorError:
					return FixType.FixErrorHaunch.GetFixList();
				default:
					return new IFixErrorPartActionType[0];
			}
		}
        public static Dictionary<PartErrorTypeValue, IFixErrorPartActionType[]> GetPartError(ValvoNia.Base.Enums.Level level, int[] ids)
        {
            Dictionary<PartErrorTypeValue, IFixErrorPartActionType[]> result = new Dictionary<PartErrorTypeValue, IFixErrorPartActionType[]>();
            DataTable dt = NormeLin.Plm.Part.Part_Factory.GetPartError(level, ids, false, false);
            if (dt != null)
            {
				// Each error type is added once, at its first row; later rows of the same type are
				// ignored. A null table yields an empty dictionary.
				foreach (DataRow row in dt.Rows)
                {
					PartErrorTypeValue pet = row["PCE_TYPE"].ToEnumType<PartErrorTypeValue>();
					if (!result.ContainsKey(pet))
						result.Add(pet, GetFixListByErrorType(pet));
                }
            }
            return result;
        }

    }
}
