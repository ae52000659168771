/*
 * Holds two public mutable integers as a plain value type.
 */
#nullable disable
internal struct IntPair
{
  public int First;
  public int Second;
}
