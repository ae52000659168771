/*
 * Carries the settings for an import of Dstv files as a [Serializable] set of plain properties
 * layered on LinkImportFilesOptions. Each property is backed by a private field whose initializer
 * supplies its default. No setter checks or converts its value, so any range rules belong to the
 * code that reads these options. Beyond storage, the class has only two pieces of logic: the fixed
 * override of CanDeleteImportedFiles, and the constructor, which gives each instance its own
 * DstvOptions object.
 */
using ElnoRa.Link;
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Overridden to return true for every instance, whatever the other options hold.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Initialized from Param.Unite when each instance is created, so reassigning Param.Unite
        /// later does not change the value already held by existing instances.
        /// </summary>
        private Unite unit = Param.Unite;
        public Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// The four Head values default to 1, 2, 3 and 4 in declaration order. Their setters accept
        /// any int, including zero, negatives or the same number used twice across the four.
        /// </summary>
        private int headProject = 1;
        public int HeadProject
        {
            get { return headProject; }
            set { headProject = value; }
        }

        private int headDrawing = 2;
        public int HeadDrawing
        {
            get { return headDrawing; }
            set { headDrawing = value; }
        }

        private int headAssembly = 3;
        public int HeadAssembly
        {
            get { return headAssembly; }
            set { headAssembly = value; }
        }

        private int headPart = 4;
        public int HeadPart
        {
            get { return headPart; }
            set { headPart = value; }
        }

        /// <summary>
        /// Nomenclature starts false and NomenclatureFormat starts at 0. These are the default
        /// values of their types, because neither field has an initializer.
        /// </summary>
        private bool nomenclature;
        public bool Nomenclature
        {
            get { return nomenclature; }
            set { nomenclature = value; }
        }

        private int nomenclatureFormat;
        public int NomenclatureFormat
        {
            get { return nomenclatureFormat; }
            set { nomenclatureFormat = value; }
        }

        /// <summary>
        /// Reads and writes nomenclatureSeparator, which is declared further down with a "_"
        /// default. Field order does not matter here, since field initializers run before the
        /// constructor body wherever they appear. The inequality guard only skips assigning an
        /// equal string, which would have no other effect anyway.
        /// </summary>
        public string NomenclatureSeparator
        {
            get { return nomenclatureSeparator; }
            set
            {
                if (nomenclatureSeparator != value)
                {
                    nomenclatureSeparator = value;
                }
            }
        }

        /// <summary>
        /// The only nomenclature flag here that starts true.
        /// </summary>
        private bool nomenclatureProjectReference = true;
        public bool NomenclatureProjectReference
        {
            get { return nomenclatureProjectReference; }
            set { nomenclatureProjectReference = value; }
        }

        private string nomenclatureSeparator = "_";
        /// <summary>
        /// The default includes the leading dot. The setter stores any string exactly as given,
        /// without adding or checking a dot.
        /// </summary>
        private string nomenclatureDstvExtension = ".dstv";
        public string NomenclatureDstvExtension
        {
            get { return nomenclatureDstvExtension; }
            set
            {
                if (nomenclatureDstvExtension != value)
                {
                    nomenclatureDstvExtension = value;
                }
            }
        }

        private bool nomenclatureErrorDrawing = false;
        public bool NomenclatureErrorDrawing
        {
            get { return nomenclatureErrorDrawing; }
            set
            {
                if (nomenclatureErrorDrawing != value)
                {
                    nomenclatureErrorDrawing = value;
                }
            }
        }

        /// <summary>
        /// ProjectPrefix, DrawingPrefix and AssemblyPrefix all start false. All three share
        /// PrefixSeparator, which starts as "_".
        /// </summary>
        private bool projectPrefix = false;
        public bool ProjectPrefix
        {
            get { return projectPrefix; }
            set
            {
                if (projectPrefix != value)
                {
                    projectPrefix = value;
                }
            }
        }

        private bool drawingPrefix = false;
        public bool DrawingPrefix
        {
            get { return drawingPrefix; }
            set
            {
                if (drawingPrefix != value)
                {
                    drawingPrefix = value;
                }
            }
        }

        private bool assemblyPrefix = false;
        public bool AssemblyPrefix
        {
            get { return assemblyPrefix; }
            set
            {
                if (assemblyPrefix != value)
                {
                    assemblyPrefix = value;
                }
            }
        }

        private string prefixSeparator = "_";
        public string PrefixSeparator
        {
            get { return prefixSeparator; }
            set
            {
                if (prefixSeparator != value)
                {
                    prefixSeparator = value;
                }
            }
        }

        /// <summary>
        /// AssProjectPrefix and AssDrawingPrefix form a second flag set with their own separator,
        /// AssPrefixSeparator. Because it is a separate field from PrefixSeparator, changing one
        /// separator never affects the other.
        /// </summary>
        private bool assProjectPrefix = false;
        public bool AssProjectPrefix
        {
            get { return assProjectPrefix; }
            set
            {
                if (assProjectPrefix != value)
                {
                    assProjectPrefix = value;
                }
            }
        }

        private bool assDrawingPrefix = false;
        public bool AssDrawingPrefix
        {
            get { return assDrawingPrefix; }
            set
            {
                if (assDrawingPrefix != value)
                {
                    assDrawingPrefix = value;
                }
            }
        }

        private string assPrefixSeparator = "_";
        public string AssPrefixSeparator
        {
            get { return assPrefixSeparator; }
            set
            {
                if (assPrefixSeparator != value)
                {
                    assPrefixSeparator = value;
                }
            }
        }

        /// <summary>
        /// Created in the constructor, so a fresh instance never returns null here. The setter,
        /// however, accepts null and replaces the stored value as given.
        /// </summary>
        DstvOptions dstvOptions;
        public DstvOptions DstvOptions
        {
            get { return dstvOptions; }
            set
            {
                dstvOptions = value;
            }
        }

        /// <summary>
        /// Runs after all the field initializers above, so every default is already in place when
        /// the body assigns dstvOptions.
        /// </summary>
        public ImportOptions()
        {
            dstvOptions = new DstvOptions();
        }
    }
}
