/*
 * Declares, inside the FormMainPackagingManager form class, a private delegate type for callbacks
 * that take a single GraphicsObject and return nothing; the other regions here hold no members.
 */
using System;
using System.Data.Common;
using System.IO.Compression;
using System.Web;
using System.Windows.Forms;

using NormeLin;
using NormeLin.Base;
using ValvoNia.Base;
using NormeLin.Base.Extensions;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Ship.Search;
using Jalvavel.Graphics;
using TeldaRia;

namespace Jalvavel.Forms.Plm.Ship
{
    using NormeLin.Plm.Ship;
    using NormeLin.Plm.Ship.Package;
    using NormeLin.Plm.Ship.PackageComponentView;
    using NormeLin.Plm.Ship.PackageDet;
    using Jalvavel.Forms.Data;
    using Jalvavel.Forms.Plm;
    using ZalneBex;
    using ZalneBex.Base;
    using ZalneBex.Enums;
    using ZalneBex.Enums.Base;
    using Jalvavel.Processes.Plm;
    using TeldaRia;

    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {

    #region Constructeur

    #endregion Constructeur

    #region Delegate

        /// <summary>
        /// Any method with one GraphicsObject parameter and a void result can be bound to this
        /// delegate; being private and nested, the type can be used only within
        /// FormMainPackagingManager and its nested types.
        /// </summary>
        private delegate void GraphicsObjectHandler(GraphicsObject graphics);

    #endregion Delegate

    #region Members
    #endregion Members

    #region Properties
    #endregion Properties

    #region Methods
    #endregion Methods
    }
}
