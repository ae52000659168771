/*
 * Defines an export that also reports its workstation types, whether it creates CAM and whether
 * the types are mixed.
 */
using ValvoNia.Base.WorkstationType;
using System.Collections.Generic;

namespace Jalvavel.Processes.Base.Link;

public interface IProjectExport : ILinkExport
{
    List<WsType> Workstations { get; }

    bool CreateCAM { get; }

    bool IsMixedWSType { get; }
}
