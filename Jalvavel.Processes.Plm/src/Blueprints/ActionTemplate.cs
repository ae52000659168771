/*
 * Holds an action template's id, name and three integer values From, Ok and Ko, all set together
 * through the constructor.
 */
using System.Linq;

namespace Jalvavel.Processes.Plm.Blueprints
{
    internal class ActionTemplate
    {
        internal int TatId { get; set; }
        internal int From { get; set; }
        internal int Ok { get; set; }
        internal int Ko { get; set; }
        internal string Name { get; set; }
        internal ActionTemplate(int tatId, int from, int ok, int ko, string name)
        {
            TatId = tatId;
            From = from;
            Ok = ok;
            Ko = ko;
            Name = name;
        }
    }
}
