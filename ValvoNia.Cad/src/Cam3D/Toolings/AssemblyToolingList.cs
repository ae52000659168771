using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Newtonsoft.Json;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Classe regroupant une liste de Tooling d'Assemblage
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Items={this.Items.Count}]")]
    public class AssemblyToolingList : Cam3DList<AssemblyToolings>
    {
        /// <summary>
        /// Holds one AssemblyToolings per assembly; every getter returns a fresh copy of the list,
        /// so changes to it are not kept.
        /// </summary>
        public override List<AssemblyToolings> Items
        {
            get { return new List<AssemblyToolings>(this); }
        }

        /// <summary>
        /// Get : accesseur en lecture sur la liste de tous les [AssemblyToolings]
        /// </summary>
        public List<AssemblyToolings> AssemblyToolings
        {
            get { return new List<AssemblyToolings>(this); }
        }

        /// <summary>
        /// Get : accesseur en lecture sur la liste de tous les [AssemblyWeld]
        /// </summary>
        public List<AssemblyWeld> Welds
        {
            get
            {
                // Gathers the welds of every assembly in list order, with the same cast as
                // AssemblyToolings.Welds.
                AssemblyWeld weld = null;
                List<AssemblyWeld> weldings = new List<AssemblyWeld>();
                foreach (AssemblyToolings tooling in this)
                {
                    foreach (AssemblyTooling tool in tooling)
                    {
                        if (tool.ToolingType == ToolingType.Weld)
                        {
                            weld = (AssemblyWeld)(object)tool;
                            weldings.Add(weld);
                        }
                    }
                }
                // Null when no assembly has a weld, never an empty list.
                return (weldings.Count > 0) ? weldings : null;
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public AssemblyToolingList()
            : base(ItemType.AssemblyToolingList)
        {
        }

        /// <summary>
        /// Constructeur par recopie
        /// </summary>
        /// <param name="clone"></param>
        public AssemblyToolingList(AssemblyToolingList clone)
            : base(clone)
        {
            // Each AssemblyToolings is cloned in depth through its own copy constructor, so the
            // copy shares no toolings with the source.
            for (int index = 0; index < clone.Count; index++)
                Add((AssemblyToolings)clone[index].Clone());
        }

        /// <summary>
        /// Créer une copie de l'objet courant
        /// </summary>
        /// <returns>Objet courant cloné</returns>
        public override object Clone()
        {
            return new AssemblyToolingList(this);
        }

        /// <summary>
        /// Méthode publique permettant de retourner la référence d'objet AssemblyToolings associé à un Assemblage donné par l'Identifiant de l'Assemblage
        /// </summary>
        /// <param name="assemblyId">Identifiant de l'Assemblage</param>
        /// <returns>La référence d'objet AssemblyToolings associé à l'Assemblage ou 'nul' si aucun AssemblyToolings n'est associé à l'Assemblage Id fournit</returns>
        public AssemblyToolings FindByAssemblyId(int assemblyId)
        {
            // Returns the first match only; if two entries share an assembly id, the later one is
            // never found.
            AssemblyToolings data = null;
            foreach (AssemblyToolings item in this)
                if (item.AssemblyId == assemblyId)
                {
                    data = item;
                    break;
                }
            return data;
        }

        /// <summary>
        /// Méthode publique permettant de retourner la référence d'objet AssemblyToolings associé à un Assemblage donné par le nom de l'Assemblage
        /// </summary>
        /// <param name="assemblyName">Nom de l'Assemblage</param>
        /// <returns>La référence d'objet AssemblyToolings associé à l'Assemblage ou 'nul' si aucun AssemblyToolings n'est associé à l'Assemblage du nom fourni</returns>
        public AssemblyToolings FindByAssemblyName(string assemblyName)
        {
            Assembly assembly = null;
            // Without an owning Cam3D item no name can be resolved, so null is returned even if
            // matching toolings exist.
            if (ItemCam3D != null)
                foreach (AssemblyToolings item in this)
                    if (item.AssemblyId > -1)
                    {
                        // Entries with id -1 are skipped; the name is compared exactly and
                        // case-sensitively, and the first match wins.
                        assembly = ItemCam3D.ProjectStructure.Assemblies.GetItemById(item.AssemblyId);
                        if ((assembly != null) && (assembly.Name == assemblyName)) return item;
                    }
            return null;
        }
    }
}
