/*
 * Options for the import. The class adds nothing to BeltaDexFileProcessOptions and is marked
 * serializable.
 */
using System;
using Jalvavel.Processes.Base.Interfaces.BeltaDex;

namespace Jalvavel.Interfaces.BeltaDex.ImportProject
{
    [Serializable]
    public class ImportOptions : BeltaDexFileProcessOptions
    {
    }
}
