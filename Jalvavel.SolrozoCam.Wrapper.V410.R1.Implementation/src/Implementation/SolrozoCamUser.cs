/*
 * Looks up a manager user by exact name and keeps the match, so Id, UserName and User all report
 * the last user that FindUser stored. FindUser fills a UserList built from the converted context
 * and saves the first matching entry in foundUser. Until a lookup succeeds, Id is -1 and UserName
 * is null.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;
using System.Linq;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
  using Jalvavel.SolrozoCam.Wrapper.Enums;
  using System.Collections.Generic;
  using Wpm.Implement.Manager;

  public class SolrozoCamUser : SolrozoCamBase, ISolrozoCamUser
  {
    #region Properties

    private Wpm.Implement.Manager.IUser foundUser;

    public long Id => (foundUser?.Id) ?? -1;

    public string UserName => foundUser?.Name;

    /// <summary>
    /// A new wrapper is built on every read, and it wraps null when no user is held.
    /// </summary>
    public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IUser User => new Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam.User(foundUser);
    #endregion

    #region Constructors

    public SolrozoCamUser()
    {
    }

    public SolrozoCamUser(string modelName) : this()
    {
    }

    #endregion

    #region Functions

    public bool FindUser(ISolrozoCamContext solrozoCamContext, string userName)
    {
      // A blank name returns false without touching foundUser, so any earlier match is still
      // reported by the properties.
      if (string.IsNullOrWhiteSpace(userName))
      {
        return false;
      }

      try
      {
        IUserList userList = new Wpm.Implement.Manager.UserList(SolrozoCamHelper.ToContext(solrozoCamContext.Context));
        userList.Fill();
        // The == comparison is ordinal and case-sensitive. If several users share the name, the
        // first one in list order wins.
        foundUser = ((IEnumerable<Wpm.Implement.Manager.IUser>)userList).Where(user => user.Name == userName).FirstOrDefault();
      }
      catch
      {
        // On failure foundUser is cleared, so the return below is false.
        foundUser = null;
        RaiseSolrozoCAMError(l.en(612));
      }

      return foundUser != null;
    }

    #endregion
  }
}
