using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Newtonsoft.Json;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Collection of the toolings of one assembly; the assembly is found again only through
    /// AssemblyId, which is -1 while the collection is tied to no assembly.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, AssemblyId={this.assemblyId}, Toolings={this.Toolings.Count}]")]
    public class AssemblyToolings : Cam3DList<AssemblyTooling>
    {
        private int assemblyId = -1;

        public override List<AssemblyTooling> Items
        {
            // Returns a new list on each read, so adding or removing through it leaves this
            // collection unchanged.
            get { return new List<AssemblyTooling>(this); }
        }

        /// <summary>
        /// Get : accesseur en lecture sur l'Identifiant de l'Assemblage auquel les Toolings appartiennent
        /// Set : accesseur en écriture sur l'Identifiant de l'Assemblage auquel les Toolings appartiennent
        /// </summary>
        public int AssemblyId
        {
            get { return assemblyId; }
            set { assemblyId = value; }
        }

        /// <summary>
        /// Get : accesseur en lecture sur la liste de tous [AssemblyTooling]
        /// </summary>
        public List<AssemblyTooling> Toolings
		{
            get { return new List<AssemblyTooling>(this); }
        }

        /// <summary>
        /// Get : accesseur en lecture sur la liste de tous les [AssemblyWeld]
        /// </summary>
        public List<AssemblyWeld> Welds
        {
            get
            {
                // Only toolings whose ToolingType is Weld are cast, so a Weld tooling that is not
                // an AssemblyWeld would throw here.
                AssemblyWeld weld = null;
                List<AssemblyWeld> weldings = new List<AssemblyWeld>();
                foreach (AssemblyTooling tooling in this)
                {
                    if (tooling.ToolingType == ToolingType.Weld)
					{
                        weld = (AssemblyWeld)(object)tooling;
                        weldings.Add(weld);
                    }
                }
                // Returns null rather than an empty list when there is no weld, so callers must
                // test for null before Count.
                return (weldings.Count > 0) ? weldings : null;
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public AssemblyToolings() 
            : base(ItemType.AssemblyTooling) 
        {
            // -1 marks "no assembly"; GetAssembly returns null for any id below zero.
            this.assemblyId = -1;
        }

        /// <summary>
        /// Constructeur spécifique
        /// </summary>
        /// <param name="assemblyId"></param>
        public AssemblyToolings(int assemblyId) 
            : this () 
		{
            // The default constructor runs first, so the item type is set before the id is stored.
            this.assemblyId = assemblyId;
		}

        /// <summary>
        /// Constructeur par copie
        /// </summary>
        /// <param name="clone"></param>
        public AssemblyToolings(AssemblyToolings clone)
            : base(clone) 
        {
            this.assemblyId = clone.AssemblyId;
            // Each tooling is cloned, so the copy owns its own toolings; a derived tooling whose
            // Clone returns null would add a null entry.
            for (int index = 0; index < clone.Count; index++)
                this.Add((AssemblyTooling)clone[index].Clone());
		}

        /// <summary>
        /// Créer une copie de l'objet courant
        /// </summary>
        /// <returns>Objet courant cloné</returns>
        public override object Clone()
		{
            return new AssemblyToolings(this);
		}

        /// <summary>
        /// Méthode publique permettant de rechercher un Tooling de l'Assemblage (via l'instance de l'objet, en le comparant via ReferenceEquals)
        /// </summary>
        /// <param name="tooling">Tooling (de type AssemblyTooling) à rechercher</param>
        /// <returns>Instance de la référence d'objet AssemblyTooling recherchée, ou 'nul' si elle n'est pas trouvée</returns>
        public AssemblyTooling FindItem(AssemblyTooling tooling)
        {
            AssemblyTooling data = null;
            // Matches by reference only: an equal tooling that is a distinct instance is not
            // found, and null is returned.
            foreach (AssemblyTooling item in this)
                if (ReferenceEquals(item, tooling))
				{
                    data = item;
                    break;
				}
            return data;
		}

        /// <summary>
        /// Méthode publique permettant de supprimer les Tooling ayant comme origine celle fournie
        /// </summary>
        /// <param name="origin">Origine du Tooling</param>
        public void ClearToolings(ToolingOrigin origin)
		{
            // Walks from the end so RemoveAt does not shift the indexes still to be visited; with
            // toolings A, B, C and B removed, C is still checked at index 2.
            for (int index = Count - 1; index >= 0; index--)
                if (this[index].Origin == origin)
                    RemoveAt(index);
		}

        /// <summary>
        /// Méthode publique permettant de savoir si l'Assemblage possède au moins Un 'Weld'
        /// </summary>
        /// <returns>Renvoie Vrai si l'Assemblage possède au moins un Tooling 'Weld', Faux sinon</returns>
        public bool HasWelds()
		{
            // Reads Welds twice, building the weld list twice; the null test is needed because
            // Welds returns null when empty.
            return ((Welds != null) && (Welds.Count > 0));
		}

        public Assembly GetAssembly()
        {
            // Needs both a valid id and an owning Cam3D item; otherwise null is returned without a
            // lookup.
            if (assemblyId > -1)
                return (ItemCam3D != null) ? ItemCam3D.ProjectStructure.Assemblies.GetItemById(assemblyId) : null;
            return null;
        }

        /// <summary>
        /// The loop body is empty, so the status and the machining value are not applied to any
        /// tooling.
        /// </summary>
        public void UpdateStatus(ToolingStatus status, Base.Enums.Usinage usi)
        {
            foreach (AssemblyTooling tooling in this)
            {
            }
        }
    }
}
