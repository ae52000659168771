/*
 * Lengthens a CAM part by shifting its features along X by zones of the original length. The first
 * quarter stays put, the second and third quarters shift by half the added length, and the fourth
 * quarter shifts by all of it. Stretch builds the zone map from the current shape length before
 * changing that length, so every move sees the old geometry. It then updates the length and
 * regenerates the contour and the bloc inputs from the moved features.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam
{
	public static class StretchHelper
	{


		public static bool Stretch(CCam cam, PartStretchOptions options)
		{
			if (cam.Shape.Category == Profile_Category.SOLIN|| cam.Shape.Category == Profile_Category.SE_LIST || cam.Shape.Category == Profile_Category.PLATINE)
				return false;
			// The constructor throws ArgumentOutOfRangeException when options.Length is zero or
			// negative, so a zero stretch fails here rather than returning false.
			QuarterDict gd = new QuarterDict(cam.Shape.Length, options.Length);
			gd.Move(cam.Hole);
			gd.Move(cam.Mark);
			gd.Move(cam.Path);
			gd.Move(cam.Scribing);
			gd.Move(cam.Milling);
			gd.Move(cam.Macro);
			cam.Shape.Length += options.Length;
			cam.GenereContour(true);
			cam.RebuildHoleBlocInput();
			cam.RebuildMarkingBlocInput();
			cam.RebuildLeadcutBlocInput();
			cam.RebuildScribingBlocInput(scribingType: ScribingType.Undefined, clearOld: true);

			return true;
		}
		public class PartStretchOptions
		{
			/// <summary>
			/// Longueur supplementaire
			/// </summary>
			public double Length { get; set; }
		}
		private class QuarterDict
		{
			/// <summary>
			///  longueur de la pièce initial
			/// </summary>
			double partLength;
			Dictionary<Quarter, Interval> QuarterDictInterval;
			/// <summary>
			/// longueur d'etirement
			/// </summary>
			double newPartLength;
			/// <summary>
			/// Ajoute dans les interval
			/// </summary>
			double quarter;
			/// <summary>
			/// Ajout dans les interval
			/// </summary>
			double half;
			/// <summary>
			/// ajoute dans les interval
			/// </summary>
			double threeQuarter;

			public double Half { get => half; }

			public QuarterDict(double partLength, double stretchLength)
			{
				if (partLength <= 0) throw new ArgumentOutOfRangeException(nameof(partLength));
				if (stretchLength <= 0) throw new ArgumentOutOfRangeException(nameof(stretchLength));
				this.partLength = partLength;
				quarter = partLength / 4;
				QuarterDictInterval = new Dictionary<Quarter, Interval>();
				// Holds the added length, not the resulting total length.
				newPartLength = stretchLength;
				half = partLength / 2;
				threeQuarter = partLength / 4 * 3;
				this.QuarterDictInterval.Add(Quarter.First, new Interval(0, quarter));
				this.QuarterDictInterval.Add(Quarter.Second, new Interval(quarter, half));
				this.QuarterDictInterval.Add(Quarter.Third, new Interval(half, threeQuarter));
				this.QuarterDictInterval.Add(Quarter.Fourth, new Interval(threeQuarter, partLength));





			}

			/// <summary>
			/// Zones are start-inclusive and end-exclusive except the fourth, which also includes
			/// partLength. An x below zero or above partLength returns null.
			/// </summary>
			public Quarter? GetQuarter(double x)
			{
				foreach (var item in QuarterDictInterval)

				{
					IntervalInclusivOption inclusivOption = IntervalInclusivOption.StartClosedEndOpened;
					if (item.Key == Quarter.Fourth)
						inclusivOption = IntervalInclusivOption.Closed;

					if (item.Value.Includes(x, inclusivOption))
						return item.Key;

				}

				return null;
			}
			/// <summary>
			/// With partLength 1000 and a stretch of 200, x=100 stays 100, x=250 becomes 350, x=600
			/// becomes 700 and x=1000 becomes 1200. Out-of-range x is returned unchanged.
			/// </summary>
			public double GetNewX(double x)
			{

				var n = GetQuarter(x);
				if (n != null)
				{

					switch (n)
					{
						case Quarter.First:
							return x;
						case Quarter.Fourth:
							return x + newPartLength;
						case Quarter.Second:
						case Quarter.Third:
							return x + newPartLength / 2;
						default:
							throw new InvalidOperationException();
					}
				}
				return x;
			}
			public void Move(IList<Cam.Blocs.CamMark> list)
			{
				foreach (var item in list)
					item.X = GetNewX(item.X);
			}
			public void Move(IList<Cam.Blocs.CamHole> list)
			{
				foreach (var item in list)
					item.X = GetNewX(item.X);
			}


			public void Move(IList<Cam.Blocs.CamPath> pathList)
			{
				foreach (var item in CamPathEntity.GetPathEntity(pathList))
					Move(item);
			}
			/// <summary>
			/// The whole path moves by one offset taken from its bounding-box centre, so its shape
			/// is kept even when it spans several zones.
			/// </summary>
			public void Move(CamPathEntity pathEntity)
			{
				var centerX = pathEntity.GetBoundingBox().GetCenter().X;
				var nxx = this.GetNewX(centerX);
				var ofsetX = nxx - centerX;
				if (ofsetX == 0)
					return;

				foreach (var item in pathEntity.Path)
				{
					item.X += ofsetX;
				}
			}
			/// <summary>
			/// Only macros in Group3 have their a value moved. Other macros keep their values.
			/// </summary>
			public void Move(IList<Cam.Blocs.CamMacro> list)
			{
				foreach (var item in list)
					if (PartMacro.GetGroup(item.nom) == PartMacroGroup.Group3)
						item.a = GetNewX(item.a);
			}

		}

		private enum Quarter
		{
			First = 1,
			Second = 2,
			Third = 3,
			Fourth = 4,
		}

	}
}
