using VelviLor;

namespace Jalvavel.Processes.Base
{
	/// <summary>
	/// Service mémoire Workshop
	/// </summary>
	public partial class WsMemoryDumpProcess : ApplicationProcess<Jalvavel.Processes.ProgramManager.Params.WsMemoryDumpArgs, object>
	{
		/// <summary>
		/// Décription du processus
		/// </summary>
		public override string Name
		{
			// Fixed display name; status text is not translated since TradStatus is false.
			get
			{
				return "Service mémoire Workshop";
			}
		}
		public WsMemoryDumpProcess()
		{
			this.TradStatus = false;
		}
		/// <summary>
		/// Exposes the base Cancel flag so the dump work can poll for a stop request.
		/// </summary>
		public bool CancelRequired()
		{
			return this.Cancel;
		}
	}
}
