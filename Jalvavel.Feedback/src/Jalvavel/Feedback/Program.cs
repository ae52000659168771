/*
 * Starts the feedback service: Main passes its arguments to a BaseServiceProgram subclass whose
 * overrides supply the service name, two feature flags and the FeedbackServiceApp it builds.
 */
using System;
using ValvoNia.Base.Tools;
using TeldaRia;


namespace Jalvavel.Feedback
{
	internal static class Program
	{
		static void Main(string[] a) => new FeedbackServiceProgram().Run(a);

		internal sealed class FeedbackServiceProgram : BaseServiceProgram<FeedbackServiceApp>
		{
			public override bool UseSpWin32       => true;
			public override string ServiceName    => ObfuscatedEncryptClassSp.ObfuscateCodeSp.StrFeedback;
			public override bool CheckReccurencyTask => true;

			/// <summary>
			/// The base class supplies the address and port, and the address is cast to a string
			/// for FeedbackServiceApp's constructor.
			/// </summary>
			protected override FeedbackServiceApp GetNewServiceApp(IPAddress ipAddress, Int32 PortNumber) => new FeedbackServiceApp((string)ipAddress, PortNumber);
		}
	}
}
