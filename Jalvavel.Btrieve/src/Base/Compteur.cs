using System;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Base
{
    // Fonctions d'accès à la table Compteur.
    public class Compteur:BaseTable
    {
        #region variables privees
            // Déclaration du type de la structure.
            private Type m_MonType;
        #endregion 
        #region variables publiques
            // Tableau contenant l'enregistrement courant.
            public Jalvavel.Btrieve.Base.Rec.rec_compteur m_Enregistrement;
        #endregion
        #region constructeur
            /// <summary>
            /// Wraps the Compteur table of named counters. The record length comes from the
            /// marshalled size of rec_compteur.
            /// </summary>
            public Compteur()
	        {
                // Initialisation des variables internes.
                this.m_MonType = typeof(Jalvavel.Btrieve.Base.Rec.rec_compteur);
                this.m_Enregistrement_Size = Marshal.SizeOf(this.m_MonType); 
	        }
        #endregion
        #region méthodes publiques
            /// <summary>
            /// Works like Boulon.OpenFile: the folder is trimmed and a backslash is added only when
            /// missing before Compteur.btr.
            /// </summary>
            public override bool OpenFile( string PathWithoutFileName)
            {
                PathWithoutFileName = PathWithoutFileName.Trim();
                string Path = "";
                if (PathWithoutFileName.EndsWith(@"\"))
                {
                    Path = PathWithoutFileName + @"Compteur.btr";
                }
                else
                {
                    Path = PathWithoutFileName + @"\Compteur.btr";
                }
                return base.OpenFile(Path);
            }
            /// <summary>
            /// The only index is nom, copied at its offset in cle_compteur_0. On a miss,
            /// m_Enregistrement keeps its earlier value.
            /// </summary>
            public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_compteur_0 structure)
            {
                // On constitue la clé à partir des données envoyées.
                byte[] key = null;
                Type type = structure.GetType();
                key = new byte[Marshal.SizeOf(type)];

                    // Copie des champs clé dans le tableau d'octets à la bonne position.
                    System.IntPtr ptrTempCle;

                    // Copie de la clé [nom].
                    ptrTempCle = Marshal.OffsetOf(type, "nom");
                    BaseTable.AddToTabByte(ref key, structure.nom, ptrTempCle.ToInt32());

				// Lecture des données dans la table (à partir de la clé).
				if (this.FindRec(key))
				{
					// Copie de l'enregistrement MemoryStructure-->Rec.
                    this.m_Enregistrement = this.SetRecFromMemoryStructure();
					return true;
				}
				else
				{
					// Données non lues, envoi de résultat.
				    return false;
				}
            }
            /// <summary>
            /// The buffer is loaded from m_Enregistrement before inserting, so the caller sets nom
            /// and cpt on that field first.
            /// </summary>
            public override bool InsertRec()
			{
				// Copie de l'enregistrement au bon format.
                this.SetMemoryStructureFromRec(this.m_Enregistrement);
				// Utilisation de la classe de base pour l'insert.
				return base.InsertRec();
			}
            /// <summary>
            /// Because the buffer is reloaded from m_Enregistrement, an update writes whatever the
            /// caller put there, including nom.
            /// </summary>
            public override bool UpdateRec()
			{
				// Copie de l'enregistrement au bon format.
                this.SetMemoryStructureFromRec(this.m_Enregistrement);
				// Utilisation de la classe de base pour l'update.
				return base.UpdateRec();
			}
            /// <summary>
            /// m_Enregistrement changes only when the base read succeeds. A false return leaves the
            /// previous counter in place, the same rule as the other moves.
            /// </summary>
            public override bool MoveToFirstRec()
			{
				if (base.MoveToFirstRec())
				{
					// Copie de l'enregistrement MemoryStructure-->Rec.
                    this.m_Enregistrement = this.SetRecFromMemoryStructure();
					return true;
				}
				else
				{
					// Données non lues, envoi de résultat.
					return false;
				}
			}
            public override bool MoveToLastRec()
			{
				if (base.MoveToLastRec())
				{
					// Copie de l'enregistrement MemoryStructure-->Rec.
                    this.m_Enregistrement = this.SetRecFromMemoryStructure();
					return true;
				}
				else
				{
					// Données non lues, envoi de résultat.
					return false;
				}
			}
            public override bool MoveToNextRec()
			{
				if (base.MoveToNextRec())
				{
					// Copie de l'enregistrement MemoryStructure-->Rec.
                    this.m_Enregistrement = this.SetRecFromMemoryStructure();
					return true;
				}
				else
				{
					// Données non lues, envoi de résultat.
					return false;
				}
			}
            public override bool MoveToPreviousRec()
			{
				if (base.MoveToPreviousRec())
				{
					// Copie de l'enregistrement MemoryStructure-->Rec.
                    this.m_Enregistrement = this.SetRecFromMemoryStructure();
					return true;
				}
				else
				{
					// Données non lues, envoi de résultat.
					return false;
				}
			}                
        #endregion
        #region méthodes privées
            /// <summary>
            /// The nom length of 32 must match the size declared in rec_compteur.
            /// </summary>
            private Jalvavel.Btrieve.Base.Rec.rec_compteur SetRecFromMemoryStructure()
			{
				Type type = this.m_MonType;
				Jalvavel.Btrieve.Base.Rec.rec_compteur rec = new Rec.rec_compteur();

					System.IntPtr ptrTemp;

					//------
					//Copie du champ [nom].		
					ptrTemp = Marshal.OffsetOf(type, "nom");
					rec.nom = this.ReadToString(ptrTemp.ToInt32(), 32);
					
					//------
					//Copie du champ [cpt].		
					ptrTemp = Marshal.OffsetOf(type, "cpt");
					// cpt is read with ReadToLong and written with WriteFromLong, so its width in
					// the file depends on those helpers and on the struct layout.
					rec.cpt = this.ReadToLong(ptrTemp.ToInt32());
					
				return rec;
			}
            /// <summary>
            /// Mirror of SetRecFromMemoryStructure, so lengths and field names must stay in step
            /// with it.
            /// </summary>
            private void SetMemoryStructureFromRec(Jalvavel.Btrieve.Base.Rec.rec_compteur rec)
			{
				Type memoryStructureType = this.m_MonType;

					System.IntPtr ptrTemp;

					//------
					//Copie du champ [nom].		
					ptrTemp = Marshal.OffsetOf(memoryStructureType, "nom");
					this.WriteFromString(rec.nom, ptrTemp.ToInt32(), 32);
					
					//------
					//Copie du champ [cpt].		
					ptrTemp = Marshal.OffsetOf(memoryStructureType, "cpt");
					this.WriteFromLong(rec.cpt, ptrTemp.ToInt32());
					
			}
        #endregion
    }
}
