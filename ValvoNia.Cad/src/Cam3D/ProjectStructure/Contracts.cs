/*
 * Holds Contract objects in a list created with ItemType.Contract. It copies by cloning each
 * element, and it looks a contract up by name or by reference.
 */
using Newtonsoft.Json;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class Contracts : Cam3DList<Contract>
    {
        #region Overrides

        /// <summary>
        /// Builds a new List from this collection on every get, so adding to or removing from the
        /// result leaves this collection unchanged.
        /// </summary>
        public override List<Contract> Items
        {
            get => new List<Contract>(this);
        }

        #endregion

        #region Konstrukors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Contracts() : base(ItemType.Contract)
        {

        }

        /// <summary>
        /// Adds a clone of each source element, never the source element itself, keeping the source
        /// order.
        /// </summary>
        public Contracts(Contracts clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
                this.Add((Contract)clone[i].Clone());
        }

        #endregion

        #region Overrides

        public override object Clone()
        {
            return new Contracts(this);
        }

        #endregion

        /// <summary>
        /// Sucht aufgrund des Namens nach einem Datensatz
        /// </summary>
        /// <param name="contractName"></param>
        /// <returns></returns>
        public Contract FindByName(string contractName)
        {
            foreach (Contract item in this)
            {
                // Uses string ==, so the match is ordinal and case-sensitive, and the first match
                // in list order wins; a null name matches only a null argument.
                if (item.Name == contractName)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Sucht am Objekt nach einem übergebenen Referenz-Objekt 
        /// </summary>
        /// <returns></returns>
        public Contract FindItem(Contract contract)
        {
            foreach (Contract item in this)
            {
                // Returns the first element that == reports equal to the argument, or null when
                // none does.
                if (item == contract)
                    return item;
            }

            return null;
        }
    }
}
