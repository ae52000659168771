/*
 * Bundles a TData record, an optional id and a DomainAction with a protected map of extra values
 * keyed by Tenum members.
 */
using GarteVia.Core.Services.WorkUnit;
using System;
using System.Collections.Generic;

namespace GarteVia.Core.SqlData.Services.Domain
{
    public class DomainLink<TData, Tenum> where Tenum : Enum
    {
        public DomainLink()
        {
        }

        public DomainAction Action { get; set; }
        public int? Id { get; set; }
        public TData Data { get; set; }

        protected Dictionary<Tenum, object> Infos { get; set; } = new();
    }
}
