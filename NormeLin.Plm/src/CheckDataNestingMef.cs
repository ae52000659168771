/*
 * Holds the data tables and settings used to check the nesting data of one MEF, identified by
 * mefId. Some accessors load their table on first read, from a factory keyed by mefId or by the
 * current company, and then cache it. The rest only hold what the caller assigns. Production and
 * Bundle also add their tables to the shared database. Bundle links itself to nestBarTable only
 * when that table is already loaded, so the order of first reads changes what gets registered.
 * Callers subscribe to DataExport, which stores handlers in the dataExport delegate.
 */
namespace NormeLin.Plm
{
	public partial class CheckDataNestingMef
	{
		private NormeLin.Plm.OptimizeCuttingView.IHanchAutoMarkManager hanchAutoMarkManager;
		private SP_Database database;
		/// <summary>
		/// Key for the lazy loads in FabjobTable, FabdetTable, Production and Bundle. It must be
		/// set before any of those getters first runs, because a cached table is not reloaded when
		/// mefId changes.
		/// </summary>
		private int mefId;
		private System.Data.Common.DbCommand command;
		private NormeLin.Plm.Fabjob.Fabjob_Table fabjobTable;
		private NormeLin.Plm.Fabdet.Fabdet_Table fabdetTable;
		private NormeLin.Plm.Nesting.Nesting_Table nestingTable;
		private NormeLin.Plm.Nesting.Nesting_Table secondNestingTable;
		private NormeLin.Plm.Nestdet.Nestdet_Table nestdetTable;
		private NormeLin.Plm.Nestdet_Ws_Tool.Nestdet_Ws_Tool_Table nestdetWsToolTable;
		private System.Data.DataTable feedBackBar;
		private System.Data.DataTable wayGrpWsCut;
		/// <summary>
		/// Read by the Bundle getter. The dependency between the bundle and bar tables is added
		/// only if this is non-null when Bundle is first read.
		/// </summary>
		private NormeLin.Plm.NestBar.NestBar_Table nestBarTable;
		private NormeLin.Plm.NestItem.NestItem_Table nestItemTable;
		private NormeLin.Plm.Neststk.Neststk_Table neststkTable;
		private NormeLin.Base.Project.Project_Table projectTable;
		private NormeLin.Base.Equivalence.Equivalence_Table equivalenceTable;
		private NormeLin.Base.Equivalence.Equivalence_Table secondEquivalenceTable;
		private NormeLin.Plm.NestBar_Tool.NestBar_Tool_Table nestBarToolTable;
		private NormeLin.Plm.Bundle.Bundle_Table bundleTable;
		private NormeLin.Plm.Bundle_Nestitem.Bundle_Nestitem_Table bundleNestitemTable;
		private NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Table feedbackFbkCslTable;
		private NormeLin.Plm.Feedback.FeedbackFbkRaw.FeedbackFbkRaw_Table feedbackFbkRawTable;
		private System.Data.DataTable profileTI;
		private System.Data.DataTable dtWsShotBlastingBefore;
		private System.Data.DataTable dtWsShotBlastingAfter;
		private NormeLin.Base.Storage.Storage_Table storageTable;
		private System.Data.DataTable dtStockageWsCut;
		private System.Collections.Generic.List<int> bradavanPaintingLotUnit;
		private NormeLin.Plm.WSPARAM.WSPARAM_Table wsParamTable;
		private NormeLin.Plm.Ws.Ws_Table wsTable;
		private NormeLin.Base.Profile.Profile_Table profileTable;
		private NormeLin.Base.Material.Material_Table materialTable;
		private NormeLin.Base.Treatment.Treatment_Table treatmentTable;
		private NormeLin.Plm.WsCutParamset.WsCutParamset_Table wsCutParamSetTable;
		private NormeLin.Plm.WsHoleParamset.WsHoleParamset_Table wsHoleParamSetTable;
		private NormeLin.Base.ProfileEquality.ProfileEquality_Table profileEqualityTable;
		private NormeLin.Base.MaterialEquality.MaterialEqualityList bradavanMaterialEquality;
		private NormeLin.Plm.NestDorrevikRab.NestDorrevikRab_Table nestDorrevikRabTable;
		private NormeLin.Plm.Nestwspart.Nestwspart_Table nestwspartTable;
		private NormeLin.Plm.Nesting_Status_Evol.Nesting_Status_Evol_Table nestingStatusEvolTable;
		private NormeLin.Plm.Nesting_Gap.Nesting_Gap_Table nestingGapTable;
		private NormeLin.Plm.NestBar_Pb_Suivi.NestBar_Pb_Suivi_Table nestBarPbSuiviTable;
		private NormeLin.Plm.NestBar_Pb_Grugeage.NestBar_Pb_Grugeage_Table nestBarPbGrugeageTable;
		private NormeLin.Plm.Part.Part_Table partTable;
		private NormeLin.Base.Pallet_Nesting.Pallet_Nesting_Table palletNestingTable;
		private NormeLin.Base.Pallet_PartsStack.Pallet_PartsStack_Table palletPartsStackTable;
		private NormeLin.Plm.Production.Production_Entity_Table productionTable;
		private NormeLin.Plm.PartTool.PartTool_Table partToolTable;
		private NormeLin.Base.Booking.Booking_Table bookingTable;
		private System.Collections.Generic.List<int> bradavanMef;
		/// <summary>
		/// Exposed only through a getter, so the list can be replaced only from inside the class.
		/// </summary>
		private System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.NestdetUpdateInfo> bradavanNestdetUpdateInfo;
		private int lnkIdExport;
		private DataExportEventHandler dataExport;
		private DataExportEventArgs dataExportEventArgs;
		private bool batchMode;
		private System.Collections.Generic.Dictionary<int, bool> mefFlags;
		private NormeLin.Plm.SubAssembly.SubAssembly_Table subAssemblyTable;
		/// <summary>
		/// Readonly, so it can be assigned only in an initializer or constructor. OptionEnabled
		/// exposes it to this class alone.
		/// </summary>
		private readonly bool optionEnabled;

		public SP_Database Database
		{
			// On first read this creates a database with no transaction manager and with
			// DataSetMode switched on. Assigning null through the setter makes the next read build
			// a fresh one.
			get
			{
				if (database == null)
				{
					database = new SP_Database((IDbTransactionManager)null);
					database.DataSetMode = true;
				}
				return database;
			}
			set
			{
				database = value;
			}
		}

		public NormeLin.Plm.Fabjob.Fabjob_Table FabjobTable
		{
			get
			{
				// Loads the job for mefId once. Later reads return the cached table until the
				// setter replaces or clears it.
				if (fabjobTable == null)
				{
					fabjobTable = NormeLin.Plm.Fabjob.Fabjob_Factory.GetById(mefId);
				}
				return fabjobTable;
			}
			set
			{
				fabjobTable = value;
			}
		}

		public NormeLin.Plm.Fabdet.Fabdet_Table FabdetTable
		{
			get
			{
				if (fabdetTable == null)
				{
					// Both indexes are added only on this first load. A table assigned through the
					// setter does not get them here.
					fabdetTable = NormeLin.Plm.Fabdet.Fabdet_Factory.GetByMefId(mefId);
					fabdetTable.AddIndex(new string[] { global::lm.iwe(17886) });
					fabdetTable.AddIndex(new string[] { global::lm.iwe(10269) });
				}
				return fabdetTable;
			}
			set
			{
				fabdetTable = value;
			}
		}

		/// <summary>
		/// Accessors with no null check, like this one, only hold what the caller assigned. They
		/// return null until the caller sets a value.
		/// </summary>
		public System.Data.DataTable FeedBackBar
		{
			get
			{
				return feedBackBar;
			}
			set
			{
				feedBackBar = value;
			}
		}

		public System.Data.DataTable WayGrpWsCut
		{
			get
			{
				return wayGrpWsCut;
			}
			set
			{
				wayGrpWsCut = value;
			}
		}

		public NormeLin.Base.Project.Project_Table ProjectTable
		{
			get
			{
				return projectTable;
			}
			set
			{
				projectTable = value;
			}
		}

		public System.Data.DataTable ProfileTI
		{
			get
			{
				if (profileTI == null)
				{
					// Loaded once with a null connection flavor and reused on every later read.
					profileTI = NormeLin.Base.Profile.Profile_Factory.GetCorrespondanceTAndI((ConnectionFlavorBase)null);
				}
				return profileTI;
			}
			set
			{
				profileTI = value;
			}
		}

		public NormeLin.Plm.WSPARAM.WSPARAM_Table WsParamTable
		{
			get
			{
				if (wsParamTable == null)
				{
					// Filtered by the current company's ID and the bar nesting type at first read.
					// If the current company changes afterwards, the table is not reloaded unless
					// the setter clears it.
					wsParamTable = NormeLin.Plm.WSPARAM.WSPARAM_Factory.GetByCompanyAndNestingType(ValvoNia.Base.CurrentCompany.ID, ValvoNia.Base.Enums.NestingType.Barre);
				}
				return wsParamTable;
			}
			set
			{
				wsParamTable = value;
			}
		}

		public NormeLin.Plm.Ws.Ws_Table WsTable
		{
			get
			{
				return wsTable;
			}
			set
			{
				wsTable = value;
			}
		}

		public NormeLin.Base.Profile.Profile_Table ProfileTable
		{
			get
			{
				return profileTable;
			}
			set
			{
				profileTable = value;
			}
		}

		public NormeLin.Base.Material.Material_Table MaterialTable
		{
			get
			{
				return materialTable;
			}
			set
			{
				materialTable = value;
			}
		}

		public NormeLin.Base.Treatment.Treatment_Table TreatmentTable
		{
			get
			{
				return treatmentTable;
			}
			set
			{
				treatmentTable = value;
			}
		}

		public NormeLin.Plm.WsCutParamset.WsCutParamset_Table WsCutParamSetTable
		{
			get
			{
				return wsCutParamSetTable;
			}
			set
			{
				wsCutParamSetTable = value;
			}
		}

		public NormeLin.Plm.WsHoleParamset.WsHoleParamset_Table WsHoleParamSetTable
		{
			get
			{
				return wsHoleParamSetTable;
			}
			set
			{
				wsHoleParamSetTable = value;
			}
		}

		public System.Data.DataTable DtWsShotBlastingBefore
		{
			get
			{
				return dtWsShotBlastingBefore;
			}
			set
			{
				dtWsShotBlastingBefore = value;
			}
		}

		public System.Data.DataTable DtWsShotBlastingAfter
		{
			get
			{
				return dtWsShotBlastingAfter;
			}
			set
			{
				dtWsShotBlastingAfter = value;
			}
		}

		public NormeLin.Base.Storage.Storage_Table StorageTable
		{
			get
			{
				return storageTable;
			}
			set
			{
				storageTable = value;
			}
		}

		public System.Data.DataTable DtStockageWsCut
		{
			get
			{
				return dtStockageWsCut;
			}
			set
			{
				dtStockageWsCut = value;
			}
		}

		public System.Collections.Generic.List<int> BradavanPaintingLotUnit
		{
			get
			{
				return bradavanPaintingLotUnit;
			}
			set
			{
				bradavanPaintingLotUnit = value;
			}
		}

		public NormeLin.Base.ProfileEquality.ProfileEquality_Table ProfileEqualityTable
		{
			get
			{
				return profileEqualityTable;
			}
			set
			{
				profileEqualityTable = value;
			}
		}

		public NormeLin.Base.MaterialEquality.MaterialEqualityList BradavanMaterialEquality
		{
			get
			{
				return bradavanMaterialEquality;
			}
			set
			{
				bradavanMaterialEquality = value;
			}
		}

		/// <summary>
		/// Has no setter, so callers can read the list but cannot swap it.
		/// </summary>
		public System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.NestdetUpdateInfo> BradavanNestdetUpdateInfo
		{
			get
			{
				return bradavanNestdetUpdateInfo;
			}
		}

		/// <summary>
		/// Has no getter, so callers can set the list but cannot read it back through this
		/// property.
		/// </summary>
		public System.Collections.Generic.List<int> BradavanMef
		{
			set
			{
				bradavanMef = value;
			}
		}

		public int LnkIdExport
		{
			get
			{
				return lnkIdExport;
			}
			set
			{
				lnkIdExport = value;
			}
		}

		public bool BatchMode
		{
			get
			{
				return batchMode;
			}
			set
			{
				batchMode = value;
			}
		}

		private NormeLin.Plm.Production.Production_Entity_Table Production
		{
			get
			{
				// No setter exists, so the table is loaded once per instance and shared by every
				// later read.
				if (productionTable == null)
				{
					productionTable = NormeLin.Plm.Production.Production_Entity_Factory.GetByMefId(mefId, null);
					// Adding the table to database makes it part of that database's set of tables.
					// This happens only on the first read, so the table is never added twice.
					database.Add(productionTable);
				}
				return productionTable;
			}
		}

		private NormeLin.Plm.Bundle.Bundle_Table Bundle
		{
			get
			{
				// Same pattern as Production: load by mefId once, then register with database.
				if (bundleTable == null)
				{
					bundleTable = NormeLin.Plm.Bundle.Bundle_Factory.GetByMefId(mefId);
					database.Add(bundleTable);
					if (nestBarTable != null)
					{
						// Links nestBarTable to bundleTable on a matching column. This block runs
						// only on the first read, so the link is never added if nestBarTable is
						// loaded after Bundle has already been read.
						database.AddDependency(nestBarTable, new string[] { global::lm.iwe(11242) }, bundleTable, new string[] { global::lm.iwe(11242) }, global::lm.iwe(11233));
					}
				}
				return bundleTable;
			}
		}

		private bool OptionEnabled
		{
			get
			{
				return optionEnabled;
			}
		}

		public event DataExportEventHandler DataExport
		{
			// Handlers are combined into the private dataExport delegate. Code in this class
			// raises the event by invoking that field, which is null while nobody is subscribed.
			add
			{
				dataExport += value;
			}
			remove
			{
				dataExport -= value;
			}
		}
	}
}
