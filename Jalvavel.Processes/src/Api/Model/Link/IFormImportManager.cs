/*
 * Disposable form manager that also exposes an array of selected file paths.
 */
using System;

namespace Jalvavel.Processes.Api.Model.Link
{
    public interface IFormImportManager : IFormManager, IDisposable
    {
        string[] SelectedFiles { get; }
    }
}
