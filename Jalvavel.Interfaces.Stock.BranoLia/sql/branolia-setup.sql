-- BranoLia stock interface (015): lets the PLM login of this machine (184's plm-setup.sql) make and fill the BranoLia
-- databases of the test PLM database priro_test: the BranoLia database (BranoLia_<PLM database>_<company>) and the
-- company's product database (<PLM database>_<company>), whose tables are in branolia-schema.sql and
-- branolia-products-schema.sql.
-- Run as root from the repository root:  mysql -uroot < Jalvavel.Interfaces.Stock.BranoLia/sql/branolia-setup.sql
GRANT ALL PRIVILEGES ON `branolia\_priro\_test\_%`.* TO 'priro'@'127.0.0.1';
GRANT ALL PRIVILEGES ON `branolia\_priro\_test\_%`.* TO 'priro'@'localhost';
GRANT ALL PRIVILEGES ON `priro\_test\_%`.* TO 'priro'@'127.0.0.1';
GRANT ALL PRIVILEGES ON `priro\_test\_%`.* TO 'priro'@'localhost';
