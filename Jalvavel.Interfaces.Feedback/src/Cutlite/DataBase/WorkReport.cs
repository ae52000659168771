using System;
using System.IO;

namespace Jalvavel.Interfaces.Feedback.Cutlite.DataBase
{
	/// <summary>
	/// One machining report per part, as read from the machine database; nullable members stay null
	/// when the machine recorded no value.
	/// </summary>
	public sealed class WorkReport
	{
		private string name;
		private DateTime beginTimestamp;
		private DateTime? endTimestamp;
		private string material;
		private TechnologyType technologyType;
		private bool isTechnologyLocked;
		private double? thickness;
		private int tracksNumber;
		private int firstTrack;
		private int? lastTrack;
		private int? lastTrackDone;
		private int? lastTrackToDo;
		private int[] tracksDoneStart;
		private int[] tracksDoneEnd;
		private bool isClosed;
		private double? tracksLength;
		private double? executionTime;
		private int? originId;
        private double? tubeEccentricityOffsetY;
        private double? tubeEccentricityOffsetZ;


        private double? tubeEccentricityFarOffsetY;
        private double? tubeEccentricityFarOffsetZ;

        private TubeEccentricityMode? tubeEccentricityOffsetCompensationType;

        /// <summary>
        /// Only text and array members are reset here; numeric and nullable members keep their
        /// default values (0, false or null).
        /// </summary>
        public WorkReport()
        {
            Name = string.Empty;
            Material = null;
            ScheduleName = null;
            // Both track arrays stay null until filled, so readers must test for null before
            // indexing.
            TracksDoneStart = null;
            TracksDoneEnd = null;
        }

        /// <summary>
        /// Le nom du fichier
        /// </summary>
        public string Name { get => name; set => name = value; }

		/// <summary>
		/// Drops the folder and extension from Name, so a Name of "C:\jobs\A12.cnc" gives "A12"; an
		/// empty Name gives an empty string.
		/// </summary>
		public string GetProjectName()
        {
            return Path.GetFileNameWithoutExtension(name);
        }

        /// <summary>
        /// Date/Heure de début d'usinage d'une pièce.
        /// </summary>
        public DateTime BeginTimestamp { get => beginTimestamp; set => beginTimestamp = value; }

		/// <summary>
		/// Date/Heure de fin d'usinage d'une pièce, reste null si la pièce 
		/// n'est pas complètement usinée.
		/// </summary>
		public DateTime? EndTimestamp { get => endTimestamp; set => endTimestamp = value; }

		/// <summary>
		/// La matière de la première pièce usinée.
		/// </summary>
		public string Material { get => material; set => material = value; }

		/// <summary>
		/// Type de la technologie utilisée lors de l'usinage de la première pièce dans le fichier chargé.
		/// </summary>
		public TechnologyType TechnologyType { get => technologyType; set => technologyType = value; }

		/// <summary>
		/// Indique si la technologie a été verrouillée ou non pour la première pièce du fichier chargé.
		/// </summary>
		public bool IsTechnologyLocked { get => isTechnologyLocked; set => isTechnologyLocked = value; }

		/// <summary>
		/// Épaisseur de la matière de la première pièce du fichier chargé (NULL si pièce non débitée).
		/// </summary>
		public double? Thickness { get => thickness ; set => thickness = value; }

		/// <summary>
		/// Le nombre de profils (TAG_SETp-TAG_BEVELp-ARC_SETp-ARC_BEVELp-EO_BEVELp) dans le fichier chargé.
		/// </summary>
		public int TracksNumber { get => tracksNumber; set => tracksNumber = value; }

		/// <summary>
		/// Le premier profil dans le fichier chargé.
		/// </summary>
		public int FirstTrack { get => firstTrack; set => firstTrack = value; }

		/// <summary>
		/// Le dernier profil (Marque, Chanfrein, Raccordement, Chanfrein de raccordement) dans le fichier chargé.
		/// </summary>
		public int? LastTrack { get => lastTrack; set => lastTrack = value; }

		/// <summary>
		/// Dernier profil (Marque, Chanfrein, Raccordement, Chanfrein de raccordement) effectué sur la pièce. 
		/// NULL, si pièce non usinée : un numéro sera quand même affecté si la pièce a été démarrée.
		/// </summary>
		public int? LastTrackDone { get => lastTrackDone; set => lastTrackDone = value; }

		/// <summary>
		/// Dernier profil (Marque, Chanfrein, Raccordement, Chanfrein de raccordement) à effectuer sur la pièce. 0, si pièce usinée.
		/// </summary>
		public int? LastTrackToDo { get => lastTrackToDo; set => lastTrackToDo = value; }

		/// <summary>
		/// Le tableau des 10 temps de démarrage des profils de marquage/chanfreinage/raccordements de la pièce :
		/// - 0 si pièce non usinée
		/// - Sinon, si pièce non démarrée, la valeur reste à NULL (tuples)
		/// - Sinon, si profil non encore usiné, la valeur est à -1
		/// </summary>
		public int[] TracksDoneStart { get => tracksDoneStart; set => tracksDoneStart = value; }

		/// <summary>
		/// Le tableau des 10 temps de fin de chaque Marque, Chanfrein, Raccordement, Chanfrein de raccordement effectué sur la poutre :
		/// -Si le profil existe sur l'arrivée de poutres
		/// - 0 si la pièce est usinée
		/// - Sinon, si profil non encore usiné, la valeur reste à -1
		/// - Sinon, si profil usiné mais temps de fin non renseigné, la valeur reste NULL
		/// </summary>
		public int[] TracksDoneEnd { get => tracksDoneEnd; set => tracksDoneEnd = value; }

		/// <summary>
		/// Vrai si le Run a été fermé, sinon faux.
		/// </summary>
		public bool IsClosed { get => isClosed; set => isClosed = value; }

		/// <summary>
		/// Longueur totale profilée.
		/// </summary>
		public double? TracksLength { get => tracksLength; set => tracksLength = value; }

		/// <summary>
		/// Durée totale d'usinage des profils, exprimée en minutes.
		/// </summary>
		public double? ExecutionTime { get => executionTime; set => executionTime = value; }

		/// <summary>
		/// Origin modèle EOS pris en compte pour la pièce en cours d'usinage.
		/// </summary>
		public int? OriginId { get => originId; set => originId = value; }
        
        /// <summary>
        /// EccentricityOffsetY utilisé pour l'usinage
        /// </summary>
        public double? TubeEccentricityOffsetY { get => tubeEccentricityOffsetY; set => tubeEccentricityOffsetY = value; }

        /// <summary>
        /// EccentricityOffsetZ utilisé pour l'usinage
        /// </summary>
        public double? TubeEccentricityOffsetZ { get => tubeEccentricityOffsetZ; set => tubeEccentricityOffsetZ = value; }

        /// <summary>
        /// EccentricityFarOffsetY utilisé pour l'usinage
        /// </summary>
        public double? TubeEccentricityFarOffsetY { get => tubeEccentricityFarOffsetY; set => tubeEccentricityFarOffsetY = value; }

        /// <summary>
        /// EccentricityFarOffsetZ utilisé pour l'usinage
        /// </summary>
        public double? TubeEccentricityFarOffsetZ { get => tubeEccentricityFarOffsetZ; set => tubeEccentricityFarOffsetZ = value; }

        /// <summary>
        /// EccentricityOffsetCompensationType utilisé pour l'usinage
        /// </summary>
        public TubeEccentricityMode? TubeEccentricityOffsetCompensationType { get => tubeEccentricityOffsetCompensationType; set => tubeEccentricityOffsetCompensationType = value; }


        /// <summary>
        /// Nom de l'ordonnancement
        /// </summary>
        public string ScheduleName { get => scheduleName; set => scheduleName = value; }
        /// <summary>
        /// Declared after its property, unlike the other fields; position does not matter to the
        /// compiler.
        /// </summary>
        private string scheduleName;
    }
}
