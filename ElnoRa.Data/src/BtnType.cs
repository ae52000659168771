/*
 * Lists three button kinds numbered from 1, so zero matches none.
 */
namespace ElnoRa.Data
{
    public enum BtnType { ButtonTab = 1, ButtonNextTab = 2, ButtonPreviousTab = 3 }
}
