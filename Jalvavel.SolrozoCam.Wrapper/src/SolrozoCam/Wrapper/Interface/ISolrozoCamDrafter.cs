/*
 * Declares the drafting service, which draws parts and offcuts through a passed IContext,
 * identifying them by integer ids. Settable properties give the library path, the model and
 * cut-machine ids, a customized-method switch, and length and width; Init is declared separately.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamDrafter : ISolrozoCamBaseCommon
{
	string DllPath { get; set; }

	int ModelId { get; set; }

	int CutMachineId { get; set; }

	bool CustomizedMethod { get; set; }

	double Length { get; set; }

	double Width { get; set; }

	void Init();

	/// <summary>
	/// Returns success as a bool and hands back the part's tools through the out list. It takes a
	/// tooling grants object, starting points and an Action&lt;int&gt; callback, and resetPart
	/// defaults to false.
	/// </summary>
	bool DrawPart(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoPartID, Cam3D partCam, SolrozoCamDrafterToolingGrants toolingGrants, List<StartingPoint> bradavanStartingPoints, Action<int> sauvegardeReference, out List<RemoteTool> partTools, bool resetPart = false);

	List<RemoteTool> GetPartListTools(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoPartID);

	bool RotateOffcut(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoOffcutId, double angle);

	/// <summary>
	/// An offcut is drawn from a Face3D rather than a Cam3D, and no tool list comes back.
	/// </summary>
	bool DrawOffcut(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoOffcutID, Face3D face, bool resetOffcut = false);

	/// <summary>
	/// Takes the same callback and out tool list as DrawPart but no geometry.
	/// </summary>
	bool PrepareChanfer(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context, int solrozoPartID, Action<int> sauvegardeReference, out List<RemoteTool> partTools);
}
