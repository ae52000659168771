/*
 * Parses one D line of a Kiss file into its text fields, validates it, and links the part to the
 * drawing and assembly it names. The constructor reads the fields in a fixed order from the raw
 * line. Check must run afterwards to fill the numeric Value properties and the Drawings and
 * Assemblies lists. Each failed rule reports through File.SetInvalidFile and Check carries on, so
 * one line can record several faults. When the named drawing or assembly is not in the file, a
 * default line is built and inserted into the file so the part still has something to link to.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
	internal class DetailLine : KissFileLine
	{
		#region Properties

		/// <summary>
		/// Filled by Check with the drawing matched on DrawingNumber, or with a default drawing
		/// made for it.
		/// </summary>
		public List<DrawingLine> Drawings { get; internal set; }

		/// <summary>
		/// Filled by Check with the matched or default assembly; a matched assembly also gets this
		/// line in its Details.
		/// </summary>
		public List<AssemblyLine> Assemblies { get; internal set; }

		public List<AbmLine> Abms { get; internal set; }

		public List<LaborLine> Labors { get; internal set; }

		public List<CncDataLine> CncDatas { get; internal set; }

		public override FileLineId LineId { get; protected set; }

		public string DrawingNumber { get; set; }

		public string DrawingRevision { get; set; }

		public string AssemblyMark { get; set; }

		public string PartMark { get; set; }

		public string Quantity { get; set; }

		/// <summary>
		/// Parsed from Quantity only in Check, and zero until then; like the other Value
		/// properties, it falls back to zero when its text is empty or fails to convert.
		/// </summary>
		public int QuantityValue { get; set; }

		public string TypeOfMaterial { get; set; }

		public string SizeOfMaterial { get; set; }

		public string Grade { get; set; }

		public string Length { get; set; }

		public double LengthValue { get; set; }

		public string Finish { get; set; }

		public string Notes { get; set; }

		public string PartName { get; set; }

		public string CostCodeCategory { get; set; }

		public string PartWeight { get; set; }

		public double PartWeightValue { get; set; }

		public string PartNetWeight { get; set; }

		public double PartNetWeightValue { get; set; }

		public string PartNetArea { get; set; }

		public double PartNetAreaValue { get; set; }
		#endregion Properties

		#region Constructors

		public DetailLine(KissFile file, string rawData) : base(file, rawData)
		{
			LineId = FileLineId.D;

			// Fields are read by position starting at 1, and each assignment takes the next index,
			// so reordering or inserting an assignment here shifts every field after it.
			int i = 1;

			DrawingNumber = GetLineValue(i++);

			DrawingRevision = GetLineValue(i++);
			AssemblyMark = GetLineValue(i++);
			PartMark = GetLineValue(i++);

			Quantity = GetLineValue(i++);
			TypeOfMaterial = GetLineValue(i++);
			SizeOfMaterial = GetLineValue(i++);

			Grade = GetLineValue(i++);
			Length = GetLineValue(i++);
			Finish = GetLineValue(i++);
			Notes = GetLineValue(i++);

			PartName = GetLineValue(i++);
			CostCodeCategory = GetLineValue(i++);
			PartWeight = GetLineValue(i++);
			PartNetWeight = GetLineValue(i++);
			PartNetArea = GetLineValue(i++);

			IsMandatory = true;

			// The lists start empty so Check can add links to them directly.
			Drawings = new List<DrawingLine>();
			Assemblies = new List<AssemblyLine>();
			Abms = new List<AbmLine>();
			Labors = new List<LaborLine>();
			CncDatas = new List<CncDataLine>();
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Runs four passes in order: mandatory fields, maximum lengths, numeric conversion, then
		/// lookup of the drawing and assembly in the file. No pass returns early, so every fault on
		/// the line is reported.
		/// </summary>
		public override void Check()
		{
			#region Obbligatori
			if (string.IsNullOrWhiteSpace(DrawingNumber))
			{
				File.SetInvalidFile(LineId, "D Fault-002 drawing number is mandatory field in D line", null);
			}
			if (string.IsNullOrWhiteSpace(AssemblyMark))
			{
				File.SetInvalidFile(LineId, "D Fault-004 part mark is mandatory field in D line", null);
			}
			if (string.IsNullOrWhiteSpace(Quantity))
			{
				File.SetInvalidFile(LineId, "D Fault-005 quantity is mandatory field in D line", null);
			}
			if (string.IsNullOrWhiteSpace(TypeOfMaterial))
			{
				File.SetInvalidFile(LineId, "D Fault-008 S/L = sheet/long is mandatory field in D line", null);
			}
			if (string.IsNullOrWhiteSpace(SizeOfMaterial))
			{
				File.SetInvalidFile(LineId, "D Fault-009 thickness is mandatory field in D line", null);
			}
			if (string.IsNullOrWhiteSpace(Grade))
			{
				File.SetInvalidFile(LineId, "D Fault-010 grade is mandatory field in D line", null);
			}
			if (string.IsNullOrWhiteSpace(Length))
			{
				File.SetInvalidFile(LineId, "D Fault-011 length is mandatory field in D line", null);
			}
			// When Identification is null, the comparison with V10 is true, so these five fields
			// are then mandatory, as they are for any version other than V10.
			if (File.Identification?.VersionEnum != FileVersion.V10)
			{
				if (string.IsNullOrWhiteSpace(PartName))
				{
					File.SetInvalidFile(LineId, "D Fault-NEW4 part name is mandatory field in D line", PartName);
				}
				if (string.IsNullOrWhiteSpace(CostCodeCategory))
				{
					File.SetInvalidFile(LineId, "D Fault-NEW5 cost code is mandatory field in D line", CostCodeCategory);
				}
				if (string.IsNullOrWhiteSpace(PartWeight))
				{
					File.SetInvalidFile(LineId, "D Fault-NEW6 weight is mandatory field in D line", PartWeight);
				}
				if (string.IsNullOrWhiteSpace(PartNetWeight))
				{
					File.SetInvalidFile(LineId, "D Fault-NEW7 net weight is mandatory field in D line", PartNetWeight);
				}
				if (string.IsNullOrWhiteSpace(PartNetArea))
				{
					File.SetInvalidFile(LineId, "D Fault-NEW8 net area is mandatory field in D line", PartNetArea);
				}
			}
			#endregion

			#region Lunghezza campi
			// Limits for drawing number and revision depend on the version. A 20-character number
			// fails on V10 (over 16) but passes on V11 (up to 30). With no Identification, neither
			// limit applies.
			if (DrawingNumber?.Length > 30)
			{
				if(File.Identification?.VersionEnum == FileVersion.V11)
					File.SetInvalidFile(LineId, "D Fault-102 drawing number is too long", DrawingNumber);
			}
			if (DrawingNumber?.Length > 16)
			{
				if (File.Identification?.VersionEnum == FileVersion.V10)
					File.SetInvalidFile(LineId, "D Fault-102 drawing number is too long", DrawingNumber);
			}
			if (DrawingRevision?.Length > 5)
			{
				if (File.Identification?.VersionEnum == FileVersion.V11)
					File.SetInvalidFile(LineId, "D Fault-102 drawing revision number is too long", DrawingRevision);
			}
			if (DrawingRevision?.Length > 2)
			{
				if (File.Identification?.VersionEnum == FileVersion.V10)
					File.SetInvalidFile(LineId, "D Fault-102 drawing revision number is too long", DrawingRevision);
			}
			// The remaining limits hold for every version.
			if (AssemblyMark?.Length > 16)
			{
				File.SetInvalidFile(LineId, "D Fault-102 assembly mark is too long", AssemblyMark);
			}
			if (PartMark?.Length > 16)
			{
				File.SetInvalidFile(LineId, "D Fault-102 part mark is too long", PartMark);
			}
			if (Quantity?.Length > 4)
			{
				File.SetInvalidFile(LineId, "D Fault-102 quantity is too long", Quantity);
			}
			if (TypeOfMaterial?.Length > 3)
			{
				File.SetInvalidFile(LineId, "D Fault-102 S/L = sheet/long is too long", TypeOfMaterial);
			}
			if (SizeOfMaterial?.Length > 24)
			{
				File.SetInvalidFile(LineId, "D Fault-102 thickness/size is too long", SizeOfMaterial);
			}
			if (Grade?.Length > 8)
			{
				File.SetInvalidFile(LineId, "D Fault-102 grade is too long", Grade);
			}
			if (Length?.Length > 12)
			{
				File.SetInvalidFile(LineId, "", Length);
			}
			if (Finish?.Length > 24)
			{
				File.SetInvalidFile(LineId, "D Fault-102 finish is too long", Finish);
			}
			if (PartName?.Length > 30)
			{
				File.SetInvalidFile(LineId, "D Fault-102 part name is too long", PartName);
			}
			if (CostCodeCategory?.Length > 6)
			{
				File.SetInvalidFile(LineId, "D Fault-102 cost code category is too long", CostCodeCategory);
			}
			if (PartWeight?.Length > 10)
			{
				File.SetInvalidFile(LineId, "D Fault-102 weight is too long", PartWeight);
			}
			if (PartNetWeight?.Length > 10)
			{
				File.SetInvalidFile(LineId, "D Fault-102 net weight is too long", PartNetWeight);
			}
			if (PartNetArea?.Length > 10)
			{
				File.SetInvalidFile(LineId, "D Fault-102 net area is too long", PartNetArea);
			}
			#endregion

			#region Cast campi
			try
			{
				// An empty string yields 0 without a fault; a blank Quantity has already been
				// reported as mandatory in the first pass.
				if (!string.IsNullOrEmpty(Quantity))
				{
					QuantityValue = Quantity.ToInt32();
				}
				else
				{
					QuantityValue = 0;
				}
			}
			catch (Exception ex)
			{
				// A conversion that throws is recorded as a fault together with the exception, and
				// the value falls back to 0 so later code reads a defined number.
				File.SetInvalidFile(LineId, "D Fault-111 quantity is not a valid integer", Quantity, ex);
				QuantityValue = 0;
			}

			// Length, weight, net weight and net area follow the same pattern as quantity,
			// converted as doubles.
			try
			{
				if (!string.IsNullOrEmpty(Length))
				{
					LengthValue = Length.ToDouble();
				}
				else
				{
					LengthValue = 0;
				}
			}
			catch (Exception ex)
			{
				File.SetInvalidFile(LineId, "D Fault-111 length is not a valid double", Length, ex);
				LengthValue = 0;
			}

			try
			{
				if (!string.IsNullOrEmpty(PartWeight))
				{
					PartWeightValue = PartWeight.ToDouble();
				}
				else
				{
					PartWeightValue = 0;
				}
			}
			catch (Exception ex)
			{
				File.SetInvalidFile(LineId, "D Fault-111 part weight is not a valid double", PartWeight, ex);
				PartWeightValue = 0;
			}

			try
			{
				if (!string.IsNullOrEmpty(PartNetWeight))
				{
					PartNetWeightValue = PartNetWeight.ToDouble();
				}
				else
				{
					PartNetWeightValue = 0;
				}
			}
			catch (Exception ex)
			{
				File.SetInvalidFile(LineId, "D Fault-111 net weight is not a valid double", PartNetWeight, ex);
				PartNetWeightValue = 0;
			}

			try
			{
				if (!string.IsNullOrEmpty(PartNetArea))
				{
					PartNetAreaValue = PartNetArea.ToDouble();
				}
				else
				{
					PartNetAreaValue = 0;
				}
			}
			catch (Exception ex)
			{
				File.SetInvalidFile(LineId, "D Fault-111 net area is not a valid double", PartNetArea, ex);
				PartNetAreaValue = 0;
			}
			#endregion

			#region Presenza Drawing con mark indicato nella D
			// Links the first drawing in File.Drawings whose Number equals DrawingNumber, using
			// ordinal string equality, which is case-sensitive.
			if (!string.IsNullOrEmpty(DrawingNumber))
			{
				var found = false;
				if (File.Drawings?.Count > 0)
				{
					foreach (var drawing in File.Drawings)
					{
						if (drawing.Number == DrawingNumber)
						{
							var alreadyListed = Drawings?.Count > 0;
							Drawings.Add(drawing);
							found = true;
							if (alreadyListed)
							{
								foreach (var listed in Drawings)
								{
									if (listed.Number == DrawingNumber)
									{
										File.SetInvalidFile(LineId, "D Fault-013 drawing has been reused in the D line without being previously declared", null);
										break;
									}
								}
							}
							break;
						}
					}
				}

				// A missing drawing is a fault only on V11; for other versions, or with no
				// Identification, a default drawing is made without any fault.
				if (!found)
				{
					if (File.Identification?.VersionEnum == FileVersion.V11)
						File.SetInvalidFile(LineId, "D Fault-012 drawing number does not correspond to an existing drawing", null);

					// The default drawing has an empty title and author, a zero date and this
					// line's number, with IsDefault set. It is added both to this line's Drawings
					// and to the file through InsertAfterCurrent.
					var l = new DrawingLine(File, string.Empty);
					l.Title = string.Empty;
					l.DrawnBy = string.Empty;
					l.IsDefault = true;
					l.Date = "0000-00-00";
					l.Number = DrawingNumber;
					Drawings.Add(l);
					File.InsertAfterCurrent(0, l);
				}
			}
			#endregion

			#region Presenza Assembly con mark indicato nella D
			// Same lookup as for drawings, but on Mark. The link is made both ways: the matched
			// assembly also records this detail in its Details.
			if (!string.IsNullOrEmpty(AssemblyMark))
			{
				var found = false;
				if (File.Assemblies?.Count > 0)
				{
					foreach (var assembly in File.Assemblies)
					{
						if (assembly.Mark == AssemblyMark)
						{
							var alreadyListed = Assemblies?.Count > 0;
							Assemblies.Add(assembly);
							assembly.Details.Add(this);
							found = true;
							if (alreadyListed)
							{
								foreach (var listed in Assemblies)
								{
									if (listed.Mark == AssemblyMark)
									{
										File.SetInvalidFile(LineId, "D Fault-013 assembly mark has been reused in the D line without being previously declared", null);
										break;
									}
								}
							}
							break;
						}
					}
				}

				if (!found)
				{
					// As with drawings, a missing assembly is reported only on V11.
					if (File.Identification?.VersionEnum == FileVersion.V11)
						File.SetInvalidFile(LineId, "D Fault-012 assembly mark does not correspond to an existing assembly", null);

					// A default assembly gets quantity 1 and this line's mark. Unlike the matched
					// case, this detail is not added to its Details here.
					var l = new AssemblyLine(File, string.Empty);
					l.IsDefault = true;
					l.Mark = AssemblyMark;
					l.Quantity = "1";
					Assemblies.Add(l);
					File.InsertAfterCurrent(1, l);
				}
			}
			#endregion
		}
		#endregion Methods
	}
}
