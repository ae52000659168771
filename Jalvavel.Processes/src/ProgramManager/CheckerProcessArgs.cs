/*
 * Process arguments that add a DataCheckerMode, kept behind a public read-write property.
 */
using System;
using VelviLor;
using ValvoNia.Base.Enums;
namespace Jalvavel.Processes.ProgramManager
{
	[Serializable]
	public class CheckerProcessArgs : ProcessArgs
	{
        private DataCheckerMode checkerMode;
        public DataCheckerMode CheckerMode { get => checkerMode; set => checkerMode = value; }
	}
}
