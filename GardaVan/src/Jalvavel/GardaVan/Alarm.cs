/*
 * Plain data holder with public string, date and integer fields and no behaviour of its own.
 */
using System;

namespace Jalvavel.GardaVan
{
    class Alarm
    {
        public string cnc, ope, typ;
        public DateTime date, dated;
        public int num, par, rmt1;

        // constructor
        public Alarm()
        { }
    }
}
