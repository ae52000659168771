using System;

using DevComponents.AdvTree;

using NormeLin.Base.Filter;
using Jalvavel.Forms;

namespace Jalvavel.Edition
{
    /// <summary>
    /// Elément d'un arbre à choix multiples
    /// </summary>
    public class FilterElementNode : Node
    {
        /// <summary>
        /// Type du filtre appliqué
        /// </summary>
        public FilterDataType Type
        {
            get { return this.type; }
        }
        private FilterDataType type = FilterDataType.Inconnu;
        /// <summary>
        /// Correspond au charid de la table d'origine
        /// </summary>
        public int Id
        {
            get { return this.id; }
        }
        /// <summary>
        /// Stays -1 unless a value is passed to the constructor.
        /// </summary>
        private int id = -1;
        /// <summary>
        /// nom du filtre appliqué
        /// </summary>
        private string name;
        /// <summary>
        /// Type du filtre associé
        /// </summary>
        public FilterDataType FilterType
        {
            get { return this.filterType; }
        }
        private FilterDataType filterType = FilterDataType.Inconnu;
        /// <summary>
        /// CharId du filtre associé
        /// </summary>
        public int FilterId
        {
            get { return this.filterId; }
        }
        private int filterId = -1;
        /// <summary>
        /// Value du filtre associé
        /// </summary>
        private string filterName;

        /// <summary>
        /// Création d'un élément d'un arbre à choix multiples
        /// </summary>
        /// <param name="type">Type du filtre à appliquer</param>
        /// <param name="id">CharId du filtre à appliquer</param>
        /// <param name="name">nom du filtre à appliquer</param>
        public FilterElementNode(FilterDataType type, int id, string name) : this(type, id, name, FilterDataType.Inconnu, -1, null)
        {
        }

        /// <summary>
        /// Création d'un sous-noeud
        /// </summary>
        /// <param name="type">Type du noeud</param>
        /// <param name="id">CharId du noeud</param>
        /// <param name="name">name du noeud</param>
        /// <param name="filterType">Type du filtre associé au noeud (celui du parent)</param>
        /// <param name="filterId">CharId du filtre associé au noeud (celui du parent)</param>
        /// <param name="filterName">nom du filtre associé au noeud (celui du parent)</param>
        public FilterElementNode(FilterDataType type, int id, string name, FilterDataType filterType, int filterId, string filterName)
        {
            // Every node starts with its box visible and unticked, and line 149 makes its text
            // non-editable, so only ticking changes it.
            this.CheckBoxVisible = true;
            this.Checked = false;
            this.type = type;
            this.id = id;
            this.name = name;
            // The node Name holds the id as text and DataKey holds the same id as an int, so
            // lookups by either key find the same node.
            this.Name = id.ToString();
            this.filterType = filterType;
            this.filterId = filterId;
            this.filterName = filterName;
            this.DataKey = this.id;

            // Only a child node carries a parent filter. A top-level node keeps Inconnu and shows
            // just its own name.
            if (this.filterType == FilterDataType.Inconnu)
            {
                this.Text = this.name;
            }
            else
            {
                // A child node is labelled with the parent filter's name, then
                // FilterCriteria.Html[0], then its own name.
                this.Text = this.filterName + FilterCriteria.Html[0] + this.name;
            }
            this.Editable = false;
        }
    }
}
