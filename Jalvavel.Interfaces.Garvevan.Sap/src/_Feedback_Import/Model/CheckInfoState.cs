/*
 * Ok is value zero, so an unset or default state reads as Ok.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
    public enum CheckInfoState { Ok, Error, };
}
