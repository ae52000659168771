-- PriroBex (184): one company and one user. The values are variables, set on the command line:
--   mysql -uroot priro_plm -e "SET @cpy_id=1, @cpy_name='Demo', @usr_id=1, @login='anna', @password='secret'; SOURCE PriroBex/sql/plm-user.sql;"
-- The password is stored as the sign-in compares it: the upper-case hex SHA-512 of its UTF-8 bytes (091's Tools.Hash,
-- 198's PasswordHasher.LegacyHash).
INSERT INTO Company (CpyId, CpyName) VALUES (@cpy_id, @cpy_name);
INSERT INTO TBSTBUSER (usr_id, usr_login, usr_nam, usr_first_nam, usr_pwd, USR_STARTUP, usr_vld)
VALUES (@usr_id, @login, @login, '', UPPER(SHA2(@password, 512)), -1, '1');
