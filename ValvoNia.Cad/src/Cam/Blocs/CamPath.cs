using System;
using System.Diagnostics;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Robot;
#region Namespace ValvoNia.Cad.Cam.Blocs
namespace ValvoNia.Cad.Cam.Blocs
{
	[DebuggerDisplay("niv={this.niv}, x={this.x}, y={this.y}, z={this.z}, Radius={this.radius}")]
	public class CamPath : CamBNiv, ICloneable
	{
		double x;
		double y;
		double z;
		double radius;
		PathChamfer chamfer;
		double v0;
		double v1;
		double v2;
		double v3;
		double v4;
		bool end;
		PathStatus status;
		PathProcess process;
		ScribingType type;
		ScribingProcessQuality quality;
		double depth;
		ScribingProcess scribingProcess;
		private int group;
		private int sequence;
		LeadcutType leadcutType;
		private bool reverseArcs;
		private bool edge;
		LeadInType leadInType;
		double leadInDim;
		LeadOutType leadOutType;
		double leadOutDim;
		bool leadInAuto;
		string toolDescription;

		public double X { get => x; set => x = value; } // 0
		public double Y { get => y; set => y = value; } // 1
		public double Z { get => z; set => z = value; } // 2
		public double Radius { get => radius; set => radius = value; } // 3
		public PathChamfer Chamfer { get => chamfer; set => chamfer = value; } // 4
		public double V0 { get => v0; set => v0 = value; } // 5
		public double V1 { get => v1; set => v1 = value; } // 6
		public double V2 { get => v2; set => v2 = value; } // 7
		public double V3 { get => v3; set => v3 = value; } // 8
		public double V4 { get => v4; set => v4 = value; } // 9
		public bool End { get => end; set => end = value; } // 10
		public PathStatus Status { get => status; set => status = value; } // 11
		/// <summary>
		/// The numbers in these trailing comments are property positions. They are one higher than
		/// the Scanf field index from Probe onward, because End has no field in the line.
		/// </summary>
		public PathProbe Probe { get => probe; set => probe = value; } // 12
		public PathProcess Process { get => process; set => process = value; } // 13
		public ScribingType Type { get => type; set => type = value; } // 14
		public ScribingProcessQuality ProcessQuality { get => quality; set => quality = value; } // 15
		public double Depth { get => depth; set => depth = value; } // 16
		public ScribingProcess ScribingProcess { get => scribingProcess; set => scribingProcess = value; } // 17
		public bool NewStructure { get => newStructure; set => newStructure = value; } // 18 Début structure décomposée
		public int Group { get => group; set => group = value; } // 19
		public int Sequence { get => sequence; set => sequence = value; } // 20
		public bool ReverseArcs { get => reverseArcs; set => reverseArcs = value; } // 21
		public bool Edge { get => edge; set => edge = value; } // 22
		public LeadcutType LeadcutType { get => leadcutType; set => leadcutType = value; } // 23
		public LeadInType LeadInType { get => leadInType; set => leadInType = value; } // 24
		public double LeadInDim { get => leadInDim; set => leadInDim = value; } // 25
		public LeadOutType LeadOutType { get => leadOutType; set => leadOutType = value; } // 26
		public double LeadOutDim { get => leadOutDim; set => leadOutDim = value; } // 27
		public bool LeadInAuto { get => leadInAuto; set => leadInAuto = value; } // 28
		public string ToolDescription { get => toolDescription; set => toolDescription = value; } // 29
		#region Variables
		/// <summary>
		/// Scanf and CopyFrom overwrite these initial values, but the parameterless constructor
		/// keeps them.
		/// </summary>
		PathProbe probe = PathProbe.Null;
		bool newStructure = true;
		#endregion
		#region Public methods 
		/// <summary>
		/// New Path
		/// </summary>
		public CamPath()
		{
		}
		/// <summary>
		/// New Path from instaanceine existante
		/// </summary>
		/// <param name="camPath">Path existante</param>
		public CamPath(CamPath camPath)
		{
			// CopyFrom dereferences the source, so the argument must not be null.
			CopyFrom(camPath);
		}
		/// <summary>
		/// New Path à partir d'une ligne du fichier REEL.CAE 
		/// </summary>
		/// <param name="niv">Niveau</param>
		/// <param name="buffer">Ligne du fichier REEL.CAE</param>
		public CamPath(Niveau niv, string buffer)
		{
			// The level is set before Scanf, because Scanf only fills the members that come from
			// the line.
			this.niv = niv;
			// Analyser la ligne du REEL.CAE
			Scanf(buffer);
		}

		public override void Scanf(string buffer)                                                   // Décodage de la ligne du CamPath, issue du fichier REEL.CAE
		{
			// The line is split into 29 fields. A null field leaves the current value untouched,
			// so a short line keeps the defaults, for example Probe stays PathProbe.Null.
			string[] morceaux = CCam.space_separation(buffer, 29, true);

			if (morceaux[0] != null)
				X = ConversionFunctions.StringToDouble(morceaux[0]);
			if (morceaux[1] != null)
				Y = ConversionFunctions.StringToDouble(morceaux[1]);
			if (morceaux[2] != null)
				Z = ConversionFunctions.StringToDouble(morceaux[2]);
			if (morceaux[3] != null)
				Radius = ConversionFunctions.StringToDouble(morceaux[3]);
			if (morceaux[4] != null)
				Chamfer = (PathChamfer)ConversionFunctions.StringToInt(morceaux[4]);
			if (morceaux[5] != null)
				V0 = ConversionFunctions.StringToDouble(morceaux[5]);
			if (morceaux[6] != null)
				V1 = ConversionFunctions.StringToDouble(morceaux[6]);
			if (morceaux[7] != null)
				V2 = ConversionFunctions.StringToDouble(morceaux[7]);
			if (morceaux[8] != null)
				V3 = ConversionFunctions.StringToDouble(morceaux[8]);
			if (morceaux[9] != null)
				V4 = ConversionFunctions.StringToDouble(morceaux[9]);
			if (morceaux[10] != null)
				Status = (PathStatus)ConversionFunctions.StringToInt(morceaux[10]);
			if (morceaux[11] != null)
				Probe = (PathProbe)ConversionFunctions.StringToInt(morceaux[11]);
			if (morceaux[12] != null)
				Process = (PathProcess)ConversionFunctions.StringToInt(morceaux[12]);
			if (morceaux[13] != null)
				Type = (ScribingType)ConversionFunctions.StringToInt(morceaux[13]);
			if (morceaux[14] != null)
				ProcessQuality = (ScribingProcessQuality)ConversionFunctions.StringToInt(morceaux[14]);
			if (morceaux[15] != null)
				Depth = ConversionFunctions.StringToDouble(morceaux[15]);
			if (morceaux[16] != null)
				this.ScribingProcess = (ScribingProcess)ConversionFunctions.StringToInt(morceaux[16]);

			// A line without this field is an old-format record, so NewStructure is forced to
			// false. ConvertOldStructure() at the end of Scanf then unpacks group and sequence from V3. Without
			// this branch the default of true would keep an old line from being converted.
			if (morceaux[17] != null)                                                               // Début structure décomposée
				this.NewStructure = ConversionFunctions.StringToInt(morceaux[17]) == 1 ? true : false;
			else
				this.newStructure = false;

			if (morceaux[18] != null)
				this.Group = ConversionFunctions.StringToInt(morceaux[18]);
			if (morceaux[19] != null)
				this.Sequence = ConversionFunctions.StringToInt(morceaux[19]);
			if (morceaux[20] != null)
				this.ReverseArcs = (ConversionFunctions.StringToInt(morceaux[20]) == 1 ? true : false);
			if (morceaux[21] != null)
				this.Edge = (ConversionFunctions.StringToInt(morceaux[21]) == 1 ? true : false);
			if (morceaux[22] != null)
				this.LeadcutType = (LeadcutType)ConversionFunctions.StringToInt(morceaux[22]);
			if(morceaux[23] != null)
				this.LeadInType=(LeadInType)ConversionFunctions.StringToInt(morceaux[23]);
			if (morceaux[24] != null)
				this.LeadInDim = ConversionFunctions.StringToDouble(morceaux[24]);
			if (morceaux[25] != null)
				this.LeadOutType = (LeadOutType)ConversionFunctions.StringToInt(morceaux[25]);
			if (morceaux[26] != null)
				this.LeadOutDim = ConversionFunctions.StringToDouble(morceaux[26]);
			if (morceaux[27] != null)
				this.LeadInAuto = (ConversionFunctions.StringToInt(morceaux[27]) == 1 ? true : false);
			if (morceaux[28] != null)
				this.ToolDescription = morceaux[28].Trim();

			// This must run after every field is read, because the conversion needs both V3 and
			// the final NewStructure value from the line.
			ConvertOldStructure();
		}

		public override void Printf(ref string buffer)                                              // Mise au format d'une ligne du Path pour le fichier REEL.CAE 
		{
			// Each field is padded on the right to a fixed width, and the widths must match what
			// Scanf's splitter expects. End is not written, so it does not survive a write and
			// read back. The field after ScribingProcess is the NewStructure flag, which is always
			// written as 1 once ConvertOldStructure() has run.
			buffer = $"{CCam.CamReel(X), -10}" +
					$"{CCam.CamReel(Y), -10}" +
					$"{CCam.CamReel(Z), -10}" +
					$"{CCam.CamReel(Radius), -7}" +
					$"{(int)Chamfer, -2}" +
					$"{CCam.CamReel(V0), -10}" +
					$"{CCam.CamReel(V1), -10}" +
					$"{CCam.CamReel(V2), -10}" +
					$"{CCam.CamReel(V3), -10}" +
					$"{CCam.CamReel(V4), -10}" +
					$"{(int)Status, -2}" +
					$"{(int)Probe, -2}" +
					$"{(int)Process, -2}" +
					$"{(int)Type, -2}" +
					$"{(int)ProcessQuality, -2}" +
					$"{CCam.CamReel(Depth), -10}" +
					$"{(int)this.ScribingProcess, -2}" +									// Méthode traitement
				$"{(this.newStructure ? 1 : 0), -2}" +
					$"{group, -3}" +
					$"{sequence, -32}" +
					$"{(this.reverseArcs ? 1 : 0), -2}" +
					$"{(this.edge ? 1 : 0), -2}" +
					$"{(int)this.leadcutType, -3}" +
					$"{(int)this.LeadInType, -3}" +
					$"{CCam.CamReel(this.LeadInDim), -10}" +
					$"{(int)this.LeadOutType, -3}" +
					$"{CCam.CamReel(this.LeadOutDim), -10}" +
					$"{(this.LeadInAuto ? 1 : 0), -3}" +
					$"{(!string.IsNullOrEmpty(this.toolDescription) ? this.toolDescription.Trim() : ""), -32}"
			;
		}

		/// <summary>
		/// The text shown is the fixed-width file line itself, so it changes whenever Printf
		/// changes.
		/// </summary>
		public override string ToString()                                                           // Affichage d'un CamPath pour message
		{
			string buffer = null;
			Printf(ref buffer);
			return buffer;
		}

		#region ICloneable 
		/// <summary>
		/// This is a shallow copy. The level reference is shared with the original, while the value
		/// fields and the immutable string are independent.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion
		/// <summary>
		/// A constant hash keeps equal points on equal hashes, since Equals compares every member.
		/// The cost is that every CamPath lands in the same bucket of a hash set or dictionary.
		/// </summary>
		public override int GetHashCode()                                                           // GetHashCode() doit être redéfinie dans une classe qui redéfinit Equals sinon ERREUR (Ex : a==b et Equal(a,b)=false 
		{
			return 1;   
		}

		/// <summary>
		/// Two points are equal only when the level and every member match, including End and
		/// ToolDescription. Doubles are compared exactly, so values that differ only by rounding
		/// are not equal.
		/// </summary>
		public override bool Equals(object obj)                                                     // Comparaison des 2 instances niveau par niveau puis membre membre 
		{
			if (obj == null) return false;
			CamPath camPath = obj as CamPath;
			if (camPath == null) return false;
			if (this.niv == camPath.niv)                                                           // Comparaison des niveaux 
				if (X == camPath.X && Y == camPath.Y)                                               // Comparaison des membres 
					if (Z == camPath.Z && Radius == camPath.Radius)
						if (Chamfer == camPath.Chamfer && V0 == camPath.V0)
							if (V1 == camPath.V1 && V2 == camPath.V2)
								if (V3 == camPath.V3 && End == camPath.End)
									if (V4 == camPath.V4 && Status == camPath.Status)
										if (Depth == camPath.Depth && this.ScribingProcess == camPath.ScribingProcess)
											if (Probe == camPath.Probe && Process == camPath.Process)
												if (Type == camPath.Type && ProcessQuality == camPath.ProcessQuality)
													if (newStructure == camPath.NewStructure && group == camPath.Group)
														if (sequence == camPath.Sequence && reverseArcs == camPath.ReverseArcs)
															if (edge == camPath.Edge && leadcutType == camPath.LeadcutType)
																if (leadInType == camPath.LeadInType && leadInDim == camPath.LeadInDim)
																	if (leadOutType == camPath.LeadOutType && leadOutDim == camPath.LeadOutDim)
																		if (leadInAuto == camPath.LeadInAuto)
																			if (toolDescription == camPath.ToolDescription) return true;
			return false;
		}

		/// <summary>
		/// Modifie le path pour signaler un arrêt (Noop)*
		/// </summary>
		public void SetEnd(bool value)
		{
			End = value;
		}

		public bool GetEnd()
		{
			return End;
		}

		/// <summary>
		/// This also runs ConvertOldStructure(), so copying an old-format point yields the converted point, not an
		/// exact copy. The source must not be null.
		/// </summary>
		public void CopyFrom(CamPath camPath)                                                       // Copie de "camPath" dans la classe courante
		{
			niv = camPath.niv;                                                                      // Niveau
			X = camPath.X;                                                                          // Coordonnées et rayon
			Y = camPath.Y;
			Z = camPath.Z;
			Radius = camPath.Radius;

			Chamfer = camPath.Chamfer;                                                              // Chanfrein, inclinaison et régate
			V0 = camPath.V0;
			V1 = camPath.V1;
			V2 = camPath.V2;
			V3 = camPath.V3;
			V4 = camPath.V4;

			End = camPath.End;                                                                      // Fin, statut det sonde
			Status = camPath.Status;
			Probe = camPath.Probe;

			Process = camPath.Process;                                                              // Méthodes d'usinage 
			Type = camPath.Type;
			ProcessQuality = camPath.ProcessQuality;
			Depth = camPath.Depth;
			this.ScribingProcess = camPath.ScribingProcess;

			newStructure = camPath.NewStructure;
			group = camPath.Group;
			sequence = camPath.Sequence;
			reverseArcs = camPath.ReverseArcs;
			edge = camPath.Edge;
			leadcutType = camPath.LeadcutType;
			leadInAuto = camPath.LeadInAuto;
			toolDescription = camPath.ToolDescription;
			leadInType = camPath.LeadInType;
			leadInDim = camPath.LeadInDim;
			leadOutType = camPath.LeadOutType;
			leadOutDim = camPath.LeadOutDim;
			ConvertOldStructure();
		}

		public Point3D ToPoint3D()
		{
			return new Point3D(X, Y, Z);
		}

		/// <summary>
		/// The casts to object avoid calling this operator recursively. Two nulls are equal, and
		/// exactly one null is not equal.
		/// </summary>
		public static bool operator ==(CamPath cmp1, CamPath cmp2)
		{
			if ((object)cmp1 == null)
				if ((object)cmp2 == null) return true;
			if ((object)cmp1 == null)
				if ((object)cmp2 != null) return false;
			if ((object)cmp1 != null)
				if ((object)cmp2 == null) return false;
			return cmp1.Equals(cmp2);
		}
		public static bool operator !=(CamPath cmp1, CamPath cmp2)
		{
			return !(cmp1 == cmp2);
		}
		#endregion
		#region Private methods 
		private void ConvertOldStructure()
		{
			// Old records pack group and sequence into V3 as group * 32768 + sequence, for example
			// V3 = 98310 gives group 3 and sequence 6. The cast truncates any fraction before the
			// division. After conversion V2 and V3 are cleared and NewStructure is set, so running
			// this again on the same point leaves it unchanged.
			if (!newStructure)                                                                      // Ancienne structure : groupe et séquence codés dans V3
			{
				v2 = 0;                                                                             // Ancien Path, l'information est inutilisable
				group = (int)v3 / 32768;                                                            // Nombre de chemins effectués
				sequence = (int)v3 % 32768;                                                         // Numéro du chemin
				v3 = 0;
				newStructure = true;                                                                // Conversion vers la structure décomposée
			}
		}
		#endregion
	} // fin de la classe
}
#endregion
