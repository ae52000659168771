/*
 * Result pair: a set that holds each id at most once, plus a deleted count.
 */
using ValvoNia.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    public class ManagerResult : IManagerResult
    {
        public System.Collections.Generic.HashSet<int> AllIdList { get; set; }

        public int DeletedCount { get; set; }
    }
}
