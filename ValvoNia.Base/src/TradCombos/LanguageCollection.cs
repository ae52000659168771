/*
 * Builds a combo list of languages in which each entry pairs a Langue value, stored as its int,
 * with a display text, a 16x16 and a 32x32 icon from LanguageImage, and a culture string kept in
 * WindowsCulture. GetAllVisible builds a new collection on every call and fills it through the
 * protected AddNewItem, and GetAll only forwards to it. The indexer finds an entry by casting the
 * enum the same way AddNewItem does. EnableForOldVersion is a separate static test that needs no
 * collection.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System.Drawing;

namespace ValvoNia.Base.TradCombos {
  public class LanguageCollection: TradComboList<Language> {
    public Language this[ Langue language ] {
      get {
        // The cast must match the (int) cast in AddNewItem, because entries are stored under the
        // int value and GetByValue is given that same number.
        return this.GetByValue(( int ) language);
      }
    }

    protected Language AddNewItem( Langue value, string text, Icon icon16x16, Icon icon32x32, string windowsCulture = null ) {
      // The base call creates the item first; WindowsCulture is set afterwards on the returned
      // item, so an omitted windowsCulture leaves it null.
      Language newItem = base.AddNewItem(( int ) value, text, icon16x16, icon32x32);
      newItem.WindowsCulture = windowsCulture;
      return newItem;
    }

    public static LanguageCollection GetAll() {
      return LanguageCollection.GetAllVisible();
    }

    public static LanguageCollection GetAllVisible() {
      LanguageCollection col = new LanguageCollection();
      // Sixteen entries are added in this sequence, each with its own culture argument.
      col.AddNewItem(Langue.FRANCAIS, cd.caa(25361), LanguageImage.France16x16, LanguageImage.France32x32, cd.caa(25440));
      col.AddNewItem(Langue.ANGLAIS, cd.caa(25470), LanguageImage.UnitedKingdom16x16, LanguageImage.UnitedKingdom32x32, cd.caa(25462));
      col.AddNewItem(Langue.ANGLAIS_US, cd.caa(25420), LanguageImage.UnitedStates16x16, LanguageImage.UnitedStates32x32, cd.caa(25415));
      col.AddNewItem(Langue.ITALIEN, cd.caa(25437), LanguageImage.Italy16x16, LanguageImage.Italy32x32, cd.caa(25429));
      col.AddNewItem(Langue.ALLEMAND, cd.caa(25427), LanguageImage.Germany16x16, LanguageImage.Germany32x32, cd.caa(25508));
      col.AddNewItem(Langue.ESPAGNOL, cd.caa(25506), LanguageImage.Spain16x16, LanguageImage.Spain32x32, cd.caa(25531));
      col.AddNewItem(Langue.PORTUGAIS, cd.caa(25521), LanguageImage.Portugal16x16, LanguageImage.Portugal32x32, cd.caa(25483));
      col.AddNewItem(Langue.RUSSE, cd.caa(25473), LanguageImage.Russia16x16, LanguageImage.Russia32x32, cd.caa(25488));
      col.AddNewItem(Langue.CHINOIS, cd.caa(25313), LanguageImage.China16x16, LanguageImage.China32x32, cd.caa(25965));
      col.AddNewItem(Langue.POLONAIS, cd.caa(25963), LanguageImage.Poland16x16, LanguageImage.Poland32x32, cd.caa(25980));
      col.AddNewItem(Langue.COREEN, cd.caa(25978), LanguageImage.Korea16x16, LanguageImage.Korea32x32, cd.caa(25928));
      col.AddNewItem(Langue.TURQUE, cd.caa(25926), LanguageImage.Turkish16x16, LanguageImage.Turkish32x32, cd.caa(25937));
      col.AddNewItem(Langue.JAPONAIS, cd.caa(26043), LanguageImage.Japan16x16, LanguageImage.Japan32x32, cd.caa(26007));
      // CHINOIS_TRADITION reuses the China icons of CHINOIS, so both entries show the same images.
      col.AddNewItem(Langue.CHINOIS_TRADITION, cd.caa(26080), LanguageImage.China16x16, LanguageImage.China32x32, cd.caa(26072));
      col.AddNewItem(Langue.HOLLANDAIS, cd.caa(26064), LanguageImage.Netherlands16x16, LanguageImage.Netherlands32x32, cd.caa(25652));
      col.AddNewItem(Langue.SLOVAQUE, cd.caa(25650), LanguageImage.Slovakia16x16, LanguageImage.Slovakia32x32, cd.caa(25611));
      return col;
    }

    public static bool EnableForOldVersion( Langue language ) {
      // Six languages return false. Any other value falls through to true, including
      // CHINOIS_TRADITION, HOLLANDAIS, POLONAIS and values outside the listed cases.
      switch(language) {
      case Langue.RUSSE:
      case Langue.CHINOIS:
      case Langue.SLOVAQUE:
      case Langue.COREEN:
      case Langue.TURQUE:
      case Langue.JAPONAIS:
        return false;
      }

      return true;
    }
  }
}
