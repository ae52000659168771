/*
 * Declares, for tubes, only the techno parameter list, read through a settable context and cutting
 * machine.
 */
using System;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamRscTubeEditor : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	ISolrozoCamContext SolrozoCamContext { get; set; }

	SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }

	GenericTechnoParamsList GetTechnoParametersList();
}
