/*
 * Disposable application contract that adds a single call returning a GenericTechnoParamsList.
 */
using System;
using ValvoNia.Base.Enums;


namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface IRscTubeEditorApplication : IActcutBaseApplication, IDisposable
    {
        Model.GenericTechnoParamsList GetTechnoParametersList();
    }
}
