/*
 * Contract for a node of the drafter tree that places the node among its parent, part, face, plane
 * and toolings nodes. It also exposes the tree view and control the node belongs to, drives
 * loading, checking and unloading, and records checking errors per property.
 */
using ZalneBex;
using System;
using System.Windows.Forms;
using ValvoNia.Cad.Cam3D;
using ElnoRa;
using DevComponents.AdvTree;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Forms.Plm.Drafter
{
	public interface IDrafterNode : IDisposable
	{

		NodeType Type { get; }

		bool HasChildNodes { get; }

		NodeCollection Nodes { get; }

		bool Bold { get; }

		string Key { get; } // Pour solidworks il s'agit de Persist (id qui sert à manipuler les pointeurs dans la barre des features)

		IDrafterNode ParentNode { get; }

		PartNode PartNode { get; }

		FaceNode FaceNode { get; }

		PartPlane Plane { get; }

		ToolingsNode ToolingsNode { get; }

		ToolingType Tooling { get; }

		PartView PartView { get; }

		SpTreeView Treeview { get; }

		PartToolings Control { get; }

		void CollapseAll();

		void ExpandAll();

		void Load();

		void Check();

		void Unload();

		void DoAction(NodeActionType action);

		bool HasAction(NodeActionType action);

		/// <summary>
		/// errorMessage defaults to an empty string, so callers may pass only the property name and
		/// error type.
		/// </summary>
		void SetError(string propertyName, CheckingErrorType errorType, string errorMessage = "");

		bool HasErrors(out CheckingErrorType errorType);

		bool HasErrors(CheckingErrorType errorType);
	}
}
