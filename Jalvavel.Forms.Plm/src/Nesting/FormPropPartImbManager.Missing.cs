// FormPropPartImbManager's constructor with the nesting type, in no piece: written from its caller (the base nesting manager
// opens the part properties dialog with its own nesting type; the dialog's pieces read the field to show the plate-only boxes).
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPropPartImbManager
    {
        public FormPropPartImbManager(NestingType nestingType)
        {
            this.nestingType = nestingType;
        }
    }
}
