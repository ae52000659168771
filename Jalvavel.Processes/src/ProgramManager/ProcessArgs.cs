/*
 * Base type for the arguments of a run process, holding the process type and a customer name. The
 * XmlInclude list lets XmlSerializer handle the listed derived types wherever a member is typed as
 * ProcessArgs.
 */
using System;
using VelviLor;
using Jalvavel.Processes.ProgramManager.Params;
using Jalvavel.Processes;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.ProgramManager
{
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(CheckerProcessArgs))]
    [System.Xml.Serialization.XmlInclude(typeof(PlateNestingTechnosCheckerArgs))]
    [System.Xml.Serialization.XmlInclude(typeof(BackupToSteelProcessArgs))]
	[System.Xml.Serialization.XmlInclude(typeof(WsMemoryDumpArgs))]
    [System.Xml.Serialization.XmlInclude(typeof(ActivateRabbitMQServiceArgs))]
    [System.Xml.Serialization.XmlInclude(typeof(ResetRabbitMQServiceArgs))]
	[System.Xml.Serialization.XmlInclude(typeof(PostImportProcessArgs))]
    [System.Xml.Serialization.XmlInclude(typeof(PowerShellScriptRunnerProcessArgs))]
	public class ProcessArgs
	{
        private RunProgramProcess processType;
        public RunProgramProcess ProcessType { get => processType; set => processType = value; }
		/// <summary>
		/// XmlSerializer calls this constructor on deserialization too, so the name comes from the
		/// current Manager when it is initialized and stays null otherwise.
		/// </summary>
		public ProcessArgs()
		{
            if (VelviLor.Manager.Initialized)
            {
                this.customerName = VelviLor.Manager.CustomerName;
            }
        }

		/// <summary>
		/// Kept private behind Get/Set methods, so XmlSerializer does not write it.
		/// </summary>
		private string customerName;
		public string GetCustomerName()
		{
			return this.customerName;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="customerName"></param>
		public void SetCustomerName(string customerName)
		{
			this.customerName = customerName;
		}
	}
}
