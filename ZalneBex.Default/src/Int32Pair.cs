/*
 * Holds two public int fields as a mutable value type, with nullable annotations switched off.
 */
#nullable disable

internal struct Int32Pair
{
  public int First;
  public int Second;
}
