/*
 * Rewrites part macros, their names and named numeric parameters, to match a symmetry of the part
 * in X, in Y or both, chosen by the symX and symY flags, or to match a negative part length.
 * RotateMacro checks its input and dispatches: notch macros go to RotateNotchMacro, NI and NM are
 * handled inline, and the rest go to RotateCopeMacro. GetRotatedMacro and GetRotatedNotchMacro run
 * the same work on a clone and return it or null. RotateCopeMacro splits a name with
 * GetMacroValues and GetSstyp into a level index, an edge index and a remainder, adjusts these and
 * the parameters, then rebuilds the name from the shared prefix tables.
 */
using System;
using Math = System.Math;
using System.Collections.Generic;

using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Interfaces;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cn.Macros
{
	/// <summary>
	/// Holds no state besides the eight lists below. The rotation methods work by changing the
	/// PartMacro passed in, or a clone of it, while GetSstyp, GetMacroValues and GetCategory only
	/// compute values from their arguments.
	/// </summary>
	public static class PartMacroHelper
	{
		#region Static Method(s)

		/// <summary>
		/// Edge entries per macro group, indexed by the edge value that GetMacroValues finds and
		/// RotateCopeMacro may move. On rebuild the entry is written between the level entry and
		/// the remainder. Empty entries are skipped by the edge-only search in GetMacroValues, but
		/// they can still be chosen on rebuild: for example Group3 with edge 3 writes no edge
		/// letters at all.
		/// </summary>
		static internal readonly List<string> prefixMacroG1 = new List<string>() { "W", "H", "", "" };
		static internal readonly List<string> prefixMacroG2 = new List<string>() { "L", "I", "F", "M" };
		static internal readonly List<string> prefixMacroG3 = new List<string>() { "R", "L", "LR", "" };
		static internal readonly List<string> prefixMacroG4 = new List<string>() { "N", "", "", "" };
		/// <summary>
		/// Level entries per group, indexed by the level value from GetMacroValues. Group1 and
		/// Group4 hold only empty strings, so no level is ever matched for them and the level index
		/// is set to 0 once an edge entry is found; names in those groups are rebuilt from edge
		/// letters and remainder alone.
		/// </summary>
		static internal readonly List<string> nivMacroG1 = new List<string>() { "", "", "", "" };
		static internal readonly List<string> nivMacroG2 = new List<string>() { "F", "I", "M", "" };
		/// <summary>
		/// Order matters here, because the search stops at the first entry the name starts with. A
		/// name starting DP is taken as index 0 before D is tried. A name starting SX already
		/// matches S at index 2, so the search never reaches index 3.
		/// </summary>
		static internal readonly List<string> nivMacroG3 = new List<string>() { "DP", "D", "S", "SX" };
		static internal readonly List<string> nivMacroG4 = new List<string>() { "", "", "", "" };

		/// <summary>
		/// Mirrors partMacro in place and returns whether it was turned into a mirrored macro. It
		/// throws ArgumentNullException for either null argument, and returns false at once when no
		/// flag is set and the shape length is not negative. Notch macros and the names NF and ND
		/// go to RotateNotchMacro. NI and NM are changed here, and every other name falls through
		/// to RotateCopeMacro, whose result is returned.
		/// </summary>
		static internal bool RotateMacro(PartMacro partMacro, ICamShape camShape, bool symX, bool symY)
		{
			double saveX, saveY, saveMacroX, saveMacroY;

			if (partMacro == null)
			{
				throw new ArgumentNullException("partMacro");
			}
			if (camShape == null)
			{
				throw new ArgumentNullException("camShape");
			}
			if (symX || symY || camShape.Length < 0.0)
			{
				// A negative length combined with any symmetry flag is rejected with
				// ArgumentOutOfRangeException. A negative length alone continues; for a Group3
				// cope macro it makes RotateCopeMacro add the absolute length to one parameter.
				if (camShape.Length < 0.0 && (symX || symY))
				{
					throw new ArgumentOutOfRangeException("camShape");
				}
				// RotateNotchMacro requires at least one flag, so a notch macro that gets here on
				// a negative length alone raises its ArgumentException instead of returning.
				if (partMacro.Type == PartMacroType.Notch || partMacro.Name == "NF" || partMacro.Name == "ND")
				{
					return RotateNotchMacro(partMacro, camShape.Length, symX, symY);
				}
				// NI and NM are mirrored inline: symX rearranges five parameters and symY
				// exchanges the two names.
				if (partMacro.Name == "NI" || partMacro.Name == "NM")
				{
					if (symX)
					{
						// For symX, b1 and b2 trade values, the two looked-up keys trade values,
						// and the third looked-up key changes sign. All five originals are read
						// into locals first, so no write affects a later read. For example b1 = 10
						// and b2 = 40 become b1 = 40 and b2 = 10, and a third key of 5 becomes -5.
						double hm = partMacro.Parameters["b1"];

						saveX = partMacro.Parameters[ResourceStrings.LookupString(19389)];
						saveY = partMacro.Parameters["b2"];
						saveMacroX = partMacro.Parameters[ResourceStrings.LookupString(19385)];
						saveMacroY = partMacro.Parameters[ResourceStrings.LookupString(19391)];
						partMacro.Parameters["b1"] = saveY;
						partMacro.Parameters[ResourceStrings.LookupString(19389)] = saveMacroX;
						partMacro.Parameters["b2"] = hm;
						partMacro.Parameters[ResourceStrings.LookupString(19385)] = saveX;
						partMacro.Parameters[ResourceStrings.LookupString(19391)] = -saveMacroY;
					}
					// symY only exchanges the names NI and NM. It runs after the symX parameter
					// step, so with both flags the parameters are rearranged and the name is
					// toggled.
					if (symY)
					{
						if (partMacro.Name == "NI")
						{
							partMacro.Name = "NM";
						}
						else if (partMacro.Name == "NM")
						{
							partMacro.Name = "NI";
						}
					}
					// This branch reports success for any flag combination that reaches it,
					// including the case where only a negative length led here and nothing was
					// changed.
					return true;
				}
				// All other names are treated as cope macros. RotateCopeMacro edits partMacro
				// directly and returns whether its rebuilt name is non-empty.
				return RotateCopeMacro(ref partMacro, camShape, symX, symY);
			}
			// With no flag and a non-negative length there is nothing to mirror, and partMacro
			// gets no writes.
			return false;
		}

		/// <summary>
		/// Runs RotateNotchMacro on a clone of partMacro and returns the clone when it succeeds,
		/// otherwise null. The clone gets the source's parent before rotating. The cast requires
		/// that parent, when set, to be a PartToolings, or it throws InvalidCastException.
		/// partMacro must not be null, since its ItemParent is read first. Exceptions from
		/// RotateNotchMacro, such as the one for no flag set, pass through to the caller.
		/// </summary>
		static internal PartMacro GetRotatedNotchMacro(PartMacro partMacro, double partLength, bool symX, bool symY)
		{
			PartMacro rotatedMacro;
			PartToolings toolings = (PartToolings)partMacro.ItemParent;

			rotatedMacro = (PartMacro)partMacro.Clone();
			rotatedMacro.ItemParent = toolings;
			if (RotateNotchMacro(rotatedMacro, partLength, symX, symY))
			{
				return rotatedMacro;
			}
			return null;
		}

		/// <summary>
		/// Same pattern as GetRotatedNotchMacro but goes through RotateMacro, so it also handles
		/// NI, NM and cope macros. It returns null whenever RotateMacro returns false, including
		/// when no flag is set and the length is not negative. A null camShape still throws
		/// ArgumentNullException from RotateMacro, and a flag set with a negative length still
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		static internal PartMacro GetRotatedMacro(PartMacro partMacro, ICamShape camShape, bool symX, bool symY)
		{
			PartMacro rotatedMacro;
			PartToolings toolings = (PartToolings)partMacro.ItemParent;

			rotatedMacro = (PartMacro)partMacro.Clone();
			rotatedMacro.ItemParent = toolings;
			if (RotateMacro(rotatedMacro, camShape, symX, symY))
			{
				return rotatedMacro;
			}
			return null;
		}

		static internal bool RotateNotchMacro(PartMacro partMacro, double partLength, bool symX, bool symY)
		{
			PartMacro tempPartMacro;
			PartToolings toolings;

			// The argument checks come before any cloning. A null macro throws
			// ArgumentNullException. A macro that is neither of type Notch nor named AN or AD
			// throws ArgumentException, and so does a call with neither flag set.
			if (partMacro == null)
			{
				throw new ArgumentNullException("lieteral_35");
			}
			if (partMacro.Type != PartMacroType.Notch && partMacro.Name != "AN" && partMacro.Name != "AD")
			{
				throw new ArgumentException("literal_36");
			}
			if (!symX && !symY)
			{
				throw new ArgumentException("literal_37");
			}

			// All edits go to tempPartMacro, so each early return false leaves partMacro without
			// writes. Only the commit block at the end copies the name and parameters back.
			toolings = (PartToolings)partMacro.ItemParent;
			tempPartMacro = (PartMacro)partMacro.Clone();
			tempPartMacro.ItemParent = toolings;
			// AN and AD are only mirrored when both flags are set, and then they swap names; with
			// one flag the method returns false. After the swap the name goes through the X and Y
			// steps below like any other name.
			if (tempPartMacro.Name == "AN" || tempPartMacro.Name == "AD")
			{
				if (!symX || !symY)
				{
					return false;
				}
				if (tempPartMacro.Name == "AN")
				{
					tempPartMacro.Name = "AD";
				}
				else
				{
					tempPartMacro.Name = "AN";
				}
			}
			// Any name whose first two characters are ER is refused before either flag step runs.
			if (StringFunctions.GetFirstSubString(tempPartMacro.Name, 2) == "ER")
			{
				return false;
			}
			if (symX)
			{
				// Only the first five characters decide which X rule applies. Two head values are
				// recognised by looked-up strings, and every other name goes to the character
				// switch below.
				string head = StringFunctions.GetFirstSubString(tempPartMacro.Name, 5);

				if (head == ResourceStrings.LookupString(18773))
				{
					// For this head two pairs of looked-up keys trade values in turn, using hm as
					// the temporary: first the pair read at 18735 and 18733, then the pair at
					// 18721 and 18723.
					double hm = tempPartMacro.Parameters[ResourceStrings.LookupString(18735)];

					tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18735), tempPartMacro.Parameters[ResourceStrings.LookupString(18733)]);
					tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18733), hm);
					hm = tempPartMacro.Parameters[ResourceStrings.LookupString(18721)];
					tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18721), tempPartMacro.Parameters[ResourceStrings.LookupString(18723)]);
					tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18723), hm);
				}
				else if (head == ResourceStrings.LookupString(18727) || head == ResourceStrings.LookupString(18745))
				{
					// For the other two heads two different key pairs trade values the same way.
					// Afterwards, if the value under key 18735, which the first head swaps, is
					// positive, the macro is refused and false is returned.
					double hm = tempPartMacro.Parameters[ResourceStrings.LookupString(18723)];

					tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18723), tempPartMacro.Parameters[ResourceStrings.LookupString(18739)]);
					tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18739), hm);
					hm = tempPartMacro.Parameters[ResourceStrings.LookupString(18743)];
					tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18743), tempPartMacro.Parameters[ResourceStrings.LookupString(18737)]);
					tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18737), hm);
					if (tempPartMacro.Parameters[ResourceStrings.LookupString(18735)] > 0.0)
					{
						return false;
					}
				}
				else
				{
					// For other names the second character picks the rule. L and R swap, and the
					// fifth character swaps 1 and 2, so a name XLAB1 becomes XRAB2; a fifth
					// character 4 is refused. W and D keep the second character and only swap the
					// fifth between 1 and 2, but a W name is refused unless its third character is
					// M. Any other second character leaves the name unchanged. The reads at
					// positions 1, 2 and 4 need at least five characters.
					switch (tempPartMacro.Name[1])
					{
						case 'L':
						case 'R':
							tempPartMacro.Name = StringFunctions.ReplaceAt(tempPartMacro.Name, 1, tempPartMacro.Name[1] == 'L' ? 'R' : 'L');
							switch (tempPartMacro.Name[4])
							{
								case '1':
									tempPartMacro.Name = StringFunctions.ReplaceAt(tempPartMacro.Name, 4, '2');
									break;
								case '2':
									tempPartMacro.Name = StringFunctions.ReplaceAt(tempPartMacro.Name, 4, '1');
									break;
								case '4':
									return false;
							}
							break;
						case 'W':
						case 'D':
							if (tempPartMacro.Name[1] == 'W' && tempPartMacro.Name[2] != 'M')
							{
								return false;
							}
							switch (tempPartMacro.Name[4])
							{
								case '1':
									tempPartMacro.Name = StringFunctions.ReplaceAt(tempPartMacro.Name, 4, '2');
									break;
								case '2':
									tempPartMacro.Name = StringFunctions.ReplaceAt(tempPartMacro.Name, 4, '1');
									break;
							}
							break;
					}
				}
			}
			if (symY)
			{
				switch (tempPartMacro.Name[2])
				{
					case 'I':
						tempPartMacro.Name = StringFunctions.ReplaceAt(tempPartMacro.Name, 2, 'F');
						break;
					case 'F':
						if (tempPartMacro.Name[1] == 'W' && (tempPartMacro.Name[4] == '1' || tempPartMacro.Name[4] == '3'))
						{
							return false;
						}
						tempPartMacro.Name = StringFunctions.ReplaceAt(tempPartMacro.Name, 2, 'I');
						break;
					case 'M':
						tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18735), partLength - tempPartMacro.Parameters[ResourceStrings.LookupString(18735)]);
						break;
				}
			}

			// index records whether the full name after both steps equals one of the three
			// looked-up names whose parameter sets were swapped above: 1 for the first name, 2 for
			// the other two, and -1 otherwise.
			int index = -1;
			if (tempPartMacro.Name == ResourceStrings.LookupString(18773))
			{
				index = 1;
			}
			else if (tempPartMacro.Name == ResourceStrings.LookupString(18745) || tempPartMacro.Name == ResourceStrings.LookupString(18727))
			{
				index = 2;
			}
			if (index == 1 || index == 2)
			{
				double b1 = 0.0, b2 = 0.0, g1 = 0.0, g2 = 0.0;

				switch (index)
				{
					case 1:
						b1 = tempPartMacro.Parameters[ResourceStrings.LookupString(18735)];
						b2 = tempPartMacro.Parameters[ResourceStrings.LookupString(18721)];
						g1 = tempPartMacro.Parameters[ResourceStrings.LookupString(18733)];
						g2 = tempPartMacro.Parameters[ResourceStrings.LookupString(18723)];
						break;
					case 2:
						b1 = tempPartMacro.Parameters[ResourceStrings.LookupString(18739)];
						b2 = tempPartMacro.Parameters[ResourceStrings.LookupString(18737)];
						g1 = tempPartMacro.Parameters[ResourceStrings.LookupString(18723)];
						g2 = tempPartMacro.Parameters[ResourceStrings.LookupString(18743)];
						break;
				}
				// If all four values of that set are zero the name is cleared, so the commit below
				// is skipped and the method returns false. The four values are then stored back
				// under the same keys they were read from.
				if (b1 == 0.0 && b2 == 0.0 && g1 == 0.0 && g2 == 0.0)
				{
					tempPartMacro.Name = string.Empty;
				}
				switch (index)
				{
					case 1:
						tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18735), b1);
						tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18721), b2);
						tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18733), g1);
						tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18723), g2);
						break;
					case 2:
						tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18739), b1);
						tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18737), b2);
						tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18723), g1);
						tempPartMacro.Parameters.AddOrUpdate(ResourceStrings.LookupString(18743), g2);
						break;
				}
			}
			// Commit step: the name is copied, then partMacro's parameters are cleared and
			// refilled key by key from the working clone, in the order GetParameterList gives.
			// Parameters the steps above did not touch are carried over as the clone holds them.
			if (tempPartMacro.Name.Length > 0)
			{
				partMacro.Name = tempPartMacro.Name;
				partMacro.Parameters.Clear();
				string[] keyList = tempPartMacro.Parameters.GetParameterList();
				for (int i = 0; i < keyList.Length; i++)
				{
					string key = keyList[i];
					partMacro.Parameters.Add(key, tempPartMacro.Parameters[key]);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Mirrors a cope-type macro in place. It parses the name into level nivmacro, edge
		/// edgeMacro and remainder SsTyp. A large switch on the macro group then changes these and
		/// swaps, negates or re-measures parameters, depending on SsTyp, the category code Categ,
		/// the plane and the flags. Afterwards the name is rebuilt from the tables, a few Group3
		/// fix-ups run, and the result is true when the name is non-empty. camShape is not
		/// null-checked here, since RotateMacro checks it first.
		/// </summary>
		static internal bool RotateCopeMacro(ref PartMacro partMacro, ICamShape camShape, bool symX, bool symY)
		{
			PartMacro partmacro, macroCONTRAIRE;
			bool reverse = false;
			double d;
			string Categ;

			if (partMacro == null)
			{
				throw new ArgumentNullException("partMacro");
			}
			// A negative shape length sets reverse. Its only effect is the Group3 step near the
			// end, which adds d to one position parameter.
			if (camShape.Length < 0)
			{
				reverse = true;
			}
			// d is the absolute part length. It is the span used to mirror positions along the
			// part, as in d - B1, and the amount added for reverse.
			d = Math.Abs(camShape.Length);
			// GetCategory returns null for categories it does not map. Every Categ == comparison
			// below is then false and every Categ != comparison true, so only branches that need
			// no specific category apply.
			Categ = GetCategory(camShape.Category);
			// partmacro holds the values from before any change. Swaps throughout read both sides
			// from partmacro and write to partMacro, so the second line of a pair takes the value
			// partmacro holds, not the one just written. Lines that read partMacro, such as x *
			// -1, act on the current value instead.
			partmacro = (PartMacro)partMacro.Clone();
			PartMacroGroup group = partMacro.GetGroup();
			PartPlane plan = partMacro.Plane;
			int nivmacro = -1, edgeMacro = -1;
			// GetMacroValues leaves both indexes at -1 when no table entry matches the start of
			// the name. GetSstyp and the rebuild would then index a list with -1 and throw
			// ArgumentOutOfRangeException, so the name must start with an entry of its group.
			GetMacroValues(partMacro.Name, ref nivmacro, ref edgeMacro, group);
			// SsTyp is the name without its level and edge letters. For Group1, WA12 gives level
			// 0, edge 0 and SsTyp A12. Most branches below compare SsTyp.ToInt32(0) with fixed
			// numbers.
			string SsTyp = GetSstyp(partMacro.Name, nivmacro, edgeMacro, group);
			// Within each group the symX rules run before the symY rules, so with both flags the Y
			// rules see what the X rules produced.
			switch (group)
			{
				case PartMacroGroup.Group1:
					if (symY)
					{
						// Group1 edges are 0 or 1, because the edge search in GetMacroValues only
						// finds W or H here. symY exchanges them, so a W name is rebuilt with H.
						edgeMacro = 1 - edgeMacro;
					}
					// A remainder starting with A or B is a letter plus a numeric sub-type. Many
					// rules swap that letter between A and B. subType is the remainder without the
					// letter, so A12 gives subType 12.
					if ((SsTyp[0] == 'A') || (SsTyp[0] == 'B'))
					{
						string subType = SsTyp.Right(SsTyp.Length - 1);
						if (symX)
						{
							// The main symX rule needs Categ other than the category looked up by
							// 18940 and a sub-type other than 4 or 5; those cases go to the else
							// branch further down. Inside it, the letter swaps unless the sub-type
							// is 10, or Categ is category 18928 with sub-type 3 or 42. Sub-type 10
							// swaps only for category 18934 without symY, and then B1 and B2 swap
							// as well.
							if (Categ != ResourceStrings.LookupString(18940) && (subType.ToInt32(0) != 4) && (subType.ToInt32(0) != 5))
							{
								if ((Categ != ResourceStrings.LookupString(18928) || (subType.ToInt32(0) != 3 && subType.ToInt32(0) != 42)) && subType.ToInt32(0) != 10)
								{
									if (SsTyp[0] == 'A')
									{
										// string.Replace changes every matching character in
										// SsTyp, not only the leading letter.
										SsTyp = SsTyp.Replace('A', 'B');
									}
									else if (SsTyp[0] == 'B')
									{
										SsTyp = SsTyp.Replace('B', 'A');
									}
								}
								else if (subType.ToInt32(0) == 10 && !symY && Categ == ResourceStrings.LookupString(18934))
								{
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									if (SsTyp[0] == 'A')
									{
										SsTyp = SsTyp.Replace('A', 'B');
									}
									else if (SsTyp[0] == 'B')
									{
										SsTyp = SsTyp.Replace('B', 'A');
									}
								}
								// Sub-type 6 with symX but not symY shifts B1 by camShape.A times
								// the tangent of Angle, converted from degrees, then negates
								// Angle. With A = 100 and Angle = 45 the shift is 100, so B1 = 30
								// becomes -70 for a WNWF name and 130 otherwise.
								if (subType.ToInt32(0) == 6 && (symX ^ symY))
								{
									if (partMacro.Name.Left(4) == "WNWF")
									{
										partMacro.Parameters["B1"] = partMacro.Parameters["B1"] - camShape.A * Math.Tan(partMacro.Parameters["Angle"] * Math.PI / 180);
									}
									else
									{
										partMacro.Parameters["B1"] = partMacro.Parameters["B1"] + camShape.A * Math.Tan(partMacro.Parameters["Angle"] * Math.PI / 180);
									}
									partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
								}
								else if (subType.ToInt32(0) == 41)
								{
									// Sub-type 41 swaps two pairs of looked-up keys for category
									// 18934 and swaps the A/B letter for category 18928. The two
									// checks are separate ifs and read the same Categ.
									if (Categ == ResourceStrings.LookupString(18934))
									{
										partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
										partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
										partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
										partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									}
									if (Categ == ResourceStrings.LookupString(18928))
									{
										if (SsTyp[0] == 'A')
										{
											SsTyp = SsTyp.Replace('A', 'B');
										}
										else if (SsTyp[0] == 'B')
										{
											SsTyp = SsTyp.Replace('B', 'A');
										}
									}
								}
								else if (subType.ToInt32(0) == 79)
								{
									// Sub-type 79 swaps two looked-up keys and swaps B1 with B2,
									// all read from partmacro, and negates Angle, for any
									// category.
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
								}
								else if (subType.ToInt32(0) == 85)
								{
									// Sub-type 85 swaps five pairs, B1 with key 18934 and four
									// pairs of looked-up keys, all read from partmacro.
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
									partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
								}
								else if (subType.ToInt32(0) != 86)
								{
									// This chain covers sub-types other than 86, so 86 gets no
									// parameter change here. 88 exchanges B2 with one key,
									// measures another across camShape.B and negates Angle; with B
									// = 80 and a value of 30 the new value is 50. 93 swaps B1 and
									// B2.
									if (subType.ToInt32(0) == 88)
									{
										partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
										partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B2"];
										partMacro.Parameters[ResourceStrings.LookupString(18901)] = camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18901)];
										partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
									}
									else if (subType.ToInt32(0) == 93)
									{
										partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
										partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									}
									else if (subType.ToInt32(0) == 105 && Categ == ResourceStrings.LookupString(18934))
									{
										partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
										partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
										partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
										partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
										partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
										partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
										partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
										partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
										partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
										partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
										partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
										partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									}
									else if ((subType.ToInt32(0) == 105 || subType.ToInt32(0) == 154) && Categ == ResourceStrings.LookupString(18928))
									{
										if (SsTyp[0] == 'A')
										{
											SsTyp = SsTyp.Replace('A', 'B');
										}
										else if (SsTyp[0] == 'B')
										{
											SsTyp = SsTyp.Replace('B', 'A');
										}
									}
									else if (subType.ToInt32(0) != 3 && subType.ToInt32(0) != 72)
									{
										// Any sub-type that reaches this point without a rule of
										// its own, except 3 and 72, has Angle and DEco negated.
										partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
										partMacro.Parameters["DEco"] = partMacro.Parameters["DEco"] * -1;
									}
								}
							}
							else
							{
								// Else branch, reached under symX when Categ is category 18940 or
								// the sub-type is 4 or 5. Sub-type 4 in category 18934 swaps the
								// letter, swaps B1 with B2 and negates Angle. Category 18940 acts
								// only without symY, on sub-types 10 and 6. Sub-type 5 outside
								// category 18940 gets nothing here.
								if (subType.ToInt32(0) == 4 && Categ == ResourceStrings.LookupString(18934))
								{
									if (SsTyp[0] == 'A')
									{
										SsTyp = SsTyp.Replace('A', 'B');
									}
									else if (SsTyp[0] == 'B')
									{
										SsTyp = SsTyp.Replace('B', 'A');
									}
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
								}
								else if (Categ == ResourceStrings.LookupString(18940))
								{
									if (subType.ToInt32(0) == 10)
									{
										if (!symY)
										{
											partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
											partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
											if (SsTyp[0] == 'A')
											{
												SsTyp = SsTyp.Replace('A', 'B');
											}
											else if (SsTyp[0] == 'B')
											{
												SsTyp = SsTyp.Replace('B', 'A');
											}
										}
									}
									else if (subType.ToInt32(0) == 6)
									{
										if (!symY)
										{
											// This B1 shift has the opposite sign to the sub-type
											// 6 shift above: it adds for a WNWF name and subtracts
											// otherwise, and Angle is left as it is.
											if (partMacro.Name.Left(4) == "WNWF")
											{
												partMacro.Parameters["B1"] = partMacro.Parameters["B1"] + camShape.A * Math.Tan(partMacro.Parameters["Angle"] * Math.PI / 180);
											}
											else
											{
												partMacro.Parameters["B1"] = partMacro.Parameters["B1"] - camShape.A * Math.Tan(partMacro.Parameters["Angle"] * Math.PI / 180);
											}
										}
									}
								}
							}
							// partmacro is re-cloned after the X rules, so the Y rules below read
							// the values the X step left. With both flags the Y swaps therefore
							// act on already mirrored values.
							partmacro = (PartMacro)partMacro.Clone();
						}
						// The Y rules test the same sub-type and category values. Several also
						// depend on symX: sub-type 6 acts only when symX is unset, and the letter
						// swap for sub-types 41 and 42 needs symX unset.
						if (symY)
						{
							if (subType.ToInt32(0) == 3 && Categ == ResourceStrings.LookupString(18928))
							{
								if (SsTyp[0] == 'A')
								{
									SsTyp = SsTyp.Replace('A', 'B');
								}
								else if (SsTyp[0] == 'B')
								{
									SsTyp = SsTyp.Replace('B', 'A');
								}
							}
							else if (subType.ToInt32(0) == 4 && Categ == ResourceStrings.LookupString(18934))
							{
								if (SsTyp[0] == 'A')
								{
									SsTyp = SsTyp.Replace('A', 'B');
								}
								else if (SsTyp[0] == 'B')
								{
									SsTyp = SsTyp.Replace('B', 'A');
								}
								partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
								partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
								partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
							}
							else if (subType.ToInt32(0) == 6 && (symX ^ symY))
							{
								if (partMacro.Name.Left(4) == "WNWF")
								{
									partMacro.Parameters["B1"] = partMacro.Parameters["B1"] - camShape.A * Math.Tan(partMacro.Parameters["Angle"] * Math.PI / 180);
								}
								else
								{
									partMacro.Parameters["B1"] = partMacro.Parameters["B1"] + camShape.A * Math.Tan(partMacro.Parameters["Angle"] * Math.PI / 180);
								}
							}
							else if ((subType.ToInt32(0) == 41 || subType.ToInt32(0) == 42) && Categ == ResourceStrings.LookupString(18928))
							{
								if (subType.ToInt32(0) == 41)
								{
									partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
								}
								if (!symX)
								{
									if (SsTyp[0] == 'A')
									{
										SsTyp = SsTyp.Replace('A', 'B');
									}
									else if (SsTyp[0] == 'B')
									{
										SsTyp = SsTyp.Replace('B', 'A');
									}
								}
							}
							else if (subType.ToInt32(0) == 65 && Categ == ResourceStrings.LookupString(18934))
							{
								partMacro.Parameters["DEco"] = partMacro.Parameters["DEco"] * -1;
							}
							else if (subType.ToInt32(0) == 79)
							{
								if (SsTyp[0] == 'A')
								{
									SsTyp = SsTyp.Replace('A', 'B');
								}
								else if (SsTyp[0] == 'B')
								{
									SsTyp = SsTyp.Replace('B', 'A');
								}
								partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
							}
							else if (subType.ToInt32(0) == 83)
							{
								partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
							}
							else if (subType.ToInt32(0) == 88)
							{
								partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
								partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B2"];
								// The key becomes camShape.B minus the value read from partmacro.
								// When symX was also set, partmacro holds the post-X value because
								// of the re-clone above.
								partMacro.Parameters[ResourceStrings.LookupString(18901)] = camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18901)];
							}
							else if (subType.ToInt32(0) == 93)
							{
								if (SsTyp[0] == 'A')
								{
									SsTyp = SsTyp.Replace('A', 'B');
								}
								else if (SsTyp[0] == 'B')
								{
									SsTyp = SsTyp.Replace('B', 'A');
								}
								partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
								partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
							}
							else if (subType.ToInt32(0) == 85)
							{
								partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
								partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
								// Sub-type 85 under symY swaps one key pair and measures another
								// across camShape.B: B = 120 with a value of 20 gives 100.
								partMacro.Parameters[ResourceStrings.LookupString(18855)] = camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18855)];
							}
							else if (subType.ToInt32(0) == 105 || subType.ToInt32(0) == 154)
							{
								if (Categ == ResourceStrings.LookupString(18928))
								{
									if (SsTyp[0] == 'A')
									{
										SsTyp = SsTyp.Replace('A', 'B');
									}
									else if (SsTyp[0] == 'B')
									{
										SsTyp = SsTyp.Replace('B', 'A');
									}
									// Sub-type 105 in category 18928 also swaps B1 with B2 and
									// swaps two looked-up keys, but only when symX is unset.
									if ((subType.ToInt32(0) == 105) && !symX)
									{
										partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
										partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
										partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
										partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									}
								}
							}
						}
						// The last three checks of this branch sit outside the flag blocks.
						// Sub-type 6 in category 18928 negates Angle for any call that reaches
						// here.
						if (subType.ToInt32(0) == 6 && Categ == ResourceStrings.LookupString(18928))
						{
							partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
						}
						if (subType.ToInt32(0) == 36 && !symX)
						{
							// Sub-type 36 without symX negates DEco only when the original edge
							// was 0. Edge 0 without symY stays 0, and edge 0 with symY was flipped
							// to 1 above. An original edge 1 fails both tests: it stays 1 without
							// symY and becomes 0 with it.
							if ((edgeMacro == 0 && !symY) || (edgeMacro == 1 && symY))
							{
								partMacro.Parameters["DEco"] = -partmacro.Parameters["DEco"];
							}
						}
						// Sub-type 155 under symX negates Angle and DEco from their current
						// values. Where the default rule at the end of the X chain already negated
						// them, the two negations cancel.
						if (subType.ToInt32(0) == 155 && symX)
						{
							partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
							partMacro.Parameters["DEco"] = partMacro.Parameters["DEco"] * -1;
						}
					}
					else
					{
						// Remainders without an A or B letter are numeric codes handled case by
						// case. Most cases act only under symX and swap fixed pairs read from
						// partmacro. Some also mirror a value across camShape.A, B or H, trade
						// Angle with DEco, or depend on Categ. Codes not listed leave the macro as
						// it is.
						switch (SsTyp.ToInt32(0))
						{
							case 1:
							case 2:
							case 52:
								if (symX)
								{
									// For codes 1, 2 and 52 in category 18934, symX swaps six
									// pairs. Code 1 then sets Angle and DEco to each other's
									// negated value, so Angle 10 and DEco 20 become Angle -20 and
									// DEco -10; codes 2 and 52 only negate Angle.
									if (Categ == ResourceStrings.LookupString(18934))
									{
										partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
										partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters["B1"];
										partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
										partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
										partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
										partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters["B2"];
										partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
										partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
										partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
										partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
										partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
										partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
										if (SsTyp.ToInt32(0) != 1)
										{
											partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
										}
										else
										{
											partMacro.Parameters["Angle"] = -partmacro.Parameters["DEco"];
											partMacro.Parameters["DEco"] = -partmacro.Parameters["Angle"];
										}
									}
									// With both flags, code 1 in category 18928 gets the same six
									// swaps here plus a negated Angle. Only one of this block and
									// the block above can run, since they need different
									// categories.
									if (symY && SsTyp.ToInt32(0) == 1 && Categ == ResourceStrings.LookupString(18928))
									{
										partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
										partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
										partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters["B1"];
										partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
										partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
										partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
										partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters["B2"];
										partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
										partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
										partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
										partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
										partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
										partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
									}
								}
								else if (symY && SsTyp.ToInt32(0) == 1 && Categ == ResourceStrings.LookupString(18928))
								{
									// symY alone with code 1 in category 18928 only negates Angle
									// and swaps B1 with key 18897.
									partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters["B1"];
								}
								break;
							case 8:
								// Code 8 in category 18851: each flag negates B2. One flag turns 5
								// into -5, and both flags leave it at 5.
								if (Categ == ResourceStrings.LookupString(18851))
								{
									if (symX)
									{
										partMacro.Parameters["B2"] = partMacro.Parameters["B2"] * -1;
									}
									if (symY)
									{
										partMacro.Parameters["B2"] = partMacro.Parameters["B2"] * -1;
									}
								}
								break;
							case 9:
								// Code 9 mirrors key 18903 across camShape.H, so H = 300 and 50
								// give 250. symX does this for categories other than 18928, and
								// symY does it for 18928, so it runs at most once.
								if (symX && Categ != ResourceStrings.LookupString(18928))
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.H - partMacro.Parameters[ResourceStrings.LookupString(18903)];
								}
								if (symY && Categ == ResourceStrings.LookupString(18928))
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.H - partMacro.Parameters[ResourceStrings.LookupString(18903)];
								}
								break;
							case 11:
							case 12:
								// Codes 11 and 12 under symY move key 18940 across camShape.A,
								// allowing for the width under key 18863, and trade Angle with
								// DEco. With A = 200, width 20 and position 30 the new position is
								// 150.
								if (symY)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = camShape.A - partmacro.Parameters[ResourceStrings.LookupString(18863)] - partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
								}
								break;
							case 14:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
								}
								break;
							case 18:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters["B2"];
									partMacro.Parameters["DEco"] = partMacro.Parameters["DEco"] * -1;
								}
								break;
							case 19:
								// Code 19 swaps B1 with key 18903 when exactly one flag is set and
								// the category is 18934; with both flags it changes nothing.
								if ((symX ^ symY) && Categ == ResourceStrings.LookupString(18934))
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters["B1"];
								}
								break;
							case 21:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
								}
								if (symY)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
								}
								break;
							case 27:
								// Code 27: each flag mirrors B1 across camShape.A, less the width
								// under key 18903, and trades Angle with DEco; symX also swaps B2
								// with a key. With A = 200, width 40 and B1 = 30, B1 becomes 130.
								if (symX)
								{
									partMacro.Parameters["B1"] = camShape.A - partmacro.Parameters[ResourceStrings.LookupString(18903)] - partmacro.Parameters["B1"];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters["B2"];
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
								}
								if (symY)
								{
									partMacro.Parameters["B1"] = camShape.A - partmacro.Parameters[ResourceStrings.LookupString(18903)] - partmacro.Parameters["B1"];
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
								}
								if (symX && symY)
								{
									// With both flags B1 is reset to its partmacro value, so the
									// two mirrors leave B1 where it started. Angle and DEco are
									// each set from partmacro twice, so they end up swapped once.
									partMacro.Parameters["B1"] = partmacro.Parameters["B1"];
								}
								break;
							case 31:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters["B1"];
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
								}
								break;
							case 33:
								if (symX)
								{
									if (Categ != ResourceStrings.LookupString(18928))
									{
										partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
										partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters["B1"];
										partMacro.Parameters["B2"] = camShape.H - partmacro.Parameters["B2"];
									}
								}
								else if (symY && Categ == ResourceStrings.LookupString(18928))
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters["B1"];
									partMacro.Parameters["B2"] = camShape.H - partmacro.Parameters["B2"];
								}
								break;
							case 34:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18903)];
								}
								break;
							case 35:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
								}
								break;
							case 37:
								// Code 37 in category 18851 with exactly one flag swaps seven
								// pairs and trades Angle with DEco; with both flags the macro
								// stays as it is.
								if ((symX ^ symY) && Categ == ResourceStrings.LookupString(18851))
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
								}
								break;
							case 39:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters["DEco"];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters["Angle"];
									partMacro.Parameters["Angle"] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters["DEco"] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
								}
								// Code 39 under symX swaps three pairs and exchanges Angle and
								// DEco with two looked-up keys. Exactly one flag also mirrors key
								// 18909 across camShape.A, less the width under key 18899.
								if (symY ^ symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = camShape.A - partmacro.Parameters[ResourceStrings.LookupString(18899)] - partmacro.Parameters[ResourceStrings.LookupString(18909)];
								}
								break;
							case 46:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									// Code 46 under symX measures two keys across camShape.H
									// crosswise, each taking H minus the other's original. With H
									// = 100, key 18911 = 10 and key 18897 = 25, they become 75 and
									// 90.
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18911)];
								}
								break;
							case 48:
								// Code 48 in category 18928: symY swaps three pairs. Angle is
								// negated once for symY alone with edge 0, once for symX alone
								// with edge 0, and once with both flags whatever the edge; the
								// edge tested is the one already flipped by symY.
								if (symY && Categ == ResourceStrings.LookupString(18928))
								{
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
									if (edgeMacro == 0 && !symX)
									{
										partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
									}
								}
								if (symX && Categ == ResourceStrings.LookupString(18928) && edgeMacro == 0 && !symY)
								{
									partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
								}
								if (symX && symY && Categ == ResourceStrings.LookupString(18928))
								{
									partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
								}
								break;
							case 50:
								if (Categ == ResourceStrings.LookupString(18934))
								{
									if (symX)
									{
										partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
										partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
										partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
										partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
										partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
										partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B2"];
										partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
										partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
										if (!symY)
										{
											partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
											partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
										}
									}
									// Code 50 in category 18934: symX swaps four pairs, and trades
									// Angle with DEco unless symY is set. Exactly one flag mirrors
									// key 18940 across camShape.A, less the width under key 18863.
									if (symY ^ symX)
									{
										partMacro.Parameters[ResourceStrings.LookupString(18940)] = camShape.A - partmacro.Parameters[ResourceStrings.LookupString(18863)] - partmacro.Parameters[ResourceStrings.LookupString(18940)];
									}
								}
								break;
							case 53:
								// Code 53: symX alone negates Angle and DEco from partmacro, symY
								// alone negates Angle, and both flags negate only DEco.
								if (symX)
								{
									if (symY)
									{
										partMacro.Parameters["DEco"] = partMacro.Parameters["DEco"] * -1;
									}
									else
									{
										partMacro.Parameters["Angle"] = partmacro.Parameters["Angle"] * -1;
										partMacro.Parameters["DEco"] = partmacro.Parameters["DEco"] * -1;
									}
								}
								else if (symY)
								{
									partMacro.Parameters["Angle"] = partmacro.Parameters["Angle"] * -1;
								}
								break;
							case 54:
								// Code 54 negates B2 when exactly one flag is set and the category
								// is 18934.
								if (Categ == ResourceStrings.LookupString(18934) && (symX ^ symY))
								{
									partMacro.Parameters["B2"] = partMacro.Parameters["B2"] * -1;
								}
								break;
							case 59:
								if (symX)
								{
									partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
								}
								break;
							case 61:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
								}
								break;
							case 62:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
									partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
								}
								break;
							case 63:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
									partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
								}
								break;
							case 67:
								if (Categ == ResourceStrings.LookupString(18934) && symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
								}
								break;
							case 76:
							case 77:
							case 78:
								if (symX)
								{
									// Codes 76 to 78 share the symX swaps that follow this block.
									// Codes 77 and 78 first swap three more pairs; then 77
									// re-measures one key and 78 swaps two further pairs.
									if (SsTyp.ToInt32(0) == 77 || SsTyp.ToInt32(0) == 78)
									{
										partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
										partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
										partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
										partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
										partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
										partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
										if (SsTyp.ToInt32(0) == 77)
										{
											// Code 77: key 18855 becomes the absolute value of
											// camShape.H minus itself minus key 18861. H = 100
											// with 30 and 20 gives 50, and H = 40 with the same
											// values gives 10.
											partMacro.Parameters[ResourceStrings.LookupString(18855)] = Math.Abs(camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18855)] - partmacro.Parameters[ResourceStrings.LookupString(18861)]);
										}
										else
										{
											partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
											partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
											partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
											partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
										}
									}
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									// Two keys are re-measured crosswise across camShape.B with
									// Math.Abs. With B = 100, key 18909 = 30 and key 18859 = 120,
									// they become 20 and 70.
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = Math.Abs(camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18859)]);
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = Math.Abs(camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18909)]);
								}
								if (symY)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = Math.Abs(camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18909)]);
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = Math.Abs(camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18859)]);
								}
								// With both flags the earlier writes to six keys are replaced by
								// one combined mapping from partmacro. Three keys take values from
								// the opposite side. The other three take B1, B2 and key 18903 for
								// code 76, or the original values of the first three for codes 77
								// and 78.
								if (symX && symY)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									if (SsTyp.ToInt32(0) == 76)
									{
										partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
										partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters["B2"];
										partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters["B1"];
									}
									else
									{
										partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
										partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
										partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									}
								}
								break;
							case 80:
							case 81:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters["B1"];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
									partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									if (SsTyp.ToInt32(0) == 81)
									{
										partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
										partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
										partMacro.Parameters["DEco"] = partMacro.Parameters["DEco"] * -1;
									}
								}
								break;
							case 82:
								if (symX)
								{
									// Code 82 under symX sets B1 to the sum of three original
									// values, so 10, 20 and 5 give 35. Key 18853 becomes the
									// absolute difference of key 18897 and the original B1, so 40
									// and 12 give 28. Keys 18897 and 18934 are recomputed from
									// sums and differences of originals rather than swapped.
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18857)] + partmacro.Parameters[ResourceStrings.LookupString(18934)] + partmacro.Parameters[ResourceStrings.LookupString(18853)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = Math.Abs(partmacro.Parameters[ResourceStrings.LookupString(18897)] - partmacro.Parameters["B1"]);
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18857)] + partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18897)] - partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
									partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
								}
								break;
							case 84:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18903)];
								}
								break;
							case 90:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
								}
								if (symY)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
								}
								// With both flags, code 90 rewrites eight values from partmacro in
								// one mapping that replaces the X and Y swaps above. B1 takes key
								// 18911, B2 takes key 18909, and the rest follow the same pattern.
								if (symX && symY)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
								}
								break;
							case 91:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
									partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
								}
								if (symY)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
									partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
								}
								// Code 91: either flag switches key 18909 between 1 and 2, reading
								// partmacro, so it switches once even with both flags. Any other
								// value stays as the swaps above left it.
								if (symX || symY)
								{
									if (partmacro.Parameters[ResourceStrings.LookupString(18909)] == 1)
									{
										partMacro.Parameters[ResourceStrings.LookupString(18909)] = 2;
									}
									else if (partmacro.Parameters[ResourceStrings.LookupString(18909)] == 2)
									{
										partMacro.Parameters[ResourceStrings.LookupString(18909)] = 1;
									}
								}
								if (symX && symY)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
								}
								break;
							case 92:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
								}
								break;
							case 100:
								if (Categ == ResourceStrings.LookupString(18851))
								{
									// Code 100 in category 18851: both flags apply one combined
									// mapping of four pairs. A single flag swaps pairs and
									// re-measures two keys across camShape.B, so B = 60 and 15
									// give 45.
									if (symX && symY)
									{
										partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
										partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
										partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
										partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters["B1"];
										partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
										partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters["B2"];
										partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
										partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									}
									else
									{
										if (symX)
										{
											partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
											partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters["B1"];
											partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
											partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters["B2"];
											partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18911)];
											partMacro.Parameters[ResourceStrings.LookupString(18911)] = camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18903)];
											partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
											partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
										}
										if (symY)
										{
											partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
											partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
											partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
											partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
											partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18903)];
											partMacro.Parameters[ResourceStrings.LookupString(18911)] = camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18911)];
										}
									}
								}
								break;
							case 102:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
								}
								break;
							case 103:
								if (symX)
								{
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
								}
								break;
							case 106:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									// Code 106 with symX alone: after the first four writes,
									// macroCONTRAIRE is constructed from partMacro, and the next
									// four assignments read from it instead of partmacro, whose
									// values come from before those writes. Then key 18897 and B2
									// are mirrored across camShape.B, so B = 90 and 25 give 65.
									if (!symY)
									{
										macroCONTRAIRE = new PartMacro(partMacro);
										partMacro.Parameters["B1"] = macroCONTRAIRE.Parameters[ResourceStrings.LookupString(18903)];
										partMacro.Parameters[ResourceStrings.LookupString(18903)] = macroCONTRAIRE.Parameters["B1"];
										partMacro.Parameters[ResourceStrings.LookupString(18901)] = macroCONTRAIRE.Parameters[ResourceStrings.LookupString(18911)];
										partMacro.Parameters[ResourceStrings.LookupString(18911)] = macroCONTRAIRE.Parameters[ResourceStrings.LookupString(18901)];
										partMacro.Parameters[ResourceStrings.LookupString(18897)] = camShape.B - partMacro.Parameters[ResourceStrings.LookupString(18897)];
										partMacro.Parameters["B2"] = camShape.B - partMacro.Parameters["B2"];
									}
								}
								break;
							case 107:
							case 188:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters["B1"];
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									// Codes 107 and 188 share five swaps under symX; 188 also
									// negates Angle.
									if (SsTyp.ToInt32(0) == 188)
									{
										partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
									}
								}
								break;
							case 115:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B1"];
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									// Code 115 under symX exchanges Angle and DEco with two
									// looked-up keys, along with seven other pairs.
									partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters["Angle"];
									partMacro.Parameters["Angle"] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
								}
								break;
							case 132:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B2"];
									if (!symY)
									{
										partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
									}
								}
								break;
							case 142:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
									partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
									partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
								}
								break;
							case 148:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters["B1"];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
									partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
									// Code 148: after the swaps, a positive value under key 18901,
									// which the swaps do not touch, is mirrored across camShape.H
									// less the original key 18857. H = 100 with 30 and 10 gives
									// 60; zero or negative values stay as they are.
									if (partMacro.Parameters[ResourceStrings.LookupString(18901)] > 0)
									{
										partMacro.Parameters[ResourceStrings.LookupString(18901)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18901)] - partmacro.Parameters[ResourceStrings.LookupString(18857)];
									}
								}
								break;
							case 160:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters["B1"];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
									partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
									partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters["DEco"] = partMacro.Parameters["DEco"] * -1;
								}
								break;
							case 166:
								if (symX)
								{
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
									partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
									partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
								}
								break;
							case 169:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18903)];
								}
								break;
							case 170:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters["B1"];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
									partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
									partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters[ResourceStrings.LookupString(18857)];
									partMacro.Parameters[ResourceStrings.LookupString(18857)] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18940)];
									partMacro.Parameters[ResourceStrings.LookupString(18940)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
									partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
									// Code 170 does the same for key 18876, using the original key
									// 18901 as the width. Only positive values are mirrored.
									if (partMacro.Parameters[ResourceStrings.LookupString(18876)] > 0)
									{
										partMacro.Parameters[ResourceStrings.LookupString(18876)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18876)] - partmacro.Parameters[ResourceStrings.LookupString(18901)];
									}
								}
								break;
							case 172:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
								}
								break;
							case 187:
								if (symX)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B1"] = partmacro.Parameters["B2"];
									partMacro.Parameters["B2"] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
								}
								break;
							case 512:
							case 513:
								// Codes 512 and 513 negate Angle once for any flag setting,
								// including both flags.
								if (symX || symY)
								{
									partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
								}
								break;
							case 515:
								if (symX)
								{
									partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
									partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
									partMacro.Parameters["B2"] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters["B2"];
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
									partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18901)];
									partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18863)];
									partMacro.Parameters[ResourceStrings.LookupString(18863)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
								}
								// Code 515 with either flag mirrors key 18859 across camShape.A,
								// less key 18934, and trades Angle with DEco, reading partmacro.
								// This also runs under symX after the swaps above.
								if (symX || symY)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
									partMacro.Parameters[ResourceStrings.LookupString(18859)] = camShape.A - partmacro.Parameters[ResourceStrings.LookupString(18934)] - partmacro.Parameters[ResourceStrings.LookupString(18859)];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
								}
								break;
						}
					}
					break;
				case PartMacroGroup.Group2:
					// Group2 mostly moves the edge and level indexes rather than editing
					// parameters. Edges run 0 to 3. Adding or subtracting 2 pairs 0 with 2 and 1
					// with 3, while symY's 1 - edge and 5 - edge pair 0 with 1 and 2 with 3.
					// Levels 1 and 2 swap under symX.
					if (symX)
					{
						// Under symX the edge moves by 2 for plane O unless Categ is category
						// 18940, and also for category 18934 on plane V or H. The plane tests
						// exclude each other, so the edge moves at most once here.
						if (plan == PartPlane.O && Categ != ResourceStrings.LookupString(18940))
						{
							if (edgeMacro < 2)
							{
								edgeMacro += 2;
							}
							else
							{
								edgeMacro -= 2;
							}
						}
						if (Categ == ResourceStrings.LookupString(18934) && (plan == PartPlane.V || plan == PartPlane.H))
						{
							if (edgeMacro < 2)
							{
								edgeMacro += 2;
							}
							else
							{
								edgeMacro -= 2;
							}
						}
						if (nivmacro == 1)
						{
							nivmacro = 2;
						}
						else if (nivmacro == 2)
						{
							nivmacro = 1;
						}
					}
					if (symY)
					{
						// symY first pairs neighbouring edges, then moves by 2 again for category
						// 18934 on plane V or H. For example edge 0 with symY alone, category
						// 18934 and plane V goes 0 to 1, then 1 to 3.
						if (edgeMacro < 2)
						{
							edgeMacro = 1 - edgeMacro;
						}
						else
						{
							edgeMacro = 5 - edgeMacro;
						}
						if (Categ == ResourceStrings.LookupString(18934) && (plan == PartPlane.V || plan == PartPlane.H))
						{
							if (edgeMacro < 2)
							{
								edgeMacro += 2;
							}
							else
							{
								edgeMacro -= 2;
							}
						}
					}
					switch (SsTyp.ToInt32(0))
					{
						case 5:
							// Code 5: with both flags, category 18934 at level 1 or 2 trades Angle
							// and DEco. With symY alone, the A/B letter swaps when key 18911 is
							// positive and the category and level tests pass.
							if (symX && symY)
							{
								if (Categ == ResourceStrings.LookupString(18934) && (nivmacro == 1 || nivmacro == 2))
								{
									partMacro.Parameters["Angle"] = partmacro.Parameters["DEco"];
									partMacro.Parameters["DEco"] = partmacro.Parameters["Angle"];
								}
							}
							else if (symY)
							{
								if (((Categ == ResourceStrings.LookupString(18934) || Categ == ResourceStrings.LookupString(18928)) && (nivmacro == 1 || nivmacro == 2)) || Categ == ResourceStrings.LookupString(18940))
								{
									if (partMacro.Parameters[ResourceStrings.LookupString(18911)] > 0)
									{
										if (SsTyp[0] == 'A')
										{
											SsTyp = SsTyp.Replace('A', 'B');
										}
										else if (SsTyp[0] == 'B')
										{
											SsTyp = SsTyp.Replace('B', 'A');
										}
									}
								}
							}
							// For category 18851, symX forces level 1 whatever the swap above
							// produced, and exactly one flag moves the edge by 2 once more.
							if (Categ == ResourceStrings.LookupString(18851))
							{
								if (symX)
								{
									nivmacro = 1;
								}
								if (symX ^ symY)
								{
									if (edgeMacro < 2)
									{
										edgeMacro += 2;
									}
									else
									{
										edgeMacro -= 2;
									}
								}
							}
							break;
						case 29:
							if (symX || symY)
							{
								// Code 29: either flag swaps two pairs, and exactly one flag also
								// swaps B1 with key 18903.
								partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
								partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
								partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
								partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
							}
							if (symX ^ symY)
							{
								partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
								partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters["B1"];
							}
							break;
						case 39:
							if (symX && Categ == ResourceStrings.LookupString(18934))
							{
								partMacro.Parameters["DEco"] = partMacro.Parameters["DEco"] * -1;
							}
							break;
						case 44:
							if (symX || symY)
							{
								partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
								if (symX)
								{
									partMacro.Parameters["DEco"] = partMacro.Parameters["DEco"] * -1;
								}
							}
							break;
						case 45:
							if (symX ^ symY)
							{
								partMacro.Parameters[ResourceStrings.LookupString(18899)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
								partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18899)];
								partMacro.Parameters[ResourceStrings.LookupString(18934)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
								partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18934)];
							}
							break;
						case 50:
							if (symX)
							{
								partMacro.Parameters[ResourceStrings.LookupString(18853)] = partmacro.Parameters[ResourceStrings.LookupString(18849)];
								partMacro.Parameters[ResourceStrings.LookupString(18849)] = partmacro.Parameters[ResourceStrings.LookupString(18853)];
								partMacro.Parameters[ResourceStrings.LookupString(18855)] = partmacro.Parameters[ResourceStrings.LookupString(18861)];
								partMacro.Parameters[ResourceStrings.LookupString(18861)] = partmacro.Parameters[ResourceStrings.LookupString(18855)];
								partMacro.Parameters[ResourceStrings.LookupString(18851)] = partmacro.Parameters[ResourceStrings.LookupString(18878)];
								partMacro.Parameters[ResourceStrings.LookupString(18878)] = partmacro.Parameters[ResourceStrings.LookupString(18851)];
							}
							break;
						case 54:
							// Code 54: exactly one flag negates B2, and symY in category 18851
							// also negates key 18911, read from partmacro.
							if (symX ^ symY)
							{
								partMacro.Parameters["B2"] = -partmacro.Parameters["B2"];
							}
							if (symY && Categ == ResourceStrings.LookupString(18851))
							{
								partMacro.Parameters[ResourceStrings.LookupString(18911)] = -partmacro.Parameters[ResourceStrings.LookupString(18911)];
							}
							break;
					}
					// Category 18897 with code 7 under symX switches the level again. Together
					// with the symX switch above, level 1 or 2 ends where it began: 1 becomes 2,
					// then 1 again.
					if (Categ == ResourceStrings.LookupString(18897) && SsTyp.ToInt32(0) == 7 && symX)
					{
						if (nivmacro == 1)
						{
							nivmacro = 2;
						}
						else if (nivmacro == 2)
						{
							nivmacro = 1;
						}
					}
					break;
				case PartMacroGroup.Group3:
					if (symX)
					{
						// Group3: for codes other than 18, 19, 14 and 4, symX moves edges 0 and 2
						// into each other, only for category 18934, and swaps levels 1 and 2. The
						// rest of the X rules use the swapped level.
						if (SsTyp.ToInt32(0) != 18 && SsTyp.ToInt32(0) != 19 && SsTyp.ToInt32(0) != 14 && SsTyp.ToInt32(0) != 4)
						{
							if (edgeMacro == 0)
							{
								if (Categ == ResourceStrings.LookupString(18934))
								{
									edgeMacro = 2;
								}
							}
							else if (edgeMacro == 2)
							{
								if (Categ == ResourceStrings.LookupString(18934))
								{
									edgeMacro = 0;
								}
							}
							if (nivmacro == 1)
							{
								nivmacro = 2;
							}
							else if (nivmacro == 2)
							{
								nivmacro = 1;
							}
						}
						// At level 0 or 3, outside category 18928, one position is mirrored across
						// camShape.H depending on the code. Codes 15 and 16 mirror B2 less key
						// 18901, so H = 200, key 18901 = 20 and B2 = 50 give 130. Code 14 negates
						// two keys, codes 41 and 4 mirror one key each, and codes other than 36 to
						// 38 mirror key 18903.
						if (nivmacro == 0 || nivmacro == 3)
						{
							if (Categ != ResourceStrings.LookupString(18928))
							{
								if (SsTyp.ToInt32(0) == 15 || SsTyp.ToInt32(0) == 16)
								{
									partMacro.Parameters["B2"] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18901)] - partmacro.Parameters["B2"];
								}
								else if (SsTyp.ToInt32(0) == 14)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = partMacro.Parameters[ResourceStrings.LookupString(18901)] * -1;
									partMacro.Parameters[ResourceStrings.LookupString(18909)] = partMacro.Parameters[ResourceStrings.LookupString(18909)] * -1;
								}
								else if (SsTyp.ToInt32(0) == 41)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18901)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18901)];
								}
								else if (SsTyp.ToInt32(0) == 4)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18897)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18897)];
								}
								else if (SsTyp.ToInt32(0) != 36 && SsTyp.ToInt32(0) != 37 && SsTyp.ToInt32(0) != 38)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18903)];
								}
							}
						}
						// Angle is negated under symX, except for category 18940 at level 2.
						if (Categ != ResourceStrings.LookupString(18940) || nivmacro != 2)
						{
							partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
						}
						if (SsTyp.ToInt32(0) == 20 && nivmacro == 0)
						{
							// Code 20 moves key 18903 by the product of keys 18909 and 18911, read
							// from partMacro after earlier edits; above level 0 it is also
							// mirrored across camShape.B. With B = 100, value 40 and product 3 *
							// 5, level 0 gives 25 and higher levels give 45.
							partMacro.Parameters[ResourceStrings.LookupString(18903)] = partMacro.Parameters[ResourceStrings.LookupString(18903)] - partMacro.Parameters[ResourceStrings.LookupString(18909)] * partMacro.Parameters[ResourceStrings.LookupString(18911)];
						}
						else if (SsTyp.ToInt32(0) == 20 && nivmacro > 0)
						{
							partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.B - partMacro.Parameters[ResourceStrings.LookupString(18903)] - partMacro.Parameters[ResourceStrings.LookupString(18909)] * partMacro.Parameters[ResourceStrings.LookupString(18911)];
						}
						else if (SsTyp.ToInt32(0) == 5 && (nivmacro == 1 || nivmacro == 2))
						{
							partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.B - partMacro.Parameters[ResourceStrings.LookupString(18903)];
						}
						else if (SsTyp.ToInt32(0) == 15)
						{
							// Codes 15, 16, 37 and 38 get a new remainder from a looked-up string,
							// and the numeric tests below then use that new remainder.
							SsTyp = ResourceStrings.LookupString(18866);
						}
						else if (SsTyp.ToInt32(0) == 16)
						{
							SsTyp = ResourceStrings.LookupString(18871);
						}
						else if (SsTyp.ToInt32(0) == 37)
						{
							SsTyp = ResourceStrings.LookupString(18868);
						}
						else if (SsTyp.ToInt32(0) == 38)
						{
							SsTyp = ResourceStrings.LookupString(18825);
						}
						// Re-clone so that the symY rules read the values the X rules produced.
						partmacro = (PartMacro)partMacro.Clone();
					}
					if (symY)
					{
						if (SsTyp.ToInt32(0) != 18 && SsTyp.ToInt32(0) != 19 && SsTyp.ToInt32(0) != 14 && SsTyp.ToInt32(0) != 4)
						{
							if (edgeMacro == 0)
							{
								if (Categ == ResourceStrings.LookupString(18934))
								{
									edgeMacro = 2;
								}
							}
							else if (edgeMacro == 2)
							{
								if (Categ == ResourceStrings.LookupString(18934))
								{
									edgeMacro = 0;
								}
							}
						}
						if (Categ == ResourceStrings.LookupString(18928) && (SsTyp.ToInt32(0) == 18 || SsTyp.ToInt32(0) == 19))
						{
							// symY mirrors a position along the part length d. Codes 18 and 19 in
							// category 18928 also subtract the width under key 18903, and most
							// other codes mirror B1 alone, so d = 1000 and B1 = 250 give 750.
							partMacro.Parameters["B1"] = d - partmacro.Parameters["B1"] - partmacro.Parameters[ResourceStrings.LookupString(18903)];
						}
						else if (partMacro.Name == ResourceStrings.LookupString(18830))
						{
							partMacro.Parameters[ResourceStrings.LookupString(18911)] = d - partmacro.Parameters[ResourceStrings.LookupString(18911)];
						}
						else if (SsTyp.ToInt32(0) == 41)
						{
							partMacro.Parameters["B2"] = d - partmacro.Parameters["B2"];
						}
						else
						{
							partMacro.Parameters["B1"] = d - partmacro.Parameters["B1"];
							if (SsTyp.ToInt32(0) == 36 || SsTyp.ToInt32(0) == 37 || SsTyp.ToInt32(0) == 38)
							{
								// Codes 36 to 38 also subtract B2 and mirror key 18903 along d.
								// With d = 1000, B1 = 250 and B2 = 100, B1 becomes 750 and then
								// 650.
								partMacro.Parameters["B1"] = partMacro.Parameters["B1"] - partmacro.Parameters["B2"];
								partMacro.Parameters[ResourceStrings.LookupString(18903)] = d - partmacro.Parameters[ResourceStrings.LookupString(18903)];
							}
						}
						// Category 18851 at level 1 or 2, for any code but 34, mirrors key 18903
						// across camShape.B. The level here is the one symX may have swapped.
						if (Categ == ResourceStrings.LookupString(18851) && (nivmacro == 1 || nivmacro == 2) && SsTyp.ToInt32(0) != 34)
						{
							partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18903)];
						}
						if (SsTyp.ToInt32(0) == 1 || SsTyp.ToInt32(0) == 2 || SsTyp.ToInt32(0) == 3 || SsTyp.ToInt32(0) == 18 || SsTyp.ToInt32(0) == 19 || SsTyp.ToInt32(0) == 21)
						{
							// For codes 1, 2, 3, 18, 19 and 21 at level 0 or 3, symY negates
							// Angle. In category 18928, codes other than 18 and 19 also mirror key
							// 18903 across camShape.H, while 18 and 19 get new remainders from
							// looked-up strings.
							if (nivmacro == 0 || nivmacro == 3)
							{
								partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
								if (Categ == ResourceStrings.LookupString(18928))
								{
									if (SsTyp.ToInt32(0) != 18 && SsTyp.ToInt32(0) != 19)
									{
										partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.H - partMacro.Parameters[ResourceStrings.LookupString(18903)];
									}
									else if (SsTyp.ToInt32(0) == 18)
									{
										SsTyp = ResourceStrings.LookupString(18823);
									}
									else
									{
										SsTyp = ResourceStrings.LookupString(18820);
									}
								}
							}
						}
						else if (SsTyp.ToInt32(0) == 20)
						{
							// Code 20 under symY: above level 0, key 18903 is mirrored across
							// camShape.B less a product of two keys, and B1 is always reduced by
							// the product of two other keys.
							if (nivmacro > 0)
							{
								partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.B - partMacro.Parameters[ResourceStrings.LookupString(18903)] - partMacro.Parameters[ResourceStrings.LookupString(18911)] * partMacro.Parameters[ResourceStrings.LookupString(18909)];
							}
							partMacro.Parameters["B1"] = partMacro.Parameters["B1"] - partMacro.Parameters[ResourceStrings.LookupString(18901)] * partMacro.Parameters[ResourceStrings.LookupString(18897)];
						}
					}
					// Category 18940 at level 1: code 2 negates Angle under symX alone, and code 3
					// does so whenever symY is unset. These run after both flag blocks, so they
					// add to any negation made above.
					if (Categ == ResourceStrings.LookupString(18940) && nivmacro == 1)
					{
						if (SsTyp.ToInt32(0) == 2 && symX && !symY)
						{
							partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
						}
						else if (SsTyp.ToInt32(0) == 3 && !symY)
						{
							partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] * -1;
						}
					}
					// For remainders below 4 in category 18851 with symX at level 1 or 2, key
					// 18903 is taken from partmacro, which holds the post-X value: unchanged with
					// both flags, which replaces any symY change to it, or mirrored across
					// camShape.B with symX alone. Category 18897 code 3 at level 1 or 2 with
					// exactly one flag also mirrors it across B.
					if (SsTyp.ToInt32(0) < 4)
					{
						if (Categ == ResourceStrings.LookupString(18851))
						{
							if (symX && (nivmacro == 2 || nivmacro == 1))
							{
								if (symY)
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
								}
								else
								{
									partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18903)];
								}
							}
						}
						else if (Categ == ResourceStrings.LookupString(18897) && SsTyp.ToInt32(0) == 3)
						{
							if ((nivmacro == 2 || nivmacro == 1) && (symX ^ symY))
							{
								partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.B - partmacro.Parameters[ResourceStrings.LookupString(18903)];
							}
						}
					}
					// Category 18878: exactly one flag at level 1 or 2 mirrors key 18903 across
					// camShape.H, and symY mirrors B1 along d, reading partmacro.
					if (Categ == ResourceStrings.LookupString(18878))
					{
						if ((nivmacro == 1 || nivmacro == 2) && (symX ^ symY))
						{
							partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18903)];
						}
						if (symY)
						{
							partMacro.Parameters["B1"] = d - partmacro.Parameters["B1"];
						}
					}
					break;
				case PartMacroGroup.Group4:
					// Group4 has the single edge entry N, so only parameters change. symX mirrors
					// B1 across camShape.H for codes 1 and 20 outside category 18940, mirrors B1
					// and key 18903 for code 3, and swaps pairs for codes 13 and 22. The re-clone
					// then lets symY read those results.
					if (symX)
					{
						if ((SsTyp.ToInt32(0) == 1 || SsTyp.ToInt32(0) == 20) && Categ != ResourceStrings.LookupString(18940))
						{
							partMacro.Parameters["B1"] = camShape.H - partMacro.Parameters["B1"];
						}
						else if (SsTyp.ToInt32(0) == 3)
						{
							partMacro.Parameters["B1"] = camShape.H - partMacro.Parameters["B1"];
							partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.H - partMacro.Parameters[ResourceStrings.LookupString(18903)];
						}
						else if (SsTyp.ToInt32(0) == 13)
						{
							partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
							partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters["B1"];
						}
						else if (SsTyp.ToInt32(0) == 22)
						{
							partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18911)];
							partMacro.Parameters[ResourceStrings.LookupString(18911)] = partmacro.Parameters["B1"];
						}
						partmacro = (PartMacro)partMacro.Clone();
					}
					if (symY)
					{
						// Code 3 under symY mirrors crosswise, each of B1 and key 18903 taking H
						// minus the other. H = 100 with B1 = 10 and key 18903 = 30 gives B1 = 70
						// and key 18903 = 90.
						if (SsTyp.ToInt32(0) == 3)
						{
							partMacro.Parameters["B1"] = camShape.H - partmacro.Parameters[ResourceStrings.LookupString(18903)];
							partMacro.Parameters[ResourceStrings.LookupString(18903)] = camShape.H - partmacro.Parameters["B1"];
						}
						else if (SsTyp.ToInt32(0) == 11)
						{
							partMacro.Parameters[ResourceStrings.LookupString(18909)] = partmacro.Parameters[ResourceStrings.LookupString(18897)];
							partMacro.Parameters[ResourceStrings.LookupString(18897)] = partmacro.Parameters[ResourceStrings.LookupString(18909)];
						}
						else if (SsTyp.ToInt32(0) == 13)
						{
							partMacro.Parameters["B1"] = partmacro.Parameters[ResourceStrings.LookupString(18903)];
							partMacro.Parameters[ResourceStrings.LookupString(18903)] = partmacro.Parameters["B1"];
						}
						else if (SsTyp.ToInt32(0) == 26)
						{
							// Code 26 finds the leftover after whole repeats of a pitch along the
							// part. count is the truncated free length divided by the truncated
							// sum of key 18903 and B2, and B1 becomes the remainder plus B2. d =
							// 1000, B1 = 100, 200 and B2 = 50 give count 3 and B1 = 200. A pitch
							// sum below 1 truncates to 0, and the integer division throws
							// DivideByZeroException.
							int count = (int)(d - partmacro.Parameters["B1"]) / (int)(partmacro.Parameters[ResourceStrings.LookupString(18903)] + partmacro.Parameters["B2"]);
							double rest = d - partmacro.Parameters["B1"] - count * (partmacro.Parameters[ResourceStrings.LookupString(18903)] + partmacro.Parameters["B2"]) + partmacro.Parameters["B2"];
							partMacro.Parameters["B1"] = rest;
						}
					}
					break;
			}
			// Group3 edge fix-ups before the rebuild: category 18934 with code 6, and codes 15 to
			// 19, get edge 3. Its table entry is empty, so the rebuilt name has no edge letters.
			// These tests see SsTyp after any replacement made above.
			if (group == PartMacroGroup.Group3 && Categ == ResourceStrings.LookupString(18934) && SsTyp.ToInt32(0) == 6)
			{
				edgeMacro = 3;
			}
			if (group == PartMacroGroup.Group3 && (SsTyp.ToInt32(0) == 15 || SsTyp.ToInt32(0) == 16 || SsTyp.ToInt32(0) == 17 || SsTyp.ToInt32(0) == 18 || SsTyp.ToInt32(0) == 19))
			{
				edgeMacro = 3;
			}
			// Category 18934 with code 20 at level 1 or 2 gets a fixed name instead of a rebuilt
			// one: KFD for level 1 and KFG for level 2.
			if (group == PartMacroGroup.Group3 && Categ == ResourceStrings.LookupString(18934) && SsTyp.ToInt32(0) == 20 && (nivmacro == 1 || nivmacro == 2))
			{
				if (nivmacro == 1)
				{
					partMacro.Name = "KFD";
				}
				else
				{
					partMacro.Name = "KFG";
				}
			}
			else
			{
				// Otherwise the name is the level entry, the edge entry and the remainder joined
				// from the group's tables. Group1 with edge 1 and remainder A12 gives HA12. An
				// index left at -1 by parsing throws here.
				switch (group)
				{
					case PartMacroGroup.Group1:
						partMacro.Name = string.Format("{0}{1}{2}", nivMacroG1[nivmacro], prefixMacroG1[edgeMacro], SsTyp);
						break;
					case PartMacroGroup.Group2:
						partMacro.Name = string.Format("{0}{1}{2}", nivMacroG2[nivmacro], prefixMacroG2[edgeMacro], SsTyp);
						break;
					case PartMacroGroup.Group3:
						partMacro.Name = string.Format("{0}{1}{2}", nivMacroG3[nivmacro], prefixMacroG3[edgeMacro], SsTyp);
						break;
					case PartMacroGroup.Group4:
						partMacro.Name = string.Format("{0}{1}{2}", nivMacroG4[nivmacro], prefixMacroG4[edgeMacro], SsTyp);
						break;
				}
			}
			if (group == PartMacroGroup.Group3)
			{
				// For Group3 names equal to certain looked-up names, symX switches a parameter
				// between 0 and 1; any other value stays as it is.
				if (partMacro.Name == ResourceStrings.LookupString(18529) && symX)
				{
					if (partMacro.Parameters[ResourceStrings.LookupString(18911)] == 0)
					{
						partMacro.Parameters[ResourceStrings.LookupString(18911)] = 1;
					}
					else if (partMacro.Parameters[ResourceStrings.LookupString(18911)] == 1)
					{
						partMacro.Parameters[ResourceStrings.LookupString(18911)] = 0;
					}
				}
				if ((partMacro.Name == ResourceStrings.LookupString(18554) || partMacro.Name == ResourceStrings.LookupString(18547)) && symX)
				{
					if (partMacro.Parameters[ResourceStrings.LookupString(18897)] == 0)
					{
						partMacro.Parameters[ResourceStrings.LookupString(18897)] = 1;
					}
					else if (partMacro.Parameters[ResourceStrings.LookupString(18897)] == 1)
					{
						partMacro.Parameters[ResourceStrings.LookupString(18897)] = 0;
					}
				}
			}
			// For Group3 codes 2 and 3, an Angle beyond plus or minus 180 is moved back by 180
			// once: 200 becomes 20, -190 becomes -10, and 400 becomes 220.
			if (group == PartMacroGroup.Group3 && (SsTyp.ToInt32(0) == 2 || SsTyp.ToInt32(0) == 3))
			{
				if (partMacro.Parameters["Angle"] > 180)
				{
					partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] - 180;
				}
				if (partMacro.Parameters["Angle"] < -180)
				{
					partMacro.Parameters["Angle"] = partMacro.Parameters["Angle"] + 180;
				}
			}
			// With a negative shape length, Group3 adds d to one position parameter: key 18911 for
			// code 4, key 18897 for code 39, and B1 otherwise. A length of -500 with B1 = 30 gives
			// 530.
			if (reverse && group == PartMacroGroup.Group3)
			{
				if (SsTyp.ToInt32(0) == 4)
				{
					partMacro.Parameters[ResourceStrings.LookupString(18911)] = d + partMacro.Parameters[ResourceStrings.LookupString(18911)];
				}
				else if (SsTyp.ToInt32(0) == 39)
				{
					partMacro.Parameters[ResourceStrings.LookupString(18897)] = d + partMacro.Parameters[ResourceStrings.LookupString(18897)];
				}
				else
				{
					partMacro.Parameters["B1"] = d + partMacro.Parameters["B1"];
				}
			}
			// Success means a non-empty rebuilt name. The changes above remain on partMacro
			// whether or not the result is true.
			return partMacro.Name.Length > 0;
		}

		/// <summary>
		/// Returns what is left of name after the level entry and edge entry for the given indexes.
		/// It joins those two entries and keeps, through Right, the last name.Length minus their
		/// length characters. For Group1 with nivm 0 and edge 0 the joined entry is W, length 1, so
		/// WA12 gives A12. Only the joined length is used, not its letters, and an index of -1
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		static internal string GetSstyp(string name, int nivm, int edge, PartMacroGroup groupe)
		{
			string text = string.Empty;
			switch (groupe)
			{
				case PartMacroGroup.Group1:
					text = string.Format("{0}{1}", nivMacroG1[nivm], prefixMacroG1[edge]);
					break;
				case PartMacroGroup.Group2:
					text = string.Format("{0}{1}", nivMacroG2[nivm], prefixMacroG2[edge]);
					break;
				case PartMacroGroup.Group3:
					text = string.Format("{0}{1}", nivMacroG3[nivm], prefixMacroG3[edge]);
					break;
				case PartMacroGroup.Group4:
					text = string.Format("{0}{1}", nivMacroG4[nivm], prefixMacroG4[edge]);
					break;
			}
			return name.Right(name.Length - text.Length);
		}

		/// <summary>
		/// Finds the level index nivm and the edge index edge of a macro name for a group. Both are
		/// reset to -1 and stay -1 when nothing matches. It first looks for the first non-empty
		/// level entry the name starts with. If none, it looks for the first non-empty edge entry
		/// among the first three and sets level 0. If a level was found, it tests the name's start
		/// against a looked-up format applied to that level and each edge entry.
		/// </summary>
		static internal void GetMacroValues(string name, ref int nivm, ref int edge, PartMacroGroup grp)
		{
			string SuffPrefix;
			int found = -1;
			nivm = edge = -1;
			// The outer counter j only supplies the value stored in found. Any match happens while
			// j is 0, and later passes repeat the same tests. For Group3, DP12 matches DP at index
			// 0 before D is tried.
			for (int j = 0; j < 4 && found == -1; j++)
			{
				for (int i = 0; i < 4 && found == -1; i++)
				{
					SuffPrefix = string.Empty;
					switch (grp)
					{
						case PartMacroGroup.Group1:
							SuffPrefix = string.Format("{0}", nivMacroG1[i]);
							break;
						case PartMacroGroup.Group2:
							SuffPrefix = string.Format("{0}", nivMacroG2[i]);
							break;
						case PartMacroGroup.Group3:
							SuffPrefix = string.Format("{0}", nivMacroG3[i]);
							break;
						case PartMacroGroup.Group4:
							SuffPrefix = string.Format("{0}", nivMacroG4[i]);
							break;
					}
					// Empty entries are skipped here, which is why Group1 and Group4, whose level
					// lists are all empty, always fall through to the edge search.
					if (SuffPrefix.Length > 0 && string.Compare(name.Left(SuffPrefix.Length), SuffPrefix) == 0)
					{
						found = j;
						nivm = i;
					}
				}
			}
			if (found == -1)
			{
				for (int i = 0; i < 4 && found == -1; i++)
				{
					// Only edge entries 0 to 2 are tried, in order. For Group3 a name starting LR
					// matches L at index 1 before LR at index 2. For Group2 a name starting I, F
					// or M always matches a level entry first, so this search can only yield L
					// there.
					for (int k = 0; k < 3 && found == -1; k++)
					{
						SuffPrefix = string.Empty;
						switch (grp)
						{
							case PartMacroGroup.Group1:
								SuffPrefix = string.Format("{0}", prefixMacroG1[k]);
								break;
							case PartMacroGroup.Group2:
								SuffPrefix = string.Format("{0}", prefixMacroG2[k]);
								break;
							case PartMacroGroup.Group3:
								SuffPrefix = string.Format("{0}", prefixMacroG3[k]);
								break;
							case PartMacroGroup.Group4:
								SuffPrefix = string.Format("{0}", prefixMacroG4[k]);
								break;
						}
						if (SuffPrefix.Length > 0 && string.Compare(name.Left(SuffPrefix.Length), SuffPrefix) == 0)
						{
							found = i;
							nivm = 0;
							edge = k;
						}
					}
				}
			}
			else
			{
				// With a level found, each of the four edge entries is combined with the level
				// entry through the looked-up format and compared with the start of the name. This
				// loop has no empty-string skip, and the first match sets edge.
				for (int k = 0; k < 4 && edge == -1; k++)
				{
					SuffPrefix = string.Empty;
					switch (grp)
					{
						case PartMacroGroup.Group1:
							SuffPrefix = string.Format(ResourceStrings.LookupString(18497), nivMacroG1[nivm], prefixMacroG1[k]);
							break;
						case PartMacroGroup.Group2:
							SuffPrefix = string.Format(ResourceStrings.LookupString(18497), nivMacroG2[nivm], prefixMacroG2[k]);
							break;
						case PartMacroGroup.Group3:
							SuffPrefix = string.Format(ResourceStrings.LookupString(18497), nivMacroG3[nivm], prefixMacroG3[k]);
							break;
						case PartMacroGroup.Group4:
							SuffPrefix = string.Format(ResourceStrings.LookupString(18497), nivMacroG4[nivm], prefixMacroG4[k]);
							break;
					}
					if (string.Compare(name.Left(SuffPrefix.Length), SuffPrefix) == 0)
					{
						edge = k;
					}
				}
			}
		}

		/// <summary>
		/// Maps a profile category to the short code that RotateCopeMacro compares with looked-up
		/// strings. Several categories share a code, such as A, N and T, and any category not
		/// listed returns null, which makes every Categ equality test in RotateCopeMacro false.
		/// </summary>
		static internal string GetCategory(Profile_Category camCategory)
		{
			switch (camCategory)
			{
				case Profile_Category.A:
				case Profile_Category.N:
				case Profile_Category.T:
					return "Z";
				case Profile_Category.B:
				case Profile_Category.C:
					return "T";
				case Profile_Category.D:
				case Profile_Category.L:
					return "P";
				case Profile_Category._5:
				case Profile_Category._6:
				case Profile_Category.R:
					return "X";
				case Profile_Category.Y:
					return "I";
				case Profile_Category.M:
					return "A";
				case Profile_Category.P:
					return "B";
				case Profile_Category.F:
					return "D";
				case Profile_Category.G:
					return "D";
				case Profile_Category.E:
					return "Q";
				case Profile_Category._1:
					return "C";
				case Profile_Category.I:
					return "VB";
				case Profile_Category.U:
				case Profile_Category.Z:
					return "B";
				case Profile_Category._7:
				case Profile_Category._8:
					return "PS";
				default:
					return null;
			}
		}
		#endregion
	}
}
