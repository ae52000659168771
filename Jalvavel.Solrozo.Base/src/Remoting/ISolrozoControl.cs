/*
 * Declares the remote entry point that hands out application objects. Each member takes a
 * RemotingContext and returns one application interface, and most also take a technology name. The
 * Run members add launch settings to the same request: an argument string, a wait time in
 * milliseconds, and visible and maximize flags. SolrozoControl implements every member by raising
 * an event and returning what its handler supplies.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Interfaces.Palletizing;
using ValvoNia.Base.Remoting;

namespace Jalvavel.Solrozo.Base.Remoting
{
	/// <summary>
	/// Interface of <see cref="SolrozoControl"/>
	/// </summary>
	public interface ISolrozoControl
	{
		/// <summary>
		/// Dynamics calls
		/// </summary>
		/// <param name="remoteContext">remote context</param>
		/// <param name="defaultTechnology">name of the Technology executable file</param>
		IRscEditorApplication GetRemotingSolrozo(RemotingContext remoteContext, string defaultTechnology);

		/// <summary>
		/// This overloads the single-parameter GetRemotingTubeSolrozo below. This one returns
		/// IRscTubeEditorApplication and the other returns ITubeApplication, so the argument count
		/// decides which interface the caller gets.
		/// </summary>
		IRscTubeEditorApplication GetRemotingTubeSolrozo(RemotingContext remoteContext, string defaultTechnology);

		IDrafterApplication GetRemotingSolrozoDrafter(RemotingContext remoteContext, string defaultTechnology);

		IRunBasicApplication GetRemotingRunBasicSolrozo(RemotingContext remoteContext, string defaultTechnology);

		IAgiApplication GetRemotingAgiSolrozo(RemotingContext remoteContext, string defaultTechnology);

		INesterApplication GetRemotingNesterSolrozo(RemotingContext remoteContext, string defaultTechnology);

		IPathFinderApplication GetRemotingPathFinderSolrozo(RemotingContext remoteContext, string defaultTechnology);

        IDocViewerApplication GetRemotingDocViewerSolrozo(RemotingContext remoteContext, string defaultTechnology);

		IActcutApplication GetRemotingActcutSolrozo(RemotingContext remoteContext, string defaultTechnology);

		/// <summary>
		/// The Run members take the same context and technology name as the matching get members,
		/// plus the launch settings.
		/// </summary>
		IDrafterApplication RemotingRunSolrozoDrafter(RemotingContext remoteContext, string defaultTechnology,
		                                           string arguments, int waitForExitMs, bool visible, bool maximize);

		IRunBasicApplication RemotingRunSolrozoRunBasic(RemotingContext remoteContext, string defaultTechnology,
		                                             string arguments, int waitForExitMs, bool visible, bool maximize);

		/// <summary>
		/// This member and every member after it take no technology name; SolrozoControl passes
		/// null in its place or builds palletizing args without one.
		/// </summary>
		IDatabaseManagerApplication GetRemotingDatabaseManagerSolrozo(RemotingContext remoteContext);

		ITubeApplication GetRemotingTubeSolrozo(RemotingContext remoteContext);
		
		IProtectionManagerApi GetRemotingProtectionManager(RemotingContext remoteContext);
		
		IPalletizingApplication RemotingRunPalletizing(RemotingContext remoteContext, string arguments, int waitForExitMs, bool visible, bool maximize);
		
		IPalletizingApplication GetRemotingPalletizing(RemotingContext remoteContext);
	}
}
