/*
 * Drafter node that also exposes an ICam3DView; IDisposable is repeated, as IDrafterNode already
 * inherits it.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.UI.Cad;
using System;
using DevComponents.AdvTree;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Drafter
{
	public interface ICam3DNode : IDrafterNode, IDisposable
	{
		ICam3DView ItemView { get; }
	}
}
