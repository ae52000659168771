// The texts that SpPniHelper reads by key (the PNI log text ">Pni", the date and time formats, the file-name pieces "2x",
// "undscr", "scln", "{0}") and the address it mails JSON errors to: no part holds them. Their values did not come.
using System;

namespace Jalvavel.Interfaces.Solvivan
{
    internal static class PniConfigGlobal
    {
        public static string Email => throw NotCome(nameof(Email));

        public static string Val(string key) => throw NotCome(nameof(Val) + "(\"" + key + "\")");

        private static NotSupportedException NotCome(string name)
        {
            return new NotSupportedException("PniConfigGlobal." + name + ": its value did not come with the commit");
        }
    }
}
