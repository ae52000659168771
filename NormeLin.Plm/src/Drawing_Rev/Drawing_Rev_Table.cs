using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Plm.Drawing;

namespace NormeLin.Plm.Drawing_Rev
{
  /****************************************************************************
   * DRAWING REVISIONS TABLE
   * 
   * ****************/
  /// <summary>
  /// Table regroupant les Revisions des Drawings.
  /// </summary>
  public class Drawing_Rev_Table : NormeLin.Table<Drawing_Rev_Row>
  {
    public Drawing_Rev_Table(SP_DataTable dt) : base(dt) { }
    #region public methods---------------------------------------------------
    public Drawing_Rev_Table() : base() { }

    #endregion//----------------  end public methods ---------------------

    #region Membres de Table
    protected override void SetDescription()
    {
      // DWG_REV_ID is an auto-increment primary key, yet the table key is drawing and revision
      // number, so each drawing has each number once.
      this.nomTable = "DRAWINGS_REVISIONS";
      //J'ai Mis l'Identifiant comme AutoIncrement
      CreateColumn
      (//Identifiant 
       "DWG_REV_ID;int;notnull;autoincrement;pk"
       //ID Drawing
       ,"DWG_ID;int;notnull"
       //Numero de la Revision
       ,"DWG_REV_NUM;varchar(12);notnull"
       //Date du Debut de la Revision
       ,"DWG_REV_DEB;datetime"
       //Date de Fin de la Revision
       ,"DWG_REV_FIN;datetime"
       //Code de l'Auteur de la Revision.
       ,"DWG_REV_AUT_COD;varchar(20)"
       ,"DWG_REV_AUT_NAM;varchar(100)"
       //Code du dernier Auteur ayant modifié la Revision
       ,"DWG_REV_MOD_COD;varchar(20)"
       ,"DWG_REV_MOD_NAM;varchar(100)"
       //Code du dernier Checker ayant modifié la Revision.
       ,"DWG_REV_VRF_COD;varchar(20)"
       ,"DWG_REV_VRF_NAM;varchar(100)"
       //Code du dernier Approbateur ayant modifié la Revision
       ,"DWG_REV_AUO_COD;varchar(20)"
       ,"DWG_REV_AUO_NAM;varchar(100)"
       //Circuit de la Revision
       ,"DWG_REV_CIR;varchar(25)"
       //Status de la Revision
       ,"DWG_REV_STA;varchar(25)"
       );
      // Key
      CreateKey(
       "DWG_ID"
       ,"DWG_REV_NUM"
      );  
      //Create StandardColumn
      CreateStandardColumn
      ( 
         "DWG_REV_UPD"
        ,"DWG_REV_USR_NAM"
        ,"DWG_REV_USR_COD"
        ,"DWG_REV_ACC"
      );
      // Empty id field even though DWG_REV_ID is declared as the primary key.
      sChampId = "";
    }

    protected override void GoFactorySave()
    {
      Drawing_Rev_Factory.Save(this);
    }
    #endregion
  }

}
