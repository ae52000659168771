// Written piece (no part holds these classes): the texts of another version that PathTransform logs and shows
// through Lumberjack (its log lines), Voc and Traductor (its translated keys). Only the members PathTransform
// names; no part shows their values, so they are chosen: each is its own name (the translation keys as the
// keys of ValvoNia.Base.Traduction are; the aborted-process line keeps the process's text as {0}).
namespace Jalvavel.Interfaces.WA.Handling.Export
{
    internal static class Lumberjack
    {
        public const string Import = "Import";
        public const string Start = "Start";
        public const string Complete = "Complete";
        public const string Purge = "Purge";
        public const string Saving = "Saving";
        /// <summary>{0}: the process's text.</summary>
        public const string ProcessAbort = "ProcessAbort {0}";
    }

    internal static class Voc
    {
        public const string PreparingQuery = "PreparingQuery";
    }

    internal static class Traductor
    {
        public const string ImpossibleOperation = "ImpossibleOperation";
    }
}
