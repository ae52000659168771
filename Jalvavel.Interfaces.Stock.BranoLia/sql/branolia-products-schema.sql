-- BranoLia stock interface (015): the product table of the company's product database (<PLM database>_<company>) that
-- the correspondence screen and the product search read through MySQLConnexionManager (Correspo_Factory.GetTableProduits),
-- with just the columns they read: the product's key (NOM PRODUIT) and label, and the profile designation and dimension,
-- grade, treatment and execution class order its product proposal and its search filter on.
CREATE TABLE IF NOT EXISTS pro_produit (
  pro_produit_ID INT NOT NULL PRIMARY KEY,
  `NOM PRODUIT` VARCHAR(100) NOT NULL,
  PRO_LIB VARCHAR(100) NULL,
  PRF_DSG VARCHAR(50) NULL,
  PRF_DIM VARCHAR(50) NULL,
  MAT_NAM VARCHAR(50) NULL,
  TRT_NOM VARCHAR(50) NULL,
  EXC_CLS_ORD INT NULL,
  CODE1 VARCHAR(50) NULL,
  CODE2 VARCHAR(50) NULL,
  CODE3 VARCHAR(50) NULL
);
