/*
 * Abstract tube resource-editor application that names itself, disposes nothing and leaves the
 * technology parameter list to derived classes.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Applications
{
  internal abstract class RscTubeEditorApplication : ActcutBaseApplication, IRscTubeEditorApplication, IActcutBaseApplication
  {
    public override string Name
    {
      get
      {
        return nameof (RscTubeEditorApplication);
      }
    }

    public virtual void Dispose()
    {
    }

    public abstract GenericTechnoParamsList GetTechnoParametersList();
  }
}
