/*
 * Extends FineTo with public fields, not properties, for OCR fine ids, a new plate flag, plate
 * colour, bodywork and type text, and a ResultCode.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Objects.Fines;

namespace Jalvavel.Logic.Objects.Objects.Tablet
{
    public class FineResult : FineTo
    {
        public List<int> FinesOcrId;
        public bool IsNewLicensePlate;
        public string LicensePlateColour;
        public string LicensePlateBodywork;
        public string LicensePlateType;
        public ResultCode ErrorCode;
    }
}
