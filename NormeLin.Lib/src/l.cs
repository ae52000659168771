/// <summary>
/// Value type holding two integer fields and no behaviour.
/// </summary>
internal struct l
{
    public int ce;
    public int cf;
}
