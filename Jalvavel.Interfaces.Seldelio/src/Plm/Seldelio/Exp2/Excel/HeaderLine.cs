/*
 * A list of string cells. The count constructor fills the list with nulls so that cells can be set
 * by position. An index outside the list throws ArgumentOutOfRangeException. String.Join writes
 * null cells as empty text, so HeaderLine(3) with cell 1 set to "X" gives ",X,".
 */
using System;
using System.Collections.Generic;

using ValvoNia.Base.Extensions;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel
{
  class HeaderLine
  {
    List<string> items;

    public List<string> Items { get { return items; } }


    public HeaderLine()
    {
      items = new List<string>();
    }
    public HeaderLine(int count)
    {
      items = new List<string>(new string[count]);
    }

    public string this[int index]
    {
      get { return items[index]; }
      set { items[index] = value; }
    }

    public void SetValue(int index, string value)
    {
      items[index] = value;
    }

    public override string ToString()
    { return ToString(","); }

    public string ToString(string separator = ",")
    { return String.Join(separator, items); }
  }
}
