/*
 * Welding view contract tied to an optional assembly Guid and a part table: Build, expand part
 * rows, AddNew from two ids, enumerate items, and raise WeldsChanged.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;

namespace NormeLin.Plm.WeldingView
{
    public interface IWeldingViewTable
    {
        ProjectGuid? AssemblyGuid { get; }
        Part_Table PartTable { get; }

        event EventHandler WeldsChanged;
        void ExpandRow( PartWeldingViewRow partWeldingViewRow, bool v );
        void Build();
        void AddNew( int keyriId1, int keyriId2 );
        IEnumerable<NormeLin.Plm.KeyAss_Item.IItem> GetItems();
    }
}
