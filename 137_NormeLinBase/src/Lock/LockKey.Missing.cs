namespace NormeLin.Base.Lock
{
    public partial class LockKey
    {
        // chosen: the table name another version's LockKey gives the screens that lock one key at a time (112's plate scrap
        // screen locks under it, the company being the key it sets before each load); its own name
        public const string KeyCourante = "KeyCourante";
    }
}
