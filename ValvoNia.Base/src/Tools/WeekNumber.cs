using System;
using System.Collections.Generic;
using System.Globalization;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Обекты возвращаемые при подсчете номеров недель года
    /// </summary>
    public class WeekNumber : IComparable
    {
        private static SortedList<WeekNumber, WeekNumber> weekNumberList;
        /// <summary>
        /// Список рассчитанных номеров недель
        /// </summary>
        static SortedList<WeekNumber, WeekNumber> WeekNumberList
        {
            get
            {
                // The tables are built lazily on first access, which walks every week of the whole
                // DateTime range.
                if (weekNumberList == null)
                    WeekNumbersInit();
                return weekNumberList;
            }
        }

        private static Dictionary<int, WeekNumber> universalToNormalValues;

        /// <summary>
        /// Словарь с соответствиями нормальных номеров недель и соответствующих им универсальных
        /// </summary>
        static Dictionary<int, WeekNumber> UniversalToNormalValues
        {
            get
            {
                if (universalToNormalValues == null)
                    WeekNumbersInit();
                return universalToNormalValues;
            }
        }

        /// <summary>
        /// Год, в котором происходит неделя (если не текущий год, то следующий, либо предыдущий)
        /// </summary>
        public int Year { get; private set; }
        /// <summary>
        /// Нормальный номер недели
        /// </summary>
        public int Number { get; private set; }
        /// <summary>
        /// Универсальный порядковый номер недели
        /// </summary>
        public int UniversalNumber { get; private set; }
        private DateTime firstDate = DateTime.MinValue;
        /// <summary>
        /// Дата первого дня данной недели в рамках ее года
        /// </summary>
        public DateTime FirstDate
        {
            get
            {
                return firstDate;
            }
            private set
            {
                firstDate = value;
            }
        }
        private DateTime lastDate = DateTime.MaxValue;
        /// <summary>
        /// Дата последнего дня данной недели в рамках ее года (входит в следующий год, если на дату первого дня недели приходится много дней следующего года, то они включены в эту неделю)
        /// </summary>
        public DateTime LastDate
        {
            get
            {
                return lastDate;
            }
            private set
            {
                lastDate = value;
            }
        }
        /// <summary>
        /// Статический конструктор: подписка на изменение первого дня недели
        /// </summary>
        static WeekNumber()
        {
            Param.AnalysisFirstDayOfWeekChanged += new EventHandler(param_AnalysisFirstDayOfWeekChanged);
        }
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="firstDate">Произвольная дата недели рассчитанной заранее</param>
        /// <param name="universalNumber">Универсальный номер недели</param>
        private WeekNumber(DateTime firstDate, int universalNumber)
        {
            int year, nextWeekNum;
            bool checkDate = false;
            // Rolls the given date back to the configured first weekday so any date inside a week
            // yields the same first date; this is what lets date lookups hit the pre-computed
            // entry.
            while (firstDate.DayOfWeek != Param.AnalysisFirstDayOfWeek)
            {
                // Stepping back past DateTime.MinValue would throw, so the partial week at the
                // start of the calendar keeps MinValue as its first date.
                if (firstDate == DateTime.MinValue)
                {
                    checkDate = true;
                    break;
                }
                firstDate = firstDate.AddDays(-1);
            }
            FirstDate = firstDate;
            System.DateTime nextWeekDate = DateTime.MinValue;
            if (!checkDate)
            {
                LastDate = firstDate.AddDays(6);
                nextWeekDate = firstDate.AddDays(7);
            }
            else
            {
                // For that partial week the last date is the day before the next first weekday,
                // and nextWeekDate stays at MinValue.
                LastDate = firstDate;
                while (LastDate.DayOfWeek != Param.AnalysisFirstDayOfWeek)
                    LastDate = LastDate.AddDays(1);
                LastDate = LastDate.AddDays(-1);
            }
            int firstNum = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(firstDate, CalendarWeekRule.FirstFourDayWeek, Param.AnalysisFirstDayOfWeek);
            nextWeekNum = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(nextWeekDate, CalendarWeekRule.FirstFourDayWeek, Param.AnalysisFirstDayOfWeek);
            year = firstDate.Year;
            // A week whose own number is not 1 while the following week is 2 holds the four-day
            // majority of the next year's first week, so it is counted as week 1 of the next year.
            if (firstNum != 1 && nextWeekNum == 2)
            {
                firstNum = 1;
                year++;
            }
            // When the following week in the same calendar year is week 1, this week started in
            // the previous week-year, so the year steps back by one.
            if (firstDate.Year == nextWeekDate.Year && nextWeekNum == 1)
                year--;
            Number = firstNum;
            Year = year;
            UniversalNumber = universalNumber;
        }

        /// <summary>
        /// Получить следующую неделю
        /// </summary>
        /// <param name="number">Число, на которое происходит смещение относительно данной недели</param>
        /// <returns></returns>
        public WeekNumber GetNext(int number = 1)
        {
            // The offset may be negative; an offset that leaves the table returns null.
            return GetWeekNumber(this.UniversalNumber + number);
        }
        /// <summary>
        /// Получить строку с описанием номера недели
        /// </summary>
        /// <param name="withYear">Нужно ли ее указания год</param>
        /// <returns></returns>
        public string GetText(bool withYear = true)
        {
            if (withYear)
                return string.Format(cd.caa(11408), this.Number, this.Year);
            else
                return string.Format(cd.caa(11516), this.Number);
        }
        /// <summary>
        /// Определяет, равен ли текущий экземпляр указанному объекту
        /// </summary>
        /// <param name="obj">Объект для сравнения</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is WeekNumber)
            {
                var wn = (WeekNumber)obj;
                // Equality and ordering use only Year and Number, never dates or the running
                // number; a temporary instance built from a date therefore matches the stored week
                // as a SortedList key.
                return (wn.Number == this.Number && wn.Year == this.Year);
            }
            return false;
        }
        /// <summary>
        /// Определяет хэш-код для данного объекта
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return new Tuple<int, int>(Year, Number).GetHashCode();
        }
        /// <summary>
        /// Сравнивает текущий экземпляр с другим объектом того же типа и возвращает целое число, которое показывает, расположен ли текущий экземпляр перед другим объектом, после другого объекта или находится в той же позиции, что и другой объект
        /// </summary>
        /// <param name="obj">Объект для сравнения с данным экземпляром</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            if (obj is WeekNumber)
            {
                var wn = (WeekNumber)obj;
                var result = Year.CompareTo(wn.Year);
                if (result == 0)
                    result = Number.CompareTo(wn.Number);
                return result;
            }
            // Any non-week object sorts before this one.
            return -1;
        }
        /// <summary>
        /// Возвращает описание (текстовое), эквивалентное методу GetText с параметром withYear = true
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return GetText(true);
        }
        /// <summary>
        /// Получить дату для указанного дня недели
        /// </summary>
        /// <param name="dayOfWeek">День недели</param>
        /// <returns></returns>
        public DateTime GetDateOfDay(DayOfWeek dayOfWeek)
        {
            // Walks forward from the first date, so the result always falls on or after FirstDate
            // and within six days of it.
            var date = FirstDate;
            while(date.DayOfWeek!=dayOfWeek)
                date = date.AddDays(1);
            return date;
        }
        /// <summary>
        /// Получить номер недели по ее году и номеру в данном году
        /// </summary>
        /// <param name="year">Год</param>
        /// <param name="number">Нормальный номер недели</param>
        /// <returns></returns>
        public static WeekNumber GetWeekNumber(int year, int number)
        {
            try
            {
                // Scans running numbers from the week holding 1 January of the previous year up to
                // the week holding 31 December of the next year, which covers weeks that spill
                // across year boundaries. If either boundary lookup returns null, the exception is
                // logged and null is returned.
                var min = GetWeekNumber(new DateTime(year - 1, 1, 1));
                var max = GetWeekNumber(new DateTime(year + 1, 12, 31));
                // The week holding the upper bound is itself never checked.
                for (int i = min.UniversalNumber; i < max.UniversalNumber; i++)
                {
                    var newNumber = GetWeekNumber(i);
                    if (newNumber.Year == year && newNumber.Number == number)
                        return newNumber;
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
                return null;
            }
        }
        /// <summary>
        /// Получить номер недели по универсальному номеру в нужном порядке
        /// </summary>
        /// <param name="universalNumber">Универсальный порядок недели</param>
        /// <returns></returns>
        public static WeekNumber GetWeekNumber(int universalNumber)
        {
            try
            {
                // A running number outside the table throws, which is logged and turned into null.
                return UniversalToNormalValues[universalNumber];
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
                return null;
            }
        }
        /// <summary>
        /// Получить номер недели по указанной на ней дате
        /// </summary>
        /// <param name="date">Дата необходимо получить номер недели</param>
        /// <returns></returns>
        public static WeekNumber GetWeekNumber(DateTime date)
        {
            try
            {
                // The running number -1 is only a placeholder: the key is matched by Year and
                // Number, and the stored instance with its real running number is returned.
                return WeekNumberList[new WeekNumber(date, -1)];
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
                return null;
            }
        }
        /// <summary>
        /// Событие, вызываемое при изменении первого дня недели (в этом случае все сбрасывается)
        /// </summary>
        /// <param name="sender">Объект, инициировавший событие</param>
        /// <param name="e">Параметры события</param>
        private static void param_AnalysisFirstDayOfWeekChanged(object sender, EventArgs e)
        {
            // Both tables are cleared together, so the next access rebuilds them under the new
            // first weekday; the shown code takes no lock around this reset or the rebuild.
            universalToNormalValues = null;
            weekNumberList = null;
        }
        /// <summary>
        /// Заполнение начальных значений при первом обращении к любому из методов расчета номера недели в году
        /// </summary>
        static void WeekNumbersInit()
        {
            // Rebuilds only when both tables are empty, so a reset always clears both of them.
            if (weekNumberList == null)
                if (universalToNormalValues == null)
                {
                    weekNumberList = new SortedList<WeekNumber, WeekNumber>();
                    universalToNormalValues = new Dictionary<int, WeekNumber>();
                    // The table starts at the earliest representable date and steps forward to the
                    // first day that falls on the configured first weekday, so every stored week
                    // begins on that weekday.
                    var firstDate = DateTime.MinValue;
                    var universal = 0;
                    while(firstDate.DayOfWeek!=Param.AnalysisFirstDayOfWeek)
                        firstDate+= TimeSpan.FromDays(1);
                    var first_week = new WeekNumber(firstDate, universal);
                    // If the first full week already counts as week 2, the days before it form
                    // week 1; that partial week is added ahead of it so running numbers stay
                    // contiguous from 0.
                    if (first_week.Number == 2)
                    {
                        var t = new WeekNumber(DateTime.MinValue, universal);
                        if (t.Number == 1)
                        {
                            weekNumberList.Add(t, t);
                            universalToNormalValues.Add(universal, t);
                            universal++;
                        }
                    }
                    // Stops a week short of DateTime.MaxValue because the constructor adds 7 days
                    // to the first date, which would overflow on the last week.
                    while (firstDate < DateTime.MaxValue - TimeSpan.FromDays(7))
                    {
                        var wn = new WeekNumber(firstDate, universal);
                        weekNumberList.Add(wn, wn);
                        universalToNormalValues.Add(universal, wn);
                        universal++;
                        firstDate += TimeSpan.FromDays(7);
                    }
                }
        }
    }
}
