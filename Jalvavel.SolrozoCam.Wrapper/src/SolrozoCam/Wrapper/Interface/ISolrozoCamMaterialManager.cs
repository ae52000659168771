/*
 * Declares material lookup by grade name and thickness through a settable context. By default
 * create is true and approx is false, and the match comes back as an IEntity.
 */
using System;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamMaterialManager : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	ISolrozoCamContext SolrozoCamContext { get; set; }

	Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMaterialFromGradeAndThickness(string gradeName, double pceThickNess, bool create = true, bool approx = false);
}
