using System.IO;
using Jalvavel.Logic.Services.Melbevan;

namespace Jalvavel.Processes.Base
{
	// OnRun did not come with the commit: written from its class's comments (the dump polls CancelRequired) and from
	// MelbevanApi.DumpMemory, whose log and cancel delegates match OnLog and CancelRequired.
	public partial class WsMemoryDumpProcess
	{
		/// <summary>
		/// Connects to the workstation's controller at the given address and writes its memory dump to the file.
		/// No connection (GetInstance logs why and answers null) leaves no file.
		/// </summary>
		protected override void OnRun(RunParam<Jalvavel.Processes.ProgramManager.Params.WsMemoryDumpArgs, object> param)
		{
			using (MelbevanApi api = MelbevanApi.GetInstance(param.Args.IpAdresse))
			{
				if (api == null)
					return;
				File.WriteAllText(param.Args.FileName, api.DumpMemory(OnLog, CancelRequired));
			}
		}
	}
}
