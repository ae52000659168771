/*
 * A part action that applies chosen error fixes to part rows. OnLoadData must run first: it loads
 * the error table for the level and element, and level must have a value. ActionPartRow then
 * selects that table's rows for the part's PCE_ID and reads each row's PCE_TYPE as an error type.
 * It runs the fix registered for that type in the options and reports true if any fix did. While a
 * fix runs, its InvokeMethod requests are routed through this action's OnInvokeMethod.
 */
using NormeLin.Plm;
using NormeLin.Plm.Part;
using ValvoNia.Base.TradCombos;
using PartErrorTypeValue = ValvoNia.Cad.Cam3D.ProjectStructure.PartErrorTypeValue;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction
{
	public class FixErrorPartAction : PartActionBase
	{
		#region UserCode

		#region Override

		public override PartActionMode Mode { get { return PartActionMode.Current; } }
		public override string Name { get { return "Correction des défauts"; } }

		#endregion

		public FixErrorPartAction(IPartActionContext partActionForm, object parameter) : base(partActionForm, parameter)
		{
		}
		private DataTable dataTable;

		protected override void OnLoadData(Level? level, int elementId)
		{
			base.OnLoadData(level, elementId);
			dataTable = Part_Factory.GetPartError(level.Value, elementId, false, true);
		}

		protected override bool ActionPartRow(Part_Row partRow, string checkedElementName, object param, bool multiPart)
		{
            int i;
            PartErrorTypeValue pet;
            FixErrorPartActionOptions options = (FixErrorPartActionOptions)param;
			bool result = false;

			// Only parts whose PCE_CHK is "1" or whose PCE_ERR_IMP is 1 are processed; every other
			// part returns false untouched.
			if (partRow.PCE_CHK.ToString() == "1" || partRow.PCE_ERR_IMP.ToInt32(0) == 1)
			{
                System.Data.DataRow[] rows = dataTable.Select(String.Format("PCE_ID = {0}", partRow.PCE_ID));
				if (rows != null && rows.Length > 0)
				{
					for (i = 0; i < rows.Length; i++)
					{
						pet = rows[i]["PCE_TYPE"].ToEnumType<PartErrorTypeValue>();
                        // Error types with no fix in the options are skipped, so one part can get
                        // several fixes, one per matching error row.
                        if (options.Actions.Contains(pet))
                        {
							IFixErrorPartActionType item = options.Actions[pet];
                            if (item != null)
                            {
								// The same delegate instance is added and removed, so the finally
								// block detaches exactly this handler even when Fix throws.
								InvokeMethodEventHandler oldEvent = new InvokeMethodEventHandler(item_InvokeMethod);
								try
								{
									item.InvokeMethod += oldEvent;
									if (item.Fix(partRow))
									{
										result = true;
									}
								}
								finally
								{
									item.InvokeMethod -= oldEvent;
								}
                            }
                        }
					}
				}
			}

			return result;
		}

		protected override string GetDescription()
		{
			return "";
		}

		/// <summary>
		/// Runs the fix's requested method through OnInvokeMethod instead of invoking it directly.
		/// </summary>
		private void item_InvokeMethod(object sender, InvokeMethodEventArgs e)
		{
			OnInvokeMethod(() => { e.MethodInvoker.Invoke(); });
		}

		#endregion
	}
}
