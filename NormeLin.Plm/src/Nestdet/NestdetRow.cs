/*
 * Wraps a nesting-detail data row, exposing its columns as object properties and attaching a Cam3D
 * row manager that is resolved lazily and cached. The manager comes from the owning table's last
 * table manager when one can supply it; otherwise the row builds its own. Cam3D, Graphics and
 * SuspendManagerUpdating all go through GetManager, and DisposeMetaData releases the manager. The
 * file also holds small helper types: a part/workstation key, a material/profile substitution
 * tracker, a warning exception, a beam definition compared with a tolerance, a GUID-based row
 * comparer, and a dictionary from plane to tool ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NormeLin;
using NormeLin.Plm;
using NormeLin.MetaData;
using NormeLin.Plm.Cam3D;
using Jalvavel.Graphics;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NormeLin.Plm.Nestdet
{
	public class Nestdet_Base_Row : NormeLin.Row, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
	{
		protected Cam3DNestdetRowManager manager;
			/// <summary>
			/// Null means no manager has been resolved yet, true means the manager came from the
			/// table manager, and false means it was created for this row alone.
			/// </summary>
			protected bool? managerModeTable;
			public bool SetLmfModOnDeleting { get; set; }
		public bool SetZeroOnDeleting { get; set; }
		public object NED_ID { get { return this["NED_ID"]; } set { this["NED_ID"] = value; } }
		public object NES_ID { get { return this["NES_ID"]; } set { this["NES_ID"] = value; } }
		public virtual object WS_ID { get { return this["WS_ID"]; } set { this["WS_ID"] = value; } }
		public object WS_ID_SEC { get { return GetPropertyValue("WS_ID_SEC"); } set { SetPropertyValue(value, "WS_ID_SEC"); } }
		public object NED_WS_SEC_MODE { get { return GetPropertyValue("NED_WS_SEC_MODE"); } set { SetPropertyValue(value, "NED_WS_SEC_MODE"); } }
		public object NED_WS_SEC_LEN { get { return GetPropertyValue("NED_WS_SEC_LEN"); } set { SetPropertyValue(value, "NED_WS_SEC_LEN"); } }
		public object DWG_ID { get { return this["DWG_ID"]; } set { this["DWG_ID"] = value; } }
		public object ASS_ID { get { return this["ASS_ID"]; } set { this["ASS_ID"] = value; } }
		public object PCE_ID { get { return this["PCE_ID"]; } set { this["PCE_ID"] = value; } }
		public object FAS_ID { get { return this["FAS_ID"]; } set { this["FAS_ID"] = value; } }
		public object JOB_ID { get { return this["JOB_ID"]; } set { this["JOB_ID"] = value; } }
		public object NED_LOCK { get { return this["NED_LOCK"]; } set { this["NED_LOCK"] = value; } }
		public object NED_STA { get { return this["NED_STA"]; } set { this["NED_STA"] = value; } }
		
		/// <summary>
		/// NED_QTY is kept in this field rather than in the underlying column, so assigning it does
		/// not write this["NED_QTY"] unless a subclass overrides the property.
		/// </summary>
		private object fNED_QTY;
		public virtual object NED_QTY {
			get { return fNED_QTY; } 
			set { fNED_QTY = value; } 
		}
			
		public object NED_PRI { get { return this["NED_PRI"]; } set { this["NED_PRI"] = value; } }
		public object RAT_NED_ID { get { return GetPropertyValue("RAT_NED_ID"); } set { SetPropertyValue(value, "RAT_NED_ID"); } }
		public object NED_AUTO { get { return GetPropertyValue("NED_AUTO"); } set { SetPropertyValue(value, "NED_AUTO"); } }
		public object PRF_ID_SBT { get { return this["PRF_ID_SBT"]; } set { this["PRF_ID_SBT"] = value; } }
		public object MAT_ID_SBT { get { return this["MAT_ID_SBT"]; } set { this["MAT_ID_SBT"] = value; } }
		
		public Nestdet_Base_Row(DataRow dtRow) : base(dtRow) { }
		public Nestdet_Base_Row(DataTable dt) : base(dt) { }
		/// <summary>
		/// Copies the Original version of each column from obj, so pending edits on obj are
		/// ignored; obj must have an Original version or ADO.NET throws. FAS_ID and JOB_ID are
		/// copied only when Param.bPhase is set, and WS_ID_SEC, RAT_NED_ID and the SBT columns are
		/// not copied.
		/// </summary>
		public Nestdet_Base_Row(DataTable dt, DataRow obj) 
			: base(dt) 
		{
			this.NED_ID = obj["NED_ID", DataRowVersion.Original];
			this.NES_ID = obj["NES_ID", DataRowVersion.Original];
			this.WS_ID = obj["WS_ID", DataRowVersion.Original];
			this.DWG_ID = obj["DWG_ID", DataRowVersion.Original];
			this.ASS_ID = obj["ASS_ID", DataRowVersion.Original];
			this.PCE_ID = obj["PCE_ID", DataRowVersion.Original];
			if (ValvoNia.Base.Param.bPhase)
			{
				this.FAS_ID = obj["FAS_ID", DataRowVersion.Original];
				this.JOB_ID = obj["JOB_ID", DataRowVersion.Original];
			}
			this.NED_QTY = obj["NED_QTY", DataRowVersion.Original];
			this.NED_LOCK = obj["NED_LOCK", DataRowVersion.Original];
			this.NED_AUTO = obj["NED_AUTO", DataRowVersion.Original];
			this.NED_STA = obj["NED_STA", DataRowVersion.Original];
			this.NED_PRI = obj["NED_PRI", DataRowVersion.Original];
		}
		
		protected override void DisposeMetaData()
		{
			// The base metadata is disposed first, then the manager, and only then is the unload
			// notification raised.
			base.DisposeMetaData();
			DisposeManager();
			OnMetaDataUnloaded();
		}
			#region SOLVEVAN_Cam3DRow Membres
		/// <summary>
		/// Reading any of these properties calls GetManager, so it can create or replace the cached
		/// manager.
		/// </summary>
		public bool SuspendManagerUpdating { get { return GetManager().Context.SuspendUpdating; } set { GetManager().Context.SuspendUpdating = value; } }
		public ValvoNia.Cad.Cam3D.Cam3D Cam3D { get { return GetManager().Cam3D; } }
		public GraphicsObject Graphics { get { return GetManager().Graphics; } }
		public SOLVEVAN_Cam3DRowManager GetCam3DRowManager()
		{
			return GetManager();
		}
		public Cam3DNestdetRowManager GetManager()
		{
			if (manager != null)
			{
				// A manager disposed elsewhere is dropped and the mode is reset, so it is resolved
				// again from scratch below.
				if (manager.Disposed)
				{
					manager = null;
					managerModeTable = null;
				}
			}
			// tabMan stays null when the row has no table, the table is not a Cam3D table item, or
			// it has no managers.
			SOLVEVAN_Cam3DTableItem tab = this.ItemTable;
			SOLVEVAN_Cam3DTableManager tabMan = null;
			if (tab != null)
			{
				if (tab.Managers != null)
				{
					tabMan = tab.Managers.GetLastTableManager();
				}
			}
			// On first resolution the table's row manager is preferred; a standalone manager is
			// created when the table manager is missing or returns none.
			if (managerModeTable == null)
			{
				if (tabMan != null)
				{
					manager = (Cam3DNestdetRowManager)tabMan.GetRowManager(this);
					if (manager != null) { managerModeTable = true; }
					else { manager = new Cam3DNestdetRowManager(this); managerModeTable = false; }
				}
				else
				{
					manager = new Cam3DNestdetRowManager(this);
					managerModeTable = false;
				}
			}
			else if (managerModeTable != null)
			{
				if (managerModeTable.Value == true)
				{
					// In table mode, whenever a table manager exists, the cached manager is
					// disposed and fetched again on each call. When none exists, the current
					// manager is kept.
					if (tabMan != null)
					{
						if (manager != null) { if (!manager.Disposed) { manager.Dispose(); } }
						manager = (Cam3DNestdetRowManager)tabMan.GetRowManager(this);
						if (manager != null) { managerModeTable = true; }
						else { manager = new Cam3DNestdetRowManager(this); managerModeTable = false; }                       
					}
				}
				else
				{
					// A standalone manager is replaced only when the table manager is absent or
					// disposed. For example, if a table manager appears later and is not disposed,
					// the row keeps its standalone manager.
					if (tabMan == null || tabMan.Disposed)
					{
						if (manager != null) { if (!manager.Disposed) { manager.Dispose(); } }
						manager = new Cam3DNestdetRowManager(this); managerModeTable = false;  
					}
				}
			}
			// This is raised on every call, whether the manager was reused or rebuilt.
			this.OnMetaDataLoaded(MetaDataRowStatus.BeforeCreate);
			return manager;
		}
		public void DisposeManager()
		{
			if (manager != null)
			{
				if (!manager.Disposed) { manager.Dispose(); }
				// Clearing the mode makes the next GetManager choose between table and standalone
				// again.
				managerModeTable = null;
				manager = null;
			}
		}
		public void RefreshManager()
		{
			// Nothing is rebuilt when no manager exists yet; the next property access will create
			// one.
			if (manager != null)
			{
				DisposeManager();
				this.GetManager();
			}
		}
			public Cam3DItemType Type { get { return Cam3DItemType.Nestdet; } }
			public Row Row { get { return this; } }
			/// <summary>
			/// Returns null when the row is detached or its table is not a Cam3D table item.
			/// </summary>
			public SOLVEVAN_Cam3DTableItem ItemTable { get { if (Table != null) { if (Table is SOLVEVAN_Cam3DTableItem) { return (SOLVEVAN_Cam3DTableItem)Table; } } return null; } }
			public void NotifyCam3DPropertyChanged()
			{
				this.NotifyPropertyChanged("cam3didchangedNestdet");
			}
			public void NotifyCam3DManagerUpdated() { }
			/// <summary>
			/// The explicit interface member returns the same Table as the base row.
			/// </summary>
			SOLVEVAN_Table SOLVEVAN_Cam3DRowItem.Table { get { return this.Table; } }
		#endregion
	}
		/// <summary>
		/// Key for a part/workstation pair; the auto-placement flags are carried along but take no
		/// part in equality.
		/// </summary>
		public class NestDetRowDistinctPartWs: IEquatable<NestDetRowDistinctPartWs>
		{
			public int PCE_ID {get; }
			public int WS_ID {get;}
			public bool AutoSymetrieX {get; set;}
			public bool AutoSymetrieY {get; set;}
			public bool AutoSymetrieXY {get; set;}
			public bool AutoRot {get; set; }
			public bool AutoRot90 {get; set;}
			public UManagementAutorisation? UManagamentAutorisation {get; set;}
			public bool AutoStandardGap {get; set;}
			public NestDetRowDistinctPartWs(int pceId, int wsId)
			{
				PCE_ID=pceId;
				WS_ID=wsId;
			}

		#region Comparator
		public bool Equals(NestDetRowDistinctPartWs nestpartws)
		{
			// Only PCE_ID and WS_ID are compared, so two keys with different flags are equal.
			return PCE_ID==nestpartws.PCE_ID && WS_ID==nestpartws.WS_ID;
		}
		public override int GetHashCode(){
			return this.ToString().GetHashCode();
		}
		#endregion
	}
	
	public class NestDetRowNestingSubstitutions
	{
		private readonly int? fMAT_ID;
		public int? MAT_ID => fMAT_ID;
		
		private readonly int? fPRF_ID;
		public int? PRF_ID => fPRF_ID;
		
		private int? fSubstitutedMatID;
		private int? fSubstitutedProfileID;
		
		/// <summary>
		/// Example: with MAT_ID 5, a substituted material of 7 sets Material, 5 sets nothing, and
		/// null sets nothing whatever MAT_ID is; the profile works the same way.
		/// </summary>
		public NestdetSubstitutionType HasSubstitutions 
		{
			get 
			{
				NestdetSubstitutionType ret = NestdetSubstitutionType.None;
				if (fSubstitutedMatID != null)
					if (!CompareValues(fMAT_ID, fSubstitutedMatID))
						ret |=  NestdetSubstitutionType.Material;
						
				if (fSubstitutedProfileID != null)
					if (!CompareValues(fPRF_ID, fSubstitutedProfileID))
						ret |= NestdetSubstitutionType.Profile;
				
				return ret;
			}
		}
		
		public NestDetRowNestingSubstitutions(int? matId, int? prfId)
		{
			fMAT_ID = matId;
			fPRF_ID = prfId;
		}
		
		public static bool CompareValues(int? val1, int? val2) 
		{
			// Two nulls are equal, a null against a value is unequal, and otherwise the values are
			// compared.
			if (val1 != null)
				if (val2 != null)
					return val1.Value == val2.Value;
			return val1 == null && val2 == null;
		}
		
		internal void SetSubstitutions(int? matId, int? prfId)
		{
			// Passing null for either id clears that substitution, so HasSubstitutions no longer
			// reports it.
			fSubstitutedProfileID = prfId;
			fSubstitutedMatID = matId;
		}
	}
	
	public class MissingNestdetGuidException : ValvoNia.Base.Exceptions.BaseException
	{
		public MissingNestdetGuidException()
			: base(null, "MissingNestdetGuidException", ValvoNia.Base.Traduction.TradWord("Aucun guid trouvable pour un des nestdets : "), ValvoNia.Base.Exceptions.ExceptionType.Warning) { }
	}
	/// <summary>
	/// The positions and C default to -1.0 until set.
	/// </summary>
	public class AlveolBeamDefinition : IEquatable<AlveolBeamDefinition>
		{
			private double alveoBeamDelta = -1.0;
			public double AlveolBeamFrontPosition { get; set; } = -1.0;
			public double AlveolBeamBackPosition { get; set; } = -1.0;
			public double AlveoBeamDelta { get { return this.alveoBeamDelta; }
				set
				{
					this.alveoBeamDelta = value;
				} }
			private double alveolBeamC = -1.0;
			public double AlveolBeamC
			{
				get { return this.alveolBeamC; }
				set
				{
					this.alveolBeamC = value;

				}
			}
			public bool Equals(AlveolBeamDefinition definition)
			{
				// Only delta and C are compared, each within 0.05; for example, deltas of 10.00
				// and 10.04 match but 10.00 and 10.05 do not. Front and back positions are
				// ignored.
				return Math.Abs(this.alveoBeamDelta - definition.AlveoBeamDelta) < 0.05 && Math.Abs(this.alveolBeamC - definition.AlveolBeamC) < 0.05;
			}
		}
	public class NedGuidComparer : IEqualityComparer<Nestdet_Row>
	{
		public bool Equals(Nestdet_Row left, Nestdet_Row right)
		{
		    // Rows match when the string forms of their NED_GUID are identical.
		    return left.NED_GUID.ToStringValue() == right.NED_GUID.ToStringValue();
		}

		public int GetHashCode(Nestdet_Row obj)
		{
		    // A null string form is hashed as an empty string.
		    return (obj.NED_GUID.ToStringValue() ?? string.Empty).GetHashCode();
		}
	}
	public class NotchToolList : Dictionary<PartPlane, HashSet<int>>
	{
		public NotchToolList()
		{
			
		}
		/// <summary>
		/// Builds a new list whose sets are copies, so neither input is modified. For example,
		/// {A:{1}} with {A:{2}, B:{3}} gives {A:{1,2}, B:{3}}.
		/// </summary>
		public static NotchToolList Union(NotchToolList list1, NotchToolList list2)
		{
			NotchToolList list = new NotchToolList();
			foreach (var plane2NotchToolTmp in list2)
			{
				HashSet<int> toolsTmp = new HashSet<int>(plane2NotchToolTmp.Value);
				if (list1.ContainsKey(plane2NotchToolTmp.Key))
					toolsTmp.UnionWith(list1[plane2NotchToolTmp.Key]);
				list.Add(plane2NotchToolTmp.Key, toolsTmp);
			}
			foreach (var plane2NotchToolTmp in list1)
			{
				if (!list.ContainsKey(plane2NotchToolTmp.Key))
					list.Add(plane2NotchToolTmp.Key, new HashSet<int>(plane2NotchToolTmp.Value)); 
			}
			return list;
		}
		public bool IsValid()
		{
			// Valid means each plane has at most one tool; an empty list or a plane with an empty
			// set is valid.
			foreach (var plane2NotchToolTmp in this)
			{
				if(plane2NotchToolTmp.Value.Count > 1)
					return false;
			}
			return true;
		}
	}
}
