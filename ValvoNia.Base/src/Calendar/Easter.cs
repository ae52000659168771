/*
 * Computes a year's Easter day with integer arithmetic alone, and EasterRelativeHoliday adds a
 * signed day offset to it.
 */
using System;

namespace ValvoNia.Base.Calendar;

public static class Easter
{
    public static DateTime EasterDay(int year)
    {
        int day;
        int month;
        int cycle = year % 19;
        int century = year / 100;
        int leapCenturies = century / 4;
        int moonDays = ((19 * cycle) + century - leapCenturies - ((((8 * century) + 13) / 0x19)) + 15) % 30;
        // Only moonDays of 28 or 29 change here: 29 becomes 28, and 28 becomes 27 when cycle is
        // above 10.
        int fullMoonDays = ((((moonDays / 0x1c) * (0x1d / (moonDays + 1))) * ((0x15 - cycle) / 11)) - 1) * (moonDays / 0x1c) + moonDays;
        int weekDay = (((year / 4) + year) + fullMoonDays + 2 + leapCenturies - century) % 7;
        int marchDay = (0x1c + fullMoonDays) - weekDay;
        // marchDay counts from the start of March, so 54 becomes month 4, day 23, while 31 stays
        // month 3, day 31.
        if (marchDay > 0x1f)
        {
            month = 4;
            day = marchDay - 0x1f;
        }
        else
        {
            month = 3;
            day = marchDay;
        }
        return new DateTime(year, month, day);
    }

    public static DateTime EasterRelativeHoliday(int year, int offset)
    {
        return EasterDay(year).AddDays(offset);
    }
}
