/*
 * Pairs a nesting ID with a status label and formats both as one trimmed text line.
 */
using System;

namespace Jalvavel.Processes.Base.Nesting
{
    public class NestingInfo
    {
        public int NestingId { get; set; }
        public string NestingStatusLabel { get; set; }

        public override string ToString()
        {
            return $"Nesting ID: {NestingId}, Status info: {NestingStatusLabel}".Trim();
        }
    }
}
