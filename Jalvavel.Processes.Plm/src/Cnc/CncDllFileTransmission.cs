/*
 * Base for CNC transmission libraries typed on ILinkTransmission. Subclasses implement ReadConfig
 * and SendFile, and can raise Post through OnPost so that a subscriber carries out a post step.
 * The constructor passes CncDllType.Transmission to the base for every subclass.
 */
using static ValvoNia.Base.DllImport.CncDll;
using ValvoNia.Base;
using ValvoNia.Base.DynamicDll;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Processes.Plm.Cnc;

public abstract class CncDllFileTransmission : CncDllFile<ILinkTransmission>
{
    public abstract void SendFile(
        string cncFilerPath,
        int pcsId,
        int barPcsId,
        int index,
        int total,
        CodePage codePage);

    public abstract void ReadConfig(string configString);

    public event PostEventHandler Post;

    protected virtual void OnPost(PostEventArgs args)
    {
        // With no subscriber nothing is invoked, so Handled in the args stays false.
        this.Post?.Invoke(this, args);
    }

    public CncDllFileTransmission(
        string fileName,
        string description,
        string version,
        ILinkTransmission linkObject)
        : base(CncDllType.Transmission, fileName, description, version, linkObject)
    {
    }
}
