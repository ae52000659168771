/*
 * Checks part graphics data, either listing the parts whose graphics are invalid or correcting
 * them, depending on the checker mode. OnRun reports the start with the translated category and
 * display name, then runs one factory call and logs the resulting count. When no exception occurs
 * the run ends with a completion message; otherwise the exception is logged and the run is
 * aborted.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base;
using System;
using System.ComponentModel;

namespace Jalvavel.Processes.Plm.DataChecker.Parts
{
	[ApplicationProcessDescriptionAttribute("Pieces","Donnees graphiques",enabled:true)]
	public class PartGraphicsChecker:DataCheckerProcess
	{
		/// <summary>
		/// Also used to build the error message in OnRun.
		/// </summary>
		public override string Name { get { return nameof(PartGraphicsChecker); } }
		public override string Text { get { return Jalvavel.Processes.Plm.Editor.Raw.RawEditorModel.PART+" "+
				   Language.GRAPHICS_DATA; } }

		/// <summary>
		/// Filled only outside corrector mode; a corrector run leaves it unchanged.
		/// </summary>
		Part_Table Parts = null;

		public PartGraphicsChecker():base()
		{
		}
		/// <summary>
		/// Formats the processed and total counts from the base class.
		/// </summary>
		string GetCountText()
		{
			return string.Format(Jalvavel.Processes.Plm.Language.SkinningChecker.COUNT_FORMAT,NbProcessed,NbTotal);
		}
		protected override void OnRun(RunParam<object,object> param)
		{
			int count = 0;

			var attribut = ApplicationProcessTools.GetDescription(GetType());
			OnStarted(string.Format(Language.SkinningChecker.STARTED_FORMAT,Traduction.TradWord(attribut.Category),Traduction.TradWord(attribut.DisplayName)));
			try
			{
				OnInitializing(Traduction.TradWord(Language.SkinningChecker.INITIALIZATION_STEP));
				// Any mode other than Corrector only reads and never writes.
				if(Mode==ValvoNia.Base.Enums.DataCheckerMode.Corrector)
				{
					count = NormeLin.Plm.Part.Part_Factory.UpdateGetInvalidPartGraphics();
					OnLog(ValvoNia.Base.Enums.LogEventType.Information,Traduction.TradWord(Language.GRAPHICS_DATA)+Language.SkinningChecker.COUNT_SEPARATOR+count.ToString()+Language.SkinningChecker.COUNT_SUFFIX_SEPARATOR+Traduction.TradWord(Language.SkinningChecker.CORRECTED),"");
				}
				else
				{
					Parts = NormeLin.Plm.Part.Part_Factory.GetInvalidPartGraphics();
					// A null result skips the count log but still reaches completion.
					if(Parts!=null)
						OnLog(ValvoNia.Base.Enums.LogEventType.Information,Traduction.TradWord(Language.GRAPHICS_DATA)+Language.SkinningChecker.COUNT_SEPARATOR+Parts.Count.ToString()+Language.SkinningChecker.COUNT_SUFFIX_SEPARATOR+Traduction.TradWord(Language.SkinningChecker.INVALID),"");
				}
				OnCompleted(Traduction.TradWord(Language.SkinningChecker.INITIALIZATION_COMPLETED));
			}
			catch(Exception ex)
			{
				// The error text wraps Name between a prefix and a suffix.
				OnLog(ex,Language.SkinningChecker.ERROR_IN_PREFIX+Name+Language.SkinningChecker.ERROR_IN_SUFFIX);
				OnAborted(ex);
			}
		}
	}
}
