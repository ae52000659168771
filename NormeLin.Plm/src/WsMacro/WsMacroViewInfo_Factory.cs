
/*
 * Both methods build a WsMacroViewInfo_Table from one id, either a ws id or a company id, and pass
 * -1 in the other id's slot; the three flags reach the constructor unchanged.
 */
namespace NormeLin.Plm.WsMacro {
    public static class WsMacroViewInfo_Factory {
        public static WsMacroViewInfo_Table GetWsMacroViewInfoForWs(SP_Database normeLinBase, int wsId,
            bool withWsMacroPosition=true, bool withWsMacroTechnology=true, bool withMacroDetails=false) {
            // Named arguments stay in position order, so the flags fill the constructor's next
            // three parameters.
            return new WsMacroViewInfo_Table(normeLinBase, wsId, cpyId: -1
                , withWsMacroPosition, withWsMacroTechnology, withMacroDetails);
        }

        public static WsMacroViewInfo_Table GetWsMacroViewInfoForCompany(SP_Database normeLinBase, int cpyId,
           bool withWsMacroPosition = true, bool withWsMacroTechnology = true, bool withMacroDetails = false) {
            // Here the ws id slot gets -1 instead.
            return new WsMacroViewInfo_Table(normeLinBase, wsId:-1, cpyId: cpyId
                , withWsMacroPosition, withWsMacroTechnology, withMacroDetails);
        }
    }
}
