// HmiText, in no part: the texts of the HMI processes that 053's workstation screen titles its macro search message with;
// written from that caller. Its values did not come with the commit, so a read throws.
using System;

namespace Jalvavel.Hmi.Processes
{
    public static class HmiText
    {
        public static string Title => throw new NotSupportedException("HmiText.Title: its value did not come with the commit");
    }
}
