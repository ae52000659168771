/*
 * Fixes for the PartMajorError type. The only entry corrects the D length of the part's haunches
 * through the part row.
 */
using NormeLin.Plm.Part;
using System.Collections.Generic;
using System.Linq;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction.FixType
{
	public abstract class FixErrorHaunch : FixErrorBase<FixErrorHaunchType>
	{
		public override Core.Cad.Cam3D.ProjectStructure.PartErrorTypeValue ErrorType { get { return Core.Cad.Cam3D.ProjectStructure.PartErrorTypeValue.PartMajorError; } }

		protected FixErrorHaunch(FixErrorHaunchType fixType, string name) : base(fixType, name)
		{
		}

		public static FixErrorHaunch[] GetFixList()
		{
			return new List<FixErrorHaunch>()
			{
				new FixErrorHaunch_FixD()
			}.ToArray();
		}

		private class FixErrorHaunch_FixD : FixErrorHaunch
		{
			public FixErrorHaunch_FixD() : base(FixErrorHaunchType.FixD, "Corriger la longueur D des goussets")
			{
			}

			public override bool Fix(Part_Row partRow)
			{
				bool result = false;

				// The result is set inside the lambda, so the returned value is what
				// FixHaunchErrors gave once OnInvokeMethod returns; it stays false if the lambda
				// has not run.
				OnInvokeMethod(() =>
				{
					result = partRow.FixHaunchErrors();

				});

				return result;
			}
		}
	}
}
