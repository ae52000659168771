/*
 * Exposes part attributes of a view row as untyped properties that read through to the part row
 * held in _partRow. They return DBNull.Value when amv is set or no part row is attached. Several
 * getters load values lazily: when the cached column on the part row is empty, they look up the
 * related group or profile by id through its factory, store the result back in the part row and
 * return it, so later reads skip the lookup. Setters check read-only state, amv and the part row
 * before writing, then raise OnPropertyChanged. Setting the length also recomputes PCE_CAM,
 * updates the cutting macro and may make the owning table reassign master parts.
 */
using System;
using System.Data.Common;
using System.ComponentModel;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Cn;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;

using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Project;
using NormeLin.Base.Profile;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.WsActivity;
using NormeLin.Plm.Production;
using NormeLin.Plm.WorkshopDisplay;

using ValvoNia.Base.Tools;
using ZalneBex;

namespace NormeLin.Plm.PartView
{
	public partial class PartView_Row : System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IDataErrorInfo, ValvoNia.Base.Collections.IExpandChildObject, ValvoNia.Base.Collections.IExpandObject, ValvoNia.Base.Collections.IExpandParentObject<PartView_Row>, ValvoNia.Base.Collections.IExpandParentObject, ValvoNia.Base.Data.IReadOnlyPropertyObject, System.IDisposable, ValvoNia.Base.Data.IMandatoryPropertyObject, NormeLin.Plm.SOLVEVAN_MasterPartRow, NormeLin.SOLVEVAN_ProgressMonitorRow, NormeLin.SOLVEVAN_LateLoading
	{
		///<summary>
		///GRP_NAM : CLR Type: System.String, Sql Type: nvarchar(50)
		///</summary>
		public System.Object GRP_NAM
		{
			get
			{
				if (amv) return System.DBNull.Value;
				// A cached name is returned trimmed on each read, so a stored "G1  " reads as
				// "G1".
				if (_partRow != null && _partRow["GRP_NAM"] != null && _partRow["GRP_NAM"] != System.DBNull.Value) return ((System.String)_partRow["GRP_NAM"]).Trim();
				if (_partRow != null && _partRow.GRP_ID != null && _partRow.GRP_ID != System.DBNull.Value)
				{
					// Ids of zero or below mean no group, so no lookup is made for them.
					if ((Int32)_partRow.GRP_ID <= 0) return System.DBNull.Value;
					// Loads the group by id and caches its trimmed name in the part row, so later
					// reads take the branch above; a group with this id must exist.
					_partRow["GRP_NAM"] = ((System.String)((NormeLin.Plm.GrpFab.GrpFab_Table)(NormeLin.Plm.GrpFab.GrpFab_Factory.GetById(System.Convert.ToInt32(_partRow.GRP_ID)))).GetFirst().GRP_NAM).Trim();
					return _partRow["GRP_NAM"];
				}
				return System.DBNull.Value;
			}
			set
			{
				if (IsReadOnlyProperty("GRP_NAM")) return;
				if (amv) return;
				if (_partRow == null) return;
				var old = _partRow["GRP_NAM"];
				// on arrive quand on tape dans la grille (après le UNDO qui transmet null)
				if (old == System.DBNull.Value && (value == System.DBNull.Value || value == null)) return;
				// Clearing a set name drops the group id as well, so the getter cannot refill the
				// name from the old id.
				if (old != System.DBNull.Value && (value == System.DBNull.Value || value == null))
				{
					_partRow.GRP_ID = System.DBNull.Value;
					_partRow["GRP_NAM"] = System.DBNull.Value;
					OnPropertyChanged("GRP_NAM");
					OnPropertyChanged("GRP_NAM");
					return;
				}
				if (value != System.DBNull.Value && value != null)
				{
					// Input is normalised before it is compared, so " g1 " becomes "G1".
					var new_value = ((string)value).Trim().ToUpper();
					// A value that is blank after trimming clears the group in the same way as
					// null.
					if (string.IsNullOrEmpty(new_value))
					{
						_partRow.GRP_ID = System.DBNull.Value;
						_partRow["GRP_NAM"] = System.DBNull.Value;
						OnPropertyChanged("GRP_NAM");
						OnPropertyChanged("GRP_NAM");
						return;
					}
					// The lookup runs only when no name was set or the name changes; "g1" entered
					// over an existing "G1" normalises to "G1" and changes nothing.
					if ((old != System.DBNull.Value && (string)old != new_value) || old == System.DBNull.Value)
					{
						Project_Row cpy_affair = null;
						GrpFab_Row grp = null;
						// The group is searched within the company of the project given by COM_ID;
						// if the project or the group is not found, nothing is written and no
						// change is raised.
						if ((cpy_affair = ((NormeLin.Base.Project.Project_Table)NormeLin.Base.Project.Project_Factory.GetById(System.Convert.ToInt32(_partRow.COM_ID))).GetFirst()) != null)
						{
							// on regarde si la tôlerie existe sur l'affaire
							if ((grp = GrpFab_Factory.GetByNam((int)cpy_affair.CPY_ID, (string)value).GetFirst()) != null)
							{
								// oui on met son ID
								_partRow.GRP_ID = grp.GRP_ID;
								// The normalised name is stored next to the matched id, so the
								// cache agrees with GRP_ID.
								_partRow["GRP_NAM"] = new_value;
								OnPropertyChanged("GRP_NAM");
								OnPropertyChanged("GRP_NAM");
							}
						}
					}
				}
			}
		}

		///<summary>
		///PRF_CAT : CLR Type: System.String, Sql Type: char(5)
		///</summary>
		public System.Object PRF_CAT
		{
			get
			{
				if (amv) return System.DBNull.Value;
				if (_partRow != null && _partRow["PRF_CAT"] != null && _partRow["PRF_CAT"] != System.DBNull.Value) return ((System.String)_partRow["PRF_CAT"]).Trim();
				// Falls back to a profile lookup by PRF_ID and caches the trimmed category; ids of
				// zero or below give DBNull.
				if (_partRow != null && _partRow.PRF_ID != System.DBNull.Value)
				{
					if ((Int32)_partRow.PRF_ID <= 0) return System.DBNull.Value;
					_partRow["PRF_CAT"] = ((System.String)((NormeLin.Base.Profile.Profile_Table)(NormeLin.Base.Profile.Profile_Factory.GetById((Int32)_partRow.PRF_ID))).GetFirst().PRF_CAT).Trim();
					return _partRow["PRF_CAT"];
				}
				return System.DBNull.Value;
			}
			set
			{
				if (IsReadOnlyProperty(NormeLin.Base.Profile.Profile_Table.Cols.PRF_CAT)) return;
				if (amv) return;
				if (_partRow == null) return;
				// Stores the value as given, with no lookup; the getter trims it when reading.
				_partRow[NormeLin.Base.Profile.Profile_Table.Cols.PRF_CAT] = value; OnPropertyChanged("PRF_CAT");
			}
		}

		///<summary>
		///PRF_A : CLR Type: System.Double, Sql Type: real
		///</summary>
		public System.Object PRF_A
		{
			get
			{
				if (amv) return System.DBNull.Value;
				if (_partRow != null && _partRow["PRF_A"] != null && _partRow["PRF_A"] != System.DBNull.Value) return _partRow["PRF_A"];
				if (_partRow != null && _partRow.PRF_ID != System.DBNull.Value)
				{
					if ((Int32)_partRow.PRF_ID <= 0) return System.DBNull.Value;
					_partRow["PRF_A"] = ((NormeLin.Base.Profile.Profile_Table)(NormeLin.Base.Profile.Profile_Factory.GetById((Int32)_partRow.PRF_ID))).GetFirst().PRF_A;
					return _partRow["PRF_A"];
				}
				return System.DBNull.Value;
			}
			set
			{
				if (value.ToDouble(0)>0)
				{
					if (IsReadOnlyProperty(NormeLin.Base.Profile.Profile_Table.Cols.PRF_A)) return;
					if (amv) return;
					if (_partRow == null) return;

					// PRF_A is not stored directly; if no gusset prefix is configured, the
					// assignment is dropped.
					var prefix = Param.GetGussetPrefix(); if (prefix == null) return;
					// The profile name is the prefix followed by the value, so prefix P and value
					// 8 give "P8".
					string new_nom = prefix.ToString() + value;
					string typ;
					string cat; int prf_id;
					// Makes sure a profile with this name exists before PRF_NAM is switched to it.
					NormeLin.Base.Profile.Profile_Factory.CreeProfileAutoSiNecessaire(new_nom, true, out typ, out cat, out prf_id);
					PRF_NAM = new_nom;
					OnPropertyChanged("PRF_A");
				}
			}

		}

		///<summary>
		///PRF_PRS : CLR Type: System.Double, Sql Type: real
		///</summary>
		public System.Object PRF_PRS // chargé à la demande
		{
			get
			{
				if (amv) return System.DBNull.Value;
				if (_partRow == null) return System.DBNull.Value;
				// The loaded flag lets a stored DBNull be returned as it is instead of starting
				// another lookup.
				if (_partRow[Part_Table.Cols.IsPRF_PRS_Downloaded].ToInt32(0) == 1) return _partRow[Part_Table.Cols.PRF_PRS];
				if (_partRow.PRF_ID.ToInt32(0) > 0)
				{
					// The profile table held by the owning view table is tried first; the factory
					// is queried only when that table lacks this id.
					NormeLin.Base.Profile.Profile_Row profile_row = PartViewTable.GetProfileTable().FindPrimaryKey(_partRow.PRF_ID);
					if (profile_row == null) profile_row = ((NormeLin.Base.Profile.Profile_Table)(NormeLin.Base.Profile.Profile_Factory.GetById((Int32)_partRow.PRF_ID))).GetFirst();
					_partRow[Part_Table.Cols.PRF_PRS] =profile_row.PRF_PRS;
					_partRow[Part_Table.Cols.IsPRF_PRS_Downloaded]=1;
					return _partRow[Part_Table.Cols.PRF_PRS];
				}
				return System.DBNull.Value;
			}
			set
			{
				if (IsReadOnlyProperty(NormeLin.Base.Profile.Profile_Table.Cols.PRF_PRS)) return;
				if (amv) return;
				if (_partRow == null) return;

				_partRow[NormeLin.Base.Profile.Profile_Table.Cols.PRF_PRS] = value;
				// Marking the column as loaded makes the getter return the assigned value rather
				// than reload it from the profile.
				_partRow[Part_Table.Cols.IsPRF_PRS_Downloaded] = 1;
				OnPropertyChanged("PRF_PRS");
			}
		}

		///<summary>
		///PCE_CAM : CLR Type: System.Int32, Sql Type: int
		///</summary>
		public System.Object PCE_CAM
		{
			get
			{
				if (amv) return System.DBNull.Value;
				if (_partRow != null)
				{
					// Read-only view of the part row value, returned as stored, including DBNull.
					return _partRow.PCE_CAM;
				}
				return System.DBNull.Value;

			}

		}

		///<summary>
		///PCE_LEN : CLR Type: System.Double, Sql Type: real
		///</summary>
		public System.Object PCE_LEN
		{
			get
			{
				if (amv) return System.DBNull.Value;
				if (_partRow != null)
				{
					if (_partRow.PCE_LEN != System.DBNull.Value && _partRow.PCE_LEN != null)
					{
						return _partRow.PCE_LEN;
					}
				}
				return System.DBNull.Value;
			}
			set
			{
				// When the length is read-only, the incoming value is discarded and the length is
				// forced to 0.
				if (IsReadOnlyProperty("PCE_LEN"))
				{
					if (_partRow != null)
					{
						_partRow.PCE_LEN = 0;
						OnPropertyChanged("PCE_LEN");
					}
				}
				else if (!amv && _partRow != null)
				{
					// An existing cut value is recalculated from the project name, the part and
					// profile names, the new length, the width, the unit and the current value,
					// before the length is stored.
					if (PCE_CAM != System.DBNull.Value && PCE_CAM != null)
					{
						string COM_NAM = (string)((NormeLin.Base.Project.Project_Base_Row)((NormeLin.Base.Project.Project_Table)NormeLin.Base.Project.Project_Factory.GetById(System.Convert.ToInt32(GetPartRow().COM_ID))).GetFirst()).COM_NAM;
						GetPartRow().PCE_CAM = CalculeCut(COM_NAM, PCE_NAM, PRF_NAM, value, _partRow.PCE_WDT, GetPartRow().PCE_UNI, PCE_CAM);
						OnPropertyChanged("PCE_CAM");
					}
					if (value != System.DBNull.Value && value != null)
					{
						_partRow.PCE_LEN = value;
						// Mirrors the stored length into the cutting macro, with null mapped to 0
						// by ZeroSiNull.
						_partCuttingMacro.Length = ConversionFunctions.ZeroSiNull(PCE_LEN);
						_partCuttingMacro.NotifyPropertyChanged("PCE_LEN", ConversionFunctions.ZeroSiNull(PCE_LEN));
					}
					else
					{
						// Null input is stored as DBNull and is not pushed to the cutting macro.
						_partRow.PCE_LEN = System.DBNull.Value;
					}
					OnPropertyChanged("PCE_LEN");
				}
				// Runs after every branch, including the read-only and amv cases; because && binds
				// tighter than ||, the sub-assembly test limits only the
				// AUTO_MANUEL_AND_AUTO_APPRO mode.
				if (Param.MasterAuto == PartMasterAuto.AUTO_PRG || 
					Param.MasterAuto == PartMasterAuto.AUTO_ONLY_APPRO || 
					Param.MasterAuto == PartMasterAuto.AUTO_MANUEL_AND_AUTO_APPRO && RowIsPartOfSubAssembly==false)
					PartViewTable.SetMasterPartAuto();
			}
		}
	}
}
