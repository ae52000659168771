/*
 * Exposes the outcome of a credential check: a validity flag and the family and given names.
 */
#nullable disable
namespace Jalvavel.Logic.Repositories.Base;

public interface IValidatedUser
{
  bool Valid { get; }

  string FamilyName { get; }

  string GivenName { get; }
}
