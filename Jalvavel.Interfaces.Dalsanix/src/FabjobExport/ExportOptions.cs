/*
 * Serializable LinkOptions subtype for this export that declares no members of its own.
 */
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Dalsanix.FabjobExport
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        public ExportOptions() { }
    }
}
