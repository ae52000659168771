/*
 * Defines the column layout and row handling of the BAR_LIST table nested in CamDataSet. InitClass
 * builds 119 typed columns in a fixed order, each named by w.aqb, and then caps the length of
 * every string column. NewBAR_LISTRow goes through the base NewRow, which calls NewRowFromBuilder,
 * so every row is a BAR_LISTRow laid out on the columns already added; InitClass therefore has to
 * run before any row is made. The four change and delete overrides let the base table raise its
 * own event first, then pass the same row and action to handlers held in lorsaza, agn, agp and
 * agq.
 */
#pragma warning disable 1591

namespace Jalvavel.RabbitMQ.Model.CamReader {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CamDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class BAR_LISTDataTable : global::System.Data.TypedTableBase<BAR_LISTRow> {

            /// <summary>
            /// Builds the table schema in one pass. Each DataColumn gets a name from w.aqb and a
            /// CLR type. Its expression is null, so values are stored rather than computed.
            /// MappingType.Element makes each column a child element when the data set is written
            /// as XML. Columns.Add gives each column the next ordinal, so the order of these pairs
            /// fixes the column positions in ItemArray and in any positional access. Inserting,
            /// removing or reordering a pair shifts every later ordinal. Adding a column whose name
            /// is already in the table throws DuplicateNameException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                // This first column takes ordinal 0, and every later column's ordinal is its
                // position in this sequence. Each field is created and added on back-to-back
                // lines, so the field and its slot in Columns always refer to the same object.
                this.abx = new global::System.Data.DataColumn(w.aqb(79727), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.abx);
                // Ordinals 1 to 4 are the first four string columns. Their length limits are set
                // at the end of the method, once all columns exist.
                this.aby = new global::System.Data.DataColumn(w.aqb(130455), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aby);
                this.abz = new global::System.Data.DataColumn(w.aqb(130494), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.abz);
                this.aca = new global::System.Data.DataColumn(w.aqb(130490), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aca);
                this.acb = new global::System.Data.DataColumn(w.aqb(130486), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acb);
                // From here on, the column types mix double, int, byte and bool. Value-type
                // columns allow DBNull by default, so a row can leave any of them unset, and
                // reading an unset value through the raw indexer gives DBNull.Value, not zero or
                // false.
                this.acc = new global::System.Data.DataColumn(w.aqb(130477), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acc);
                this.acd = new global::System.Data.DataColumn(w.aqb(127368), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acd);
                this.ace = new global::System.Data.DataColumn(w.aqb(127413), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.ace);
                this.acf = new global::System.Data.DataColumn(w.aqb(130959), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acf);
                this.acg = new global::System.Data.DataColumn(w.aqb(130954), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acg);
                this.ach = new global::System.Data.DataColumn(w.aqb(131005), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.ach);
                this.aci = new global::System.Data.DataColumn(w.aqb(130999), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aci);
                this.acj = new global::System.Data.DataColumn(w.aqb(128674), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acj);
                // A byte column holds 0 to 255 only. For example, assigning 300 through a row
                // raises an exception instead of storing a wrapped value.
                this.ack = new global::System.Data.DataColumn(w.aqb(128478), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.ack);
                // Because DBNull is allowed, a bool column has three possible states: true, false
                // and unset.
                this.acl = new global::System.Data.DataColumn(w.aqb(128461), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acl);
                this.acm = new global::System.Data.DataColumn(w.aqb(128507), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acm);
                this.acn = new global::System.Data.DataColumn(w.aqb(128503), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acn);
                this.aco = new global::System.Data.DataColumn(w.aqb(79469), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aco);
                this.acp = new global::System.Data.DataColumn(w.aqb(79456), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acp);
                this.acq = new global::System.Data.DataColumn(w.aqb(79461), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acq);
                this.acr = new global::System.Data.DataColumn(w.aqb(79390), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acr);
                this.acs = new global::System.Data.DataColumn(w.aqb(79465), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acs);
                this.act = new global::System.Data.DataColumn(w.aqb(79459), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.act);
                this.acu = new global::System.Data.DataColumn(w.aqb(130652), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acu);
                this.acv = new global::System.Data.DataColumn(w.aqb(130646), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acv);
                this.acw = new global::System.Data.DataColumn(w.aqb(130636), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acw);
                this.acx = new global::System.Data.DataColumn(w.aqb(130630), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acx);
                this.acy = new global::System.Data.DataColumn(w.aqb(130674), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acy);
                // Six double columns run from acz through jalnevia and occupy ordinals 28 to 33.
                // Each ordinal is (line position in this sequence), for example acz is the 29th
                // column added, so its ordinal is 28.
                this.acz = new global::System.Data.DataColumn(w.aqb(127316), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.acz);
                this.ada = new global::System.Data.DataColumn(w.aqb(127357), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.ada);
                this.adb = new global::System.Data.DataColumn(w.aqb(127345), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adb);
                this.evvetia = new global::System.Data.DataColumn(w.aqb(127334), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.evvetia);
                this.ade = new global::System.Data.DataColumn(w.aqb(127258), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.ade);
                this.jalnevia = new global::System.Data.DataColumn(w.aqb(127372), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.jalnevia);
                this.adg = new global::System.Data.DataColumn(w.aqb(79403), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adg);
                // adh is the fifth string column, at ordinal 35. Its 20-character cap is applied
                // below.
                this.adh = new global::System.Data.DataColumn(w.aqb(79393), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adh);
                this.adi = new global::System.Data.DataColumn(w.aqb(79581), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adi);
                // adj, at ordinal 37, is capped at 6 characters further down.
                this.adj = new global::System.Data.DataColumn(w.aqb(79579), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adj);
                this.adk = new global::System.Data.DataColumn(w.aqb(79575), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adk);
                this.adl = new global::System.Data.DataColumn(w.aqb(130339), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adl);
                this.adm = new global::System.Data.DataColumn(w.aqb(130500), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adm);
                this.adn = new global::System.Data.DataColumn(w.aqb(130496), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adn);
                // Ordinals 42, 43 and 44 are three string columns in a row. The first two share a
                // 15-character cap and the third gets 30.
                this.ado = new global::System.Data.DataColumn(w.aqb(130499), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.ado);
                this.adp = new global::System.Data.DataColumn(w.aqb(130548), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adp);
                this.adq = new global::System.Data.DataColumn(w.aqb(130452), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adq);
                this.adr = new global::System.Data.DataColumn(w.aqb(130326), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adr);
                this.ads = new global::System.Data.DataColumn(w.aqb(130323), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.ads);
                this.adt = new global::System.Data.DataColumn(w.aqb(130366), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adt);
                this.adu = new global::System.Data.DataColumn(w.aqb(130357), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adu);
                this.adv = new global::System.Data.DataColumn(w.aqb(130341), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adv);
                this.adw = new global::System.Data.DataColumn(w.aqb(130656), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adw);
                this.adx = new global::System.Data.DataColumn(w.aqb(130581), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adx);
                this.ady = new global::System.Data.DataColumn(w.aqb(130567), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.ady);
                this.adz = new global::System.Data.DataColumn(w.aqb(130621), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.adz);
                this.aea = new global::System.Data.DataColumn(w.aqb(130610), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aea);
                this.aeb = new global::System.Data.DataColumn(w.aqb(130600), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aeb);
                // This stretch of byte, int and bool columns carries no extra settings. Type and
                // DBNull permission are their only constraints.
                this.aec = new global::System.Data.DataColumn(w.aqb(79139), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aec);
                this.aed = new global::System.Data.DataColumn(w.aqb(79356), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aed);
                this.aee = new global::System.Data.DataColumn(w.aqb(79292), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aee);
                this.aef = new global::System.Data.DataColumn(w.aqb(78958), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aef);
                this.aeg = new global::System.Data.DataColumn(w.aqb(128720), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aeg);
                this.aeh = new global::System.Data.DataColumn(w.aqb(130595), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aeh);
                this.aei = new global::System.Data.DataColumn(w.aqb(130783), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aei);
                this.aej = new global::System.Data.DataColumn(w.aqb(130753), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aej);
                this.aek = new global::System.Data.DataColumn(w.aqb(130809), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aek);
                this.ael = new global::System.Data.DataColumn(w.aqb(130796), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.ael);
                this.aem = new global::System.Data.DataColumn(w.aqb(130792), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aem);
                this.aen = new global::System.Data.DataColumn(w.aqb(130795), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aen);
                this.aeo = new global::System.Data.DataColumn(w.aqb(130790), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aeo);
                this.aep = new global::System.Data.DataColumn(w.aqb(130713), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aep);
                this.aeq = new global::System.Data.DataColumn(w.aqb(130740), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aeq);
                this.aer = new global::System.Data.DataColumn(w.aqb(130736), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aer);
                // These int columns accept any Int32 value. A value outside that range is rejected
                // on assignment, not truncated.
                this.aes = new global::System.Data.DataColumn(w.aqb(79592), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aes);
                this.aet = new global::System.Data.DataColumn(w.aqb(79590), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aet);
                this.aeu = new global::System.Data.DataColumn(w.aqb(79517), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aeu);
                this.aev = new global::System.Data.DataColumn(w.aqb(79515), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aev);
                this.aew = new global::System.Data.DataColumn(w.aqb(79511), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aew);
                this.aex = new global::System.Data.DataColumn(w.aqb(79500), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aex);
                this.aey = new global::System.Data.DataColumn(w.aqb(79798), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aey);
                this.aez = new global::System.Data.DataColumn(w.aqb(79789), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aez);
                this.afa = new global::System.Data.DataColumn(w.aqb(79450), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afa);
                this.afb = new global::System.Data.DataColumn(w.aqb(79487), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afb);
                this.afc = new global::System.Data.DataColumn(w.aqb(79477), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afc);
                this.afd = new global::System.Data.DataColumn(w.aqb(130729), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afd);
                this.afe = new global::System.Data.DataColumn(w.aqb(130387), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afe);
                this.aff = new global::System.Data.DataColumn(w.aqb(130378), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aff);
                this.afg = new global::System.Data.DataColumn(w.aqb(130424), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afg);
                this.afh = new global::System.Data.DataColumn(w.aqb(130402), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afh);
                this.afi = new global::System.Data.DataColumn(w.aqb(130335), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afi);
                this.afj = new global::System.Data.DataColumn(w.aqb(128080), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afj);
                // Four string columns in a row, ordinals 90 to 93, all later capped at 32
                // characters like the first three string columns.
                this.afk = new global::System.Data.DataColumn(w.aqb(128120), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afk);
                this.afl = new global::System.Data.DataColumn(w.aqb(128141), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afl);
                this.afm = new global::System.Data.DataColumn(w.aqb(127654), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afm);
                this.afn = new global::System.Data.DataColumn(w.aqb(127325), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afn);
                this.afo = new global::System.Data.DataColumn(w.aqb(128723), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afo);
                this.afp = new global::System.Data.DataColumn(w.aqb(128704), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afp);
                this.afq = new global::System.Data.DataColumn(w.aqb(128747), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afq);
                this.afr = new global::System.Data.DataColumn(w.aqb(128738), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afr);
                this.afs = new global::System.Data.DataColumn(w.aqb(128665), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afs);
                this.aft = new global::System.Data.DataColumn(w.aqb(128657), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aft);
                this.afu = new global::System.Data.DataColumn(w.aqb(79565), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afu);
                // afv, at ordinal 101, is one of the three trailing string columns with the
                // smallest caps after acb.
                this.afv = new global::System.Data.DataColumn(w.aqb(79556), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afv);
                this.afw = new global::System.Data.DataColumn(w.aqb(79612), typeof(double), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afw);
                this.afx = new global::System.Data.DataColumn(w.aqb(79611), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afx);
                this.afy = new global::System.Data.DataColumn(w.aqb(79602), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afy);
                this.afz = new global::System.Data.DataColumn(w.aqb(79642), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.afz);
                this.aga = new global::System.Data.DataColumn(w.aqb(79638), typeof(string), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.aga);
                this.agb = new global::System.Data.DataColumn(w.aqb(79762), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agb);
                this.agc = new global::System.Data.DataColumn(w.aqb(79800), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agc);
                this.agd = new global::System.Data.DataColumn(w.aqb(79628), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agd);
                this.age = new global::System.Data.DataColumn(w.aqb(79745), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.age);
                // Three byte columns added back to back. Their relative order still matters,
                // because each one's ordinal follows from its position.
                this.agf = new global::System.Data.DataColumn(w.aqb(128497), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agf);
                this.agg = new global::System.Data.DataColumn(w.aqb(128488), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agg);
                this.agh = new global::System.Data.DataColumn(w.aqb(128487), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agh);
                this.agi = new global::System.Data.DataColumn(w.aqb(128394), typeof(int), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agi);
                this.agj = new global::System.Data.DataColumn(w.aqb(128088), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agj);
                this.agk = new global::System.Data.DataColumn(w.aqb(79499), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agk);
                this.agl = new global::System.Data.DataColumn(w.aqb(79491), typeof(byte), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agl);
                // This is the last column, ordinal 118, which brings the table to 119 columns. A
                // column appended after it would take ordinal 119 and leave every earlier position
                // unchanged.
                this.agm = new global::System.Data.DataColumn(w.aqb(79535), typeof(bool), null, global::System.Data.MappingType.Element);
                this.Columns.Add(this.agm);
                // The caps are set only after all columns are added, and they read the fields
                // assigned above. Removing a column's creation pair without removing its cap here
                // leaves that field null, and InitClass then throws. Each of the 16 string columns
                // gets a cap and no other column does. MaxLength counts characters, and assigning
                // a longer string to a row throws an ArgumentException.
                this.aby.MaxLength = 32;
                this.abz.MaxLength = 32;
                this.aca.MaxLength = 32;
                // acb has the tightest cap in the table, 2 characters. For example, a
                // three-character value assigned to it is rejected while a two-character one is
                // stored.
                this.acb.MaxLength = 2;
                this.adh.MaxLength = 20;
                // adj allows at most 6 characters. Strings of that length or shorter pass, and a
                // seventh character causes the assignment to fail.
                this.adj.MaxLength = 6;
                this.ado.MaxLength = 15;
                this.adp.MaxLength = 15;
                this.adq.MaxLength = 30;
                // The second group of four 32-character caps matches the four string columns at
                // ordinals 90 to 93.
                this.afk.MaxLength = 32;
                this.afl.MaxLength = 32;
                this.afm.MaxLength = 32;
                this.afn.MaxLength = 32;
                // The last three caps are 12, 11 and 9 characters. They apply to the string
                // columns at ordinals 101, 104 and 106.
                this.afv.MaxLength = 12;
                this.afy.MaxLength = 11;
                this.aga.MaxLength = 9;
            }
            /// <summary>
            /// Returns a new row shaped to this table's current columns, with every value at its
            /// default. The row is detached: it is not in Rows until it is added, so no row change
            /// events fire for it yet.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public BAR_LISTRow NewBAR_LISTRow() {
                // The cast always succeeds, because the base NewRow gets its row object from
                // NewRowFromBuilder, which constructs only BAR_LISTRow.
                return ((BAR_LISTRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base table calls this hook whenever it needs a row object. Returning the typed
            /// row here is what makes every row of this table, whether made through NewBAR_LISTRow,
            /// loading or merging, a BAR_LISTRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // The builder carries the table and record slot the base class has reserved. The
                // new row must be built from it rather than on its own, or it would not belong to
                // this table.
                return new BAR_LISTRow(builder);
            }
            
            /// <summary>
            /// Reports the row class so the base table can create arrays of the right element type,
            /// for example when returning rows from a query on the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                // This must stay in step with NewRowFromBuilder. If the two named different
                // classes, the typed casts in the event overrides and in NewBAR_LISTRow would
                // fail.
                return typeof(BAR_LISTRow);
            }
            
            /// <summary>
            /// Runs after a row change has been applied, for actions such as add, change or commit,
            /// and then notifies the typed subscribers held in lorsaza.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // Calling the base first means handlers of the untyped RowChanged event see the
                // change before the typed handlers do.
                base.OnRowChanged(e);
                // With no subscriber the field is null, and the method does nothing beyond the
                // base event.
                if ((this.lorsaza != null)) {
                    // The row is cast to BAR_LISTRow, which always holds here because
                    // NewRowFromBuilder builds only that type. The original action is passed on
                    // unchanged inside the typed event object.
                    this.lorsaza(this, new BAR_LISTRowChangeEvent(((BAR_LISTRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a change is applied. An exception thrown by a handler in agn escapes
            /// through this method, so the change does not go through.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // The untyped RowChanging handlers run before the typed ones, in the same order as
                // the other overrides.
                base.OnRowChanging(e);
                if ((this.agn != null)) {
                    this.agn(this, new BAR_LISTRowChangeEvent(((BAR_LISTRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs after a row has been marked deleted and passes it on to the handlers in agq. At
            /// that point its current values can no longer be read, and reading them throws
            /// DeletedRowInaccessibleException; only DataRowVersion.Original is still readable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                // The base deleted event is raised first, and the typed notification follows only
                // when a handler is attached.
                base.OnRowDeleted(e);
                if ((this.agq != null)) {
                    this.agq(this, new BAR_LISTRowChangeEvent(((BAR_LISTRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a deletion takes effect, while the row's values are still readable, and
            /// forwards it to the handlers in agp. The deleting and deleted handlers are kept in
            /// separate fields, agp and agq, so each set fires only at its own stage.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                // As in the other overrides, the base event comes first, then the typed handler if
                // one is attached.
                base.OnRowDeleting(e);
                if ((this.agp != null)) {
                    this.agp(this, new BAR_LISTRowChangeEvent(((BAR_LISTRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Takes the row out of the table entirely. DataRowCollection.Remove acts as Delete
            /// followed by AcceptChanges, so the deleting and deleted overrides above both fire.
            /// Afterwards no pending deletion remains in the table's change set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveBAR_LISTRow(BAR_LISTRow row) {
                // The row passed in must belong to this table's Rows collection, since Remove
                // works on that collection.
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
