/*
 * Defines a link object that exposes post-step settings (PostExe, PostName, Post) and a Run taking
 * a folder, ids, index, total and code page.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Base.Link;

public interface ILinkTransmission : ILinkObject
{
    string PostExe { get; }

    string PostName { get; }

    bool Post { get; }

    void Run(string exportFolderPath, int pcsId, int barPcsId, int index, int total, CodePage codePage);
}
