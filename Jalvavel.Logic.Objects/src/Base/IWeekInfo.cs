/*
 * Read-only view of a week: first and last dates, week number, universal number and year, with
 * getters only.
 */
using System;

namespace Jalvavel.Logic.Objects.Base
{
    public interface IWeekInfo : ILogicObject
    {
        DateTime FirstDate { get; }

        DateTime LastDate { get; }

        int Number { get; }

        int UniversalNumber { get; }

        int Year { get; }
    }
}
