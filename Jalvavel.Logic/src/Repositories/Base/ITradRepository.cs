/*
 * Declares two text lookups that each return a list of strings: many keys in one language number,
 * or one key across several language numbers.
 */
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Base;

internal interface ITradRepository
{
  List<string> GetTradList(int langNumber, HashSet<string> tradKeys);

  List<string> GetTradList(List<int> langNumbers, string tradKey);
}
