/*
 * Keeps a sortable, bindable list of part view rows for one project, drawing, assembly and part
 * context, and chooses which row is the assembly's master part. The main constructor stores the
 * ids and flags, registers the table with a database, reads the project's majoration setting when
 * product management is on, and calls BuildPartTable last. Material, profile and tooling tables
 * are loaded on first use and then kept. The master part selection code passes them to the
 * assembly row, which records the chosen part's id. Handlers for NeedUpdateSelection are added and
 * removed without locks.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Base.EventClass;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Core = ValvoNia;

namespace NormeLin.Plm.PartView
{
    #region PartView_Table
    public partial class PartView_Table : Core.Base.Collections.SortableBindingList<PartView_Row>
    {
        #region Private Variables
        /// <summary>
        /// Keeps this default unless the constructor finds a project row while Param.GestionProduit
        /// is on.
        /// </summary>
        private ProjectProductsMajorationType _projectProductsMajorationType = ProjectProductsMajorationType.ComNbRev; //comNbPasse / comNbRev
        /// <summary>
        /// -1 marks "not fetched yet"; ComNbRev replaces it with the project's current revision on
        /// first read.
        /// </summary>
        private int _comNbRev = -1; // mis en cache du numéro de rev de la com car appel multiple
        private int _usinageAssemblage = -1;  // quantités par assemblage / spécifique pour les usinages qui ne doivent pas se répéter

        private List<int> _bradavanAssemblyUsi = new List<int>(); // liste des numéro d'assemblages déjà

        // traités / spécifique pour les usinages qui ne doivent pas se répéter

        private string _filter = string.Empty;
        // Names of another version's pieces: the constructor's ids and switches, and forwarders to this version's fields, events and methods.
        private int _comId, _dwgId, _assId, _pceId;
        /// <summary>
        /// Must equal ProjectGuid.Null for _canBuildAssemblyGuid to be true.
        /// </summary>
        private ProjectGuid _selectedAssGuid;
        private bool _canBuildAssemblyGuid, _withPhaseQuantity, _withItemQuantity, _renamePartMode, _disableRenamePartModeChecking, _usinageStandard, _fromArchive;
        /// <summary>
        /// Both profile-required events go to the same Profile_Required handler with their
        /// arguments unchanged.
        /// </summary>
        private void Fc_ProfileFlatStdPlatRequired(object a, ValvoNia.Cad.Cam.ProfileFlatStdPlatRequiredEventArgs b) => Profile_Required(a, b);
        private void FlatStdConverter_ProfileFlatStdPlatRequired(object a, ValvoNia.Cad.Cam.ProfileFlatStdPlatRequiredEventArgs b) => Profile_Required(a, b);
        /// <summary>
        /// The two selection-update forwarders lead to different targets: one clears nestbars, the
        /// other builds them.
        /// </summary>
        private void PartView_Table_NeedUpdateSelection(object sender, NeedSelectionUpdateEventArgs e) => nestbar_NestbarCleared(sender, e);
        private void PartTable_NeedUpdateSelection(object sender, NeedSelectionUpdateEventArgs e) => buildNestbars(sender, e);
        #endregion Private Variables

        #region Events

        /// <summary>
        /// Occurs when [need update selection].
        /// </summary>
        public event NeedSelectionUpdateHandler NeedUpdateSelection
        {
            add
            {
                NeedSelectionUpdateHandler current = needUpdateSelectionHandler;
                NeedSelectionUpdateHandler previous;
                do
                {
                    previous = current;
                    NeedSelectionUpdateHandler combined = (NeedSelectionUpdateHandler)Delegate.Combine(previous, value);
                    // Lock-free add: the combined delegate is stored only if needUpdateSelectionHandler still holds the
                    // value that was read; if another thread changed it in between, the loop
                    // retries with the new value, so no concurrent subscription is lost.
                    current = System.Threading.Interlocked.CompareExchange(ref needUpdateSelectionHandler, combined, previous);
                } while (!ReferenceEquals(current, previous));
            }
            // Delegate.Remove returns null once the last handler is gone, so the field goes back
            // to null. The same compare-and-retry loop as in add keeps concurrent removals from
            // being lost.
            remove
            {
                NeedSelectionUpdateHandler current = needUpdateSelectionHandler;
                NeedSelectionUpdateHandler previous;
                do
                {
                    previous = current;
                    NeedSelectionUpdateHandler reduced = (NeedSelectionUpdateHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref needUpdateSelectionHandler, reduced, previous);
                } while (!ReferenceEquals(current, previous));
            }
        }

        #endregion Events

        #region Constructors

        /// <summary>
        /// Every id and flag is assigned before AddToDatabase and BuildPartTable run. The comId and
        /// assId are used for the project lookup and for the assembly guid check.
        /// </summary>
        internal PartView_Table(SP_Database dataBase,
                              PartView_Table_Source partViewTableSource,
                              PartView_DefaultValues defaultValues,
                              int comId,
                              int dwgId,
                              int assId,
                              ProjectGuid selectedAssGuid,
                              int pceId,
                              bool withPhaseQuantity,
                              bool withItemQuantity,
                              bool fromArchive,
                              ConnectionFlavorBase cnxObject)
        {
            myConnectionFlavor = cnxObject;
            _partViewTableSource = partViewTableSource;
            _partToolTable = PartTool_Factory.GetByPceId(-1, false, fromArchive);
            _comId = comId;
            _dwgId = dwgId;
            _assId = assId;
            _selectedAssGuid = selectedAssGuid;
            _pceId = pceId;
            _products = new ProductList(this);
            _withPhaseQuantity = withPhaseQuantity;
            _withItemQuantity = withItemQuantity;
            _defaultValues = defaultValues;
            _fromArchive = fromArchive;
            // Guid building needs a real project and assembly with no selected guid yet. For
            // example, comId 5, assId 12 and a Null guid give true. An assId of 0, or any selected
            // guid, gives false, and BuildGuidForAssembly then throws.
            _canBuildAssemblyGuid = _comId > 0 && _assId > 0 && selectedAssGuid == ProjectGuid.Null;
            AddToDatabase(dataBase);

            // lecture du paramètre de majoration pour appel rapide
            if (Param.GestionProduit)
            {
                // If no project row matches _comId, the majoration type keeps its default of
                // ComNbRev.
                Project_Row comRow = Project_Factory.GetById(_comId).FirstOrDefault();
                if (comRow != null)
                {
                    _projectProductsMajorationType = comRow.COM_MAJO_TYP.ToEnumType<ProjectProductsMajorationType>();
                }
            }
            //---------------------------------------------
            BuildPartTable();
        }

        //Par copie
        internal PartView_Table(PartView_Table partViewTable)
        {
            // Copies the context ids, flags, source and default values. It does not call
            // AddToDatabase or BuildPartTable, and the part tool table is fetched again rather
            // than shared.
            myConnectionFlavor = partViewTable.myConnectionFlavor;
            _partViewTableSource = partViewTable._partViewTableSource;
            _partToolTable = PartTool_Factory.GetByPceId(-1, false, partViewTable._fromArchive);

            _comId = partViewTable._comId;
            _dwgId = partViewTable._dwgId;
            _assId = partViewTable._assId;
            _selectedAssGuid = partViewTable._selectedAssGuid;
            _pceId = partViewTable._pceId;
            _withPhaseQuantity = partViewTable._withPhaseQuantity;
            _withItemQuantity = partViewTable._withItemQuantity;
            _defaultValues = partViewTable._defaultValues;
            _fromArchive = partViewTable._fromArchive;
            _canBuildAssemblyGuid = _comId > 0 && _assId > 0 && _selectedAssGuid == ProjectGuid.Null;
        }

        #endregion Constructors

        #region Properties

        public PartView_DefaultValues DefaultValues
        {
            get
            {
                return _defaultValues;
            }
            set
            {
                _defaultValues = value;
                // Storing new defaults triggers AddingNew right away.
                AddingNew();
            }
        }

        public PartView_Row MasterPart
        {
            get
            {
                return _masterPart;
            }
            // A null value or a row that belongs to a sub-assembly is ignored and raises no event.
            // Assigning the current master again leaves part null, so it clears the master. For
            // example, with master A, setting A clears ASS_PRI to DBNull, while setting B stores
            // B's PCE_ID.
            set
            {
                PartView_Row part = null;
                if (value is object)
                {
                    if (!value.RowIsPartOfSubAssembly)
                    {
                        PartView_Row oldMasterPart = _masterPart;
                        if (oldMasterPart is object)
                        {
                            if (oldMasterPart != value)
                            {
                                part = value;
                            }
                        }
                        else
                        {
                            part = value;
                        }

                        // Listeners get the old and new master before anything changes. If they
                        // set Cancel, the master and the assembly row stay untouched.
                        MasterPartChangingEventArgs args = new MasterPartChangingEventArgs(_masterPart, part, false);
                        OnMasterPartChanging(args);
                        if (!args.Cancel)
                        {
                            if (part != null)
                            {
                                _masterPart = part;
                                _assemblyRow.ASS_PRI = part.GetPartRow().PCE_ID;
                            }
                            else
                            {
                                _masterPart = null;
                                _assemblyRow.ASS_PRI = DBNull.Value;
                            }
                            // Whether a part was set or cleared, the assembly is flagged with
                            // ASS_MAN = 1 once the change goes through.
                            _assemblyRow.ASS_MAN = 1;
                        }
                    }
                }
            }
        }

        public bool WithPhaseQuantity
        {
            get
            {
                return _withPhaseQuantity;
            }
        }

        public bool WithItemQuantity
        {
            get
            {
                return _withItemQuantity;
            }
        }

        public bool RenamePartMode
        {
            get
            {
                return _renamePartMode;
            }
            internal set
            {
                if (_renamePartMode != value)
                {
                    _renamePartMode = value;
                }
            }
        }

        public bool DisableRenamePartModeChecking
        {
            get
            {
                return _disableRenamePartModeChecking;
            }
            set
            {
                _disableRenamePartModeChecking = value;
            }
        }

        public NormeLin.Base.Material.Material_Table MaterialTable
        {
            get
            {
                return _materialTable;
            }
        }

        public NormeLin.Base.Profile.Profile_Table ProfileTable
        {
            get
            {
                return _profileTable;
            }
        }

        public int ComNbRev // return numéro de la révision de la com de ce view
        {
            get
            {
                // A fetched revision of -1 would leave the sentinel in place, so the factory would
                // be queried again on each read.
                if (_comNbRev == -1)
                {
                    _comNbRev = Project_Factory.NumeroRevisionActuel(_comId);
                }
                return _comNbRev;
            }
        }

        /// <summary>
        /// [true] Usinage "assemblage" fonctionnent et usinage "a ne pas reproduire" inhibés
        /// [false] Usinage "assemblage" ne fonctionnent plus et usinage "a ne pas reproduire" fonctionnent
        /// </summary>
        public bool UsinageStandard
        {
            get
            {
                return _usinageStandard;
            }
            set
            {
                _usinageStandard = value;
            }
        }

        /// <summary>
        /// Quantité d'assemblage pour les usinages d'assemblage
        /// </summary>
        public int UsinageAssemblage
        {
            get
            {
                return _usinageAssemblage;
            }
            set
            {
                _usinageAssemblage = value;
            }
        }

        /// <summary>
        /// Liste des IDs d'assemblage déjà traités pour les usinages d'assmblage
        /// Pas de répétition
        /// </summary>
        public List<int> BradavanAssemblyUsi
        {
            get
            {
                // Returns the live list, so items callers add or clear change this table's own
                // record of assemblies already handled.
                return _bradavanAssemblyUsi;
            }
        }

        public SP_Database CurrentDatabase
        {
            get
            {
                return myDatabase;
            }
        }

        public bool IsOnDataBase
        {
            get
            {
                // True once myDatabase has been set, for example by AddToDatabase in the main
                // constructor.
                return myDatabase is object;
            }
        }

        #endregion Properties

        internal List<PartView_Row> rowHavePartTool = new List<PartView_Row>();

        #region Methods

        #region Factory

        #region Methods SOLVEVAN_Table

        internal void BuildGuidForAssembly(bool withInternalGuid)
        {
            // Both Param.GestionGuid and _canBuildAssemblyGuid must hold; if either is false the
            // method throws InvalidOperationException without building anything.
            if (Param.GestionGuid)
            {
                if (_canBuildAssemblyGuid)
                {
                    NormeLin.Plm.Assembly.Assembly_Factory.BuildGuidAssembly(_assId, withInternalGuid);

                    // Guid rows are loaded only when the key-drawing guid table is still empty.
                    // The factory result is then appended to the shared source table, so a later
                    // call does not add the same rows twice.
                    if (GetKeyDwgGuidTable().Count == 0)
                    {
                        KeyDwg_Guid_Table pieceGuidTable = KeyDwg_Guid_Factory.GetForPartView(_comId, _dwgId, _assId, _pceId, _selectedAssGuid, _fromArchive, myConnectionFlavor);
                        _partViewTableSource.KeyDwgGuidTable.AddRowFromTable(pieceGuidTable);
                    }
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Loads all materials on first call and reuses them afterwards. The MaterialTable property
        /// reads the same field, so it returns null until this method has run once.
        /// </summary>
        internal NormeLin.Base.Material.Material_Table GetMaterialTable()
        {
            if (_materialTable is null)
            {
                _materialTable = Material_Factory.GetAll();
            }
            return _materialTable;
        }

        /// <summary>
        /// Same pattern as for materials: ProfileTable stays null until this method has been
        /// called.
        /// </summary>
        internal NormeLin.Base.Profile.Profile_Table GetProfileTable()
        {
            if (_profileTable is null)
            {
                _profileTable = Profile_Factory.GetAll();
            }
            return _profileTable;
        }

        /// <summary>
        /// Tooling is cached the same way on first request.
        /// </summary>
        internal NormeLin.Base.Tooling.Tooling_Table GetToolingTable()
        {
            if (_toolingTable is null)
            {
                _toolingTable = Tooling_Factory.GetAll();
            }
            return _toolingTable;
        }

        #endregion Methods SOLVEVAN_Table

        /// <summary>
        /// Part is used only when a master already exists. In that case the assembly row weighs the
        /// current master against this one part. With no master yet, every top-level row is offered
        /// instead and Part is ignored.
        /// </summary>
        internal void SetMasterPartAuto(SOLVEVAN_MasterPartRow Part)
        {
            if (_assemblyRow is object)
            {
                bool production = true;
                // Without the ProductionManager module the master is always recomputed. With it,
                // `production` is true only when the assembly is not in production.
                if (Core.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager))
                {
                    production = !NormeLin.Plm.Assembly.Assembly_Factory.IsAssemblyInProduction(_assemblyRow.ASS_ID.ToInt32());
                }

                if (production)
                {
                    if (_masterPart is null)
                    {
                        SOLVEVAN_MasterPartRow z;

                        var li = new List<SOLVEVAN_MasterPartRow>();
                        // Rows that belong to sub-assemblies are never candidates for master.
                        foreach (PartView_Row z1 in this)
                        {
                            if (!z1.RowIsPartOfSubAssembly)
                            {
                                li.Add(z1);
                            }
                        }

                        z = _assemblyRow.SetMasterPartAuto(null, li, GetProfileTable(), GetMaterialTable());
                        if (z is null)
                        {
                            _masterPart = null;
                        }
                        else
                        {
                            // The assembly row returns its own master wrapper; GetBaseObject gives
                            // back the underlying row of this table.
                            _masterPart = (PartView_Row)z.GetBaseObject();
                        }
                    }
                    else
                    {
                        SOLVEVAN_MasterPartRow z = _assemblyRow.SetMasterPartAuto(_masterPart, Part, GetProfileTable(), GetMaterialTable());
                        if (z is null)
                        {
                            _masterPart = null;
                        }
                        else
                        {
                            _masterPart = (PartView_Row)z.GetBaseObject();
                        }
                    }
                }
            }
        }

        internal void SetMasterPartAuto()
        {
            // ne change rien si on est en mode production
            if (_assemblyRow is object)
            {
                bool production = true;
                // As in the other overload, `production` ends up true when the module is absent or
                // the assembly is not in production.
                if (Core.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager))
                {
                    production = !NormeLin.Plm.Assembly.Assembly_Factory.IsAssemblyInProduction(_assemblyRow.ASS_ID.ToInt32());
                }

                if (production)
                {
                    var li = new List<SOLVEVAN_MasterPartRow>();
                    foreach (PartView_Row z1 in this)
                    {
                        if (!z1.RowIsPartOfSubAssembly)
                        {
                            // In Manufactured mode each row is wrapped with its KEYR_QTY, so the
                            // assembly row can take the quantity into account. For example, a row
                            // with KEYR_QTY 4 enters as a wrapper carrying 4. In other modes the
                            // rows are passed as they are.
                            if (Param.MasterAuto == PartMasterAuto.Manufactured)
                            {
                                var z = new PartObjectQtyWrapper(z1, z1.KEYR_QTY.ToInt32());
                                li.Add(z);
                            }
                            else
                            {
                                li.Add(z1);
                            }
                        }
                    }

                    // Unlike the other overload, the current master, possibly null, is always
                    // passed with the full candidate list. A null result clears the master.
                    SOLVEVAN_MasterPartRow t = _assemblyRow.SetMasterPartAuto(_masterPart, li, GetProfileTable(), GetMaterialTable());
                    if (t is null)
                    {
                        _masterPart = null;
                    }
                    else
                    {
                        _masterPart = (PartView_Row)t.GetBaseObject();
                    }
                }
            }
        }

        #endregion Factory

        #endregion Methods
    }
    #endregion PartView_Table
}
