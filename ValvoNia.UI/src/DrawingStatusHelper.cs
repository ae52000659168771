/*
 * Builds a combo-box filter item from a list of drawing statuses: its text joins the translated
 * name of each non-Null status, and its tag holds the array itself. A null array gives a null
 * item.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace ValvoNia.UI {
    public static class DrawingStatusHelper {
        public static ComboBoxItem GetComboBoxStatusFilter(params DrawingStatus[] statusList) {
            if (statusList != null) {
                var cmbItem = new ComboBoxItem();
                // A lone Null status gets its own translated label and a null tag; Null mixed with
                // other statuses is skipped by the loop instead.
                if (statusList.Length == 1 && statusList[0] == DrawingStatus.Null) {
                    cmbItem.Text = Base.Traduction.TradWord(Base.Traduction.GetTradEnumKeyWord(DrawingStatus.Null));
                    cmbItem.Tag = null;
                } else {
                    string text = null;
                    for (var i = 0; i < statusList.Length; i++) {
                        var status = statusList[i];
                        switch (status) {
                            case DrawingStatus.Null:
                                break;
                            default:
                                // The separator goes only between names, so two non-Null statuses
                                // give name1, Tags.SpaceOpar, name2; an empty array or one made
                                // only of Null entries leaves the text null.
                                if (text != null) {
                                    text += Tags.SpaceOpar;
                                }
                                text += Base.Traduction.TradWord(Base.Traduction.GetTradEnumKeyWord(status));
                                break;
                        }
                    }
                    cmbItem.Text = text;
                    // The tag keeps the whole array as passed, Null entries included.
                    cmbItem.Tag = statusList;
                }
                return cmbItem;
            } else {
                return null;
            }
        }
    }
}
