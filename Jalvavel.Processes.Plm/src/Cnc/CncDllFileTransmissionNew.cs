/*
 * Sends a CNC file through the link object and, when the link asks for a post step, raises Post
 * with the link's post executable, post name and code page.
 */
using System;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Base.Link;

#nullable disable
namespace Jalvavel.Processes.Plm.Cnc;

public class CncDllFileTransmissionNew : CncDllFileTransmission
{
    public override CncDllType Type
    {
        get
        {
            return CncDllType.TransmissionNew;
        }
    }

    public CncDllFileTransmissionNew(
        string fileName,
        string description,
        string version,
        ILinkTransmission linkObject)
        : base(fileName, description, version, linkObject)
    {
    }

    public override void SendFile(
        string cncFilerPath,
        int pcsId,
        int barPcsId,
        int index,
        int total,
        CodePage codePage)
    {
        LinkObject.Run(cncFilerPath, pcsId, barPcsId, index, total, codePage);
        if (!LinkObject.Post)
            return;
        PostEventArgs args = new PostEventArgs(LinkObject.PostExe, LinkObject.PostName, codePage);
        this.OnPost(args);
        // A subscriber must set Handled. If none does, or there is no subscriber, the send ends
        // with InvalidOperationException.
        if (args.Handled)
            return;
        throw new InvalidOperationException();
    }

    public override void ReadConfig(string configString)
    {
        LinkObject.DeserializeOptions(configString);
    }
}
