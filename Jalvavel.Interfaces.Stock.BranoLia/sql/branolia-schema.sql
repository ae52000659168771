-- BranoLia stock interface (015): the tables of the BranoLia database (BranoLia_<PLM database>_<company>) that the stock
-- import reads through MySQLConnexionManager, with just the columns it reads. The stock tables it reads unqualified are
-- read from the database its options name; on this machine the options name this one.

-- The correspondences between the PLM's profile, material, treatment and execution class (the key NUM_DETAIL,
-- profile¤material¤treatment¤class) and the stock system's product (PRO_ID); Correspo_Table, Correspo_Row.
CREATE TABLE IF NOT EXISTS correspo (
  S_Rf_ID INT NOT NULL,
  P_Rf_ID INT NOT NULL,
  M_Rf_ID INT NOT NULL,
  NUM_DETAIL VARCHAR(100) NULL,
  PRO_ID VARCHAR(100) NULL,
  PRF_NAME VARCHAR(100) NULL,
  MAT_NAME VARCHAR(100) NULL,
  PRFNORU VARCHAR(50) NULL,
  F_WEIGHT DOUBLE NULL,
  CLIENT_LOGIN VARCHAR(50) NULL,
  SERVEUR VARCHAR(50) NULL,
  pro_produit_CleProd INT NULL,
  sProdBars VARCHAR(100) NULL,
  sProdNetLength VARCHAR(100) NULL,
  PRIMARY KEY (S_Rf_ID, P_Rf_ID, M_Rf_ID)
);

-- The stock references whose reservations the stock import offers to other projects (GetProjectReservNotNesting).
CREATE TABLE IF NOT EXISTS SR_REFERENCE_STOCK (
  REF_CODE VARCHAR(100) NOT NULL,
  BIT_USED INT NULL,
  BIT_ORDER_RESERVATION VARCHAR(10) NULL,
  MST_RESERVEDQTYMETHOD VARCHAR(50) NULL,
  MST_PRIMARY_INFORMATION VARCHAR(100) NULL
);

-- The consumptions of the nestings; STATUS 2 marks an inventory waiting (AlreadyInvWaiting).
CREATE TABLE IF NOT EXISTS NESTING_STOCK (
  NES_ID INT NULL,
  STATUS INT NULL
);

-- The production entries waiting for the stock system (DeleteWaitingUpdateProd).
CREATE TABLE IF NOT EXISTS NESTING_STOCK_UPDATE (
  NESTING_REF INT NULL,
  NGU_DOC_TYPE VARCHAR(10) NULL,
  WAREHOUSE VARCHAR(50) NULL
);
