using ValvoNia.Base.Collections;

namespace NormeLin
{
    /// <summary>
    /// Interface ipecifique à l'implémentation de la propriétés de type NormeLin.
    /// </summary>
    public interface SOLVEVAN_PropertyRow<T>
    {
        /// <summary>
        /// Etat de la propriété
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Ordonnancable
        /// </summary>
        int Ord { get; }

        /// <summary>
        /// Nom affiché
        /// </summary>
        string Nam { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        string Des { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        string Cmt { get; }

        /// <summary>
        /// Categorie
        /// </summary>
        string Cat { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        object Dim { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        string Typ { get; }

        /// <summary>
        /// Valeur 
        /// </summary>
        object Val { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        string Tbl { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        string Chp { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        string ChpAff { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        int CpyId { get; }
        
        /// <summary>
        /// A expliquer
        /// </summary>
        ParamEnum ParamEnum { get; }

        /// <summary>
        /// Sous parametre
        /// </summary>
        SortableBindingList<T> SubParameter { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        string ValidationRequest { get; }
	
        /// <summary>
        /// Noeud lié à la propriété
        /// </summary>
        object LinkedNode { get; set; }
         
        /// <summary>
        /// A expliquer
        /// </summary>
        bool IsLocalValue { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        double MinValue { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        double MaxValue { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        string TableRequest { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        bool AllowNegatif { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        bool AutoSelectProfileAuto { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        bool Visible { get; }

        /// <summary>
        /// A expliquer
        /// </summary>
        bool Trad { get;}

 
    }
}
