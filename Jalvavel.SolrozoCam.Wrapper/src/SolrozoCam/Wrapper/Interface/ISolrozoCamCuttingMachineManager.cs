/*
 * Declares access to cutting machines through a settable context, with separate lists for plain
 * and 3D machines. It also looks up a machine, or the list of its tool classes, by a long machine
 * id.
 */
using System;
using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamCuttingMachineManager : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	ISolrozoCamContext SolrozoCamContext { get; set; }

	List<SolrozoCamCuttingMachine> CuttingMachineList { get; }

	List<SolrozoCamCuttingMachine> CuttingMachine3DList { get; }

	ICutMachine GetCutMachine(long machineId);

	IEntityList GetToolClassList(long machineId);
}
