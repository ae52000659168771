/*
 * Builds a year's bank holidays from per-country rule tables. A subclass's BankHolidayNameList
 * returns the rules, and GetBankHoliday walks them in order and resolves each to a date for the
 * requested year. A rule is a fixed date, a date that recurs yearly, or an offset handed to
 * Easter.EasterRelativeHoliday. The result has one entry per rule, in rule order, with the rule's
 * name.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;

namespace ValvoNia.Base.Calendar
{
    public abstract class BankHoliday
    {
        // BankHoliday Type
        public struct BankHolidayType {
            public string Name;
            public ValvoNia.Base.Enums.BankHolidayType Type;
            public int Offset;
            public DateTime Date;
            /// <summary>
            /// Date defaults to DateTime.MinValue and Offset to 0, so each rule sets only the
            /// fields its type uses. Recurring rules store their month and day in year
            /// DateTime.MinValue.Year, which is 1.
            /// </summary>
            public BankHolidayType(string Name, ValvoNia.Base.Enums.BankHolidayType Type, DateTime? Date = null, int Offset = 0) {
                this.Name = Name;
                this.Type = Type;
                this.Offset = Offset;
                this.Date = (Date == null ? DateTime.MinValue : Date.Value);
            }
        }
        // ---------------------------------------

        // BankHoliday Day
        public struct BankHolidayDay {
            public string Name;
            public DateTime Date;
        }
        // ---------------------------------------


        public abstract List<BankHolidayType> BankHolidayNameList();
        /// <summary>
        /// The rule list is rebuilt on every call, and no entry is skipped or sorted.
        /// </summary>
        public List<BankHolidayDay> GetBankHoliday(int Year) {
            List<BankHolidayDay>  result = new List<BankHolidayDay>();
            foreach (BankHolidayType holidayType in BankHolidayNameList()){
                BankHolidayDay day = new BankHolidayDay();
                switch (holidayType.Type) {
                    case ValvoNia.Base.Enums.BankHolidayType.CalendarUnique:
                        // Unique dates are returned unchanged, whatever Year is requested.
                        day.Date = holidayType.Date;
                        break;
                    case ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring:
                        // The stored year-1 date is shifted by Year minus 1 years. For example,
                        // Year 2024 with 25 December of year 1 gives AddYears(2023), which is
                        // 2024-12-25.
                        day.Date = holidayType.Date.AddYears(Year - DateTime.MinValue.Year);
                        break;
                    case ValvoNia.Base.Enums.BankHolidayType.EasterRelativeRecurring:
                        // Only the requested year and the rule's Offset are passed on; the stored
                        // Date is ignored here.
                        day.Date = Easter.EasterRelativeHoliday(Year, holidayType.Offset);
                        break;
                    // An unknown type leaves Date at default(DateTime), and the entry is still
                    // added with its name.
                    default:
                        break;
                }
                day.Name = holidayType.Name;
                result.Add(day);
            }
            return result;
        }

    }

    // BANK HOLIDAY GB
    public class BankHolidayGB : BankHoliday
    {
        public override List<BankHolidayType> BankHolidayNameList()
        {
            List<BankHolidayType> result = new List<BankHolidayType>();
            // Names are taken in order by hday++, so this array and the Add calls below must stay
            // in the same order and count. An extra Add would index past the array and throw
            // IndexOutOfRangeException.
            string[]  hdays = new string[] { "New Year", "Easter Monday", "May1st", "ХmasDay" };
            int hday = 0;
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 1,1)));
            // The named Offset argument skips Date, which stays DateTime.MinValue and is unused
            // for Easter-relative rules.
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.EasterRelativeRecurring, Offset: 1));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 5, 2)));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 12, 25)));
            return result;
        }
    }
    // --------------------------------------------------------------------------



    // BANK HOLIDAY FR
    public class BankHolidayFR : BankHoliday
    {
        public override List<BankHolidayType> BankHolidayNameList()
        {
            List<BankHolidayType> result = new List<BankHolidayType>();
            // These eleven names pair by position with the eleven Add calls below, so inserting a
            // rule means inserting its name at the same position.
            string[] hdays = new string[] {
                "FetedePAQUES",
                "LUNDIDEPAQUES",
                "FAQUESC",
                "ASCENSION",
                "LUNDIDEPENTECOTE",
                "PENTECOTENDF",
                "JOURDAN",
                "FETEDU14JUILLET",
                "ASSOMPTION",
                "TOUSSAINT",
                "ARMISTICE"
            };
            int hday = 0;

            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 1, 1)));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.EasterRelativeRecurring, Offset: 1));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 5, 1)));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 5, 8)));
            // Easter-relative entries carry only an offset, here 39, and GetBankHoliday resolves
            // it for each requested year.
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.EasterRelativeRecurring, Offset: 39));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.EasterRelativeRecurring, Offset: 50));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 7, 14)));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 8, 15)));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 11, 1)));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 11, 11)));
            result.Add(new BankHolidayType(hdays[hday++], ValvoNia.Base.Enums.BankHolidayType.CalendarRecurring, new DateTime(DateTime.MinValue.Year, 12, 25)));

            return result;
        }
    }
    // --------------------------------------------------------------------------

}
