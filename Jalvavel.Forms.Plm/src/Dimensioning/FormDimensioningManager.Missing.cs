// FormDimensioningManager: the dimensioning screen's manager over its form FormDimensioning (Dimensioning/FormDimensioning.Designer.cs);
// in no part, written from its one caller, the affair screen, which only names its type to read the user's right to it
// (CurrentUser.GetFunctionByType). No piece shows its work, so opening it throws.
using System;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Dimensioning
{
    public sealed class FormDimensioningManager : FormStandardManager<FormDimensioning>
    {
        public FormDimensioningManager()
        {
            throw new NotImplementedException("FormDimensioningManager: no piece shows the dimensioning screen's work");
        }
    }
}
