/*
 * File-based link import: Run takes an array of file paths plus parameters, and LastException
 * exposes an Exception afterwards.
 */
using System;

namespace Jalvavel.Processes.Api.Model.Link
{
    public interface ILinkImport : ILinkDataImport
    {
        bool SingleFile { get; }

        bool LookInSubFolders { get; }

        Exception LastException { get; }

        void Run(string[] filePath, ILinkImportParameters parameters);

        string GetFileFilter();
    }
}
