using NormeLin;
namespace NormeLin.Base
{
namespace Param
{
public class Param_Table : Table<Param_Row>
{
public Param_Table(SP_DataTable dt) : base(dt)
{

}

public Param_Table()
{

}

protected override void SetDescription() 
{
this.nomTable = ed.azm(/*"Param"*/21538);
this.CreateColumn( new string[]{ed.azm(/*"TableLibelle"*/21555),ed.azm(/*"Service"*/21522),ed.azm(/*"Nom"*/21933),ed.azm(/*"Libelle"*/21941),ed.azm(/*"Valeur"*/21949),ed.azm(/*"Historique"*/21893),ed.azm(/*"TypeDonnees"*/21901),ed.azm(/*"Taille"*/21463),ed.azm(/*"Tag"*/21411),
 ed.azm(24321),
ed.azm(/*"LibelleColonne"*/23608),ed.azm(/*"Visible"*/22545),ed.azm(/*"AutoriseIns"*/23034),
ed.azm(/*"Prive"*/26360),ed.azm(/*"Complement"*/26301),ed.azm(/*"Formule"*/26249),ed.azm(/*"Format"*/26261),ed.azm(/*"FormuleCondition"*/26269),ed.azm(/*"Filter"*/26213)});
// The audit columns are declared apart from the business columns through CreateStandardColumn.
this.CreateStandardColumn(new string[]{ed.azm(/*"CodeUtilisateur"*/26231),ed.azm(/*"CodeTerminal"*/26185),ed.azm(/*"DateTo"*/26193),ed.azm(/*"AccordAcces"*/26202)});
this.sChampId = "";
// Rows are keyed by service plus name, so one name may appear once per service; sChampId is left
// empty just before, so no single identity column serves as the key.
this.CreateKey(new string[]{ed.azm(/*"Service"*/26207),ed.azm(/*"Nom"*/26149)});
}



/// <summary>
/// Saving goes through Param_Factory rather than this class.
/// </summary>
protected override void GoFactorySave() 
{
   Param_Factory.Save(this);
}
}

}
}
