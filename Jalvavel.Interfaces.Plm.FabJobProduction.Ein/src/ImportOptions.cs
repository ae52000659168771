/*
 * Settings inherited from file import options, except that deleting imported files is never
 * allowed.
 */
using System;

using ElnoRa.Link;

namespace Jalvavel.Interfaces.Plm.FabJobProduction.Ein
{
    [Serializable()]
    public class ImportOptions : LinkImportFilesOptions
    {
        public override bool CanDeleteImportedFiles { get { return false; } }
    }
}
