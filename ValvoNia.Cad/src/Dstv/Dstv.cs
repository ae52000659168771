/*
 * Holds one part in DSTV form: a header entity and lists of contour, hole, marking and other block
 * entities. WriteTo writes them as text in a fixed order, header first and "EN" last, and
 * WriteToPartFile and ToDstvString send that output to a file or return it as a string. The header
 * entity is built with a reference to this object. The format-string properties derive their
 * patterns from DigitNumber and NordaVanFormating. CheckTDim can swap header dimensions of a T
 * profile according to the extents of its contour points.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Dstv {
    [DebuggerDisplay("{this.StEntity}")]
    public class Dstv : ICadObject, ICloneable {
        /// <summary>
        /// Header entity, created in every constructor and written before any block.
        /// </summary>
        protected StEntity stEntity;
		protected List<BoEntity> holeCollection;
		protected List<SiEntity> markCollection;
		protected List<AkEntity> akCollection;
		/// <summary>
		/// Inner contours reuse AkEntity but are written under "IK" headers instead of "AK".
		/// </summary>
		protected List<AkEntity> ikCollection;
		protected List<KoEntity> koCollection;
		protected List<KaEntity> kaCollection;

		public StEntity StEntity {
			get { return stEntity; }
			set { stEntity = value; }
		}
		public List<BoEntity> HoleCollection {
			get { return holeCollection; }
			set { holeCollection = value; }
		}
		public List<SiEntity> MarkCollection {
			get { return markCollection; }
			set { markCollection = value; }
		}
		public List<AkEntity> AkCollection {
			get { return akCollection; }
			set { akCollection = value; }
		}
		public List<AkEntity> IkCollection {
			get { return ikCollection; }
			set { ikCollection = value; }
		}
		public List<KoEntity> KoCollection {
			get { return koCollection; }
			set { koCollection = value; }
		}
		public List<KaEntity> KaCollection {
			get { return kaCollection; }
			set { kaCollection = value; }
		}
		
		public string Extension {
			get { return this.@extension; }
			set { this.@extension = value; }
		}
		
		/// <summary>
		/// Only 0, 1 and "anything else" are told apart by the format properties, so 2 and 5 give
		/// the same patterns.
		/// </summary>
		private int digitNumber = 2;
		protected string @extension = ".nc1";
		
		public int DigitNumber {
			get { return digitNumber; }
			set { digitNumber = value; }
		}
		
		private bool nordaVanFormating = false;
		public bool NordaVanFormating {
			get { return this.nordaVanFormating; }
			set { this.nordaVanFormating = value; }
		}

		/// <summary>
		/// String de formatage des nombres décimaux du DSTV
		/// </summary>
		public string FloatFormat {
			// With the default of 2 digits and no NordaVanFormating, "{0:0.0##}" turns 7 into
			// "7.0" and 7.1234 into "7.123". With NordaVanFormating set, "{0:0.0#}" gives "7.0"
			// and "7.12". With zero digits and no NordaVanFormating, up to two decimals are still
			// written.
			get {
				if( digitNumber == 0 ) {
					if( nordaVanFormating == true ) {
						return "{0:0}";
					}
					else {
						return "{0:0.##}";
					}
				}
				else if( digitNumber == 1 ) {
					if( nordaVanFormating == true ) {
						return "{0:0.#}";
					}
					else {
						return "{0:0.#}";
					}
				}
				else {
					if( nordaVanFormating == true ) {
						return "{0:0.0#}";
					}
					else {
						return "{0:0.0##}";
					}
				}
			}
		}

		public string IntFormat {
			get { return "{0:0}"; }
		}

		/// <summary>
		/// Format used for contour coordinates. It follows the same DigitNumber value, but with
		/// zero digits and no NordaVanFormating it still writes two decimals, so 7 becomes "7.00".
		/// </summary>
		public string AkFloatFormat {
			get {
				if( AkDigitNumber == 0 ) {
					if( nordaVanFormating == true ) {
						return "{0:0}";
					}
					else {
						return "{0:0.00}";
					}
				}
				else if( AkDigitNumber == 1 ) {
					if( nordaVanFormating == true ) {
						return "{0:0.0}";
					}
					else {
						return "{0:0.0}";
					}
				}
				else {
					if( nordaVanFormating == true ) {
						return "{0:0.0#}";
					}
					else {
						return "{0:0.0#}";
					}
				}
			}
		}

		/// <summary>
		/// Format for header values. It ignores NordaVanFormating and always keeps at least one
		/// decimal.
		/// </summary>
		public string StFloatFormat {
			get {
				if( AkDigitNumber == 0 ) {
					return "{0:0.00}";
				}
				else if( AkDigitNumber == 1 ) {
					return "{0:0.0#}";
				}
				else {
					return "{0:0.0#}";
				}
			}
		}

		/// <summary>
		/// Read-only view of digitNumber, so AkFloatFormat and StFloatFormat change whenever
		/// DigitNumber is set.
		/// </summary>
		public int AkDigitNumber {
			get { return this.digitNumber; }
		}

		/// <summary>
		/// Every collection starts non-null and empty. The setters accept null, which is why
		/// WriteTo checks each list for null.
		/// </summary>
		public Dstv() {
			this.stEntity = new StEntity( this );
			this.akCollection = new List<AkEntity>();
			this.ikCollection = new List<AkEntity>();
			this.holeCollection = new List<BoEntity>();
			this.digitNumber = 2;
			this.nordaVanFormating = false;
			markCollection = new List<SiEntity>();
			koCollection = new List<KoEntity>();
			kaCollection = new List<KaEntity>();
			extension = ".nc1";
		}		
		
		public Dstv( string extension ) : this() {
			this.@extension = extension;
		}

		public Dstv( Dstv clone ) : this() {}
		
		public void WriteToPartFile( string outputFolderPath ) {
			
			// The file name is "St_" plus the header's Piece plus the extension, for example Piece
			// "P12" with ".nc1" gives "St_P12.nc1".
			StreamWriter writer = new StreamWriter( Path.Combine( outputFolderPath, string.Format( "St_{0}" + this.@extension, this.StEntity.Piece ) ) );
			try {
				this.WriteTo( writer );
				writer.Flush();
				writer.Close();
			}
			finally {
				// Runs even when WriteTo throws, so the file handle is released on failure.
				if( writer != null )
					((IDisposable)(writer)).Dispose();
			}
		}

		public void WriteTo( StreamWriter writer ) {
			this.stEntity.WriteTo( writer );

			if( this.akCollection != null ) {
				// A header line is written when the face differs from the previous entity's face
				// or the entity marks a new contour. For faces WEB, WEB, TOP_FLANGE with no Start
				// flags, "AK" appears before the first and third entries only. Starting from
				// UNKNOW normally makes the first entity open a block.
				DstvNiv tmp = DstvNiv.UNKNOW;
				foreach( AkEntity ak in this.akCollection ) {
					if( ( ak.Niv != tmp ) || ak.Start  ) {
						writer.WriteLine( "AK" );
					}
					ak.WriteTo( writer );
					tmp = ak.Niv;
				}
			}

			if( ikCollection != null && ikCollection.Count > 0 ) {
				DstvNiv tmp = DstvNiv.UNKNOW;
				foreach( AkEntity ak in this.ikCollection ) {
					if( ( ak.Niv != tmp ) || ak.Start ) {
						writer.WriteLine( "IK" );
					}
					ak.WriteTo( writer );
					tmp = ak.Niv;
				}
			}

			if( this.holeCollection != null && this.holeCollection.Count > 0 ) {
				// Holes and marks get one header for the whole list, whatever their faces.
				writer.WriteLine( "BO" );
				foreach( BoEntity bo in this.holeCollection ) {
					bo.WriteTo( writer );
				}
			}

			if( this.markCollection != null && this.markCollection.Count > 0 ) {
				writer.WriteLine( "SI" );
				foreach( SiEntity markEnt in this.markCollection ) {
					markEnt.WriteTo( writer );
				}
			}

			if( koCollection != null && koCollection.Count > 0 ) {
				DstvNiv tmp = DstvNiv.UNKNOW;
				foreach( KoEntity ko in koCollection ) {
					if( ( ko.Niv != tmp || ko.Start ) ) {
						// The header text is the DstvKoType member name of ko.Block, so renaming a
						// member changes the written file.
						string line = Enum.GetName( typeof( DstvKoType ), ko.Block );
						writer.WriteLine( line );
					}
					ko.WriteTo( writer );
					tmp = ko.Niv;
				}
			}

			if( kaCollection != null && kaCollection.Count > 0 ) {
				writer.WriteLine( "KA" );
				foreach( KaEntity ka in kaCollection ) {
					ka.WriteTo( writer );
				}
			}
			// Always written, so an object with only a header still ends with "EN".
			writer.WriteLine( "EN" );
		}
		
		public string ToDstvString() {
			string dstvStr = null;
			using( MemoryStream mStream = new MemoryStream() ) {
				using( StreamWriter writer = new StreamWriter( mStream ) ) {
					this.WriteTo( writer );
					// Flush pushes buffered text into the memory stream before rewinding. Without
					// it, the reader could see no data.
					writer.Flush();
					mStream.Position = 0;
					using( StreamReader sReader = new StreamReader( mStream ) ) {
						dstvStr = sReader.ReadToEnd();
					}
				}
			}
			return dstvStr;
		}

		#region Fonctions pour le Formatage des profiles
		/// <summary>
		/// Only AK contours are examined, and only when the header says PRF_T and both web and
		/// flange points exist. If the web's Y span matches the flange width within 0.01, or the
		/// flange's Y span matches the profile height, height and width are treated as swapped. For
		/// example, height 100, width 150 and web points from Y 0 to 150 give webDim 150, which
		/// triggers the swap. Both height/width and web/flange thickness are then exchanged.
		/// </summary>
		public void CheckTDim() {
			if( this.stEntity.Code_prf == DstvProfil.PRF_T ) {
				// Starting at the opposite extremes lets the first matching point set both bounds.
				double minWeb = Double.MaxValue;
				double maxWeb = Double.MinValue;

				double minFlange = Double.MaxValue;
				double maxFlange = Double.MinValue;

				bool webVU = false;
				bool flangeVU = false;

				foreach( AkEntity segmentEnt in this.akCollection ) {
					if( (segmentEnt.Niv == DstvNiv.WEB) || ( segmentEnt.Niv == DstvNiv.BACK_WEB) ) {
						webVU = true;
						if( segmentEnt.Y < minWeb ) {
							minWeb = segmentEnt.Y;
						}
						if( segmentEnt.Y > maxWeb ) {
							maxWeb = segmentEnt.Y;
						}
					}
					else if( ( segmentEnt.Niv == DstvNiv.TOP_FLANGE ) || ( segmentEnt.Niv == DstvNiv.BOTTOM_FLANGE ) ) {
						flangeVU = true;
						if( segmentEnt.Y < minFlange ) {
							minFlange = segmentEnt.Y;
						}
						if( segmentEnt.Y > maxFlange ) {
							maxFlange = segmentEnt.Y;
						}
					}
				}

				if( ( webVU == true ) && ( flangeVU == true ) ) {
					double webDim = Math.Abs( maxWeb - minWeb );
					double flangeDim = Math.Abs( maxFlange - minFlange );

					bool needSwitch = false;
					if( ( Math.Abs( webDim - stEntity.Flange_width ) < 0.01 ) || ( Math.Abs( flangeDim - stEntity.Profil_height ) < 0.01 ) ) {
						needSwitch = true;
					}

					if( needSwitch ) {
						double tmp = stEntity.Profil_height;
						stEntity.Profil_height = stEntity.Flange_width;
						stEntity.Flange_width = tmp;

						tmp = stEntity.Web_thick;
						stEntity.Web_thick = stEntity.Flange_thick;
						stEntity.Flange_thick = tmp;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// S'occupe de cloner le profile
		/// </summary>
		public object Clone() {
			return new Dstv( this );
		}

        public CadFileType FileType 
        {
            // Identifies this object as DSTV data through the ICadObject interface.
            get { return CadFileType.DSTV; }
        }
	}
}
