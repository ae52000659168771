/*
 * Holds a project's totals: weights, area, part and assembly counts, and the COM_ID and CPY_ID
 * ids. The class computes nothing itself. Most setters are internal, so only code in this assembly
 * fills those values, while TheoreticalWeight, GrossWeight, CadWeight, NbSubAssembly,
 * NbDistinctSubAssembly, COM_ID and CPY_ID can be set from anywhere.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Base.Project {
    public class ProjectInfos {

        private double _weight;

        private double _weightPrd;

        private double _averagePartWeight;



        private double _grossWeight;

        private double _cadWeight;

        private double _area;

        private long _nbPart;

        private int _nbAssembly;

        private int _nbSubAssembly;

        private int _nbDistinctPart;

        private int _nbDistinctAssembly;
        private int _nbDistinctSubAssembly;
        private double _theoreticalWeight;
        private double _provisionnalWeightSum;

        private int _comId;

        private int _cpyId;

        /// <summary>
        /// Builds a fresh instance on each access with every value at zero, so changing one
        /// returned object never affects another.
        /// </summary>
        public static ProjectInfos Empty => new ProjectInfos();

        public double Weight { get => _weight; internal set => _weight = value; }

        public double WeightPrd { get => _weightPrd; internal set => _weightPrd = value; }

        /// <summary>
        /// Stored as given: it isn't derived here from Weight and NbPart.
        /// </summary>
        public double AveragePartWeight { get => _averagePartWeight; internal set => _averagePartWeight = value; }

        public double TheoreticalWeight { get => _theoreticalWeight; set => _theoreticalWeight = value; }
        public double GrossWeight { get => _grossWeight; set => _grossWeight = value; }
        public double CadWeight { get => _cadWeight; set => _cadWeight = value; }
        /// <summary>
        /// Internal for both reading and writing, so it is visible only inside this assembly.
        /// </summary>
        internal double ProvisionnalWeightSum
        {
            get
            {
                return _provisionnalWeightSum;
            }

            set
            {
                _provisionnalWeightSum = value;
            }
        }

        public double Area { get => _area; internal set => _area = value; }

        public long NbPart { get => _nbPart; internal set => _nbPart = value; }

        public int NbAssembly { get => _nbAssembly; internal set => _nbAssembly = value; }
        public int NbSubAssembly
        {
            get
            {
                return _nbSubAssembly;
            }

            set
            {
                _nbSubAssembly = value;
            }
        }

        public int NbDistinctPart { get => _nbDistinctPart; internal set => _nbDistinctPart = value; }

        public int NbDistinctAssembly { get => _nbDistinctAssembly; internal set => _nbDistinctAssembly = value; }
        public int NbDistinctSubAssembly
        {
            get
            {
                return _nbDistinctSubAssembly;
            }

            set
            {
                _nbDistinctSubAssembly = value;
            }
        }

        public int COM_ID { get => _comId; set => _comId = value; }
        public int CPY_ID { get => _cpyId; set => _cpyId = value; }
    }
}
