/*
 * Carries the content and look of a tooltip and gives it value equality over its five public
 * properties. Ordering uses a private key that the constructor sets to zero and only this class
 * can change. As a result, instances compare equal to each other in CompareTo even when Equals
 * says they differ.
 */
using System;
using System.Drawing;

namespace ValvoNia.Base.Controls;

public class SuperTooltipInfo : IComparable
{
    private int iCompareSens;

    private int CompareSens
    {
        get
        {
            return iCompareSens;
        }
        set
        {
            iCompareSens = value;
        }
    }

    public string BodyText { get; set; }

    public TooltipType TipType { get; set; }

    public string HeaderText { get; set; }

    public bool HeaderVisible { get; set; }

    public Size Size { get; set; }

    public SuperTooltipInfo()
    {
        CompareSens = 0;
    }

    /// <summary>
    /// Returns the ordering key, e.g. "0", not any tooltip text.
    /// </summary>
    public override string ToString()
    {
        return CompareSens.ToString();
    }

    /// <summary>
    /// An object that is not a SuperTooltipInfo, null included, counts as key -1, so with this key
    /// at 0 the result is 1 and this instance sorts after it.
    /// </summary>
    public int CompareTo(object obj)
    {
        var iReturn = -1;

        if (obj is SuperTooltipInfo)
        {
            iReturn = ((SuperTooltipInfo)obj).CompareSens;
        }

        if (iReturn > CompareSens)
        {
            return -1;
        }

        if (iReturn < CompareSens)
        {
            return 1;
        }

        return 0;
    }

    public override bool Equals(object obj)
    {
        if (obj is SuperTooltipInfo &&
           ((SuperTooltipInfo)obj).BodyText == BodyText &&
           ((SuperTooltipInfo)obj).HeaderText == HeaderText &&
           ((SuperTooltipInfo)obj).HeaderVisible == HeaderVisible &&
           ((SuperTooltipInfo)obj).Size == Size &&
           ((SuperTooltipInfo)obj).TipType == TipType)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Built only from BodyText, so objects that Equals calls equal share a hash; a null body
    /// hashes to 0.
    /// </summary>
    public override int GetHashCode()
    {
        return BodyText == null ? 0 : BodyText.GetHashCode();
    }

    /// <summary>
    /// Casts to object so the null checks do not call this operator again.
    /// </summary>
    public static bool operator ==(SuperTooltipInfo obj1, SuperTooltipInfo obj2)
    {
        if (((object)obj1 == null) && ((object)obj2 == null))
        {
            return true;
        }

        if (((object)obj1 == null) || ((object)obj2 == null))
        {
            return false;
        }

        return obj1.Equals(obj2);
    }
    public static bool operator !=(SuperTooltipInfo obj1, SuperTooltipInfo obj2)
    {
        return !(obj1 == obj2);
    }

    #region Enums

    public enum TooltipType
    {
        /// <summary>
        /// Value 0, so TipType defaults to None; the next seven take 1 to 7, which is why DRG
        /// continues at 8.
        /// </summary>
        None,
        Error,
        Info,
        Warning,
        Success,
        Forced,
        ErrorImport,
        ErrorImportChecked,
        // Other-version members that NormeLin.Plm (NestDetViewRow) names; own value (chosen).
        DRG = 8,
        // Other-version member that NormeLin.Plm (OptimizeCutting's tooltip) gives once a check reports an error; own value (chosen).
        Validation = 9,
        // Other-version members that ElnoRa's SP_ImageCell gives to its tooltips; own values (chosen).
        OkUser = 10,
        WarningReinforces = 11,
        WarningReinforces_Parts = 12,
        Cutting = 13,
        Welding = 14,
        Attention = 15,
        Critique = 16
    }

    #endregion
}
