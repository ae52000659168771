-- PriroBex (184): the PLM database in its plainest form, only what the sign-in reads (MariaDB / MySQL flavour of 119).
-- The server must compare table names without case (lower_case_table_names=1): the sign-in's query names the
-- user table both TBSTBUSER and tbstbuser.

-- The PLM users (137's Users_Factory.TestExistUsers). usr_pwd holds 091's Tools.Hash of the password (the upper-case
-- hex SHA-512 that 198's PasswordHasher.LegacyHash gives), empty for a user without password. usr_vld = '2' marks a
-- user of several companies; USR_STARTUP the module opened after sign-in (-1: none).
CREATE TABLE IF NOT EXISTS TBSTBUSER (
    usr_id        INT          NOT NULL PRIMARY KEY,
    usr_login     VARCHAR(50)  NOT NULL,
    usr_nam       VARCHAR(50)  NOT NULL DEFAULT '',
    usr_first_nam VARCHAR(50)  NOT NULL DEFAULT '',
    usr_pwd       VARCHAR(200) NOT NULL DEFAULT '',
    USR_STARTUP   INT          NULL,
    usr_vld       VARCHAR(1)   NOT NULL DEFAULT '1',
    usr_sid       VARCHAR(200) NULL
);

-- The users' web accounts, joined by the sign-in (no column of it is read).
CREATE TABLE IF NOT EXISTS TBUUWEB (
    UWB_USR_ID    INT          NOT NULL
);

-- The companies (137's Company_Factory); the company pick after sign-in reads them.
CREATE TABLE IF NOT EXISTS Company (
    CpyId         INT          NOT NULL PRIMARY KEY,
    CpyName       VARCHAR(100) NOT NULL
);
