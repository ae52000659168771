using System;
using System.Collections.Generic;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    /// <summary>
    /// Written (in no piece): the fields the pieces read and write under these names that no piece declares (the main piece
    /// declares the others, under the names the pieces now use). Each holds what its users put in it; the lists and maps are
    /// created with the manager, as the pieces add to them without creating them.
    /// </summary>
    public partial class ProjectImportManagerBase
    {
        // Name keys (name, id found or 0 for new) of each imported kind, as the Import* and Treat* steps fill them and
        // RecupID reads them.
        private List<Base_Key> jol = new List<Base_Key>(); // materials
        private List<Base_Key> jom = new List<Base_Key>(); // treatments
        private List<Base_Key> jon = new List<Base_Key>(); // paintings
        private List<Base_Key> joo = new List<Base_Key>(); // profiles
        private List<Base_Key> jop = new List<Base_Key>(); // toolings
        private List<Base_Key> joq = new List<Base_Key>(); // customers
        private List<Base_Key> jor = new List<Base_Key>(); // products
        private List<Base_Key> jos = new List<Base_Key>(); // project typologies
        private List<Base_Key> jot = new List<Base_Key>(); // project categories
        private List<Base_Key> jou = new List<Base_Key>(); // assembly categories
        private List<Base_Key> jov = new List<Base_Key>(); // employees

        // Ids of the profiles whose category the profile comparison changed (ImportProfiles creates it).
        private List<int> jox;

        // Profile name -> (imported category, database category), from the profile comparison.
        private Dictionary<string, Tuple<string, string>> joy = new Dictionary<string, Tuple<string, string>>();

        // Profile name -> the name it is imported under (automatic profile names).
        private Dictionary<string, string> joz = new Dictionary<string, string>();

        // Tool names held back by the tooling strict check (ToolingStrictManager fills it).
        private List<string> jqj = new List<string>();

        // Company setting read by RecupParams.
        private int jqs;

        // The contract and project elements of this import (GetIds sets them; ContractElement, ProjectElement).
        private ValvoNia.Base.Element jrc = new ValvoNia.Base.Element();
        private ValvoNia.Base.Element jrd = new ValvoNia.Base.Element();

        // "project_part" of the parts whose profile name was generated (importCad fills it, CheckPartProblems reads it).
        private HashSet<string> jrm;

        // Assembly name -> assembly id found for a bolt drawing (CreateLinkedList).
        private Dictionary<string, int> jrr = new Dictionary<string, int>();

        /// <summary>
        /// The link id of this import (-1 = no link), the lnkId2 the constructor stores; PartImportProcess sets it again after
        /// creating or receiving the manager.
        /// </summary>
        public int LinkId
        {
            get { return lnkId2; }
            set { lnkId2 = value; }
        }
    }
}
