namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam
{
  using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
  using Wpm.Implement.Manager;

  /// <summary>
  /// Wraps a manager user that may be null when SolrozoCamUser found no match.
  /// </summary>
  internal class User : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IUser
  {
    #region Properties

    private Wpm.Implement.Manager.IUser innerUser;

    public object InternalUser => innerUser;

    #endregion
    #region Constructors

    public User(Wpm.Implement.Manager.IUser user)
    {
      innerUser = user;
    }

    #endregion
  }
}
