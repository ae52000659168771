-- PriroBex (184): creates the PLM database and its login on this machine's MariaDB, then the tables (plm-schema.sql).
-- Run as root from the repository root:  mysql -uroot < PriroBex/sql/plm-setup.sql
-- A company and a user are then added with plm-user.sql (see the README).
CREATE DATABASE IF NOT EXISTS priro_plm;
CREATE USER IF NOT EXISTS 'priro'@'127.0.0.1' IDENTIFIED BY 'priro';
CREATE USER IF NOT EXISTS 'priro'@'localhost' IDENTIFIED BY 'priro';
GRANT ALL PRIVILEGES ON priro_plm.* TO 'priro'@'127.0.0.1';
GRANT ALL PRIVILEGES ON priro_plm.* TO 'priro'@'localhost';
-- the tests make their tables in their own database
GRANT ALL PRIVILEGES ON priro_test.* TO 'priro'@'127.0.0.1';
GRANT ALL PRIVILEGES ON priro_test.* TO 'priro'@'localhost';
USE priro_plm;
SOURCE PriroBex/sql/plm-schema.sql;
