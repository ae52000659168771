/*
 * Describes the tool-path table for the shared Table base. SetDescription names the table and
 * declares fourteen data columns, a two-column key and four standard columns. GoFactorySave routes
 * saving to PartToolPath_Factory.Save.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.PartToolPath
{
    public class PartToolPath_Table
        : NormeLin.Table<PartToolPath_Row>
    {
        public const string Name = "PART_TOOLPATH";

        public PartToolPath_Table(SP_DataTable dt)
            : base(dt)
        { }
        public PartToolPath_Table()
        { }

        protected override void SetDescription()
        {
            nomTable = lm.iwe(1147424);

            CreateColumn(
                lm.iwe(1148362),
                lm.iwe(1148356),
                lm.iwe(1148380),
                lm.iwe(1148374),
                lm.iwe(1148335),
                lm.iwe(1148347),
                lm.iwe(1148340),
                lm.iwe(1148302),
                lm.iwe(1148295),
                lm.iwe(1148304),
                lm.iwe(1148265),
                lm.iwe(1148262),
                lm.iwe(1148272),
                lm.iwe(1148238));

            CreateKey(
                lm.iwe(1148411),
                lm.iwe(1148402));

            CreateStandardColumn(
                lm.iwe(1148249),
                lm.iwe(1148254),
                lm.iwe(1148243),
                lm.iwe(1148203));
        }

        /// <summary>
        /// The save goes through the factory's shared static adapter, so it uses whichever adapter
        /// the most recent factory query stored, not necessarily the one that loaded this table.
        /// </summary>
        protected override void GoFactorySave()
        {
            PartToolPath_Factory.Save(this);
        }
    }
}
