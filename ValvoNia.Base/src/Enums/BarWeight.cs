namespace ValvoNia.Base.Enums;

public enum BarWeight
{
    Stock,
    Parts,
    // The weight that NormeLin.Plm's feedback analysis (another version) names; own value (chosen).
    FeedbackBarWeight_Weight = 2,
    // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
    _Profile_Conf_ = 4,
    FeedbackChild = 5,
    // Other-version member that Jalvavel.Processes.Plm's CheckWeightAreaProcess (082) names; own value (chosen).
    Nominal = 6,
    // Other-version member that 082's ProductionEntityWeightChecker (DataChecker) names; own value (chosen).
    CALCULATED = 7
}
