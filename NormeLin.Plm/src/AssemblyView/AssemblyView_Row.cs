using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using NormeLin;
using System.Threading;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.KeyDwg;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.KeyDwg_Item;
using Jalvavel.Graphics;
using static NormeLin.Plm.AssemblyView.AssemblyView_Table;

namespace NormeLin.Plm.AssemblyView
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    using Math = System.Math;
    /// <summary>
    /// Classe représentant une ligne du tableau une de la vue d'ensemble des assemblages
    /// </summary>
    public class AssemblyView_Row	: INotifyPropertyChanged,
                                        IExpandChildObject,				            // Défini une interface pour les lignes d'assemblages pour beneficier du mode arbre du DataGridView
	                                    IExpandParentObject<AssemblyView_Row>,	    // Défini une interface pour les lignes d'assemblages pour beneficier du mode arbre du DataGridView
	                                    IMandatoryPropertyObject,		            // Définit une interface permettant de forcer la validation des lignes
	                                    IReadOnlyPropertyObject,			        // Défini une liste de colonne en READONLY
	                                    SOLVEVAN_ProgressMonitorRow,                     // Spécifie les propriétés correspondant à l'avancement assemblage ou pièce
	                                    IDataErrorInfo,
	                                    SOLVEVAN_LateLoading                             // Utilisé pour permettre le chargement différé des lignes ou juste certaines colonnes
    {
        #region Variables membres

        /// <summary>
        /// Variable locale pour conserver la collection des lignes d'assemblages filles. Les assemblages filles sont des copies de l'assemblages pères
        /// </summary>
        private AssemblyViewItemList	        childItems;									// Lignes d'assemblages filles
        /// <summary>
        /// Variable locale pour conserver la ligne du tableau Assembly
        /// </summary>
        private Assembly_Row			        assemblyRow;								// Représente une ligne de la table Assembly
        /// <summary>
        /// Variable locale pour conserver la ligne du tableau KeyDwg
        /// </summary>
        private KeyDwg_Row				        keyDwgRow;									// Représente une ligne de la table KeyDwg
        /// <summary>
        /// Variable locale pour conserver La reférence sur la table master. Elle est nécessaire pour pouvoir appeler les fonction AssemblyRowSelected émise depuis les lignes lorsqu'on veut mettre à jour les toolbars
        /// </summary>
        private AssemblyView_Table		        assemblyViewTable;							// Référence du tableau qui contient cette ligne
        /// <summary>
        /// Variable locale pour conserver la reférence de la ligne Parente
        /// </summary>
        private AssemblyView_Row		        parentRow;									// Référence de la ligne Parente
        /// <summary>
        /// Variable locale pour conserver la reférence de la ligne de la table KeyDwg_Item
        /// </summary>
        private KeyDwg_Item_Row			        keyDwgItemRow;								// Ligne de la table KeyDwg_Item
        /// <summary>
        /// Variable locale pour conserver la reférence de la ligne de la table KeyDwg_Guid
        /// </summary>
        private KeyDwg_Guid_Row			        keyDwgGuidRow;								// Ligne de la table KeyDwg_Guid
        /// <summary>
        /// Variable locale pour spécifier si la ligne d'assemblage contient le dessin
        /// </summary>
        private Boolean					        hasDrawing;									// Dessin ou pas utilisé pour empêcher la ligne de s'insérer dans la base e.g. Dessin non sauvegardé
        /// <summary>
        /// Variable locale pour spécifier si la ligne d'assemblage est Null ou pas encore sauvegardé en Base. C'est à dire une ligne de l'arbre de données avant le sauvegarde et unluement relié au limité au visuelle
        /// </summary>
        private Boolean					        isVirtual;									// Si elle est null alors c'est que la ligne n'est pas encore sauvegardée donc que l'assemblage n'est pas encore relié à un dessin.
        /// <summary>
        /// Variable locale pour spécifier si l'arbre de l'assemblage est replié ou déplié
        /// </summary>
        private Boolean					        isExpanded;									// if true then expand else collapse
        /// <summary>
        /// Variable locale pour conserver le nom saisi de l'assemblage avant sa création
        /// </summary>
        private Object					        pendingName;
        /// <summary>
        /// Variable locale pour savoir si la ligne est en erreur de quantité
        /// </summary>
        private Boolean					        hasQuantityError		= false;

        /// <summary>
        /// Variable locale pour conserver le coefficient de majoration auto d'un assemblage. Cette Variable est utilisée lors de la création d'un assemblage cas ou la variable n'existe pas encore
        /// </summary>
        private Double					        defaultMajo;								// La variable utillisée lors de la création d'une ligne d'assemblage à affecter à la ASS_MAJO. Variable pour la conservation des assemblages majo
        /// <summary>
        /// Variable locale pour conserver L'identifiant de la famille de dessin. Cette Variable est utilisée lors de la création d'un assemblage cas ou la variable n'existe pas encore
        /// </summary>
        private Int32					        defaultFamId		= -1;					// The variable utillisée lors de la création d'une ligne d'assemblage à affecter à la DWG_FAMILY_ID
        /// <summary>
        /// Variable locale pour conserver l'état de la puce d'assemblage. Cette Variable est utilisée lors de la création d'un assemblage cas ou la variable n'existe pas encore
        /// </summary>
        private Int32					        defaultCheckState		= 1;				// The variable utillisée lors de la création d'une ligne d'assemblage à affecter à la ASS_CHK. Variable pour la conservation de l'etat de la puce assemblage
        /// <summary>
        /// Variable locale pour conserver le nombre maximum d'assemblages
        /// </summary>
        public const Int32				        MaxAssemblyCount = 9999;				// Nombre Maximal d'assemblages gérable lors d'un dépot. C'est une limite technique pour evite l'insersion des milliers de ligne dans la base.

		/// <summary>
		/// Cette variable là, est renplie par le moteur de chargement différé progressif conjoitement avec le tableau Loaded dans le AssemblyView_Table
		/// Cette variable permet de spécifier quoi et juste quoi a été chargé pour une ligne
		/// </summary>
		private Dictionary<String,Boolean>       loaded;

		#region INotifyPropertyChanged Members
        /// <summary>
        /// Variable locale pour conserver l'événement de changement de propriété
        /// </summary>
        PropertyChangedEventHandler             propertyChangedHandler;

		/// <summary>
		/// Evénement de changement de propriété
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			// The lock-free add and remove loops retry until the compare-exchange succeeds, so
			// concurrent subscribers are never lost. This mirrors the pattern used for field-like
			// events.
			add 
			{
				PropertyChangedEventHandler handler = propertyChangedHandler;
				PropertyChangedEventHandler assumed;

				do
				{
					assumed = handler;
					PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(assumed, value);
					handler = Interlocked.CompareExchange(ref propertyChangedHandler, newHandler, assumed);
				} while (handler != assumed);
			}

			remove 
			{
				PropertyChangedEventHandler handler = propertyChangedHandler;
				PropertyChangedEventHandler assumed;

				do
				{
					assumed = handler;
					PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(assumed, value);
					handler = Interlocked.CompareExchange(ref propertyChangedHandler, newHandler, assumed);
				} while (handler != assumed);
			}
		}
		#endregion
		#endregion
		/// <summary>
		/// Constructeur créant une nouvelle ligne de l'arbre pour la vue d'ensemble des assemblages
		/// </summary>
		public AssemblyView_Row()
        {
            // Il y a une ligne vide en fin de table
            isVirtual = true;
            assemblyRow = null;
            hasDrawing = false;
            keyDwgRow = null;
        }

        /// <summary>
        /// Constructeur créant une nouvelle ligne pour une enseigne
        /// </summary>
        /// <param name="AssemblyRow">Ligne d'assemblages</param>
        public AssemblyView_Row(Assembly_Row AssemblyRow)
        {
            // Pas de ligne Nulle encore on peut accepter des inscrition en bd
            isVirtual = false;
            keyDwgRow = null;
            assemblyRow = AssemblyRow;
            LoadDefaultCheckState();
            hasDrawing = false;
        }

        /// <summary>
        /// Constructor pour créer un nouvelle ligne fille dans la classe Master AssemblyView_Table
        /// </summary>
        /// <param name="AssemblyView_Table">Référence pour la classe master AssemblyView_Table</param>
        /// <param name="AssemblyRow">Référence de la ligne Assembly</param>
        /// <param name="KeyDwgRow">Référence de la ligne KeyDwg</param>
        /// <param name="assemblyViewItemList">Liste des lignes filles</param>
        public AssemblyView_Row(AssemblyView_Table AssemblyView_Table, Assembly_Row AssemblyRow, KeyDwg_Row KeyDwgRow, AssemblyViewItemList assemblyViewItemList)
        {
			childItems	        = assemblyViewItemList;
            assemblyViewTable   = AssemblyView_Table;
            assemblyRow         = AssemblyRow;
            hasDrawing          = false;
            isVirtual           = false;
            keyDwgRow           = KeyDwgRow;

            LoadDefaultCheckState();

			// Attacher à un changement d'état des lignes
			assemblyViewTable.GetAssemblyTable().OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(OnAssemblyRowInserted);

	        childItems.ListChanged      += OnChildItemsListChanged;
            assemblyRow.PropertyChanged += new PropertyChangedEventHandler(OnAssemblyRowPropertyChanged);
            keyDwgRow.PropertyChanged   += new PropertyChangedEventHandler(OnKeyDwgRowPropertyChanged);
        }

        /// <summary>
        /// Constructeur pour créer une nouvelle ligne guid dans la classe Master
        /// </summary>
        /// <param name="AssemblyView_Table">Référence pour le tableau</param>
        /// <param name="AssemblyViewRowPere">Référence pour la ligne contenant la pièce</param>
        /// <param name="keyDwgItemRow">Référence pour le ligne KeyDwg_Item</param>
        /// <param name="keyDwgGuidRow">Référence pour la ligne Guid associé à la ligne KeyDwg_Item</param>
        public AssemblyView_Row	(AssemblyView_Table			AssemblyView_Table, 
								 AssemblyView_Row			AssemblyViewRowPere, 
								 KeyDwg_Item_Row			keyDwgItemRow, 
								 KeyDwg_Guid_Row			keyDwgGuidRow = null)
        {
            this.keyDwgItemRow      = keyDwgItemRow;
            assemblyViewTable       = AssemblyView_Table;
            parentRow               = AssemblyViewRowPere;
            assemblyRow             = null;
            hasDrawing              = false;
            isVirtual               = false;
            keyDwgRow               = null;
            this.keyDwgGuidRow      = keyDwgGuidRow;

			//Attacher à un changement d'état des lignes
			assemblyViewTable.GetAssemblyTable().OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(OnAssemblyRowInserted);

			if (keyDwgGuidRow != null)
			{
				assemblyViewTable.GetKeyDwgItemTable().OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(OnKeyDwgItemRowInserted);
				this.keyDwgGuidRow.PropertyChanged += new PropertyChangedEventHandler(OnKeyDwgGuidRowPropertyChanged);
			}
		}

		/// <summary>
		/// Evénement déclenché lors d'un changement quelconque dans la collection d'items enfants
		/// </summary>
		/// <param name="sender">Expéditeur de l'événement</param>
		/// <param name="e">Arguments de l'événement</param>
		private void OnChildItemsListChanged(Object sender,ListChangedEventArgs e)
        {
            // Any change in the child list may change RowHaveGUID and therefore the expand icon.
            OnPropertyChanged("RowHaveGUID");
        }
		
		/// <summary>
		/// Evénement déclenché lorsque qu'une propriété a été changée dans la ligne du tableau KeyDwg
		/// </summary>
		/// <param name="sender">Expéditeur de l'événement</param>
		/// <param name="e">Arguments de l'événement</param>
		private void OnKeyDwgRowPropertyChanged(Object sender,PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "KEYD_REV")
            {
                OnPropertyChanged("KEYD_REV");
            }
        }

		/// <summary>
		/// Evénement déclenché lorsqu'une propriété a été changée dans la ligne du tableau Assembly
		/// </summary>
		/// <param name="sender">Expéditeur de l'événement</param>
		/// <param name="e">Arguments de l'événement</param>
		private void OnAssemblyRowPropertyChanged(Object sender,PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DataRow"
                || e.PropertyName == "ASS_NAM"
                || e.PropertyName == "MAT_ID"
                || e.PropertyName == "PNT_ID"
                || e.PropertyName == "TRT_ID"
                || e.PropertyName == "MAT_NAM"
                || e.PropertyName == "TRT_NOM"
                || e.PropertyName == "ASS_FIN"
                || e.PropertyName == "BPR_ID"
                || e.PropertyName == "ASS_DOC_FLG"
                || e.PropertyName == "ASS_LIV"
                || e.PropertyName == "ASS_DES"
                || e.PropertyName == "ASS_TYP"
                || e.PropertyName == "ASS_ENC"
                || e.PropertyName == "ASS_DEG_PREP")
            {
                OnPropertyChanged(e.PropertyName);
            }
        }

        #region Event Call Back

        /// <summary>
        /// Méthode interceptant l'evénement déclenché lors de la sauvegarde d'un enregistrement de la table Assembly
        /// </summary>
        /// <param name="sender">Expéditeur de l'évévement</param>
        /// <param name="e">Arguments de l'événement</param>
        private void OnAssemblyRowInserted(Object sender, SPRowInsertInDatabaseEventArgs e)
		{
			if (parentRow == null)
			{
				// This rebinds the KeyDwg row to the assembly id that was just assigned by the
				// database insert, then refreshes the key cell.
				if (e.Row == GetAssemblyRow())
				{
					keyDwgRow.ASS_ID = assemblyRow.ASS_ID;
					OnPropertyChanged("KEYD_ID");
				}
			}
			else
			{
				if (e.Row == parentRow.GetAssemblyRow())
				{
					// A detached or deleted item row no longer belongs to any table, so it must
					// not take the parent's new id.
					switch (keyDwgItemRow.State)
					{
						case DataRowState.Detached:
						case DataRowState.Deleted:
							return;
						default:
							keyDwgItemRow.ASS_ID = parentRow.GetAssemblyRow().ASS_ID;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Méthode interceptant l'evénement déclenché lorsqu'une propriété de la ligne KeyDwg_Guid est changée
		/// </summary>
		/// <param name="sender">Expéditeur de l'événement</param>
		/// <param name="e">Arguments de l'événement</param>
		private void OnKeyDwgGuidRowPropertyChanged(Object sender,PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EXTERNAL_GUID")
            {
                // A Guid change renames the displayed child, because ASS_NAM shows the formatted
                // internal Guid.
                OnPropertyChanged("ASS_NAM");
                OnPropertyChanged("InternalGuid");
            }
        }

        /// <summary>
        /// Méthode interceptant l'evénement déclenché lors de la sauvegarde d'un enregistrement de la table KeyDwg_Item
        /// </summary>
        /// <param name="sender">Expéditeur de l'événement</param>
        /// <param name="e">Arguments de l'événement</param>
        private void OnKeyDwgItemRowInserted(Object sender, SPRowInsertInDatabaseEventArgs e)
		{
			if (parentRow != null)
			{
				if (keyDwgGuidRow != null)
				{
					// Only the insert of this row's own item propagates its new KEYDI_ID to the
					// linked Guid row.
					if (e.Row == keyDwgItemRow)
					{
						keyDwgGuidRow.KEYDI_ID = keyDwgItemRow.KEYDI_ID;
					}
				}
			}
		}
		#endregion

		#region Méthodes de transmission des événement colonnes aux lignes du tableau

		/// <summary>
		/// Obtient l'erreur d'une colonne pour la ligne courante
		/// </summary>
		public string this[string columnName]
        {
            get
            {
                // La dernière ligne est une ligne vide, donc pas de message d'erreur.

                if (this.RowIsVirtuelle== true)
                {
                    return null;
                }

                // Only ASS_NAM carries an error, and only after SetItemQuantityError.
                if (columnName == "ASS_NAM")
                {
                    if (hasQuantityError == true)
                        return Traduction.TradWord("RowNotLoadedWithoutError");
                }

                return null;
            }
        }
        #endregion
        #region IDataErrorInfo membres

        /// <summary>
        /// Obtiens les erreurs dans la ligne
        /// </summary>
        public string Error
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                List<string> mandatoryFields = new List<string>();

                // add mandatory fields
                mandatoryFields.Add("ASS_NAM");

                string errorMsg = null;

                // iterate over all of the mandatory fields and concatenate
                // any returned error messages              
                foreach (string columnName in mandatoryFields)
                {
                    string result = this[columnName];

                    if (result != null)
                    {
                        if (errorMsg != null)
                            errorMsg += Environment.NewLine;
                        // Each error becomes its own "Mandatory ..." line, joined with new lines.
                        errorMsg += string.Format("Mandatory {0}.", result);
                    }
                }

                return errorMsg;
            }
        }

        #endregion

        #region Propriétés pour réaliser le mode arbre du DataGridView
        
        /// <summary>
        /// Implémente une des fonction de l'interface IExpand pour savoir si la ligne de l'arbre est en mode expandu ou collapsée.
		/// Si la ligne est un enfant alors un DbNull sera retourné. Dans le control DataGridview si une colonne contient un DBNull cela correspond à ne pas afficher de symbbole
		/// d'expansion pour cette ligne dans l'arbre
        /// </summary>
        public object Expand
        {
            get
            {
                //Si la ligne a un enfant.
                if(this.RowHaveGUID== true)
                {
                    if (isExpanded == false)
                    {
                        return "0";
                    }
                    else
                    {
                        return "1";
                    }
                }
                else
                {
                    if (RowIsGUID_Part == true)
						return "2"; // Icône représentant les assemblages enfants d'un assemblages pères
					return DBNull.Value;
                }
            }
            set
            {
                if (value != null)
                {
                    if (value != DBNull.Value)
                    {
                        // Values other than "0" and "1" are ignored, and so is a row with no Guid
                        // children.
                        if (this.RowHaveGUID== true)
                        {
                            string v = value.ToString().Trim();
                            if (v == "0")
                            {
                                if (isExpanded == true)
                                {
                                    ChangeTreeState(false);
                                    this.OnPropertyChanged("ASS_NAM");
                                }
                            }
                            else if (v == "1")
                            {
                                if (isExpanded == false)
                                {
                                    ChangeTreeState(true);
                                    this.OnPropertyChanged("ASS_NAM");
                                }                               
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Obtient l'état de l'arbre sous forme de texte
        /// </summary>
        public string GetExpand()
        {
            return Expand.ToString();
        }

        /// <summary>
        /// Définit l'état de l'arbre
        /// </summary>
        /// <param name="Expand">Nouvel état de l'arbre</param>
        public void SetExpand(string Expand)
        {
            this.Expand = Expand;
        }
        #endregion

        #region Expand Dialog

        /// <summary>
        /// Change l'état de l'arbre
        /// </summary>
        /// <param name="Expanded">Faux pour replier l'arbre et vraie pour le déplier</param>
        private void ChangeTreeState(Boolean Expanded)
		{
			if (this.RowHaveGUID == true)
			{
				if (Expanded) //Expand
				{
	                this.assemblyViewTable.Expand(this);
				}
				else
				{
					this.assemblyViewTable.Collapse(this);
				}

				// The state changes only for rows with Guid children, so Expand and Collapse on
				// the table always run before the flag flips.
				isExpanded = Expanded;
			}
		}

        #endregion

        #region Propriétés pour renforcer la structure d'arbre de la DataGridview à travers des liens qui permettent de naviguer dans l'arbre

        #region IExpandChildObject Members

        System.ComponentModel.IBindingList IExpandParentObject.ChildRowBindingList
		{
            get
            {
				return childItems;
            }
        }

		/// <summary>
		/// Obtiens la liste des lignes fils
		/// </summary>
        public SortableBindingList<AssemblyView_Row> ChildRows
        {
            get
            {
				return childItems;
            }
        }

        /// <summary>
        /// Obtiens le Parent
        /// </summary>
        IExpandParentObject<IExpandChildObject> IExpandChildObject.ParentRow
        {
            get
            {
                return (IExpandParentObject<IExpandChildObject>)parentRow;
            }
            
        }

		/// <summary>
		/// Obtiens la ligne Parent
		/// </summary>
		public AssemblyView_Row ParentRow
        {
            get
            {
                return parentRow;
            }
            
        }

		/// <summary>
		/// Obtient l'ordre secondaire pour l'affichage d'une ligne
		/// </summary>
		public int SecondOrder => 0;

		/// <summary>
		/// Spécifie si la ligne peut être supprimée. Seules les lignes sans parent le peuvent
		/// </summary>
		public bool CanDeleteObject()
		{
			// Only top-level rows can be deleted. Children follow the quantity instead.
			return ParentRow == null;
		}
#endregion
#endregion

		#region Autres propriétés publiques

		/// <summary>
		/// Obtient la quantité maximale
		/// </summary>
		public int MaxQty => -1;

		/// <summary>
		/// Obtient ou définit ce qui a été chargé pour la ligne
		/// </summary>
		public Dictionary<String, Boolean> Loaded
		{
			get
			{
				return loaded;
			}
			set
			{
				loaded = value;
			}
		}

		/// <summary>
		/// Permet d'obtenir le tableau Master le Maitre
		/// </summary>
		public AssemblyView_Table AssemblyView_Table
        {
            get
            {
                return assemblyViewTable;
            }

            internal set
            {
                assemblyViewTable     = value;
                // The row counts as having a drawing only when both the COM id and the DWG id are
                // positive. That locks the quantity.
                hasDrawing = assemblyViewTable.GetComId() > 0 && assemblyViewTable.GetDwgId() > 0;

                //Attacher à un changement d'état des lignes
                assemblyViewTable.GetAssemblyTable().OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(OnAssemblyRowInserted);
            }
        }

		/// <summary>
		/// Obtient la liste des items enfants
		/// </summary>
        public AssemblyViewItemList	AssemblyViewItemList => childItems;

		/// <summary>
		/// Obtient la ligne du parent immédiat
		/// </summary>
        public AssemblyView_Row	AssemblyViewRowPere => parentRow;

		/// <summary>
		/// Opbtient ou intialise la variable spécifiant si la ligne est virtuelle
		/// </summary>
        public bool RowIsVirtuelle
        {
            get
            {
                return isVirtual;
            }

            internal set
            {
                isVirtual = value;
            }
        }

		/// <summary>
		/// Obtient une variable permettant de savoir si la ligne est un enfants
		/// </summary>
        public Boolean RowIsGUID_Part
		{
			get
			{
				if (parentRow != null)
				{
					if (keyDwgGuidRow != null)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Obtient une variable permettant de spécifier si l'item possède un guid interne ou pas
		/// </summary>
		public bool HaveInternalGuid
		{
			get
			{
				if (parentRow != null)
				{
					if (keyDwgGuidRow != null)
					{
						return !keyDwgGuidRow.KEYDG_GUID_INT.IsNullOrDbNull();
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Obtient une variable spécifiant si l'item possède un guid externe
		/// </summary>
		public bool HaveExternalGuid
		{
			get
			{
				if (parentRow != null)
				{
					if (keyDwgGuidRow != null)
					{
						return !keyDwgGuidRow.KEYDG_GUID_EXT.IsNullOrDbNull();
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Variable d'instance permettant de savoir si la ligne possède des enfants
		/// </summary>
		public bool RowHaveGUID
        {
            get
            {
                // Tree mode needs at least one child and the internal Guid flag on the list.
                return childItems != null && childItems.Count > 0 && childItems.HaveInternalGuid;
            }
        }

        /// <summary>
        /// Obtiens ou définit la ligne est l'assemblage racine du produit ou pas
        /// </summary>
        public Boolean RowIsProductAssembly => ASS_NAM == System.DBNull.Value || ASS_NAM == null || ASS_NAM.ToString().Trim() == "";

		/// <summary>
		/// Obtient le guid interne s'il est affecté
		/// </summary>
		public object InternalGuid
		{
			get
			{
				if (this.RowIsVirtuelle == true)
				{
					return null;
				}

				if (parentRow != null)
				{
					if (keyDwgGuidRow != null)
					{
						return keyDwgGuidRow.KEYDG_GUID_INT.ToStringValue(string.Empty).ToUpper();
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Obtient le guid interne d'affichage s'il est affecté
		/// </summary>
		public object InternalGuidAff
		{
			get
			{
				if (this.InternalGuid == null)
				{
					return null;
				}
				else
				{
					return ProjectGuid.FormatGUID(this.InternalGuid.ToString());
				}
			}
		}

		/// <summary>
		/// Obtient le guid EXTERNE s'il est affecté
		/// </summary>
		public object ExternalGuid
		{
			get
			{
				if (this.RowIsVirtuelle == true)
				{
					return null;
				}

				if (parentRow != null)
				{
					if (keyDwgGuidRow != null)
					{
						return keyDwgGuidRow.KEYDG_GUID_EXT;
					}
				}
				return null;
			}
		}
        #endregion

        #region Propriétés de l'agrégat Assembly

        /// <summary>
        /// Obtient l'identifiant de l'assemblage
        /// </summary>
        public Object ASS_ID
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    // Virtual rows report -1. Child rows report their parent's id, because they
                    // have no assembly of their own.
                    return -1;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_ID;
                }
                else if (this.parentRow != null)
                {
                    return this.parentRow.assemblyRow.ASS_ID;
                }

                return null;
            }
        }

		/// <summary>
		/// Obtient ou définit une variable spécifiant si l'assemblage est un Equipement Fini ou une pièce Manquante
		/// </summary>
		public Object BOO_FINISHED_PART
		{
			get
			{
				if (this.RowIsVirtuelle == true)
				{
					return null;
				}

				if (assemblyRow != null)
				{
					if (assemblyRow.ContainProperty("BOO_FINISHED_PART") == true)
					{
						Object n = assemblyRow["BOO_FINISHED_PART"];
						// A zero or empty finished-part flag falls back to ASS_FIN.
						if (n.ToInt32(0) == 0)
						{
							n = this.assemblyRow.ASS_FIN.ToInt32(0);
						}
						return n;
					}
				}
				return null;
			}
			set
			{
				if (this.RowIsVirtuelle == true)
				{
					return;
				}

				if (assemblyRow != null)
				{
					if (assemblyRow.ContainProperty("BOO_FINISHED_PART") == true)
					{
						assemblyRow["BOO_FINISHED_PART"] = value;
						this.OnPropertyChanged("BOO_FINISHED_PART");
					}
				}
			}
		}

		/// <summary>
		/// Uiliser pour le chargement différé
		/// </summary>
		public Object FINISHED_PART_OR_MISSING_MASTER
		{
			get
			{
				if (this.BOO_FINISHED_PART.ToInt32(0) > 0)
				{
					return this.BOO_FINISHED_PART;
				}
				else
				{
					if (assemblyRow != null)
					{
						if (assemblyRow.ContainProperty("ASS_MISSING_MASTER") == true)
						{
							if (!this.assemblyRow["ASS_MISSING_MASTER"].IsNullOrDbNull())
							{
								// Code 3 marks a missing master. A positive finished-part flag
								// takes precedence over it.
								return 3;
							}
						}
					}			
				}
				return 0;
			}
		}

		/// <summary>
		/// Obtient ou définit le niveau de préparation de l'assemblage
		/// </summary>
        public Object ASS_DEG_PREP 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_DEG_PREP; 
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.ASS_DEG_PREP = value;
                    this.OnPropertyChanged("ASS_DEG_PREP");
                }
            }
        }

		/// <summary>
		/// obitent ou définit l'identifiant de la catégorie d'expédition
		/// </summary>
        public Object EXC_CLS_ID 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.EXC_CLS_ID;  
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.EXC_CLS_ID = value;
                    this.OnPropertyChanged("EXC_CLS_ID");
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le poids de l'assemblage
		/// </summary>
		public Object WEIGHT
		{
			get
			{
				if (this.RowIsVirtuelle == true)
				{
					return null;
				}

				if (assemblyRow != null)
				{
					return assemblyRow.WEIGHT;
				}

				return null;
			}
			set
			{
				if (this.RowIsVirtuelle == true)
				{
					return;
				}

				if (assemblyRow != null)
				{
					assemblyRow.WEIGHT = value;
				}
			}
		}

		/// <summary>
		/// Obtient ou définit le poids de l'assemblage 
		/// </summary>
		public Object WEIGHT_PRD 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.WEIGHT_PRD;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.WEIGHT_PRD = value;
                }
            }
        }

		/// <summary>
		/// Obtient ou définit la surface de l'assemblage
		/// </summary>
		public Object AREA 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.AREA;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.AREA = value;
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le nombre de perçage dans le métier de l'assemblage
		/// </summary>
		public Object NUMBEROFDRILLINGS 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.NUMBEROFDRILLINGS;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.NUMBEROFDRILLINGS = value;
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le nombre de marquages
		/// </summary>
		public Object NUMBEROFMARKINGS 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.NUMBEROFMARKINGS;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.NUMBEROFMARKINGS = value;
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le nombre de coupes dans le métier de l'assemblage
		/// </summary>
		public Object NUMBEROFCUTTINGS 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.NUMBEROFCUTTINGS;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.NUMBEROFCUTTINGS = value;
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le nombre de coupons dans la gamme de fabrication
		/// </summary>
		public Object NUMBEROFCOPINGS 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.NUMBEROFCOPINGS;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.NUMBEROFCOPINGS = value;
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le nombre de traits de découpe prévisionnel
		/// </summary>
		public Object NUMBEROFSCRIBINGS 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.NUMBEROFSCRIBINGS;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.NUMBEROFSCRIBINGS = value;
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le nombre de plage de pliage prévisionnel
		/// </summary>
		public Object NUMBEROFBENDINGS 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.NUMBEROFBENDINGS;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.NUMBEROFBENDINGS = value;
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le nombre de chanfreins prévisionnnel
		/// </summary>
		public Object NUMBEROFCHAMFERS 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.NUMBEROFCHAMFERS;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.NUMBEROFCHAMFERS = value;
                }
            }
        }

		/// <summary>
		/// Obtient ou définit la longueur de l'assemblage
		/// </summary>
		public Object ASS_LEN 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_LEN;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.ASS_LEN = value;
                    this.OnPropertyChanged("ASS_LEN");
                }
            }
        }

		/// <summary>
		/// Obtient ou définit la largeur de l'assemblage
		/// </summary>
 		public Object ASS_WDT 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_WDT;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.ASS_WDT = value;
                    this.OnPropertyChanged("ASS_WDT");
                }
            }
        }

		/// <summary>
		/// Obtient ou définit la profondeur de l'assemblage
		/// </summary>
		public Object ASS_DEPTH 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_DEPTH;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.ASS_DEPTH = value;
                    this.OnPropertyChanged("ASS_DEPTH");
                }
            }
        }

		/// <summary>
		/// Obtient ou définit l'identifiant du catégorie de l'assemblage
		/// </summary>
		public Object ASS_CAT_ID 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_CAT_ID;
                }

                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    this.assemblyRow.ASS_CAT_ID = value;
                    this.OnPropertyChanged("ASS_CAT_ID");
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le coefficient de Majoration de l'assemblage
		/// </summary>
        public Object ASS_MAJO 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    if (CompareFunctions.NullOrDbNull(assemblyRow["ASS_MAJO"]) == false)
                    {
                        return assemblyRow["ASS_MAJO"];
                    }

                    // A null column falls back to the default set by SetDwgMajo, 0 until set.
                    return this.defaultMajo;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.ASS_MAJO = value;
                    this.OnPropertyChanged("ASS_MAJO");
                }
            }
        }

		/// <summary>
		/// Obtient ou définit la famille de dessin utilisé pour la création d'une ligne
		/// </summary>
        public Object FAM_ID 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    // Virtual rows report 0.0 instead of null.
                    return 0.0;
                }

                if (assemblyRow != null)
                {
                    if (CompareFunctions.NullOrDbNull(assemblyRow["FAM_ID"]) == false)
                    {
                        return assemblyRow["FAM_ID"];
                    }

                    // A null column falls back to the family set by SetDwgFamId, -1 until set.
                    return this.defaultFamId;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.FAM_ID = value;
                    this.OnPropertyChanged("FAM_ID");
                }
            }
        }

		/// <summary>
		/// Obtient ou définit l'état de la puce de l'assemblage
		/// </summary>
		public Object ASS_CHK 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    Int32 n = assemblyRow["ASS_CHK"].ToInt32(0);

                    // A missing stored value is replaced by the default captured at construction
                    // or by SetAssChk.
                    if (CompareFunctions.NullOrDbNull(assemblyRow["ASS_CHK"]) == true)
                    {
                        n = this.defaultCheckState;
                    }

                    // State 1 is shown as null so the cell stays empty. Only other states, such as
                    // 2 tested by IsInvalidAssembly, produce a visible value.
                    if (n == 1)
                    {
                        return null;
                    }

                    return n;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.ASS_CHK = value; 
                    this.OnPropertyChanged("ASS_CHK");
                }
            }
        }

		/// <summary>
		/// Obtient les information du dessins 3D
		/// </summary>
        public Cam3D Cam3D 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.Cam3D;
                }
                return null;
            }
        }

		/// <summary>
		/// permet d'obtenir l'aperçu graphique
		/// </summary>
        public ProjectPreviewObject Graphics 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.Graphics;
                }
                return null;
            }
        }

		/// <summary>
		/// Obtient ou définit l'identifiant de l'information commerciale à partir de laquelle l'article a été importé
		/// </summary>
        public Object BPR_ID 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.BPR_ID;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.BPR_ID = value;
                    this.OnPropertyChanged("BPR_ID");
                }
            }
        }

		/// <summary>
		/// Obtient l'indicateur de révision de la pièce.
		/// </summary>
		public Object BPR_REV 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    if (assemblyRow.ContainProperty("BPR_REV") == true)
                    {
                        if (assemblyRow["BPR_REV"] != DBNull.Value)
                        {
                            return assemblyRow["BPR_REV"];
                        }
                    }

                }
                return null;
            }
        }

		/// <summary>
		/// obtient l'indicateur de révision de la pièce
		/// </summary>
        public Object BPR_REV_MARK 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    if (assemblyRow.ContainProperty("BPR_REV_MARK") == true)
                    {
                        if (assemblyRow["BPR_REV_MARK"] != DBNull.Value)
                        {
                            return assemblyRow["BPR_REV_MARK"];
                        }
                    }
                }
                return null;
            }
        }

		/// <summary>
		/// Obtient la date de création extrait de la classe Master Assembly
		/// </summary>
		public Object DATC 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return "";
                }

                if (assemblyRow != null)
                {
                    return this.GetAggregateDate(GetDateType.Creation);
                }

                return null;
            }
        }

		/// <summary>
		/// Obtient la date de modification extrait de la classe master
		/// </summary>
		public Object DATM 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return "";
                }

                if (assemblyRow != null)
                {
                    return this.GetAggregateDate(GetDateType.Modification);
                }

                return null;
            }
        }

		/// <summary>
		/// Obtient l'identifiant du créateur extrait de la classe Master Assembly
		/// </summary>
		public Object USR_IDC 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return "";
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.USR_IDC;
                }

                return null;
            }
        }

		/// <summary>
		/// Otient l'identifiant du modifieur extrait de la classe master
		/// </summary>
		public Object USR_IDM 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return "";
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.USR_IDM;
                }

                return null;
            }
        }


		/// <summary>
		/// Obtient l'indicateur de la révision extrait de la classe master
		/// </summary>
		public Object ASS_REV 
        {
            get
            {
                // A virtual row shows the table's current revision count. With no table it falls
                // through and returns 0.
                if (this.RowIsVirtuelle == true)
                {
                    if (assemblyViewTable != null)
                    {
                        return this.assemblyViewTable.ComNbRev;
                    }
                }

                if (assemblyRow != null)
                {
                    if (keyDwgRow != null)
                    {
                        // The displayed revision is the higher of the drawing key revision and the
                        // assembly revision.
                        if (Convert.ToInt32(keyDwgRow.KEYD_REV) > Convert.ToInt32(assemblyRow.ASS_REV))
                        {
                            return keyDwgRow.KEYD_REV;
                        }
                        else
                        {
                            return assemblyRow.ASS_REV;
                        }
                    }
                    else
                    {
                        return assemblyRow.ASS_REV;
                    }
                }

                return 0;
            }
        }

		/// <summary>
		/// Obtient ou définit la base d'approvisionnement. Défini si l'assemblage est un article commercial ou pas
		/// </summary>
		public Object BOO_PRODUCT 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.BOO_PRODUCT;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    this.assemblyRow.BOO_PRODUCT = value;
                }
            }
        }

		/// <summary>
		/// Obtient le chemin source d'extraction master Common
		/// </summary>
		public Object COM_SRC 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return "";
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.COM_SRC;
                }

                return null;
            }
        }

		/// <summary>
		/// Obtient l'origine saisie sur la propriété Maitre Assembly
		/// </summary>
		public Object ASS_SRC 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return "";
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_SRC;
                }

                return null;
            }
        }

		/// <summary>
		/// Obtient l'origine de saisie de la propriété assembly master
		/// </summary>
		public Object ASS_PDS_CUST 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return 0.0;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_PDS_CUST;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.ASS_PDS_CUST = value; 
                    this.OnPropertyChanged("ASS_PDS_CUST");
                }
            }
        }

		/// <summary>
		/// Obtient l'information des caractéristiques électriques de l'assemblage
		/// </summary>
		public Object PCE_CHK 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return "";
                }

                // Commercial items, with BOO_PRODUCT equal to 1, hide the check and import error
                // columns.
                if (BOO_PRODUCT.ToInt32(0) == 1)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.PCE_CHK;
                }

                return null;
            }
        }

		/// <summary>
		/// Obtient le message d'erreur lors du controle des tables importer
		/// </summary>
		public Object PCE_ERR_IMP 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return "";
                }

                if (BOO_PRODUCT.ToInt32(0) == 1)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.PCE_ERR_IMP;
                }
                return null;
            }
        }

		/// <summary>
		/// Obtient le chemin source de récupération de l'information de la révision
		/// </summary>
		public Object REV_SRC 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return "";
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.REV_SRC;
                }

                return null;
            }
        }

		/// <summary>
		/// obtient ou définit un commentaire approvisionnement
		/// </summary>
		public Object ASS_CMT3 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_CMT3;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.ASS_CMT3 = value;
                    this.OnPropertyChanged("ASS_CMT3");
                }
            }
        }

		/// <summary>
		/// Obtient ou définit un assemblage est un article finit ou pas
		/// </summary>
		public Object ASS_FIN 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_FIN;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    this.assemblyRow.ASS_FIN = value;
                    // BOO_FINISHED_PART is derived from ASS_FIN when it is zero, so it is
                    // refreshed as well.
                    OnPropertyChanged("BOO_FINISHED_PART");
                    this.OnPropertyChanged("ASS_FIN");
                }
            }
        }

		/// <summary>
		/// Obtient ou définit une variable spécifiant avec l'assemblage a un modèle documentaire ou pas
		/// </summary>
		public Object ASS_DOC_FLG 
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return null;
                }

                if (assemblyRow != null)
                {
                    return assemblyRow.ASS_DOC_FLG;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == true)
                {
                    return;
                }

                if (assemblyRow != null)
                {
                    assemblyRow.ASS_DOC_FLG = value;
                    this.OnPropertyChanged("ASS_DOC_FLG");
                }
            }
        }
        #endregion

        #region Propriétés calculés pour illustrer un champs dans l'interface à partir de Row.Cells(nomDuChamps)
        /// <summary>
        /// Obtient le nom de l'assemblage
        /// </summary>
        public Object ASS_NAM
		{
			get
			{
				//Si c'est une ligne virtuelle retourne le nom saisi
				if (this.isVirtual == true)
				{
					return this.pendingName;
				}

				//Sinon ...
				if (this.RowIsGUID_Part == true)
				{
					if (this.HaveInternalGuid == true)
					{
						return this.InternalGuidAff;
					}
					else
					{
						return String.Empty;
					}
				}

				if (this.assemblyRow != null)
				{
					return this.assemblyRow.ASS_NAM;
				}

				return null;
			}
			set
			{
				if (value != DBNull.Value)
				{
					if (value != null)
					{
						String name = value.ToString().Trim().ToUpper();

						if (String.IsNullOrEmpty(Convert.ToString(name)) == false)
						{
							// A name already present in the table is rejected. A virtual row with
							// a rejected, empty or invalid name removes itself from the table.
							if (this.AssemblyView_Table.NamExist(name) == false)
							{
								//Si la ligne est virtuelle alors c'est une insertion de nouvelle ligne
								if (isVirtual == true)
								{
									if (String.IsNullOrEmpty(Convert.ToString(name)) == false)
									{
										this.pendingName = name;
										this.ValidRow();
									}
								}
								else
								{
									//Sinon modificatation du nom d'assemblage
									if (this.assemblyRow != null)
									{
										// The rename is also checked against the database for the
										// same COM_ID. If it collides there, the row is left
										// unchanged with no error raised.
										if ((Assembly_Row)Assembly_Factory.GetByAssNamAndComId((String)value, (Int32)this.GetAssemblyRow().COM_ID).GetFirst() == null)
										{
											this.assemblyRow.ASS_NAM = name;

											// KEYD_NAM is kept on this row's KeyDwg row, also for
											// rows with Guid children.
											this.keyDwgRow["KEYD_NAM"] = name;
											// Setting this mode makes IsReadOnlyProperty lock
											// ASS_NAM until the save or cancel.
											this.AssemblyView_Table.RenameAssemblyMode = true;

											this.OnPropertyChanged("KEYD_NAM");
										}
									}
								}

								// With product management on, the auto markup coefficient and
								// family come from the database and are cached as defaults. They
								// only take effect where ASS_MAJO or FAM_ID is still null.
								if (Param.GestionProduit == true && this.ASS_ID.IsNullOrDbNull() == false)
								{
									DataTable dt = Assembly_Factory.GetAssembliesProductManagementInfo(this.ASS_ID.ToInt32(0), this.AssemblyView_Table.GetDwgId(), -1);
									if (dt.Rows.Count > 0)
									{
										this.SetDwgMajo(dt.Rows[0]["coefficient_majoration_auto"].IsNullOrDbNull() ? 0 : Convert.ToDouble(dt.Rows[0]["coefficient_majoration_auto"]));
										this.SetDwgFamId(dt.Rows[0]["FAM_ID"].ToInt32(0));
									}
								}
							}
							else
							{
								if (isVirtual == true)
								{
									this.AssemblyView_Table.Remove(this);
								}
							}

							return;
						}
						else
						{
							if (isVirtual == true)
							{
								this.AssemblyView_Table.Remove(this);
							}
							return;
						}
					}
				}

				//Nom invalide
				if (isVirtual == true)
				{
					this.AssemblyView_Table.Remove(this);
				}
			}
		}

        /// <summary>
        /// Permantqs de contourner les problèmes de contrainte unique déclancher lors de la validation du contrôle lors de la modication d'un nom de piéce ou sous ensemeble.
        /// -conserver le comportement habituel de sauvgarder une ligne dansla base si le nom est correct.
        /// </summary>
		public Object ASS_NAM_NO_TEST
        {
            get
            {
                if (this.isVirtual == true)
                {
                    return this.pendingName;
                }

                //Sinon ...
                if (this.assemblyRow != null)
                {
                    return this.assemblyRow.ASS_NAM;
                }

                return null;
            }
            set
            {
                // This path skips the uniqueness tests in ASS_NAM and is gated only by the
                // read-only rule for KEYD_NAM.
                if (this.IsReadOnlyProperty("KEYD_NAM") == false)
                {
                    if (value != DBNull.Value)
                    {
                        if (value != null)
                        {
                            String name = value.ToString().Trim().ToUpper();
                            if (String.IsNullOrEmpty(Convert.ToString(name)) == false)
                            {
                                this.assemblyRow.ASS_NAM = name;
                                this.keyDwgRow["KEYD_NAM"] = name;
                                this.OnPropertyChanged("KEYD_NAM");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Obtient ou définit la quantité d'assemblage commandé autrement dit la quantité du dessin
        /// </summary>
		public Object KEYD_QTY
        {
            get
            {
                if (this.isVirtual == false)
                {
                    if (this.keyDwgRow != null)
                    {
                        return this.keyDwgRow.KEYD_QTY;
                    }
                    else
                    {
                        if (this.parentRow != null)
                        {
                            return DBNull.Value;
                        }
                    }
                    return 0;
                }
                return null;
            }
            set
            {
                Boolean v = false;

                // Quantities below 1 or above MaxAssemblyCount are ignored silently, so the stored
                // quantity and the child rows stay as they were.
                if (value.ToInt32(0) < 1)
                {
                    return;
                }

                if (value.ToInt32(0) > MaxAssemblyCount)
                {
                    return;
                }

                // Once the table has both a COM id and a DWG id, the quantity can no longer be
                // changed from this row.
                if (this.hasDrawing == true)
                {
                    return;
                }

                if (this.RowIsGUID_Part == false)
                {
                    if (this.isVirtual == false)
                    {
                        if (this.keyDwgRow != null)
                        {
                            // The delta is measured against the current child count, not the old
                            // KEYD_QTY. For example, with 3 children and a new quantity of 5,
                            // delta is 2 and two item rows are added; with a new quantity of 1,
                            // delta is -2 and two are removed.
                            int e = value.ToInt32(0) - this.childItems.Count;
                            // The quantity is written before the children are adjusted.
                            // UpdateItemQuantity only relies on the delta, not on KEYD_QTY.
                            this.keyDwgRow.KEYD_QTY = value;

                            if (e != 0)
                            {
                                this.UpdateItemQuantity(e);
                            }

                            v = true;
                        }
                    }

                    if (v == true)
                    {
                        this.OnPropertyChanged("LAN_QTY");

                        if (this.AssemblyView_Table.WithPhaseQuantity == true)
                        {
                            this.OnPropertyChanged("LAN_QTY_CMP");
                            this.OnPropertyChanged("LAN_QTY_DONE_DRAW");
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Compare la quantité réalisée avec la quantité de l'assemblage
		/// </summary>
		public Object LAN_QTY_CMP
		{
			get
			{
				if (this.assemblyRow != null)
				{
					if (this.AssemblyView_Table.WithPhaseQuantity == true)
					{
						if (this.RowIsGUID_Part == false)
						{
							if (this.assemblyRow["LAN_QTY_DONE"] != DBNull.Value)
							{
								if (Convert.ToInt32(this.assemblyRow["LAN_QTY_DONE"].ToString()) != 0)
								{
									int LAN_QTY_DONE = Convert.ToInt32(this.assemblyRow["LAN_QTY_DONE"].ToString());
									int queantity;

									// When a drawing is open, the expected quantity is the user
									// quantity times the drawing quantity. For example, 2 × 3
									// gives 6, so 4 done returns 1, 6 returns 0 and 8 returns -1.
									if (this.AssemblyView_Table.GetDwgId() > 0)
									{
										queantity = Convert.ToInt32(this.keyDwgRow["KEYD_USER_QTY"]) * Convert.ToInt32(this.keyDwgRow["KEYD_QTY"]);
									}
									else
									{
										queantity = Convert.ToInt32(this.keyDwgRow["KEYD_QTY"].ToString());
									}

									if (LAN_QTY_DONE > queantity)
									{
										return -1;
									}
									if (LAN_QTY_DONE < queantity)
									{
										return 1;
									}
									return 0;
								}
							}
							return DBNull.Value;
						}
					}

				}
				return DBNull.Value;
			}

		}

        /// <summary>
        /// Obtient la quantité de l'assemblage
        /// </summary>
		public Object LAN_QTY
        {
            get
            {
                if (this.RowIsVirtuelle == true)
                {
                    return DBNull.Value;
                }

                if (this.assemblyRow != null)
                {
                    if (this.AssemblyView_Table.WithPhaseQuantity == true)
                    {
                        if (this.RowIsGUID_Part == false)
                        {
                            if (this.assemblyRow["LAN_QTY_DONE"] != DBNull.Value)
                            {
                                // A done quantity of 0 shows an empty cell instead of "0 / n".
                                if (Convert.ToInt32(this.assemblyRow["LAN_QTY_DONE"].ToString()) != 0)
                                {
                                    if (this.AssemblyView_Table.GetDwgId() > 0)
                                    {
                                        return this.assemblyRow["LAN_QTY_DONE"].ToString() + " / " + (Convert.ToInt32(this.keyDwgRow["KEYD_USER_QTY"]) * Convert.ToInt32(this.keyDwgRow["KEYD_QTY"])).ToString();
                                    }
                                    else
                                    {
                                        return this.assemblyRow["LAN_QTY_DONE"].ToString() + " / " + this.keyDwgRow["KEYD_QTY"].ToString();
                                    }
                                }
                            }
                            return DBNull.Value;
                        }
                    }
                }
                return DBNull.Value;
            }
        }

		/// <summary>
		/// Obtient ou définit l'information sur le matériau
		/// </summary>
		public Object MAT_NAM
        {
            get
            {
                if (this.isVirtual == false)
                {
                    if (this.assemblyRow != null)
                    {
                        if (this.assemblyRow["MAT_NAM"] != DBNull.Value)
                        {
                            return ((String)this.assemblyRow["MAT_NAM"]).Trim();
                        }
                        else if (this.assemblyRow.MAT_ID != DBNull.Value)
                        {
                            if ((Int32)this.assemblyRow.MAT_ID > 0)
                            {
                                // The name is looked up once by id and cached in the row, so later
                                // reads skip the query.
                                this.assemblyRow["MAT_NAM"] = ((String)((Material_Table)Material_Factory.GetById((Int32)this.assemblyRow.MAT_ID)).GetFirst().MAT_NAM).Trim();
                                return this.assemblyRow["MAT_NAM"];
                            }
                        }
                        return DBNull.Value;
                    }
                    return DBNull.Value;
                }
				return DBNull.Value;
            }
            set
            {
                if (this.isVirtual == false)
                {
                    if (this.assemblyRow != null)
                    {
                        if (value != null)
                        {
                            if (value != DBNull.Value)
                            {
                                String v = value.ToString().Trim().ToUpper();

                                // Matérieaux défini et se que l'on veut assigner n'est pas le matériaux existant.
                                if (this.assemblyRow["MAT_NAM"] != DBNull.Value)
                                {
                                    if (this.assemblyRow["MAT_NAM"] != null)
                                    {
                                        // Reconnu que quand il a changé
                                        if (this.assemblyRow["MAT_NAM"].ToString() == v)
                                        {
                                            return;
                                        }
                                    }
                                }

                                //Récupère la ligne
                                Material_Row m = ((Material_Table)Material_Factory.GetByNam(v)).GetFirst();

                                // An unknown name is ignored, leaving the previous material in
                                // place.
                                if (m == null)
                                {
                                    return;
                                }

                                this.assemblyRow["MAT_ID"] = m.MAT_ID;
                                this.assemblyRow["MAT_NAM"] = value.ToString().ToUpper();
                                this.OnPropertyChanged("MAT_NAM");
                                this.OnPropertyChanged("MAT_ID");
                                return;
                            }
                        }
                        // A null or DBNull value clears both the id and the name together, so the
                        // two never disagree.
                        if (this.assemblyRow["MAT_NAM"] != DBNull.Value)
                        {
                            if (this.assemblyRow["MAT_NAM"] != null)
                            {
                                this.assemblyRow["MAT_ID"] = DBNull.Value;
                                this.assemblyRow["MAT_NAM"] = DBNull.Value;
                                this.OnPropertyChanged("MAT_NAM");
                                this.OnPropertyChanged("MAT_ID");
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le nom de la peinture utilisée
		/// </summary>
		public Object PNT_NOM
        {
            get
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (this.assemblyRow != null)
                    {
                        if (this.assemblyRow["PNT_NOM"] != DBNull.Value)
                        {
                            return ((String)this.assemblyRow["PNT_NOM"]).Trim();
                        }

                        if (this.assemblyRow.PNT_ID != DBNull.Value)
                        {
                            if (this.assemblyRow.PNT_ID != null)
                            {
                                if ((Int32)this.assemblyRow.PNT_ID > 0)
                                {
                                    this.assemblyRow["PNT_NOM"] = ((String)((Painting_Table)Painting_Factory.GetById((Int32)this.assemblyRow.PNT_ID)).GetFirst().PNT_NOM).Trim();
                                    return this.assemblyRow["PNT_NOM"];
                                }
                            }
                        }
                        return DBNull.Value;
                    }
                }
                return DBNull.Value;
            }
            set
            {
                if (this.isVirtual == false)
                {
                    if (this.assemblyRow != null)
                    {
                        if (value != null)
                        {
                            if (value != DBNull.Value)
                            {
                                String v = value.ToString().Trim().ToUpper();

                                // Peinture définie et ce que l'on veut assigner n'est pas la peinture existante.
                                if (this.assemblyRow["PNT_NOM"] != DBNull.Value)
                                {
                                    if (this.assemblyRow["PNT_NOM"] != null)
                                    {
                                        // Reconnu que quand il a changé
                                        if (this.assemblyRow["PNT_NOM"].ToString() == v)
                                        {
                                            return;
                                        }
                                    }
                                }

                                //Récupère la ligne

                                Painting_Row p = ((Painting_Table)Painting_Factory.GetByNam(v)).GetFirst();

                                if (p == null)
                                {
                                    return;
                                }

                                this.assemblyRow["PNT_ID"] = p.PNT_ID;

                                this.assemblyRow["PNT_NOM"] = v;

                                this.OnPropertyChanged("PNT_NOM");
                                return;
                            }
                        }
                        if (this.assemblyRow["PNT_NOM"] != DBNull.Value)
                        {
                            if (this.assemblyRow["PNT_NOM"] != null)
                            {
                                this.assemblyRow["PNT_NOM"] = DBNull.Value;
                                this.assemblyRow["PNT_ID"] = DBNull.Value;
                                this.OnPropertyChanged("PNT_NOM");
                                this.OnPropertyChanged("PNT_ID");
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le nom du traitement utilisé
		/// </summary>
		public Object TRT_NOM
        {
            get
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (this.assemblyRow != null)
                    {
                        if (this.assemblyRow["TRT_NOM"] != DBNull.Value)
                        {
                            return ((String)this.assemblyRow["TRT_NOM"]).Trim();
                        }

                        if (this.assemblyRow.TRT_ID != DBNull.Value)
                        {
                            if (this.assemblyRow.TRT_ID != null)
                            {
                                if ((Int32)this.assemblyRow.TRT_ID > 0)
                                {
                                    this.assemblyRow["TRT_NOM"] = ((String)((Treatment_Table)Treatment_Factory.GetById((Int32)this.assemblyRow.TRT_ID)).GetFirst().TRT_NOM).Trim();
                                    return this.assemblyRow["TRT_NOM"];
                                }
                            }
                        }
                        return DBNull.Value;
                    }
                }
                return DBNull.Value;
            }
            set
            {
                if (this.isVirtual == false)
                {
                    if (this.assemblyRow != null)
                    {
                        if (value != null)
                        {
                            if (value != DBNull.Value)
                            {
                                String v = value.ToString().Trim().ToUpper();

                                // Unlike material and paint, treatment has no unchanged-name
                                // shortcut, so every assignment queries the table.
                                Treatment_Row t = ((Treatment_Table)Treatment_Factory.GetByNam(v)).GetFirst();

                                if (t == null)
                                {
                                    return;
                                }

                                this.assemblyRow["TRT_ID"] = t.TRT_ID;
                                this.assemblyRow["TRT_NOM"] = v;
                                this.OnPropertyChanged("TRT_NOM");
                                this.OnPropertyChanged("TRT_ID");
                                return;
                            }
                        }
                        if (this.assemblyRow["TRT_NOM"] != DBNull.Value)
                        {
                            if (this.assemblyRow["TRT_NOM"] != null)
                            {
                                this.assemblyRow["TRT_ID"] = DBNull.Value;
                                this.assemblyRow["TRT_NOM"] = DBNull.Value;
                                this.OnPropertyChanged("TRT_NOM");
                                this.OnPropertyChanged("TRT_ID");
                            }
                        }
                    }
                }
            }
        }
 
		/// <summary>
		/// obtient ou défini l'identifiant du matériau
		/// </summary>
		public Object MAT_ID
        {
            get
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (assemblyRow != null)
                    {
                        return this.assemblyRow.MAT_ID;
                    }
                    return null;
                }
                return DBNull.Value;
            }
            set
            {
                if (this.isVirtual == false)
                {
                    if (this.assemblyRow != null)
                    {
                        if (value != DBNull.Value)
                        {
                            if (value != null)
                            {
                                // Matérieaux défini et se que l'on veut assigner n'est pas le matériaux existant.
                                if (this.assemblyRow["MAT_ID"] != DBNull.Value)
                                {
                                    if (this.assemblyRow["MAT_ID"] != null)
                                    {
                                        // Ça change pas la peine d'insérer
                                        if (Convert.ToInt32(this.assemblyRow["MAT_ID"]) == Convert.ToInt32(value))
                                        {
                                            return;
                                        }
                                    }
                                }

                                //Récupère la ligne
                                Material_Row m = ((Material_Table)Material_Factory.GetById(Convert.ToInt32(value.ToString()))).GetFirst();

                                if (m == null)
                                {
                                    return;
                                }

                                this.assemblyRow["MAT_ID"] = m.MAT_ID;
                                this.assemblyRow["MAT_NAM"] = m.MAT_NAM;
                                this.OnPropertyChanged("MAT_NAM");
                                this.OnPropertyChanged("MAT_ID");
                                return;
                            }
                        }
                        if (this.assemblyRow["MAT_ID"] != DBNull.Value)
                        {
                            if (this.assemblyRow["MAT_NAM"] != null)
                            {
                                this.assemblyRow["MAT_ID"] = DBNull.Value;
                                this.assemblyRow["MAT_NAM"] = DBNull.Value;
                                this.OnPropertyChanged("MAT_NAM");
                                this.OnPropertyChanged("MAT_ID");
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Obtient ou définit l'identifiant de la peinture
		/// </summary>
        public Object PNT_ID 
        {
            get
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (this.assemblyRow != null)
                    {
                        return this.assemblyRow.PNT_ID;
                    }
                    return null;
                }
                return DBNull.Value;
            }
            set
            {
                if (this.isVirtual == false)
                {
                    if (this.assemblyRow != null)
                    {
                        if (value != DBNull.Value)
                        {
                            if (value != null)
                            {
                                // Peinture définie et ce que l'on veut assigner n'est pas la peinture existante.
                                Int32 h = Convert.ToInt32(value);
                                if (this.assemblyRow["PNT_ID"] != DBNull.Value)
                                {
                                    if (this.assemblyRow["PNT_ID"] != null)
                                    {
                                        // Ça change pas la peine d'insérer
                                        if (Convert.ToInt32(this.assemblyRow["PNT_ID"]) == h)
                                        {
                                            return;
                                        }
                                    }
                                }

                                //Récupère la ligne
                                Painting_Row p = ((Painting_Table)Painting_Factory.GetById(h)).GetFirst();

                                if (p == null)
                                {
                                    return;
                                }

                                this.assemblyRow["PNT_ID"] = h;
                                this.assemblyRow["PNT_NOM"] = p.PNT_NOM; 
                                this.OnPropertyChanged("PNT_ID");
                                this.OnPropertyChanged("PNT_NOM");
                                return;
                            }
                        }

                        if (this.assemblyRow["PNT_ID"] != DBNull.Value)
                        {
                            if (this.assemblyRow["PNT_ID"] != null)
                            {
                                this.assemblyRow["PNT_ID"] = DBNull.Value;
                                this.assemblyRow["PNT_NOM"] = DBNull.Value;
                                this.OnPropertyChanged("PNT_ID");
                                this.OnPropertyChanged("PNT_NOM");
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Obtient ou définit l'identifiant du traitment
		/// </summary>
		public Object TRT_ID
        {
            get
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (this.assemblyRow != null)
                    {
                        return this.assemblyRow.TRT_ID;
                    }

                    return null;
                }

                return DBNull.Value;
            }
            set
            {
                if (this.isVirtual == false)
                {
                    if (this.assemblyRow != null)
                    {
                        if (value != DBNull.Value)
                        {
                            if (value != null)
                            {
                                // Traitement défini et ce que l'on veut assigner n'est pas le traitement existant.
                                Int32 h = Convert.ToInt32(value);
                                if (this.assemblyRow["TRT_ID"] != DBNull.Value)
                                {
                                    if (this.assemblyRow["TRT_ID"] != null)
                                    {
                                        // Ça change pas la peine d'insérer
                                        if (Convert.ToInt32(this.assemblyRow["TRT_ID"]) == h)
                                        {
                                            return;
                                        }
                                    }
                                }

                                //Récupère la ligne
                                Treatment_Row t = ((Treatment_Table)Treatment_Factory.GetById(h)).GetFirst();

                                if (t == null)
                                {
                                    return;
                                }

                                this.assemblyRow["TRT_ID"] = h;
                                this.assemblyRow["TRT_NOM"] = t.TRT_NOM; 
                                this.OnPropertyChanged("TRT_ID");
                                this.OnPropertyChanged("TRT_NOM");
                                return;
                            }
                        }

                        if (this.assemblyRow["TRT_ID"] != DBNull.Value)
                        {
                            if (this.assemblyRow["TRT_ID"] != null)
                            {
                                this.assemblyRow["TRT_ID"] = DBNull.Value;
                                this.assemblyRow["TRT_NOM"] = DBNull.Value;
                                this.OnPropertyChanged("TRT_ID");
                                this.OnPropertyChanged("TRT_NOM");
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Obtient ou définit la livraison d'un assemblage
		/// </summary>
		public Object ASS_LIV 
        {
            get
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (assemblyRow != null)
                    {
                        return assemblyRow.ASS_LIV;
                    }
                    return null;
                }
                return DBNull.Value;
            }
            set
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (assemblyRow != null)
                    {
                        assemblyRow.ASS_LIV = value;
                        OnPropertyChanged("ASS_LIV");
                    }
                }
            }
        }

		/// <summary>
		/// Obtient ou définit la désignation de l'assemblage
		/// </summary>
		public Object ASS_DES 
        {
            get
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (assemblyRow != null)
                    {
                        return assemblyRow.ASS_DES;
                    }
                    return null;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (assemblyRow != null)
                    {
                        assemblyRow.ASS_DES = value;
                        OnPropertyChanged("ASS_DES");
                    }
                }
            }
        }

		/// <summary>
		/// Obtient ou définit le type d'assemblage
		/// </summary>
		public Object ASS_TYP 
        {
            get
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (assemblyRow != null)
                    {
                        return assemblyRow.ASS_TYP;
                    }
                    return null;
                }
                return DBNull.Value;
            }
            set
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (assemblyRow != null)
                    {
                        assemblyRow.ASS_TYP = value;
                        OnPropertyChanged("ASS_TYP");
                    }
                }
            }
        }

		/// <summary>
		/// état naturel de l'assemblage
		/// </summary>
		public Object ASS_ENC 
        {
            get 
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (assemblyRow != null)
                    {
                        return assemblyRow.ASS_ENC;
                    }
                    return null;
                }
                return null;
            }
            set
            {
                if (this.RowIsVirtuelle == false)
                {
                    if (assemblyRow != null)
                    {
                        assemblyRow.ASS_ENC = value;
                        OnPropertyChanged("ASS_ENC");
                    }
                }
            }
        }
        
		#endregion

		#region Méthodes publiques

		/// <summary>
		/// Obtient la ligne correspondant à l'agrégat Assembly
		/// </summary>
		public Assembly_Row GetAssemblyRow()
        {
            if (this.assemblyRow != null)
            {
                if (this.assemblyRow.State != DataRowState.Deleted)
                {
                    if (this.assemblyRow.State != DataRowState.Detached)
                    {
                        return this.assemblyRow;
                    }
                }
            }
            return null;
        }

		/// <summary>
		/// Obtient la ligne correspondant à l'agrégat master de l'assemblage
		/// </summary>
		public Assembly_Row GetAssemblyRowOrParent()
        {
            Assembly_Row r = this.GetAssemblyRow();
            if(r == null)
            {
                // Child rows have no assembly of their own and fall back to the parent's assembly.
                r = this.ParentRow.GetAssemblyRow();
            }
            return r;
        }

		/// <summary>
		/// Obtiens la ligne du tableau KeyDwg
		/// </summary>
		public KeyDwg_Row GetKeyDwgRow()
        {
            if (this.keyDwgRow != null)
            {
                if (this.keyDwgRow.State != DataRowState.Deleted)
                {
                    if (this.keyDwgRow.State != DataRowState.Detached)
                    {
                        return this.keyDwgRow;
                    }
                }
            }
            return null;
        }

		/// <summary>
		/// Obtient la ligne du tableau KeyDwg_Item
		/// </summary>
		public KeyDwg_Item_Row GetKeyDwgItemRow()
        {
            return keyDwgItemRow; 
        }

		/// <summary>
		/// Obtient la ligne du KeyDwg_Guid
		/// </summary>
		public KeyDwg_Guid_Row GetKeyDwgGuidRow()
        {
            return keyDwgGuidRow; 
        }
		#endregion

		#region Méthodes privées et internes nécessaire pour la gestion de l'insertion des nouvelles lignes
		/// <summary>
		/// Vérifie si la ligne est désynchronisée par rapport à la base
		/// </summary>
		/// <param name="reloadAuto">Recharge automatiquement les lignes désynchronisées</param>
		/// <returns>Vrai si la ligne est désynchronisée</returns>
		public Boolean IsOutOfDate(Boolean reloadAuto)
        {
            // The statement compares the most recent application date, taken as the greater of the
            // assembly and latest-revision KeyDwg dates, and the most recent PDM date, with
            // 1900-01-01 used when no PDM record exists.
            String SR = "";

            //AssemblyRow: ID de la pièce
            SR = SR + "select GREATEST(" + Environment.NewLine;

            //Date de la pièce dans Logic
            SR = SR + " ASS_DATM," + Environment.NewLine;

            //Date KEYD dans la Pièce
            SR = SR + " (SELECT KEYD_DATM FROM view_rev_assembly WHERE view_rev_assembly.ASS_ID = view_rev_assembly_all_records_for_app.ASS_ID ORDER BY KEYD_REV DESC LIMIT 0,1)) AS DATE_APP_PLY," + Environment.NewLine;

            //Date dans le PDM
            SR = SR + " GREATEST(IFNULL((SELECT max(MODDT_Secondary) AS modification_datetime_secondary FROM Documents_CATIA WHERE ASS_ID=@ASS_ID AND TPLCAD_MODEL_DISABLED=FALSE),'1900-01-01'), IFNULL((SELECT Infos_CADING_Assembly.modification_datetime_secondary FROM Infos_CADING_Assembly WHERE ASS_ID=@ASS_ID),'1900-01-01')) AS DATE_MODIFICATION_PDM" + Environment.NewLine;
            SR = SR + " FROM view_rev_assembly_all_records_for_app WHERE view_rev_assembly_all_records_for_app.ASS_ID=@ASS_ID" + Environment.NewLine;

            System.Data.Common.DbCommand c = ConnexionManager.PlmMain.GetCommand(SR);
            ConnexionManager.PlmMain.AddParameter(c, "@ASS_ID", DbType.Int32, this.GetAssemblyRow().ASS_ID);
            ConnexionManager.PlmMain.AddParameter(c, "@DWG_ID", DbType.Int32, this.GetKeyDwgRow().DWG_ID);

            System.Data.Common.DbDataReader r = ConnexionManager.PlmMain.GetReader(c);

            Boolean isOut = false;

            try
            {
                if (r.Read() == true)
                {
                    //Obtient les dates des assemblages.
                    DateTime DATE_APP_PLY = Row.GetRowDate(r["DATE_APP_PLY"]);
                    DateTime DT_APP_PLY = this.GetAssemblyRow().GetDate(GetDateType.Modification);
                    // Rows with Guid children skip the PDM comparison. Both values start equal at
                    // Now, so they never trigger a reload or count as out of date on that side.
                    DateTime DATE_MODIFICATION_PDM = System.DateTime.Now;
                    DateTime DT_MODIFICATION_PDM = System.DateTime.Now;

                    if (this.RowHaveGUID == false)
                    {
                        DATE_MODIFICATION_PDM = Row.GetRowDate(r["DATE_MODIFICATION_PDM"]);
                        DT_MODIFICATION_PDM = this.GetKeyDwgRow().GetDate(GetDateType.Modification);
                    }

                    if (reloadAuto == true)
                    {
                        // A reload happens only when reloadAuto is set. The return value still
                        // reports the mismatch found before the reload.
                        if (DATE_APP_PLY != DT_APP_PLY)
                        {
                            this.ReloadAssemblyRow();
                        }

                        if (this.RowHaveGUID == false)
                        {
                            if (DATE_MODIFICATION_PDM != DT_MODIFICATION_PDM)
                            {
                                this.ReloadKeyDwgRow();
                            }
                        }
                    }

                    isOut = (DATE_APP_PLY != DT_APP_PLY) || (DATE_MODIFICATION_PDM != DT_MODIFICATION_PDM);
                }
            }
            finally
            {
                r.Close();
                r.Dispose();
            }

            return isOut;
        }

		/// <summary>
		/// Met à jour la ligne d'assemblage car elle pointe sur une ligne en base désonchronisée.
		/// </summary>
        private void ReloadAssemblyRow()
        {
            if (this.RowIsVirtuelle == false)
            {
				// The fresh row is looked up by name and COM id, so a rename not yet saved would
				// miss it.
				DataRow r = Assembly_Factory.GetByAssNamAndComId2((String)this.ASS_NAM, this.AssemblyView_Table.GetComId());
                this.GetAssemblyRow().UpdateWithDataRow(r, true);
            }
        }

		/// <summary>
		/// Met à jour la ligne de la table Keydwg
		/// </summary>
		private void ReloadKeyDwgRow()
        {
            if (RowIsVirtuelle == false)
            {
                Int32 DWG_ID = System.Convert.ToInt32(this.GetKeyDwgRow().DWG_ID);
                Int32 ASS_ID = System.Convert.ToInt32(this.GetKeyDwgRow().ASS_ID);

                //Mettre à jour cette ligne
                DataRow r = KeyDwg_Factory.GetDataRowByDwgIdAndAssId(DWG_ID, ASS_ID);
                this.GetKeyDwgRow().UpdateWithDataRow(r, true);
            }
        }

		/// <summary>
		/// Obtient la date correspondant à l'agrégat
		/// </summary>
		/// <param name="dateType">Type de date</param>
		/// <returns>Retourne la date de l'agrégat</returns>
		private Object GetAggregateDate(GetDateType dateType)
        {
            DateTime DMaster = this.GetAssemblyRow().GetDate(dateType);

            // Rows with children, or a table without a drawing, have no saved KeyDwg date, so only
            // the assembly date is used.
            if (RowHaveGUID == true || this.AssemblyView_Table.GetDwgId() == -1)
            {
                // Cas etc KeyDwg n'est pas encore enregistré.
                return DMaster;
            }

            //Cas géraux quand le KeyDwg existe en base
            DateTime DDwg = this.GetKeyDwgRow().GetDate(dateType);
            // Otherwise the later of the assembly and KeyDwg dates is shown.
            if (DMaster > DDwg)
                return DMaster;
            return DDwg;
        }

		/// <summary>
		/// Crée la ligne KeyDwg de l'assemblage et s'abonne à ses changements
		/// </summary>
		private void CreateKeyDwgRow()
        {
			keyDwgRow = NewKeyDwgRow(null);
            keyDwgRow.PropertyChanged += new PropertyChangedEventHandler(OnKeyDwgRowPropertyChanged);
        }

		/// <summary>
		/// Cette méthode est utilisée lors du changement de la quantité, pour ajouter ou supprimer des lignes filles
		/// </summary>
		/// <param name="quantityDelta">Nombre de lignes à ajouter (positif) ou à supprimer (négatif)</param>
		private void UpdateItemQuantity(Int32 quantityDelta)
        {
			// A zero delta is a caller error and throws. The KEYD_QTY setter skips the call when
			// the delta is 0, but ValidRow passes KEYD_QTY directly, so a stored quantity of 0
			// reaches the throw.
			if (quantityDelta > 0)
			{
				for (Int32 i = 0; i < quantityDelta; i++)
				{
					// Each new child gets its own KeyDwg_Item row, copying ASS_ID and DWG_ID from
					// the parent's KeyDwg row. ASS_ID is refreshed later by OnAssemblyRowInserted
					// once the parent assembly is saved.
					KeyDwg_Item_Row r = new KeyDwg_Item_Row((DataTable)assemblyViewTable.GetKeyDwgItemTable().GetTable());

					r.ASS_ID = keyDwgRow.ASS_ID;
					r.DWG_ID = keyDwgRow.DWG_ID;

					assemblyViewTable.GetKeyDwgItemTable().NewRow(r);

					KeyDwg_Guid_Row kgr = null;
					if (childItems.HaveGuid == true)
					{
						kgr = new KeyDwg_Guid_Row((DataTable)assemblyViewTable.GetKeyDwgGuidTable().GetTable());
						// This copies the item id before the item is saved.
						// OnKeyDwgItemRowInserted copies it again after the insert, once the
						// database has assigned the final KEYDI_ID.
						kgr.KEYDI_ID = r.KEYDI_ID;

						if (childItems.HaveInternalGuid == true)
						{
							kgr.KEYDG_GUID_INT = ProjectGuid.Null.ToString();
						}

						//Insère une nouvelle ligne dans la table des Guid
	                    assemblyViewTable.GetKeyDwgGuidTable().NewRow(kgr);
					}

					AssemblyView_Row assemblyViewRow = new AssemblyView_Row(this.assemblyViewTable, this, r, kgr);//Construction d'une nouvelle ligne liée au descendants

					// The index is computed before the Add, so index + 1 places the new child
					// directly after the last existing child in the flat table.
					Int32 index = this.AssemblyView_Table.IndexOf(this) + childItems.Count; // The index in the main table is not the same for the sub-table

					//AssemblyviewItemList: Liste des enfants
					childItems.Add(assemblyViewRow);

					// The child is put into the flat display table only while the parent is
					// expanded. Otherwise it lives only in childItems until Expand inserts it.
					if (this.Expand.ToString() ==  "1") // Ligne levée
					{
						//AssemblyView_Table: classe master de tout les assemblage à plat
						this.AssemblyView_Table.Insert(index + 1, assemblyViewRow);
					}
				}
			}
			else if (quantityDelta < 0)
			{
				quantityDelta = Math.Abs(quantityDelta);

				List<AssemblyItemRow> myList = new List<AssemblyItemRow>();

				foreach (AssemblyView_Row e in childItems)
				{
					myList.Add(new AssemblyItemRow(e));
				}

				// The list is sorted and removal always takes from the end, so which children are
				// dropped depends on how AssemblyItemRow orders them.
				myList.Sort();

				for (Int32 i = 0; i < quantityDelta; i++)
				{
					// This guard stops removal once no children are left, even when the negative
					// delta is larger than the child count.
					if (myList.Count > 0)
					{
						AssemblyItemRow g = myList[myList.Count - 1];

						AssemblyView_Row r = g.AssemblyViewRow;

						//Efface en base
						if (this.Expand.ToString() == "1") // Ligne est déplié
						{
							// A removed child only needs to leave the flat table when the parent
							// is expanded, because that is the only time it was inserted there.
							this.assemblyViewTable.RemoveGuidRow(r);
						}

						//Suppression directe car il y a des pb de synchro dans les DataGrid
						childItems.Remove(r);

						// The KeyDwg_Item row and its optional Guid row are removed from their
						// tables, not only from the view, so the deletion is persisted along with
						// the rest of the data.
						assemblyViewTable.GetKeyDwgItemTable().Remove(r.keyDwgItemRow);
						myList.Remove(g);

						if (r.keyDwgGuidRow != null)
						{
							assemblyViewTable.GetKeyDwgGuidTable().Remove(r.keyDwgGuidRow);
						}

						r.Dispose();
					}
				}
			}
			else
			{
				throw new ArgumentOutOfRangeException("qte insert 0");
			}
        }

		/// <summary>
		/// Récupère l'état de la puce à partir d'un assemblage lors de la création d'une ligne d'assemblage
		/// </summary>
		private void LoadDefaultCheckState()
        {
            if (this.assemblyRow != null)
            {
                // Only a stored, non-null ASS_CHK overrides the field default of 1, so a row with
                // no stored state keeps 1 and ASS_CHK then reads as null.
                if (CompareFunctions.NullOrDbNull(assemblyRow["ASS_CHK"]) == false)
                {
                    defaultCheckState = assemblyRow["ASS_CHK"].ToInt32(0);
                }
            }
        }

		/// <summary>
		/// Création d'une nouvelle ligne d'assemblage dans le tableau assembly
		/// </summary>
		/// <returns>Retourne une ligne d'assemblage</returns>
		private Assembly_Row CreateAssemblyRow()
        {
            //Crée une nouvelle ligne
            Assembly_Row r = new Assembly_Row((System.Data.DataTable)this.assemblyViewTable.GetAssemblyTable().GetTable());

            r.ASS_NAM = this.pendingName;
            r.COM_ID = this.assemblyViewTable.GetComId();
            if (r.ContainProperty("ASS_DRAW_FLG") == true)
            {
                r["ASS_DRAW_FLG"] = 0;
            }

            if (Param.GestionRevision == true)
            {
                r.ASS_REV = this.assemblyViewTable.ComNbRev;
                r.ComNbRev = this.assemblyViewTable.ComNbRev;
            }

            //Duplique les informations si l'utilisateur a crée plusieurs lignes d'assemblage avec les même propriétés communes
            if (this.AssemblyView_Table.Count > 1)
            {
                // A new row copies paint, treatment and material from the row just above it, so a
                // run of entries shares those properties. This relies on the row already being in
                // the table at index 1 or more.
                AssemblyView_Row ref_row = this.AssemblyView_Table[this.AssemblyView_Table.IndexOf(this) - 1];

                r.PNT_ID = ref_row.PNT_ID;
                r.TRT_ID = ref_row.TRT_ID;
                r.MAT_ID = ref_row.MAT_ID;
                r["PNT_NOM"] = ref_row.PNT_NOM;
                r["MAT_NAM"] = ref_row.MAT_NAM;
                r["TRT_NOM"] = ref_row.TRT_NOM;
            }
            else
            {
                if (this.assemblyViewTable.DefaultValues != null)
                {
                    // A default of -1 means no default value, and the column is stored as DBNull.
                    if (this.assemblyViewTable.DefaultValues.PntId != -1)
                    {
                        r.PNT_ID = this.assemblyViewTable.DefaultValues.PntId;
                    }
                    else
                    {
                        r.PNT_ID = DBNull.Value;
                    }

                    if (this.assemblyViewTable.DefaultValues.TrtId != -1)
                    {
                        r.TRT_ID = this.assemblyViewTable.DefaultValues.TrtId;
                    }
                    else
                    {
                        r.TRT_ID = DBNull.Value;
                    }

                    if (this.assemblyViewTable.DefaultValues.MatId != -1)
                    {
                        r.MAT_ID = this.assemblyViewTable.DefaultValues.MatId;
                    }
                    else
                    {
                        r.MAT_ID = DBNull.Value;
                    }
                }
            }

            this.assemblyViewTable.GetAssemblyTable().NewRow(r);

            return r;
        }

		/// <summary>
		/// Création d'une nouvelle ligne dans le tableau KeyDwg
		/// </summary>
		/// <returns>Retourne une ligne de la table KeyDwg</returns>
		private KeyDwg_Row NewKeyDwgRow(String wantedKeyDwgNumber = null)
        {
            KeyDwg_Row r = new KeyDwg_Row((System.Data.DataTable)assemblyViewTable.GetKeyDwgTable().GetTable());

            r.DataRow["KEYD_NAM"] = (String)this.pendingName;

            r.DWG_ID = this.assemblyViewTable.GetDwgId();

            r.ASS_ID = this.assemblyRow.ASS_ID;

            if (Param.GestionRevision == true)
            {
                r.KEYD_REV = this.assemblyViewTable.ComNbRev;
                r.ComNbRev = this.assemblyViewTable.ComNbRev;
            }

            //Initialise à 0 la colonne utilisée pour compter le nombre de récurence
            if (r.ContainProperty("KEYD_QTY_TK") == true)
            {
                r["KEYD_QTY_TK"] = 0;
            }

            this.assemblyViewTable.GetKeyDwgTable().NewRow(r);

            return r;
        }
		#endregion

		#region Méthodes appeléspar la méthode Main AssemblyRowManage
		#region Méthodes liées à la validation d'une ligne valide sur niveau un

        /// <summary>
        /// Méthode utilisée lors de l'insertion d'une ligne écrite à la main ou collée de l'extérieur. Ne pas effacer.
        /// </summary>
		internal void ValidRow()
		{
            Assembly_Row s1 = this.AssemblyView_Table.GetAssemblyTable().FindName(this.AssemblyView_Table.GetComId(), (String)this.pendingName);

			System.Data.DataRow r = Assembly_Factory.GetByAssNamAndComId2((String)this.pendingName,this.AssemblyView_Table.GetComId());

            // The name is unknown in the database, so a brand new assembly, KeyDwg row and empty
            // child list are created. Any unsaved row with the same name in the local table is
            // removed first so the new one keeps its place in the insert sequence.
            if (r == null)
            {
                // Efface puis réinsère pour ne pas perde l'ordre dans la séquence d'insertion des données
                if (s1 != null)
                {
                    this.AssemblyView_Table.GetAssemblyTable().Remove(s1);
                }

                this.isVirtual = false;
                this.assemblyRow = this.CreateAssemblyRow();
                this.keyDwgRow = this.NewKeyDwgRow(null);
                this.childItems = new AssemblyViewItemList();
            }
            else
            {
                this.isVirtual = false;

                // The database row may already be in the local table, either live or marked
                // deleted. A deleted copy is found through its Original ASS_ID version so it can
                // be revived instead of duplicated.
                DataRow existing = ((DataTable)this.assemblyViewTable.GetAssemblyTable().GetTable()).Rows.Find(r["ASS_ID"]);

                if (existing == null)
                {
                    foreach (DataRow t in this.assemblyViewTable.GetAssemblyTable().SelectDataRows(String.Empty, String.Empty, DataViewRowState.Deleted))
                    {
                        if (Convert.ToInt32(t["ASS_ID", DataRowVersion.Original]) == Convert.ToInt32(r["ASS_ID"]))
                        {
                            existing = t;
                            break;
                        }
                    }
                }

                Assembly_Row s2 = null;

                if (existing != null)
                {
                    s2 = existing.ToSpRow<Assembly_Row>();
                }
                
                if (s2 != null)
                {
                    // Rejecting changes undoes the pending delete or edit before the row is
                    // refreshed from the database.
                    s2.DataRow.RejectChanges();
                    s2.UpdateWithDataRow(r, true);

                    this.assemblyRow = s2;
                    if (Param.GestionRevision == true)
                    {
                        this.assemblyRow.ComNbRev = this.assemblyViewTable.ComNbRev;
                    }
                }
                else
                {
                    //Crée une nouvelle ligne dans la table Assembly
                    DataRow r1 = ((DataTable)this.assemblyViewTable.GetAssemblyTable().GetTable()).NewRow();

                    // Only columns present in both schemas are copied, so columns that exist only
                    // in the local table keep their defaults.
                    for (Int32 i = 0; i < ((DataTable)this.assemblyViewTable.GetAssemblyTable().GetTable()).Columns.Count; i++)
                    {
                        String cName = ((DataTable)this.assemblyViewTable.GetAssemblyTable().GetTable()).Columns[i].ColumnName;

                        if (r.Table.Columns.Contains(cName) == true)
                        {
                            r1[cName] = r[cName];
                        }
                    }

                    this.assemblyRow = new Assembly_Row(r1);

                    if (Param.GestionRevision == true)
                    {
                        this.assemblyRow.ComNbRev = this.assemblyViewTable.ComNbRev;
                    }

                    this.assemblyViewTable.GetAssemblyTable().NewRowExistant(this.assemblyRow);
                }

				// The assembly is accepted as unchanged because it already exists in the database.
				// Without this step, saving would insert it a second time.
				this.assemblyRow.DataRow.AcceptChanges();

				this.CreateKeyDwgRow();

                this.childItems = new AssemblyViewItemList();

                if (Param.GestionGuid == true)
                {
                    // Verifie s'il a des guids affectés à l'assemblage
                    this.childItems.HaveGuid = r["ASS_GUID_INT_CTRL"].ToBoolean(false);
                    this.childItems.HaveInternalGuid = r["ASS_GUID_INT_CTRL"].ToBoolean(false);
                }
            }

            // This builds one child row per unit of the stored quantity. The new-assembly branch
            // depends on KEYD_QTY defaulting to a non-zero value, otherwise UpdateItemQuantity
            // throws.
            this.UpdateItemQuantity(this.keyDwgRow.KEYD_QTY.ToInt32(0));

            // Existing rows subscribe in their constructor, but rows validated here only gain an
            // assemblyRow now, so they subscribe at this point.
            this.assemblyRow.PropertyChanged += new PropertyChangedEventHandler(OnAssemblyRowPropertyChanged);
            this.hasDrawing = false;

            this.OnPropertyChanged("ASS_ID");
            this.OnPropertyChanged("KEYD_QTY");
            this.OnPropertyChanged("KEYD_NAM");
            this.OnPropertyChanged("INDREV");
            this.OnPropertyChanged("ASS_DATM");
            this.OnPropertyChanged("KEYD_DATM");
            this.OnPropertyChanged("KEYD_DATC");
            this.OnPropertyChanged("LAN_QTY");
            this.OnPropertyChanged("ASS_NBREV");
		}

		/// <summary>
		/// Méthode de mise à jour des lignes si elle n'était pas valide lors de la validation de l'ajout d'une ligne (Cas de non conforme)
		/// </summary>
		internal void SetItemQuantityError()
		{
			// The flag is raised once, so the warning is logged only once per row. Refreshing
			// ASS_NAM surfaces the error through the indexer.
			if (hasQuantityError == false)
			{
				this.hasQuantityError = true;

				ValvoNia.Base.Log.WriteLog(LogEventType.Warning, String.Format("NOT ALLOWED TO ADD NEW LINE BECAUSE QUANTITY NOT ALLOWED OF OPEN DRAWING FILES : ASS_ID = {0}", ASS_ID), "ADD DRAWING","");

				this.OnPropertyChanged("ASS_NAM");
			}

		}
		#endregion
		#endregion

		#region IReadOnlyProperty member
		/// <summary>
		/// Méthode pour tester si autorisation de l'édition du contrôle associès à la propriété de la ligne
		/// </summary>
		/// <param name="propertyName">Nom de la colonne</param>
		public bool IsReadOnlyProperty(string propertyName)
		{
			//Verrouille tout sur la ligne
			if (this.RowIsGUID_Part == true)
			{
				return true;
			}

			if (propertyName != null)
			{
				switch (propertyName)
				{
					case "BOO_FINISHED_PART":
						return true;
					case "ASS_NAM":
						// Outside rename mode the new row's name is editable, and a saved name
						// too unless the row is a product root whose name is empty. Rename mode
						// locks the name until the save or cancel.
						if (this.AssemblyView_Table.RenameAssemblyMode == false)
						{
							return (this.isVirtual == false) && this.RowIsProductAssembly;
						}
						return true;
					case "MAT_NAM":
						if (this.isVirtual == false)
						{
							return this.RowIsProductAssembly;
						}
						return true;
					case "ASS_LEN":
						if (this.isVirtual == false)
						{
							return this.RowIsProductAssembly;
						}
						return true;
					case "ASS_PDS":
						return true;
					case "USR_IDM":
						return (this.isVirtual == true) || this.RowIsProductAssembly;
					case "DATM":
						if (this.isVirtual == false)
						{
							return this.RowIsProductAssembly;
						}
						return true;
					case "TRT_NOM":
						if (this.isVirtual == false)
						{
							return this.RowIsProductAssembly;
						}
						return true;
					case "PNT_NOM":
						if (this.isVirtual == false)
						{
							return this.RowIsProductAssembly;
						}
						return true;
					case "LAN_QTY":
						return true;
					case "ASS_MAQ":
						if (this.isVirtual == false)
						{
							return this.RowIsProductAssembly;
						}
						return true;
					case "ASS_KDWG":
						if (this.isVirtual == false)
						{
							return this.RowIsProductAssembly;
						}
						return true;
					case "KEYD_TKN":
						//Lecture seule pour les éléments finis et manquants
						if (this.isVirtual == false)
						{
							// The token column is editable only for saved, non-root rows in part
							// mode, and only while the quantity is in error.
							if (this.assemblyViewTable.bPart == true)
							{
								if (this.RowIsProductAssembly == false)
								{
									return this.hasQuantityError;
								}
							}
						}
						return true;
					case "DESTXT":
						return true;
				}
			}

			// Columns not listed above are read-only only for the product root row.
			return this.RowIsProductAssembly;
		}
		#endregion

		#region INotifyPropertyChanged Membre
		/// <summary>
		/// Evénement déclenché lors du changement des propriétés du tableau
		/// </summary>
		/// <param name="PropertyName">Nom de la propriété qui a été changée</param>
		protected virtual void OnPropertyChanged(string PropertyName)
        {
            // The handler is read into the call only after a null check on the field. A concurrent
            // unsubscribe between the check and the call could leave it null.
            if (propertyChangedHandler != null)
            {
                propertyChangedHandler(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
        #endregion

        #region implémentation de ProgressMonitor

		/// <summary>
		///  Obtient ou définit l'avancement de l'étude fonctionnelle chargé depuis AssemblyView_Table
		/// </summary>
        public Dictionary<String, ProgressMonitorData> ProgressMonitor
        {
            get
            {
				if (this.assemblyRow != null)
				{
					return assemblyRow.ProgressMonitor;
				}
				return null;
            }
            set
            {
                // This throws when no assembly row is attached. The getter returns null in that
                // case.
                this.assemblyRow.ProgressMonitor = value;
            }
        }

        /// <summary>
        /// Méthode pour forcer la mise à jour du BackImages.
        /// </summary>
        public void UpdateProgressMonitor()
        {
            OnPropertyChanged("BoundImages"); 
        }
        #endregion

        #region Propriété Force Mandatory

        /// <summary>
        /// Empêche l'utilisateur de quitter le mode cellule sans avoir resinseré une valeur toutes les colonnes faisânt l'objet d'erreur dans le validation sont concernée
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public Boolean IsMandatoryField(String columnName)
        {
            return columnName == "ASS_NAM";
        }
        #endregion

        #region Méthodes relatives aux produits associés ou pas
		/// <summary>
		/// Test si l'assemblage est un assembalge normal ou un assemblage de gabarit, 
		/// si c'est un assemblage de gabarit, la famille de produit et la majoration doit être empéchée
		/// </summary>
		public Boolean IsTemplateAssembly()
        {
            Assembly_Row r = this.GetAssemblyRow();
            if(r == null)
            {
                return false;
            }

            return r.IsTemplateAssembly();
        }

        /// <summary>
        /// Obtient la collection des propriétés de l'assemblage gérées en rapport avec les produits
        /// </summary>
        public static readonly List<String> TemplatedAssemblyProperties = new List<String> { "EXCCLS_ID", "BMAJO", "FAM_ID", "PDS_STD", "QTYC", "CHIP_COND_APP1", "CHIP_COND_APP2", "THICKNESS_APP1", "THICKNESS_APP2", "LAN_TO_COMPLETE" };

		/// <summary>
		/// Libère les abonnements aux événements et les références de la ligne
		/// </summary>
		public void Dispose()
        {
            // The event handlers are detached before the references are cleared, so the tables and
            // data rows stop keeping this row alive.
            if (this.keyDwgGuidRow != null)
            {
                this.keyDwgGuidRow.PropertyChanged -= new PropertyChangedEventHandler(OnKeyDwgGuidRowPropertyChanged);
                keyDwgGuidRow = null; 
            }

            if (this.assemblyViewTable != null)
            {
                this.assemblyViewTable.GetAssemblyTable().OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(OnAssemblyRowInserted);
                this.assemblyViewTable.GetKeyDwgItemTable().OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(OnKeyDwgItemRowInserted);
                assemblyViewTable = null;
            }

            if (assemblyRow != null)
            {
                this.assemblyRow.PropertyChanged -= new PropertyChangedEventHandler(OnAssemblyRowPropertyChanged);
                assemblyRow = null;
            }

            if (this.keyDwgRow != null)
            {
                this.keyDwgRow.PropertyChanged -= new PropertyChangedEventHandler(OnKeyDwgRowPropertyChanged);
                keyDwgRow = null;
            }

            if (childItems != null)
            {
                childItems.ListChanged -= OnChildItemsListChanged;
                childItems = null;
            }
        }

		/// <summary>
		/// Définit l'état de la puce de l'assemblage
		/// </summary>
		/// <param name="state">Nouvel état de la puce</param>
        public void SetPartCheckState(PartCheckState state)
        {
            if (this.assemblyRow != null)
            {
                this.assemblyRow.SetPartCheckState(state);
            }
        }

		/// <summary>
		/// Définit le coefficient de majoration d'un dessin avant d'insértuoin en base
		/// </summary>
		/// <param name="value">Coefficient de majoration de l'assemblage</param>
        public void SetDwgMajo(double value)
        {
            this.defaultMajo = value;
        }

		/// <summary>
		/// Définit l'identifiant de la famille de dessin avant d'insérer en base
		/// </summary>
		/// <param name="dwgFamId">Identiiant de la famille de dessin</param>
        public void SetDwgFamId(int dwgFamId)
        {
            this.defaultFamId = dwgFamId;
        }

		/// <summary>
		/// Définit l'état de la puce de l'assemblage avant d'insérer en base
		/// </summary>
		/// <param name="state">État de la puce de l'assemblage</param>
        public void SetAssChk(PartCheckState state)
        {
            // The default follows the stored value; the ASS_CHK getter falls back to it while
            // the stored value is missing.
            defaultCheckState = (Int32)state;

            if (this.assemblyRow != null)
            {
                this.assemblyRow.ASS_CHK = (Int32)state;
            }
        }

		/// <summary>
		/// Test si le coefficient de majoration est affecté
		/// </summary>
        public Boolean IsAssignedAssemblyMajoCoef()
        {
            // This is true only when the column exists and holds a value. Otherwise the default
            // coefficient is in effect.
            return (assemblyRow.ContainProperty("ASS_MAJO") == true && (CompareFunctions.NullOrDbNull(assemblyRow["ASS_MAJO"]) == false));
        }

		/// <summary>
		/// Test si l'identifiant de la famille de dessin est affecté
		/// </summary>
        public Boolean IsAssignedFunctionalFamily()
        {
            return (assemblyRow.ContainProperty("FAM_ID") == true && (CompareFunctions.NullOrDbNull(assemblyRow["FAM_ID"]) == false));
        }

		/// <summary>
		/// Test si l'état de l'assemblage est non valide. La puce rouge,
		/// Obtient une variable permettant de spécifier si la ligne est en problème ou pas grâce à ASS_CHK permet d'identifier l'état de l'assemblage
		/// </summary>
		public Boolean IsInvalidAssembly()
        {
            if (assemblyRow != null)
            {
                return this.assemblyRow.ContainProperty("ASS_CHK") == true && this.assemblyRow["ASS_CHK"].ToInt32(0) == 2;
            }
            // A child row uses its parent's check state.
            return this.ParentRow.ASS_CHK.ToInt32(0) == 2;
        }
        #endregion

        #region Late Loading interface method
		/// <summary>
		/// Permet de prendre la référence sur la collection des colonnes nécessaires à recharger pour mettre à jour les cellules d'une ligne
		/// </summary>
		public List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                // A new list is built on each read, so callers cannot change the set of columns.
                return new List<LateLoadingInfo>{
                                                    new LateLoadingInfo(){ColumnName="ASS_NAM"}, // La colonne pour calculer si la ligne est valide ou pas
                                                    new LateLoadingInfo(){ColumnName="ASS_RAL"}, // \ Coordonnées logistiques
                                                    new LateLoadingInfo(){ColumnName="ASS_RAC"}, // /
                                                    new LateLoadingInfo(){ColumnName="ASS_SAC"}, // \ Appliquée au métier
                                                    new LateLoadingInfo(){ColumnName="ASS_SAN"}, // /
                                                    new LateLoadingInfo(){ColumnName="ASS_APP"}, // \ Appliquée au métier
                                                    new LateLoadingInfo(){ColumnName="ASS_AFF"}, // /
                                                    new LateLoadingInfo(){ColumnName="ASS_ASP"}, // \ Appliquée au métier
                                                    new LateLoadingInfo(){ColumnName="ASS_ASY"}, // /
                                                    new LateLoadingInfo(){ColumnName="ASS_VLCM"}, // \ Appliquée au métier
                                                    new LateLoadingInfo(){ColumnName="ASS_CM"} // /
                                                };
            }
        }

        /// <summary>
        /// Permet de mettre à jour les colonnes dont sa requête jointe a échouée et les noms de colonnes retournées part l'éxécution de cette requête Late Loadin join statement
        /// </summary>
        public void UpdateLateLoading()
        {
            // One change notification per late-loaded column refreshes exactly the cells filled by
            // the join.
            foreach (LateLoadingInfo colName in LateLoadingInfos)
            {
                OnPropertyChanged(colName.ColumnName);
            }
        }

        /// <summary>
        /// Représente un bout du code SQL qui permet de joindre avec les colonnes complémentaires à mettre à jour
        /// </summary>
        public String LateLoadingJoinExpression
        {
            get
            {
                return this.JoinExpression;
            }
        }

        /// <summary>
        /// Représente un bout du code SQL qui permet de joindre avec les colonnes complémentaires à mettre à jour
        /// </summary>
		public String JoinExpression
        {
            get
            {
                if(this.assemblyRow != null)
                {
                    return this.assemblyRow.JoinExpression; //Redirige vers l'agrégat assembly
                }
                else
                {
                    return null;
                }
            }
        }

		/// <summary>
		/// représente le nom de l'assemblage
		/// </summary>
		public String Name
		{
			get
			{
				if (this.assemblyRow != null)
				{
					return this.assemblyRow.Name;
				}
				return null;
			}
		}
        #endregion
    }

}
