namespace ValvoNia.Cad {
    /// <summary>
    /// Tolerances are built from Epsilon0 = 1.0, so changing Epsilon0 rescales every multiple above
    /// it. Epsilon1x5 is 0.1 * 5 = 0.5 and Epsilon1x2 is 0.1 * 2 = 0.2, while Epsilon1x3 is a
    /// literal 0.3. MachineSqrtEpsilon is close to the square root of MachineEpsilon, about
    /// 1.49E-08.
    /// </summary>
    public static class Constants {

        /// <summary>
        /// Constante multiple de 10 = 50.0
        /// </summary>
        public const double Epsilon5x1 = Epsilon0 * 50.0;
        /// <summary>
        /// Constante multiple de 10 = 30.0
        /// </summary>
        public const double Epsilon3x1 = Epsilon0 * 30.0;
        /// <summary>
        /// Constante multiple de 10 = 20.0
        /// </summary>
        public const double Epsilon2x1 = Epsilon0 * 20.0;
        /// <summary>
        /// Constante multiple de 10 = 10.0
        /// </summary>
        public const double Epsilon1x1 = Epsilon0 * 10.0;
        /// <summary>
        /// Constante multiple de 5 = 5.0
        /// </summary>
        public const double Epsilon0x5 = Epsilon0 * 5.0;
        /// <summary>
        /// Constante multiple de 3 = 3.0
        /// </summary>
        public const double Epsilon0x3 = Epsilon0 * 3.0;
        /// <summary>
        /// Constante multiple de 2 = 2.0
        /// </summary>
        public const double Epsilon0x2 = Epsilon0 * 2.0;
        /// <summary>
        /// Constante multiple de 1(one) = 1.0
        /// </summary>
        public const double Epsilon0 = 1.0;
        /// <summary>
        /// Constante = 0.5
        /// </summary>
        public const double Epsilon1x5 = Epsilon1 * 5;
        /// <summary>
        /// Constante = 0.3
        /// </summary>
        public const double Epsilon1x3 = 0.3;
        /// <summary>
        /// Constante = 0.2
        /// </summary>
        public const double Epsilon1x2 = Epsilon1 * 2;
        /// <summary>
        /// Constante divise par 10 = 0.1
        /// </summary>
        public const double Epsilon1 = 0.1;
        /// <summary>
        /// Constante = 0.05
        /// </summary>
        public const double Epsilon2x5 = Epsilon2 * 5;
        /// <summary>
        /// Constante divise par 100 = 0.01
        /// </summary>
        public const double Epsilon2 = 0.01;
        /// <summary>
        /// Constante divise par 1000 = 0.001
        /// </summary>
        public const double Epsilon3 = 0.001;
        /// <summary>
        /// Constante divise par 10000 = 0.0001
        /// </summary>
        public const double Epsilon4 = 0.0001;
        /// <summary>
        /// Constante divise par 100 000 = 0.00001 
        /// </summary>
        public const double Epsilon5 = 0.00001;
        /// <summary>
        /// Constante divise par 1 000 000 = 0.000001
        /// </summary>
        public const double Epsilon6 = 0.000001;
        /// <summary>
        /// Constante divise par 10 000 000 = 0.0000001
        /// </summary>
        public const double Epsilon7 = 0.0000001;
        /// <summary>
        /// Constante divise par 100 000 000 = 0.00000001
        /// </summary>
        public const double Epsilon8 = 0.00000001;
        /// <summary>
        /// Epsilon machine = 2.220446049250313E-16
        /// </summary>
        public const double MachineEpsilon = 2.220446049250313E-16;
        /// <summary>
        /// The sqrt machine epsilon
        /// </summary>
        public const double MachineSqrtEpsilon = 1.490116119385E-08;

        /// <summary>
        /// The square root 2
        /// </summary>
        public const double Sqrt2 = 1.4142135623730951;

        /// <summary>
        /// The square root 3
        /// </summary>
        public const double Sqrt3 = 1.7320508075688772;

        /// <summary>
        /// Texts of the CAM job line that Blocs/CamItem reads and writes. In the version that piece
        /// comes from they are hidden strings, and their ids did not come with the commit, so each
        /// one throws NotSupportedException when read.
        /// </summary>
        private static string MissingText(string name)
        {
            throw new System.NotSupportedException("Constants." + name + ": its hidden-string id did not come with the commit");
        }

        public static string get_not_name => MissingText(nameof(get_not_name));
        public static string get_cst_job => MissingText(nameof(get_cst_job));
        public static string get_cst_job1 => MissingText(nameof(get_cst_job1));
        public static string get_cst_job2 => MissingText(nameof(get_cst_job2));
        public static string get_axe => MissingText(nameof(get_axe));
        public static string get_axe3 => MissingText(nameof(get_axe3));
        public static string get_axe5 => MissingText(nameof(get_axe5));
        public static string get_px => MissingText(nameof(get_px));
        public static string get_py => MissingText(nameof(get_py));
        public static string get_pz => MissingText(nameof(get_pz));
        public static string get_pnf => MissingText(nameof(get_pnf));
    }
}
