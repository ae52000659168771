/*
 * Turns a part's tooling macros into CAM records. Fold, notch and old-coping macros become
 * CamMacro or CamGrugeage items, and unmapped toolings become CamMachining items. Each Convert*
 * extension walks the part's tooling list, keeps one kind of item, converts it with the matching
 * ToCam or with inline parsing, and returns the converted items. Fold, notch and unmapped
 * conversions also append each item to the matching list of the CCam passed by ref. The nested
 * abstract BaseCamContourConverter<T> wraps one tooling and supplies default chamfer, level and
 * status values that subclasses override. It hands itself to Convert to build contours.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        static internal string profileCat = String.Empty;
        static internal string profileName = String.Empty;

        #region Macros & Plis

		/// <summary>
		/// Returns null when the part is null or has no macros at all, but returns an empty list
		/// when macros exist and none of them is a fold. Callers must handle both cases.
		/// </summary>
		internal static List<CamMacro> ConvertPartMacroFold(this Cam3D.ProjectStructure.Part part, ref CCam cam)
        {
            CamMacro mcr = null;
            if (part != null && part.GetToolings() != null && part.GetToolings().Macros != null && part.GetToolings().Macros.Count > 0)
            {
                List<CamMacro> result = new List<CamMacro>();
                foreach (var item in part.GetToolings().Macros)
                {
                    // Fold macros go through the shared ToCam. Its type switch has no Fold case,
                    // so type and ProcessQuality keep their default values.
                    if (item.Type == PartMacroType.Fold)
                    {

                        mcr = item.ToCam();
                        // ToCam returns null for a macro with an empty name or a part without a
                        // profile. Such macros are skipped, so the returned list and cam.MacroFold
                        // always hold the same items.
                        if (mcr != null)
                        {
                            // The cam argument is only added to and never reassigned, so the
                            // shared CCam collects results across calls.
                            cam.MacroFold.Add(mcr);
                            result.Add(mcr);
                        }
                    }

                }

                return result;
            }
            return null;
        }
        /// <summary>
        /// Same flow as the fold conversion, but it keeps Notch macros and appends them to
        /// cam.Notch. ToCam does handle Notch in its process switch, so type and quality are set
        /// from the macro's process.
        /// </summary>
        internal static List<CamMacro> ConvertPartNotchs(this Cam3D.ProjectStructure.Part part, ref CCam cam)
        {
            CamMacro mcr = null;
            if (part != null && part.GetToolings() != null && part.GetToolings().Macros != null && part.GetToolings().Macros.Count > 0)
            {
                List<CamMacro> result = new List<CamMacro>();
                foreach (var item in part.GetToolings().Macros)
                {
                    if (item.Type == PartMacroType.Notch)
                    {

                        mcr = item.ToCam();
                        if (mcr != null)
                        {
                            cam.Notch.Add(mcr);
                            result.Add(mcr);
                        }
                    }

                }

				return result;
            }
            return null;
        }

        /// <summary>
        /// Builds CamGrugeage records by hand from old-style coping macros. It follows the same
        /// null-versus-empty return rule as the other converters.
        /// </summary>
        internal static List<CamGrugeage> ConvertPartGrugeage(this Cam3D.ProjectStructure.Part part, ref CCam cam)
        {
            CamGrugeage mcr = null;
            if (part != null && part.GetToolings() != null && part.GetToolings().Macros != null && part.GetToolings().Macros.Count > 0)
            {
                List<CamGrugeage> result = new List<CamGrugeage>();
                foreach (var item in part.GetToolings().Macros)
                {
                    if (item.Type == PartMacroType.OldCoping)
                    {
                        // Old-style coping names have "SPRG" removed first; the rest is read by
                        // character position: index 0 gives the position type, index 1 the level,
                        // index 2 htbas, index 3 debfin, and everything from index 4 on gives
                        // sstyp. A remainder shorter than four characters makes Substring throw
                        // and stops the whole conversion.
                        mcr = new CamGrugeage();
                        // Replace removes every occurrence of "SPRG", not only a leading one.
                        // Example: "SPRGCBH212" becomes "CBH212", which gives position 'C', level
                        // 'B' (AILE_SUP), htbas 'H', debfin '2' and sstyp read from "12".
                        var name = item.Name.Replace("SPRG", "");
                        var niv = Convert.ToChar(name.Substring(1, 1));
                        // Only 'A', 'B' and 'C' set a level. Any other character falls to default
                        // and leaves niv at its initial value.
                        switch (niv)
                        {
                            case 'A':
                                mcr.niv = Niveau.AILE_INF;
                                break;
                            case 'B':
                                mcr.niv = Niveau.AILE_SUP;
                                break;
                            case 'C':
                                mcr.niv = Niveau.AME;
                                break;
                            default:
                                break;
                        }

                        var pos = Convert.ToChar(name.Substring(0, 1));
                        // There is no default branch, so a position character other than A, B, C
                        // or R leaves typ unset.
                        switch (pos)
                        {
                            case 'A':
                                // Convert.ToChar(int) yields the character with code 1, not the
                                // digit '1'. Position 'R' therefore stores the control character
                                // with code 4.
                                mcr.typ = Convert.ToChar(1);
                                break;
                            case 'B':
                                mcr.typ = Convert.ToChar(2);
                                break;
                            case 'C':
                                mcr.typ = Convert.ToChar(3);
                                break;
                            case 'R':
                                mcr.typ = Convert.ToChar(4);
                                break;
                        }

                        mcr.debfin = Convert.ToChar(name.Substring(3, 1));
                        
                        // These parameters use single-digit keys such as "ISO_0" and are read with
                        // the indexer without a presence check. The macro ToCam below uses
                        // two-digit keys and falls back to 0.0.
                        mcr.d = item.Parameters["ISO_0"];
                        mcr.r = item.Parameters["ISO_1"];
                        mcr.e = item.Parameters["ISO_2"];
                        mcr.htbas = Convert.ToChar(name.Substring(2, 1));
                        mcr.alpha = item.Parameters["ISO_3"];
                        mcr.beta = item.Parameters["ISO_6"];
                        mcr.a = item.Parameters["ISO_7"];
                        mcr.b = item.Parameters["ISO_8"];
                        mcr.c= item.Parameters["ISO_9"];
                        mcr.g = item.Parameters["ISO_16"];
                        mcr.t = item.Parameters["ISO_19"];
                        // Everything after the fourth character is passed as the number text, with
                        // 0 as the second argument. For "CBH212" that text is "12".
                        mcr.sstyp = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)name.Substring(4, name.Length-4), 0);
                        // Unlike the fold and notch converters, this record goes only into the
                        // returned list, not into any list on cam.
                        result.Add(mcr);
                    }

                }
                return result;
            }
            return null;
        }



		/// <summary>
		/// Returns null for a null macro, an empty name or a part with no profile. Otherwise it
		/// always returns a CamMacro whose numeric fields are filled from ISO_* parameters.
		/// </summary>
		public static CamMacro ToCam(this Cam3D.Toolings.PartMacro macro)
		{
			if (macro != null && !String.IsNullOrEmpty(macro.Name))
			{
				if (macro.GetPart().GetProfile() != null)
				{
					CamMacro cam = new CamMacro();
					// Coping, Notch and Sp share one mapping from the process, where each HD
					// variant gives MacroProcessQuality.HD. Milling macros are always Milling at
					// Default quality. Any other macro type, or a process outside the five listed,
					// leaves type and ProcessQuality at their defaults.
					switch (macro.Type)
					{
						case PartMacroType.Coping: 
						case PartMacroType.Notch:
						case PartMacroType.Sp:
							PartMacroProcess process = macro.Process;
							switch (process)
							{
								case PartMacroProcess.OxycuttingHD:
									cam.type = MacroType.Oxycutting;
									cam.ProcessQuality = MacroProcessQuality.HD;

								break;
								case PartMacroProcess.Oxycutting:
									cam.type = MacroType.Oxycutting;
									cam.ProcessQuality = MacroProcessQuality.Default;

								break;
								case PartMacroProcess.PlasmaHD:
									cam.type = MacroType.Plasma;
									cam.ProcessQuality = MacroProcessQuality.HD;

								break;
								case PartMacroProcess.Plasma:
									cam.type = MacroType.Plasma;
									cam.ProcessQuality = MacroProcessQuality.Default;

								break;
								case PartMacroProcess.Milling:
									cam.type = MacroType.Milling;
									cam.ProcessQuality = MacroProcessQuality.Default;
								break;
							}
							break;
						case PartMacroType.Milling:
							cam.type = MacroType.Milling;
							cam.ProcessQuality = MacroProcessQuality.Default;
							break;
					}

					cam.nom = macro.Name;

					// Each field follows one rule: take the parameter if its key exists, otherwise
					// 0.0. A missing key therefore never throws, and the result cannot tell a zero
					// parameter from an absent one.
					if (macro.Parameters.Dictionary.ContainsKey("ISO_00"))
                        cam.a = macro.Parameters["ISO_00"];
					else
						cam.a = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_01"))
                        cam.b = macro.Parameters["ISO_01"];
					else
						cam.b = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_02"))
                        cam.c = macro.Parameters["ISO_02"];
					else
						cam.c = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_03"))
                        cam.d = macro.Parameters["ISO_03"];
					else
						cam.d = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_04"))
                        cam.e = macro.Parameters["ISO_04"];
					else
						cam.e = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_05"))
                        cam.f = macro.Parameters["ISO_05"];
					else
						cam.f = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_06"))
                        cam.g = macro.Parameters["ISO_06"];
					else
						cam.g = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_07"))
                        cam.h = macro.Parameters["ISO_07"];
					else
						cam.h = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_08"))
                        cam.i = macro.Parameters["ISO_08"];
					else
						cam.i = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_09"))
                        cam.j = macro.Parameters["ISO_09"];
					else
						cam.j = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_10"))
                        cam.k = macro.Parameters["ISO_10"];
					else
						cam.k = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_11"))
                        cam.l = macro.Parameters["ISO_11"];
					else
						cam.l = 0.0;

					if (macro.Parameters.Dictionary.ContainsKey("ISO_12"))
                        cam.m = macro.Parameters["ISO_12"];
					else
						cam.m = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_13"))
                        cam.n = macro.Parameters["ISO_13"];
					else
						cam.n = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_14"))
                        cam.o = macro.Parameters["ISO_14"];
					else
						cam.o = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_15"))
                        cam.p = macro.Parameters["ISO_15"];
					else
						cam.p = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_16"))
                        cam.q = macro.Parameters["ISO_16"];
					else
						cam.q = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_17"))
                        cam.r = macro.Parameters["ISO_17"];
					else
						cam.r = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_18"))
                        cam.s = macro.Parameters["ISO_18"];
					else
						cam.s = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_19"))
                        cam.t = macro.Parameters["ISO_19"];
					else
						cam.t = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_20"))
                        cam.u = macro.Parameters["ISO_20"];
					else
						cam.u = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_21"))
                        cam.v = macro.Parameters["ISO_21"];
					else
						cam.v = 0.0;

					// Keys ISO_22 and ISO_23 are not read. ISO_24 and ISO_25 go to w and z, so the
					// fields x and y are not set by this method.
					if (macro.Parameters.Dictionary.ContainsKey("ISO_24"))
                        cam.w = macro.Parameters["ISO_24"];
					else
						cam.w = 0.0;
					if (macro.Parameters.Dictionary.ContainsKey("ISO_25"))
                        cam.z = macro.Parameters["ISO_25"];
					else
						cam.z = 0.0;


					// The angle and diameter values come from ISO_30, ISO_31 and ISO_33. ISO_32 is
					// not read.
					if (macro.Parameters.Dictionary.ContainsKey("ISO_30"))
                        cam.alpha = macro.Parameters["ISO_30"];
					else
						cam.alpha = 0.0;

					if (macro.Parameters.Dictionary.ContainsKey("ISO_31"))
                        cam.beta = macro.Parameters["ISO_31"];
					else
						cam.beta = 0.0;

					if (macro.Parameters.Dictionary.ContainsKey("ISO_33"))
                        cam.dia = macro.Parameters["ISO_33"];
					else
						cam.dia = 0.0;

					// Only Normal and DoNotMachine are mapped. Any other status leaves cam.status
					// at its default, whereas the contour Status property throws in that case.
					Cam3D.ToolingStatus talStatus = macro.Status;

					if (talStatus == Cam3D.ToolingStatus.Normal)
						cam.status = MacroStatus.Normal;
					else if (talStatus == Cam3D.ToolingStatus.DoNotMachine)
						cam.status = MacroStatus.DoNotMachine;


					return cam;



				}
			}
			return null;
		}


		/// <summary>
		/// Returns null for a null part or an empty or missing unmapped list. Otherwise every item
		/// is converted and added both to the result and to cam.Machining.
		/// </summary>
		internal static List<CamMachining> ConvertPartUnmappedToolings(this Cam3D.ProjectStructure.Part part, ref Cam.CCam cam)
		{
			if (part!=null)
			{
				var tooling = part.GetToolings();
				// The null-conditional chain makes a null tooling container or a null list compare
				// as false, so neither throws here.
				if (tooling?.UnmappedToolings?.Count > 0)
				{
					var result = new List<CamMachining>();
					foreach (var item in part.GetToolings().UnmappedToolings)
                    {
						// The converter below always builds a new object, so no null check is
						// done. A null list entry would throw when its Name is read.
						var camItem= item.ToCam();
						result.Add(camItem);
						cam.Machining.Add(camItem);
					}
					return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Maps one unmapped tooling to a machining record. Both quantity fields start from
		/// InstanceCount, and the description is copied into Comment as well.
		/// </summary>
		public static CamMachining ToCam(this Cam3D.Toolings.PartUnmappedTooling unmappedTooling)
		{
			return new CamMachining()
			{
				Correspondence = Base.Enums.Usinage.Indifférent,
				Name = unmappedTooling.Name,
				BaseQuantity = unmappedTooling.InstanceCount,
				Quantity = unmappedTooling.InstanceCount,
				Description = unmappedTooling.Description,
				Comment = unmappedTooling.Description
			};
		}

        #endregion
        #region Contours

        public abstract partial class BaseCamContourConverter<T> : ICamContourConverter where T : ValvoNia.Cad.Cam3D.Toolings.PartTooling
        {
            /// <summary>
            /// Set once in the constructor and exposed read-only. GetPart and Status dereference
            /// it, so it must not be null.
            /// </summary>
            private T item;
            public T Item => item;

            public BaseCamContourConverter(T item)
            {
                this.item = item;
            }

            /// <summary>
            /// These defaults mean no chamfer with zero values at the AME level. Subclasses
            /// override only what differs for their tooling kind.
            /// </summary>
            public virtual ValvoNia.Cad.Cam.Blocs.ContourChamfer DefaultChamferType { get { return ValvoNia.Cad.Cam.Blocs.ContourChamfer.None; } }
            public virtual Niveau Level { get { return Niveau.AME; } }
            public virtual double DefaultChamferV0 { get { return 0; } }
            public virtual double DefaultChamferV1 { get { return 0; } }
            public virtual double DefaultChamferV2 { get { return 0; } }
            public virtual double DefaultChamferV3 { get { return 0; } }

            public abstract ValvoNia.Cad.Geometry.Geometry3D.Path3D Path { get; }
            public abstract ValvoNia.Cad.Cam3D.PartPlane Plane { get; }
            public abstract ValvoNia.Cad.Cam.Blocs.ContourProcess Process { get; }

            public virtual string ToolDescription { get { return String.Empty; } }
            public abstract System.Collections.Generic.List<ValvoNia.Cad.Cam3D.Toolings.PartChamfer> GetChamfers();
            public ValvoNia.Cad.Cam3D.ProjectStructure.Part GetPart() { return this.Item.GetPart(); }

            /// <summary>
            /// Maps the wrapped tooling's status: Normal and DoNotMachine map directly, and any
            /// other value throws InvalidOperationException.
            /// </summary>
            public virtual ValvoNia.Cad.Cam.Blocs.ContourStatus Status 
            { 
                get 
                {
                    var st = this.Item.Status;
                    if (st == ValvoNia.Cad.Cam3D.ToolingStatus.Normal) return ValvoNia.Cad.Cam.Blocs.ContourStatus.Normal;
                    if (st == ValvoNia.Cad.Cam3D.ToolingStatus.DoNotMachine) return ValvoNia.Cad.Cam.Blocs.ContourStatus.DoNotMachine;
                    throw new System.InvalidOperationException();
                } 
            }

            /// <summary>
            /// Passes this converter and both flags to Convert and returns its list. By default,
            /// usePartOrigin is true and limitHalfCircle is false.
            /// </summary>
            public System.Collections.Generic.List<ValvoNia.Cad.Cam.Blocs.CamContour> ToCamContour(bool usePartOrigin=true, bool limitHalfCircle=false) { return Convert(this, usePartOrigin, limitHalfCircle); }
            
        }

       
        #endregion
    }
}
