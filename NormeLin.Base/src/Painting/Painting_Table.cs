/*
 * Wraps the PAINTING table as typed rows. SetDescription declares its name, id field, key and
 * columns, saving goes through Painting_Factory, and FindName looks a painting up by its name.
 * GetLotUnit collects LOTU_ID values from rows that match a lot filter and caches them for the
 * life of the table.
 */
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Base.Painting
{
    public class Painting_Table : Table<Painting_Row>
    {


        #region Fields

        public const string Name = "PAINTING";

        /// <summary>
        /// Null until the first GetLotUnit call, after which it holds the cached list.
        /// </summary>
        private List<int> m_bradavanLotUnit;

        #endregion

        #region Constructors

        public Painting_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Painting_Table()
        {
        }

        #endregion

        #region Propertie

        public int PNT_NOM_LENGTH
        {
            get { return 31; }
        }

        #endregion

        #region Methods

        public Painting_Row FindName(string name)
        {
            // The name is passed through StringToRowFilter before it goes into the filter, and the
            // filter text ends with the case- and accent-sensitive collation Latin1_general_CS_AS.
            var rows = SelectDataRows("PNT_NOM = " + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(name) + " COLLATE Latin1_general_CS_AS");

            // Only the first matching row is returned, and no match gives null.
            return rows.Length > 0 ? rows[0].ToSpRow() as Painting_Row : null;
        }

        #endregion


        #region protected Overridden Methods

        protected override void SetDescription()
        {
            nomTable = "PAINTING";
            sChampId = "PNT_ID";
            CreateColumn(new string[] { "PNT_REVA", "PNT_ANNEE", "PNT_MOIS", "PNT_DateBR", "PNT_DateModif", "PNT_DateF", "PNT_CLE", "PNT_MAG_ID" });
            CreateKey("PNT_ID");
            CreateStandardColumn(new string[] { "PNT_NOM", "PNT_DESIGNATION", "PNT_COMMENTAIRE", "PNT_DEL" });
        }


        protected override void GoFactorySave()
        {
            Painting_Factory.Save(this);
        }


        #endregion

        public List<int> GetLotUnit()
        {
            // The list is built once, so later calls return the same instance even if rows change
            // afterwards.
            if (m_bradavanLotUnit == null)
            {


                m_bradavanLotUnit = new List<int>();

                var rows = this.SelectDataRows("((SIG_TYPE = 9 AND LOT_ID<>0) OR PAINTING_UNIT.LOTU_ID<>0)");

                for (int i = 0; i < rows.Length; i++)
                {
                    var row = rows[i];
                    // Each matching row adds its PAINTING_UNIT.LOTU_ID through ToInt32(0), so
                    // repeated values are kept in row order.
                    m_bradavanLotUnit.Add(row["PAINTING_UNIT.LOTU_ID"].ToInt32(0));

                }
            }
            return m_bradavanLotUnit;
        }
    }

}
