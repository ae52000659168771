/*
 * Converts dynamically typed nesting data into model objects: front lines with their points, and
 * nest zones whose clamps are converted by CopyZoneClamps. Members are read through dynamic
 * binding, so a missing member fails only at run time.
 */
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections;
using System.Collections.Generic;


namespace Jalvavel.Solrozo.Base.Applications {
  abstract partial class AgiApplication:ActcutBaseApplication,Interfaces.IAgiApplication {

    protected List<AdvFrontLine> CopyAdvFrontLines(IEnumerable agiAdvFrontLines) {
      List<AdvFrontLine> advFrontLines = null;
      if(agiAdvFrontLines != null) {

        foreach(dynamic f in agiAdvFrontLines) {
          // The list is created on the first element, so a null or empty input returns null rather
          // than an empty list.
          if(advFrontLines == null) {
            advFrontLines = new List<AdvFrontLine>();
          }

          var fl = new AdvFrontLine {
            Type = (AdvFrontLineType)f.Type,

          };

          foreach(var p in f.Points) {
            AdvFrontLinePoint flp = new AdvFrontLinePoint {
              Cut = p.Cut,
              X = p.X,
              Y = p.Y
            };

            fl.Points.Add(flp);
          }

          advFrontLines.Add(fl);
        }
      }
      return advFrontLines;
    }

    protected List<PnZone> CopyNestZones(dynamic agiNesting) {
      List<PnZone> zones = new List<PnZone>();
      // Unlike the front lines, this returns an empty list when there are no zones.
      foreach(dynamic z in agiNesting.Zones) {

        var pnZone = new PnZone {
          Length = z.Length,
          Position = z.Position,
          Width = z.Width,
          Clamps = this.CopyZoneClamps(z.Clamps)
        };

        zones.Add(pnZone);
      }

      return zones;
    }


  }
}
