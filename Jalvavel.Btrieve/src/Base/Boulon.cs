using System;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Base
{
	/// <summary>
	/// Accès à la table Boulon.
	/// </summary>
	public class Boulon : BaseTable
	{

		#region Variables privées

			//Déclaration du type de la structure.
			private System.Type m_MonType;

		#endregion

		#region Variables publiques

			/// <summary>
			/// Tableau de l'enregistrement courant.
			///</summary>
			public Jalvavel.Btrieve.Base.Rec.rec_boulon m_Enregistrement;

		#endregion

		#region Constructeur

			/// <summary>
			/// Wraps the Boulon table: m_Enregistrement holds the current record as managed fields,
			/// and the base class works on a raw byte buffer laid out like rec_boulon.
			/// </summary>
			public Boulon()
			{
				//Init des variables internes.
				this.m_MonType = typeof(Jalvavel.Btrieve.Base.Rec.rec_boulon);
				// The buffer size comes from the marshalled layout of rec_boulon, so adding,
				// removing or resizing a field in that struct changes the record length that is
				// read and written.
				this.m_Enregistrement_Size = Marshal.SizeOf(this.m_MonType); 
			}

		#endregion

		#region Méthodes publiques

			/// <summary>
			/// Takes only the folder and appends the fixed file name Boulon.btr, adding a backslash
			/// separator when the folder does not already end with one.
			/// </summary>
			public override bool OpenFile(string PathWithoutFileName)
			{
				// Trimming first keeps a trailing space from hiding a final backslash, which would
				// otherwise produce a path like "C:\data \Boulon.btr".
				PathWithoutFileName = PathWithoutFileName.Trim();
				string Path = "";
				if (PathWithoutFileName.EndsWith(@"\"))
				{
					Path = PathWithoutFileName + "Boulon.btr";
				}
				else
				{
					Path = PathWithoutFileName + @"\Boulon.btr";
				}
				return base.OpenFile(Path);
			}

			/// <summary>
			/// The managed record is copied into the buffer before the base insert, so any field
			/// changed in m_Enregistrement since the last read is what gets written.
			/// </summary>
			public override bool InsertRec()
			{
				//Copie de l'enregistrement au bon format.
				this.SetMemoryStructureFromRec(this.m_Enregistrement);
				//Utilisation de la classe de base pour l'insert.
				return base.InsertRec();
			}

			/// <summary>
			/// Same order as InsertRec: the buffer is refreshed from m_Enregistrement first,
			/// otherwise the base update would write the bytes of the last read.
			/// </summary>
			public override bool UpdateRec()
			{
				//Copie de l'enregistrement au bon format.
				this.SetMemoryStructureFromRec(this.m_Enregistrement);
				//Utilisation de la classe de base pour l'update.
				return base.UpdateRec();
			}

			/// <summary>
			/// Recherche d'un enregistrement à partir d'un index. Le premier enregistrement répondant au critère est lu.
			/// Returns: True = enregistrement trouvé.
			/// </summary>
			public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_boulon_0 structure)
			{
				//Constitution de la clé à partir des données envoyées.
				byte[] key = null;
				Type type = structure.GetType();
				// The key buffer is sized from the key structure (index 0: nom, dia, typ, lon),
				// and each field is placed at its marshalled offset within that structure, not
				// within rec_boulon.
				key = new byte[System.Runtime.InteropServices.Marshal.SizeOf(type)];

				//-----------------------------------------------------------------
				//Copie des champs clé dans le tableau d'octets à la bonne position.

					System.IntPtr ptrTempCle;

					//------
					//Copie de la clé [nom].
					ptrTempCle = Marshal.OffsetOf(type, "nom");
					BaseTable.AddToTabByte(ref key, structure.nom, ptrTempCle.ToInt32());
				
					//------
					//Copie de la clé [dia].
					ptrTempCle = Marshal.OffsetOf(type, "dia");
					BaseTable.AddToTabByte(ref key, structure.dia, ptrTempCle.ToInt32());
				
					//------
					//Copie de la clé [typ].
					ptrTempCle = Marshal.OffsetOf(type, "typ");
					BaseTable.AddToTabByte(ref key, structure.typ, ptrTempCle.ToInt32());
				
					//------
					//Copie de la clé [lon].
					ptrTempCle = Marshal.OffsetOf(type, "lon");
					BaseTable.AddToTabByte(ref key, structure.lon, ptrTempCle.ToInt32());
				
				//-----------------------------------------------------------------

				//Lecture les données dans la table (à partir de la clé).
				if (this.FindRec(key))
				{
					//Copie de l'enregistrement MemoryStructure-->Rec.
					this.m_Enregistrement = this.SetRecFromMemoryStructure();
					// m_Enregistrement is replaced only on success; when nothing matches it keeps
					// the previous record.
					return true;
				}
				else
				{
					//Données non lues, envoi du résultat.
					return false;
				}
			}

			/// <summary>
			/// Recherche d'un enregistrement à partir d'un index. Le premier enregistrement répondant au critère est lu.
			/// Returns: True = enregistrement trouvé.
			/// </summary>
			public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_boulon_1 structure)
			{
				//Constitution de la clé à partir des données envoyées.
				byte[] key = null;
				Type type = structure.GetType();
				// Index 1 orders typ before dia, and this key structure's own offsets decide where
				// each field lands in the buffer.
				key = new byte[System.Runtime.InteropServices.Marshal.SizeOf(type)];

				//-----------------------------------------------------------------
				//Copie des champs clé dans le tableau d'octets à la bonne position.

					System.IntPtr ptrTempCle;

					//------
					//Copie de la clé [typ].
					ptrTempCle = Marshal.OffsetOf(type, "typ");
					BaseTable.AddToTabByte(ref key, structure.typ, ptrTempCle.ToInt32());
				
					//------
					//Copie de la clé [dia].
					ptrTempCle = Marshal.OffsetOf(type, "dia");
					BaseTable.AddToTabByte(ref key, structure.dia, ptrTempCle.ToInt32());
				
				//-----------------------------------------------------------------

				//Lecture les données dans la table (à partir de la clé).
				if (this.FindRec(key))
				{
					//Copie de l'enregistrement MemoryStructure-->Rec.
					this.m_Enregistrement = this.SetRecFromMemoryStructure();
					return true;
				}
				else
				{
					//Données non lues, envoi du résultat.
					return false;
				}
			}

			/// <summary>
			/// Lecture du premier enregistrement de la table à partir de l'index principal.
			/// </summary>
			public override bool MoveToFirstRec()
			{
				// The navigation overrides refresh m_Enregistrement only when the base move
				// succeeds, so at either end of the table the last record read stays current.
				if (base.MoveToFirstRec())
				{
					//Copie de l'enregistrement MemoryStructure-->Rec.
					this.m_Enregistrement = this.SetRecFromMemoryStructure();
					return true;
				}
				else
				{
					//Données non lues, envoi du résultat.
					return false;
				}
			}

			/// <summary>
			/// Lecture du dernier enregistrement de la table à partir de l'index principal.
			/// </summary>
			public override bool MoveToLastRec()
			{
				if (base.MoveToLastRec())
				{
					//Copie de l'enregistrement MemoryStructure-->Rec.
					this.m_Enregistrement = this.SetRecFromMemoryStructure();
					return true;
				}
				else
				{
					//Données non lues, envoi du résultat.
					return false;
				}
			}

			/// <summary>
			/// Lecture de l'enregistrement suivant d'une table à partir de l'index principal.
			/// </summary>
			public override bool MoveToNextRec()
			{
				if (base.MoveToNextRec())
				{
					//Copie de l'enregistrement MemoryStructure-->Rec.
					this.m_Enregistrement = this.SetRecFromMemoryStructure();
					return true;
				}
				else
				{
					//Données non lues, envoi du résultat.
					return false;
				}
			}

			/// <summary>
			/// Lecture de l'enregistrement precedent d'une table à partir de l'index principal.
			/// </summary>
			public override bool MoveToPreviousRec()
			{
				if (base.MoveToPreviousRec())
				{
					//Copie de l'enregistrement MemoryStructure-->Rec.
					this.m_Enregistrement = this.SetRecFromMemoryStructure();
					return true;
				}
				else
				{
					//Données non lues, envoi du résultat.
					return false;
				}
			}

		#endregion

		#region Méthodes privées
		/// <summary>
		/// Turns the raw buffer into a rec_boulon. The string lengths 16, 16 and 36 must match the
		/// sizes declared for nom, typ and filler in the struct, or neighbouring fields get read.
		/// </summary>
		private Jalvavel.Btrieve.Base.Rec.rec_boulon SetRecFromMemoryStructure()
		{
			Type type = this.m_MonType;
			Jalvavel.Btrieve.Base.Rec.rec_boulon rec = new Jalvavel.Btrieve.Base.Rec.rec_boulon();

				System.IntPtr ptrTemp;

				//------
				//Copie du champ [Nom].		
				ptrTemp = Marshal.OffsetOf(type, "nom");
				rec.nom = this.ReadToString(ptrTemp.ToInt32(), 16);
			
				//------
				//Copie du champ [Diametre].		
				ptrTemp = Marshal.OffsetOf(type, "dia");
				rec.dia = this.ReadToDouble(ptrTemp.ToInt32());
			
				//------
				//Copie du champ [Type].		
				ptrTemp = Marshal.OffsetOf(type, "typ");
				rec.typ = this.ReadToString(ptrTemp.ToInt32(), 16);
			
				//------
				//Copie du champ [Longueur].		
				ptrTemp = Marshal.OffsetOf(type, "lon");
				rec.lon = this.ReadToDouble(ptrTemp.ToInt32());
			
				//------
				//Copie du champ [proxy].		
				ptrTemp = Marshal.OffsetOf(type, "prx");
				rec.prx = this.ReadToDouble(ptrTemp.ToInt32());
			
				//------
				//Copie du champ [emin].		
				ptrTemp = Marshal.OffsetOf(type, "emin");
				rec.emin = this.ReadToDouble(ptrTemp.ToInt32());
			
				//------
				//Copie du champ [emax].		
				ptrTemp = Marshal.OffsetOf(type, "emax");
				rec.emax = this.ReadToDouble(ptrTemp.ToInt32());
			
				//------
				//Copie du champ [pds].		
				ptrTemp = Marshal.OffsetOf(type, "pds");
				rec.pds = this.ReadToDouble(ptrTemp.ToInt32());
			
				//------
				//Copie du champ [filler].		
				ptrTemp = Marshal.OffsetOf(type, "filler");
				// filler is carried through as a string so that writing a record back preserves
				// whatever bytes the file holds there.
				rec.filler = this.ReadToString(ptrTemp.ToInt32(), 36);
			
			return rec;
		}
		/// <summary>
		/// This is the reverse of SetRecFromMemoryStructure, and the two must keep the same field
		/// names and lengths so a record survives a read and rewrite unchanged.
		/// </summary>
		private void SetMemoryStructureFromRec(Jalvavel.Btrieve.Base.Rec.rec_boulon rec)
		{
			Type memoryStructureType = this.m_MonType;
			System.IntPtr ptrTemp;

				//------
				//Copie du champ [Nom].		
				ptrTemp = Marshal.OffsetOf(memoryStructureType, "nom");
				this.WriteFromString(rec.nom, ptrTemp.ToInt32(), 16);
			
				//------
				//Copie du champ [Diametre].		
				ptrTemp = Marshal.OffsetOf(memoryStructureType, "dia");
				this.WriteFromDouble(rec.dia, ptrTemp.ToInt32());
			
				//------
				//Copie du champ [Type].		
				ptrTemp = Marshal.OffsetOf(memoryStructureType, "typ");
				this.WriteFromString(rec.typ, ptrTemp.ToInt32(), 16);
			
				//------
				//Copie du champ [Longueur].		
				ptrTemp = Marshal.OffsetOf(memoryStructureType, "lon");
				this.WriteFromDouble(rec.lon, ptrTemp.ToInt32());
			
				//------
				//Copie du champ [proxy].		
				ptrTemp = Marshal.OffsetOf(memoryStructureType, "prx");
				this.WriteFromDouble(rec.prx, ptrTemp.ToInt32());
			
				//------
				//Copie du champ [emin].		
				ptrTemp = Marshal.OffsetOf(memoryStructureType, "emin");
				this.WriteFromDouble(rec.emin, ptrTemp.ToInt32());
			
				//------
				//Copie du champ [emax].		
				ptrTemp = Marshal.OffsetOf(memoryStructureType, "emax");
				this.WriteFromDouble(rec.emax, ptrTemp.ToInt32());
			
				//------
				//Copie du champ [pds].		
				ptrTemp = Marshal.OffsetOf(memoryStructureType, "pds");
				this.WriteFromDouble(rec.pds, ptrTemp.ToInt32());
			
				//------
				//Copie du champ [filler].		
				ptrTemp = Marshal.OffsetOf(memoryStructureType, "filler");
				// The 36 here must stay equal to the length used when reading filler.
				this.WriteFromString(rec.filler, ptrTemp.ToInt32(), 36);
			
		}
		#endregion
	}
}
