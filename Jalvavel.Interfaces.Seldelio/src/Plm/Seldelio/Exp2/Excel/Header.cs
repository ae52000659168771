/*
 * An ordered list of HeaderLine rows. ToString joins each row's comma-separated text with
 * Environment.NewLine. For example, rows ["a","b"] and ["c"] give "a,b", a newline, then "c".
 */
using System;
using System.Collections.Generic;

using ValvoNia.Base.Extensions;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel
{
  class Header
  {

    protected List<HeaderLine> headerLines;

    public List<HeaderLine> HeaderLines { get { return headerLines; } }

    public Header()
    {
      headerLines = new List<HeaderLine>();
    }

    public override string ToString()
    { return String.Join(Environment.NewLine, headerLines); }
  }
}
