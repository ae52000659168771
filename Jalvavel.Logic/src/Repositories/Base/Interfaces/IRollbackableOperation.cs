/*
 * Declares Prepare, Commit and Rollback steps for an operation that can be undone.
 */
#nullable disable
namespace Jalvavel.Logic.Repositories.Base.Interfaces;

internal interface IRollbackableOperation
{
  void Prepare();

  void Commit();

  void Rollback();
}
