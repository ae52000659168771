/*
 * Wraps the manager's models repository behind the wrapper interface of the same name. The
 * repository is returned only as an untyped object through InternalModelsRepository, so callers
 * must cast it.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam
{
  using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
  using Wpm.Implement.Manager;

  internal class ModelsRepository : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IModelsRepository
  {
    #region Properties

    private Wpm.Implement.Manager.IModelsRepository innerModelsRepository;

    public object InternalModelsRepository => innerModelsRepository;

    #endregion
    #region Constructors

    public ModelsRepository(Wpm.Implement.Manager.IModelsRepository modelsRepository)
    {
      innerModelsRepository = modelsRepository;
    }

    #endregion
  }
}
