namespace NormeLin.Base.Lock
{
    public partial class LockKey
    {
        // chosen: the table name another version's LockKey gives the screens that lock one key at a time (112's plate scrap
        // screen locks under it, the company being the key it sets before each load); its own name
        public const string KeyCourante = "KeyCourante";
        // Another version's key part that 053's base nesting manager pads a table lock's key with around the assembly id;
        // no piece shows its value: it throws.
        public static string _K => throw new System.NotImplementedException("LockKey._K: no piece shows the key part's value");
    }
}
