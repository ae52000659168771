/*
 * Fixes for the Part error type. The only entry rebuilds the part's 3D data from its DXF by
 * updating the row's manager in Refresh3D mode at the Tooling_Notch_Nri01 level, run through
 * OnInvokeMethod.
 */
using NormeLin.Plm.Part;
using System.Collections.Generic;
using System.Linq;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction.FixType
{
	public abstract class FixErrorPart : FixErrorBase<FixErrorPartType>
	{
		public override Core.Cad.Cam3D.ProjectStructure.PartErrorTypeValue ErrorType { get { return Core.Cad.Cam3D.ProjectStructure.PartErrorTypeValue.Part; } }

		protected FixErrorPart(FixErrorPartType fixType, string name) : base(fixType, name)
		{
		}

		public static FixErrorPart[] GetFixList()
		{
			return new List<FixErrorPart>()
			{
                new FixErrorPart_Refresh3d(),
			}.ToArray();
		}

		private class FixErrorPart_Refresh3d : FixErrorPart
		{
			public FixErrorPart_Refresh3d() : base(FixErrorPartType.Refresh3d, "Rafraichir les données 3D à partir du DXF")
			{
			}

			/// <summary>
			/// Always returns true, whether or not the refresh changed anything, so every part with
			/// this error counts as fixed.
			/// </summary>
			public override bool Fix(Part_Row partRow)
			{
				OnInvokeMethod(() =>
				{
					partRow.UpdateManager(NormeLin.Cam3DUpdateMode.Refresh3D, NormeLin.Cam3DUpdateLevel.Tooling_Notch_Nri01);
				});
				return true;
			}
		}
	}
}
