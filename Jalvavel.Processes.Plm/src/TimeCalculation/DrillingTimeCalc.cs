using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm;
using NormeLin.Plm.Extensions;
using WSPARAM = NormeLin.Plm.WSPARAM;
using Jalvavel.Processes.Plm.TimeCalculation.Part;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Processes.Plm.TimeCalculation
{
   //class for calculating drilling time
   //parameters is a collection of parametrs, which we take from wsparams
   //holes is a collection of PartHole that we want to execute
   //entityLength is the lenth of entity for which we want to calculate the drilling time
   //profile is a part profile
   public sealed class DrillingTimeCalc
   {
      //default tool changing time
      public const double DefaultToolChangeTime = 5.0;

      private DrillHeadType _headType;

      private double _toolChangeTime = DefaultToolChangeTime;

      public DrillHeadType HeadType => _headType;
      //A list of holes, the execution times of which are to be calculated
      public List<PartHole> Holes { get; private set; }
      public int TolId { get; private set; }
      public int WsId { get; private set; }
      public int MatId { get; private set; }
      //A list of all parameters from wsparameters
      public TimeCalculationParams Parameters { get; private set; }
      //entityLength is the lenth of entity for which we want to calculate the drilling time
      public double EntityLength { get; private set; }
      //profile is a part profile
      public Profile Profile { get; private set; }

      public DrillingTimeCalc(int tolId, int wsId, int matId, TimeCalculationParams parameters, List<PartHole> holes, double entityLength, Profile profile)
      {
         TolId = tolId;
         WsId = wsId;
         Parameters = parameters;
         MatId = matId;
         Holes = holes;
         EntityLength = entityLength;
         Profile = profile;
      }

      //A method for calculating the execution time of holes
      //The drilling times of the holes are calculated differently depending on the drilling head type
      //After the calculation is complete, we take the minimum value from the obtained list
      //After determining how much time it took for each drilling head to drill the holes, we take the shortest time
      public double Calculate()
      {
         var timesGrDH = new List<double>();
         double sum = 0;

         // With no holes the machine setup is never read and the result is 0.
         if (Holes.Count > 0)
         {
            //we only get the type of drilling heads from the drilling machine.
            _headType = this.Parameters.GetParameterValue(this.WsId, WSParamNames.DrillHeadType, WSPARAM.WsParamType.All)
               .ToEnumType(DrillHeadType.OneFixedHead);

            // A missing or unreadable tool-change time falls back to DefaultToolChangeTime.
            _toolChangeTime = this.Parameters.GetParameterValue(this.WsId, WSParamNames.ToolChangingTime, WSPARAM.WsParamType.All).ToDouble(DefaultToolChangeTime);
            switch (_headType)
            {
               case DrillHeadType.OneFixedHead:
                  timesGrDH.Add(CalculationFixedHead());
                  timesGrDH.Add(CalcTimeForOneMovingHead());
                  break;
               case DrillHeadType.OneMovingHead:
                  timesGrDH.Add(CalculationFixedHead());
                  timesGrDH.Add(CalculationMovingHead());
                  timesGrDH.Add(CalcTimeForOneMovingHead());
                  timesGrDH.Add(CalculationMovingHeadByTool());
                  break;
               case DrillHeadType.ThreeHeads:
                  timesGrDH.Add(CalculationOptimalDrillingHead());
                  timesGrDH.Add(CalculationDHHV());
                  break;
            }

            // Only the fastest strategy counts. An unknown head type adds no candidates, and Min
            // would then throw on the empty list.
            sum += timesGrDH.Min();
         }

         return sum;
      }
      //A method used to calculate the time of holes execution that are processed by a fixed head
      private double CalculationFixedHead()
      {
         double timeCalc = 0;
         PartHole past = null;

         // Top holes come first, then bottom and left, then right. Each list is sorted by X.
         var sortListForFixedHorHV = Holes.Where(ph => ph.RefPoints.Plane == PartPlane.Top)
            .OrderBy(ph => ph.GetFirstPoint().X).ToList();
         if (sortListForFixedHorHV.Count > 0)
         {
            timeCalc += GetDifferentTimesFixedHead(sortListForFixedHorHV);
            past = sortListForFixedHorHV[sortListForFixedHorHV.Count - 1];
         }

         var sortListForFixedVerHV = Holes.Where(ph => ph.RefPoints.Plane == PartPlane.Bottom || ph.RefPoints.Plane == PartPlane.Left)
            .OrderBy(ph => ph.GetFirstPoint().X).ToList();
         if (sortListForFixedVerHV.Count > 0)
         {
            // The last hole of the previous plane list is passed on, so a plane that starts with
            // the same tool needs no extra change.
            timeCalc += GetDifferentTimesFixedHead(sortListForFixedVerHV, past);
            past = sortListForFixedVerHV[sortListForFixedVerHV.Count - 1];
         }

         var sortListForFixedVerHW = Holes
            .Where(ph => ph.RefPoints.Plane == PartPlane.Right)
            .OrderBy(ph => ph.GetFirstPoint().X).ToList();
         if (sortListForFixedVerHW.Count > 0)
         {
            timeCalc += GetDifferentTimesFixedHead(sortListForFixedVerHW, past);
            past = sortListForFixedVerHW[sortListForFixedVerHW.Count - 1];
         }

         // The plane lists are joined in drilling order, so travel runs along X within each plane
         // and back across the part between planes.
         sortListForFixedHorHV.AddRange(sortListForFixedVerHV);
         sortListForFixedHorHV.AddRange(sortListForFixedVerHW);

         // Travel starts at position 0 and ends at the entity end.
         timeCalc += GetTimeMoveMovingHead(sortListForFixedHorHV, true, 0);
         timeCalc += GetTimeDrillingHole(sortListForFixedHorHV);

         return timeCalc;
      }
      //A method used to calculate the holes execution time per plane, where the holes are sorted by tool and a tool change is counted for every different tool
      private double CalcTimeForOneMovingHead()
      {
         double timeCalc = 0;
         PartHole past = null;

         // Within each plane, holes are ordered by tool first and then by X. The tool comparison
         // therefore also checks geometry, process and option type.
         var sortListForFixedHorHV = Holes.Where(ph => ph.RefPoints.Plane == PartPlane.Top)
            .OrderBy(ph => ToComparablePartHole(ph)).ThenBy(ph => ph.GetFirstPoint().X).ToList();
         if (sortListForFixedHorHV.Count > 0)
         {
            timeCalc += GetDifferentTimesFixedHead(sortListForFixedHorHV, null, true);
            past = sortListForFixedHorHV[sortListForFixedHorHV.Count - 1];
         }

         var sortListForFixedVerHV = Holes.Where(ph => ph.RefPoints.Plane == PartPlane.Bottom || ph.RefPoints.Plane == PartPlane.Left)
            .OrderBy(ph => ToComparablePartHole(ph)).ThenBy(ph => ph.GetFirstPoint().X).ToList();
         if (sortListForFixedVerHV.Count > 0)
         {
            timeCalc += GetDifferentTimesFixedHead(sortListForFixedVerHV, past, true);
            past = sortListForFixedVerHV[sortListForFixedVerHV.Count - 1];
         }

         var sortListForFixedVerHW = Holes.Where(ph => ph.RefPoints.Plane == PartPlane.Right)
            .OrderBy(ph => ToComparablePartHole(ph)).ThenBy(ph => ph.GetFirstPoint().X).ToList();
         if (sortListForFixedVerHW.Count > 0)
         {
            timeCalc += GetDifferentTimesFixedHead(sortListForFixedVerHW, past, true);
            past = sortListForFixedVerHW[sortListForFixedVerHW.Count - 1];
         }

         sortListForFixedHorHV.AddRange(sortListForFixedVerHV);
         sortListForFixedHorHV.AddRange(sortListForFixedVerHW);

         timeCalc += GetTimeMoveMovingHead(sortListForFixedHorHV, true, 0);
         timeCalc += GetTimeDrillingHole(sortListForFixedHorHV);

         return timeCalc;
      }
      //This method is used to determine the holes execution time if one head drills all holes in the order of their position, changing the tool when the diameter changes
      private double CalculationMovingHead()
      {
         double timeCalc = 0;

         // All planes are mixed in ascending X, so a tool change is counted whenever the diameter
         // differs from the previous hole.
         var values = Holes.OrderBy(ph => ph.GetFirstPoint().X).ToList();
         if (values.Count > 0)
         {
            timeCalc += GetDifferentTimesFixedHead(values);
            timeCalc += GetTimeMoveMovingHead(values, true, 0);
            timeCalc += GetTimeDrillingHole(values);
         }

         return timeCalc;
      }
      //This method is used to determine the holes execution time if one head drills all holes sorted by tool, changing the tool for every different tool
      private double CalculationMovingHeadByTool()
      {
         double timeCalc = 0;

         // Holes across all planes are grouped by tool, then ordered by X. This trades longer head
         // travel for fewer tool changes.
         var values = Holes.OrderBy(ph => ToComparablePartHole(ph)).ThenBy(ph => ph.GetFirstPoint().X).ToList();
         if (values.Count > 0)
         {
            timeCalc += GetDifferentTimesFixedHead(values, null, true);
            timeCalc += GetTimeMoveMovingHead(values, true, 0);
            timeCalc += GetTimeDrillingHole(values);
         }

         return timeCalc;
      }
      //A method that helps calculate the time of crank movement and drilling for horizontal and vertical drilling heads at the same time
      private double CalculationOptimalDrillingHead()
      {
         double timeCalc = 0;

         var values = Holes.OrderBy(ph => ph.GetFirstPoint().X).ToList();
         if (values.Count > 0)
         {
            timeCalc += GetDifferentTimesFixedHead(values);
            // The head is charged one full pass over the entity length, whatever the positions of
            // the holes.
            timeCalc += TimeCalculationParams.CalcTime(EntityLength, Parameters.GetMovingSpeed(WsId));

            // Holes at exactly the same X are grouped and drilled together. Groups are keyed by
            // the double value, so positions that differ only slightly form separate groups.
            var arrayPartHolePoint = new Dictionary<double, List<PartHole>>();
            foreach (var i in Holes)
            {
               var firstPoint = i.GetFirstPoint().X;
               if (!arrayPartHolePoint.ContainsKey(firstPoint))
               {
                  arrayPartHolePoint.Add(firstPoint, new List<PartHole> { i });
               }
               else
               {
                  arrayPartHolePoint[firstPoint].Add(i);
               }
            }

            // The drilling time of the groups is summed in any order. Travel was already covered
            // by the full-length pass above.
            foreach (var key in arrayPartHolePoint.Keys)
            {
               timeCalc += GetTimeDrillingHoleGroups(arrayPartHolePoint[key]);
            }
         }

         return timeCalc;
      }
      //A method used to determine the holes execution time if the holes with the same tool are drilled together, position by position
      private double CalculationDHHV()
      {
         double timeCalc = 0;
         PartHole past = null;
         double firstPoint = 0;

         // Holes are sorted by tool and then by X, so each tool group below is visited in
         // ascending position.
         var sortList = Holes.OrderBy(ph => ToComparablePartHole(ph)).ThenBy(ph => ph.GetFirstPoint().X).ToList();
         // The string key joins geometry, process, option type and diameter. Holes with the same
         // key form one tool group, in the order of the sorted list.
         var dictionary = new Dictionary<string, List<PartHole>>();
         foreach (var a in sortList)
         {
            var s = GetPartHoleHashKey(a);
            if (!dictionary.ContainsKey(s))
            {
               dictionary.Add(s, new List<PartHole> { a });
            }
            else
            {
               dictionary[s].Add(a);
            }
         }

         firstPoint = 0;
         var keyArrayName = dictionary.Keys.ToList();
         for (int i = 0; i < keyArrayName.Count; i++)
         {
            var arr = dictionary[keyArrayName[i]];
            var secondArrayPartHolePoint = new Dictionary<double, List<PartHole>>();
            foreach (var a in arr)
            {
               var point = a.GetFirstPoint().X;
               if (!secondArrayPartHolePoint.ContainsKey(point))
               {
                  secondArrayPartHolePoint.Add(point, new List<PartHole> { a });
               }
               else
               {
                  secondArrayPartHolePoint[point].Add(a);
               }
            }

            // z counts positions within the current tool group so that the last position of the
            // last group can be recognised.
            var z = 0;
            foreach (var key in secondArrayPartHolePoint.Keys)
            {
               timeCalc += GetDifferentTimesFixedHead(secondArrayPartHolePoint[key], past, true);
               timeCalc += GetTimeDrillingHoleGroups(secondArrayPartHolePoint[key]);
               // Only the very last position moves the head on to the entity end. Every other
               // position measures travel from the previous position, which can go backwards when
               // a new tool group starts.
               timeCalc += GetTimeMoveMovingHead(secondArrayPartHolePoint[key],
                  i == dictionary.Keys.Count - 1 && z == secondArrayPartHolePoint.Count - 1,
                  firstPoint);
               // The last hole of this position becomes the reference for the next tool-change
               // check and the next travel start.
               past = secondArrayPartHolePoint[key][secondArrayPartHolePoint[key].Count - 1];
               firstPoint = past.GetFirstPoint().X;
               z++;
            }
         }

         return timeCalc;
      }
      //A method that calculates the time of moving the head from the start point along the holes and, if requested, to the end of the entity
      private double GetTimeMoveMovingHead(List<PartHole> list, bool moveToEnd = true, double startPoint = 0)
      {
         double distance = 0;
         if (list.Count > 0)
         {
            foreach (var hole in list)
            {
               var point = hole.GetFirstPoint().X;
               // Travel is measured only along X. For example, start 0 and holes at 100 and 40
               // give 100 + 60 = 160, plus the distance to EntityLength when moveToEnd is true.
               distance += Math.Abs(point - startPoint);
               startPoint = point;
            }

            if (moveToEnd)
            {
               distance += Math.Abs(EntityLength - startPoint);
            }
         }

         return TimeCalculationParams.CalcTime(distance, Parameters.GetMovingSpeed(WsId));
      }
      //A method that counts the tool changes needed for the holes and returns the tool changing time
      //Without a previous hole the first hole needs a tool change too
      //If compareAll is false only the diameter is compared, otherwise geometry, process and option type too
      private double GetDifferentTimesFixedHead(List<PartHole> list, PartHole past = null, bool compareAll = false)
      {
         // Without a previous hole the first hole counts as one tool change, and the loop starts
         // at index 1 so that hole is not compared with itself. With a previous hole the loop
         // starts at 0 and compares against it.
         int changes = past == null ? 1 : 0;
         if (past == null)
         {
            past = list[0];
         }

         double diameter = past.Diameter;
         PartHoleGeometry geometry = past.Geometry;
         PartHoleProcess process = past.Process;
         // Holes without options keep the option type of the last hole that had one. A hole with
         // no options never forces a change on its own.
         PartHoleOptionType optionType = default(PartHoleOptionType);
         if (past.Options.Count > 0)
         {
            optionType = past.Options[0].Type;
         }

         for (int i = changes; i < list.Count; i++)
         {
            var hole = list[i];
            // Diameters are compared with exact equality, so only identical values share a tool.
            // For example, diameters 18, 18, 22, 18 in list order give three changes when there is
            // no previous hole.
            if (diameter == hole.Diameter
               && (!compareAll || (geometry == hole.Geometry && process == hole.Process
                  && (hole.Options.Count <= 0 || hole.Options[0].Type == optionType))))
            {
               continue;
            }

            changes++;
            diameter = hole.Diameter;
            process = hole.Process;
            geometry = hole.Geometry;
            if (hole.Options.Count > 0)
            {
               optionType = hole.Options[0].Type;
            }
         }

         return _toolChangeTime * changes;
      }
      //A method that splits the holes into groups of three that are drilled at the same time and adds the longest drilling time of each group
      private double GetTimeDrillingHoleGroups(List<PartHole> list)
      {
         double time = 0;
         var groups = new List<IEnumerable<PartHole>>();
         int count = 0;
         while (count < list.Count)
         {
            // Skip and Take are evaluated lazily, but count is a value and is captured when Skip
            // is called, so each group keeps its own slice. For example, 7 holes give groups of 3,
            // 3 and 1.
            var group = list.Skip(count).Take(3);
            groups.Add(group);
            count += group.Count();
         }

         foreach (var group in groups)
         {
            var times = new List<double>();
            foreach (var hole in group)
            {
               var drPartTimeCalc = new DrillingPartTimeCalc();
               drPartTimeCalc.Configure(null /*nestdet*/, this.TolId, this.WsId, this.MatId, this.Parameters);
               times.Add(drPartTimeCalc.CalculateForPartHole(hole, GetPartHoleThickness(hole)));
            }

            // The holes of one group are drilled in parallel, so a group takes as long as its
            // slowest hole.
            time += times.Max();
         }

         return time;
      }
      //A method that adds up the drilling times of all holes
      private double GetTimeDrillingHole(IEnumerable<PartHole> holes)
      {
         double time = 0;
         foreach (var hole in holes)
         {
            var drPartTimeCalc = new DrillingPartTimeCalc();
            drPartTimeCalc.Configure(null /*nestdet*/, this.TolId, this.WsId, this.MatId, this.Parameters);
            time += drPartTimeCalc.CalculateForPartHole(hole, GetPartHoleThickness(hole));
         }

         return time;
      }
      //A method that helps us get part thickness information for each hole
      private double GetPartHoleThickness(PartHole ph)
      {
         // Without a profile, and for planes not listed below, the thickness stays 0.
         double thickness = 0;
         if (Profile != null)
         {
            var refPoint = ph.RefPoints.Plane;
            switch (refPoint)
            {
               case PartPlane.Bottom:
               case PartPlane.Left:
                  thickness = Profile.GetWebThickness(false);
                  break;
               case PartPlane.Right:
               case PartPlane.Top:
                  thickness = Profile.GetFlangeThickness(false);
                  break;
            }
         }

         return thickness;
      }
      //A method that helps us get a string with data on the hole geometry, hole processing, procedure, and diameter for later comparison with holes that have the same data above
      private string GetPartHoleHashKey(PartHole ph)
      {
         var hole_power = ph.Options.Count > 0 ? ph.Options[0].Type.ToInt32(0) : 0;
         // Option type, geometry and process are written as two-digit numbers, and the diameter is
         // left-padded to six characters. This gives a comparable key string, for example geometry
         // 1, process 2, no option and diameter 22 give "010200000022".
         return $"{ph.Geometry.ToInt32(0):00}{ph.Process.ToInt32(0):00}{hole_power:00}{ph.Diameter.ToString().PadLeft(6, '0')}";
      }
      //A method that wraps a hole for sorting the holes by tool
      private ComparablePartHole ToComparablePartHole(PartHole ph)
      {
         return new ComparablePartHole(ph);
      }
   }
}
