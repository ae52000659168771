/*
 * Pairs an initial nest bar row with a new one and holds both for read-only access through two
 * properties.
 */
using NormeLin.Plm;
using NestBar_Row = NormeLin.Plm.NestBar.NestBar_Row;


namespace Jalvavel.Forms.Plm.Nesting
{
  class NewNestBar
  {
    public NestBar_Row NestBarRow    => nestbarRow;
    public NestBar_Row NewNestBarRow => newnestbarRow;
    NestBar_Row nestbarRow;
    NestBar_Row newnestbarRow;

    public NewNestBar(NestBar_Row barinit, NestBar_Row newbar)
    {
      nestbarRow    = barinit;
      newnestbarRow = newbar;
    }

  }
}
