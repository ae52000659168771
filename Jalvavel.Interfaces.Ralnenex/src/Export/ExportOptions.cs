/*
 * Adds a data grouping setting to the link options, stored as a GroupType but read and written as
 * an int.
 */
using ValvoNia.Base;
using NormeLin.Plm;
using Jalvavel.Processes.Api.Model.Link;
using System;

namespace Jalvavel.Interfaces.Ralnenex.Export
{
    [Serializable()]
    public partial class ExportOptions : LinkOptions
    {
        private GroupType groupType;

        /// <summary>
        /// Both casts are unchecked, so any int is stored as is, even one that matches no named
        /// GroupType value.
        /// </summary>
        public int DataGrouping { get => (int)this.groupType; set => this.groupType = (GroupType)value; }
    }
}
