/*
 * Exposes fields of a Row as named properties, each of which reads or writes one value through the
 * base Row indexer, using a key returned by an ed.azm call. Values stay typed as object, so any
 * conversion, DBNull check or null handling is left to callers.
 */
namespace NormeLin.Base.Lock
{
    public class Lock_Row : Row
    {
        /// <summary>
        /// Only this property has no setter, so this value can be read through this class but not
        /// assigned.
        /// </summary>
        public  object   LCK_ID         { get { return this[ed.azm(564764)]; } }
        /// <summary>
        /// Each getter and setter passes its own integer argument to ed.azm to get the indexer key.
        /// </summary>
        public  object   LCK_DTE        { get { return this[ed.azm(565231)]; }       set { this[ed.azm(565239)] = value; } }
        public  object   USR_LOG        { get { return this[ed.azm(565247)]; }       set { this[ed.azm(565191)] = value; } }
        public  object   LCK_COMPUTER   { get { return this[ed.azm(565199)]; }        set { this[ed.azm(565208)] = value; }}
        public  object   LCK_PRG        { get { return this[ed.azm(565157)]; }        set { this[ed.azm(565165)] = value; } }
        public  object   LCK_TBL        { get { return this[ed.azm(565173)]; }       set { this[ed.azm(565181)] = value; } }
        public  object   LCK_TYP        { get { return this[ed.azm(565125)]; }       set { this[ed.azm(565133)] = value; } }
        public  object   LCK_FLG        { get { return this[ed.azm(565141)]; }       set { this[ed.azm(565149)] = value; } }
        public  object   LCK_KEY_1      { get { return this[ed.azm(565093)]; }       set { this[ed.azm(563380)] = value; } }
        public  object   LCK_KEY_2      { get { return this[ed.azm(563330)]; }       set { this[ed.azm(563336)] = value; } }
        public  object   LCK_KEY_3      { get { return this[ed.azm(563350)]; }       set { this[ed.azm(563300)] = value; } }
        public  object   LCK_KEY_4      { get { return this[ed.azm(563314)]; }       set { this[ed.azm(563320)] = value; } }
        public  object   LCK_KEY_5      { get { return this[ed.azm(563270)]; }       set { this[ed.azm(563276)] = value; } }
        public object   LCK_CNX_GUID    { get { return this[ed.azm(563290)]; }       set { this[ed.azm(563239)] = value; } }
        /// <summary>
        /// Both constructors pass their argument unchanged to the Row base and keep no state of
        /// their own.
        /// </summary>
        public Lock_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public Lock_Row(System.Data.DataTable dt)  : base(dt)    { }
    }
}
