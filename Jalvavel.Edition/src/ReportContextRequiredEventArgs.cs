/*
 * Carries the ProcessingEntityLabel fixed at construction; ReportContext stays null until it is
 * assigned through its public setter.
 */
using NormeLin.Plm.Feedback;

namespace Jalvavel.Edition
{
	public class ReportContextRequiredEventArgs
	{
		public ProcessingEntityLabel ProcessingEntityLabel { get; private set; }

		public ReportContext ReportContext { get; set; }
        
		public ReportContextRequiredEventArgs(ProcessingEntityLabel processingEntityLabel)
		{
			this.ProcessingEntityLabel = processingEntityLabel;
		}
	}
}
