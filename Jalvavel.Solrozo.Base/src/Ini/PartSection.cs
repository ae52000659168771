/*
 * Describes the [PART] section of a drafter ini layout as eight named blocks, each identified by
 * its own bracketed tag. The constructor builds every block and registers it in the inherited
 * blocks collection under keys 0 to 7, which fixes the block order from FileName through
 * Geometries. The properties expose those same instances for direct access. Their setters replace
 * only the backing field and leave blocks unchanged.
 */
namespace Jalvavel.Solrozo.Base.Ini
{
    public class PartSection : DrafterIniSection
    {
        public PartSection()
        {
            // Tag that marks the start of this whole section; each block below carries its own tag
            // for the entries inside it.
            BeginTag = "[PART]";

            FileName = new DrafterIniBlock() { BeginTag = "[FILENAME]" };
            PartName = new DrafterIniBlock() { BeginTag = "[PARTNAME]" };
            PartRevisionNumber = new DrafterIniBlock() { BeginTag = "[PARTREVISIONNUMBER]" };
            Thickness = new DrafterIniBlock() { BeginTag = "[THICKNESS]" };
            Weight = new DrafterIniBlock() { BeginTag = "[WEIGHT]" };
            Material = new DrafterIniBlock() { BeginTag = "[MATERIAL]" };
            Chamfers = new DrafterIniBlock() { BeginTag = "[CHAMFERS]" };
            Geometries = new DrafterIniBlock() { BeginTag = "[GEOMETRIES]" };

            // Keys 0 to 7 set the block sequence, so a new block needs its own key, and inserting
            // one mid-sequence means renumbering the later keys to keep the order.
            blocks.Add(0, FileName);
            blocks.Add(1, PartName);
            blocks.Add(2, PartRevisionNumber);
            blocks.Add(3, Thickness);
            blocks.Add(4, Weight);
            blocks.Add(5, Material);
            blocks.Add(6, Chamfers);
            blocks.Add(7, Geometries);
        }

        /// <summary>
        /// The backing fields start null, but the constructor assigns all eight, so every property
        /// is non-null after construction unless a caller later sets null.
        /// </summary>
        private DrafterIniBlock FName = null;
        public DrafterIniBlock FileName
        {
            get
            {
                return FName;
            }
            set
            {
                FName = value;
            }
        }

        private DrafterIniBlock PName = null;
        public DrafterIniBlock PartName
        {
            get
            {
                return PName;
            }
            set
            {
                PName = value;
            }
        }

        private DrafterIniBlock PRevisionNumber = null;
        public DrafterIniBlock PartRevisionNumber
        {
            get
            {
                return PRevisionNumber;
            }
            set { PRevisionNumber = value; }
        }

        private DrafterIniBlock thick = null;
        public DrafterIniBlock Thickness
        {
            get
            {
                return thick;
            }
            set
            {
                thick = value;
            }
        }

        private DrafterIniBlock w = null;
        public DrafterIniBlock Weight
        {
            get
            {
                return w;
            }
            set
            {
                w = value;
            }
        }

        private DrafterIniBlock mat = null;
        public DrafterIniBlock Material
        {
            get
            { return mat; }
            set
            { mat = value; }
        }

        private DrafterIniBlock chamf = null;
        public DrafterIniBlock Chamfers
        {
            get
            {
                return chamf;
            }
            set
            {
                chamf = value;
            }
        }

        private DrafterIniBlock geom = null;
        public DrafterIniBlock Geometries
        {
            get
            {
                return geom;
            }
            set
            {
                geom = value;
            }
        }
    }
}
