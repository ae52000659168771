/*
 * Holds an ordered list of faces and copies it deeply. The default constructor tags the instance
 * as IfcConnectedFaceSet and starts with an empty list, and the XmlInclude attributes let
 * XmlSerializer write ClosedShell and OpenShell instances where this type is declared. The copy
 * constructor clones each face into a new list, and Clone delegates to it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// A connected face set is a collection of connected faces. 
    /// It is either a single, connected closed or open shell, or a set of disconnected shells.
	/// </summary>
	[XmlInclude (typeof(ClosedShell))]
	[XmlInclude (typeof(OpenShell))]
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class ConnectedFaceSet : TopologicalRepresentationItem
	{
		//-------------------------------------------------------------------------------------------------
		private List<Face> m_CfsFaces;
		public List<Face> CfsFaces
		{
			get { return m_CfsFaces; }
			set { m_CfsFaces = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public ConnectedFaceSet()
			: base()
		{
			cadType = CadGeometryType.IfcConnectedFaceSet;
			CfsFaces = new List<Face>();
		}

		//-------------------------------------------------------------------------------------------------
		public ConnectedFaceSet(ConnectedFaceSet clone)
			: base(clone)
		{
			// If the source list is null, the copy's list also stays null rather than becoming an
			// empty list.
			if (clone.CfsFaces != null)
			{
				CfsFaces = new List<Face>();
				// Faces are cloned in list order. A null entry makes the Clone call throw, and a
				// Clone result that is not a Face makes the cast throw.
				foreach (Face face in clone.CfsFaces)
					CfsFaces.Add((Face)face.Clone());
			}
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			return new ConnectedFaceSet(this);

		}
		#endregion
	}
}
