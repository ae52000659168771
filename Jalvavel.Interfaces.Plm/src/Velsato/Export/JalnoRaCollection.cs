using System;
using System.Collections;
//
// Collection fortement typée d'Action de tooling (Action + X + Y + Z)
//
namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    /// <summary>
    /// Keeps its elements in ascending order only through Add: Insert and the indexer place items
    /// as given, so callers that use them must keep the order themselves.
    /// </summary>
    public class JalnoRaCollection : CollectionBase
	{
        ///////////////////////////////////////////////////////////////////////
        // Ajout à la collection
        ///////////////////////////////////////////////////////////////////////
        public virtual void Add(JalnoRa elt)
        {
            // Linear scan to the first element greater than the new one; an equal element stays
            // ahead, so duplicates keep their arrival order. Ordering relies on the > operator of
            // JalnoRa.
            for (int i = 0; i < List.Count; i++)
                if ((List[i] as JalnoRa) > elt)
                {
                    List.Insert(i, elt);
                    return;
                }
            // Nothing greater was found, or the list is empty: the new element goes last.
            List.Add(elt);
        }
        ///////////////////////////////////////////////////////////////////////
        // Accès à un élément par son index
        ///////////////////////////////////////////////////////////////////////
        public virtual JalnoRa this[int Index]
		{
			get
			{
				return (JalnoRa) List[Index];
			}
			set
			{
				List[Index] = value;
			}
		}
		///////////////////////////////////////////////////////////////////////
		// Vérifie l'appartenance d'un élément à la collection
		///////////////////////////////////////////////////////////////////////
		public bool Contains(JalnoRa item) 
		{
			return List.Contains( item );
		}
		///////////////////////////////////////////////////////////////////////
		// Insére un élément
		///////////////////////////////////////////////////////////////////////
		public virtual void Insert(int i, JalnoRa elt) 
		{
			List.Insert(i,elt);
		}
    }
}
