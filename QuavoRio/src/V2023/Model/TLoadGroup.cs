/*
 * Adapts a Tekla LoadGroup to ILoadGroup through the inherited obj field. Compatible, GroupName
 * and Incompatible keep a local copy that answers reads while obj is null. The three enum
 * properties keep no copy, so in that state they return fixed defaults and drop writes. Enum
 * values cross between the API and Tekla enums by number, through Enum.GetName and Enum.Parse.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Wraps a Tekla LoadGroup. Its properties read through to the Tekla object.
	/// </summary>
	[Serializable()]
	public class TLoadGroup : TModelObject, ILoadGroup
	{
		/// <summary>
		/// Backing copies that every setter of the matching property writes, but that are read only
		/// while obj is null.
		/// </summary>
		private int _Compatible;
		private string _GroupName;
		private int _Incompatible;

		public TLoadGroup()
		{
			this.obj = new global::Tekla.Structures.Model.LoadGroup();
		}
		public TLoadGroup(object obj) : base(obj) { }

		#region ILoadGroup Members
		public virtual QuavoRio.Api.Model.TLoadGroup.Colors Color
		{
			// The Tekla value is looked up by number in the API Colors enum; a number missing
			// there gives a null name, and Enum.Parse throws. A null obj reads as BLACK.
			get { return obj == null ? QuavoRio.Api.Model.TLoadGroup.Colors.BLACK : (QuavoRio.Api.Model.TLoadGroup.Colors)Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.Colors), Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.Colors), ((global::Tekla.Structures.Model.LoadGroup)obj).Color)); }
			set { if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Color = (global::Tekla.Structures.Model.LoadGroup.Colors)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.Colors), value)); }
		}
		public virtual int Compatible
		{
			// With obj null, setting Compatible to 3 and reading it gives 3 from _Compatible; with
			// obj set, the Tekla value is returned and the copy is ignored.
			get { return obj == null ? this._Compatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible; }
			set { this._Compatible = value; if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Compatible = value; }
		}
		public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection Direction
		{
			get { return obj == null ? QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection.DIR_X : (QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection)Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection), Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupDirection), ((global::Tekla.Structures.Model.LoadGroup)obj).Direction)); }
			// Writes are lost while obj is null, because there is no local copy, so a later read
			// returns DIR_X.
			set { if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Direction = (global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupDirection), value)); }
		}
		public virtual string GroupName
		{
			get { return obj == null ? this._GroupName : ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName; }
			set { this._GroupName = value; if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).GroupName = value; }
		}
		public virtual QuavoRio.Api.Model.TLoadGroup.LoadGroupType GroupType
		{
			// A null obj reads as ACI_DEAD_LOAD; the number mapping works as it does for Color.
			get { return obj == null ? QuavoRio.Api.Model.TLoadGroup.LoadGroupType.ACI_DEAD_LOAD : (QuavoRio.Api.Model.TLoadGroup.LoadGroupType)Enum.Parse(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType), Enum.GetName(typeof(QuavoRio.Api.Model.TLoadGroup.LoadGroupType), ((global::Tekla.Structures.Model.LoadGroup)obj).GroupType)); }
			set { if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).GroupType = (global::Tekla.Structures.Model.LoadGroup.LoadGroupType)Enum.Parse(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), Enum.GetName(typeof(global::Tekla.Structures.Model.LoadGroup.LoadGroupType), value)); }
		}
		public virtual int Incompatible
		{
			get { return obj == null ? this._Incompatible : ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible; }
			set { this._Incompatible = value; if (obj != null) ((global::Tekla.Structures.Model.LoadGroup)obj).Incompatible = value; }
		}
		#endregion

		#region IModelObject Members
		public override bool Delete()
		{
			// The model operations need obj to hold a Tekla LoadGroup, because the cast has no
			// null check.
			return ((global::Tekla.Structures.Model.LoadGroup)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.LoadGroup)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.LoadGroup)obj).Modify();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.LoadGroup)obj).Select();
		}

		#endregion
	}
}
