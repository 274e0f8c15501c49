-- Tables of the SYSCFG database: what the code reads from the Jet file SYSCFG\SYSCFG.DAT (the SYSCONFIG.mdb of the comments)
-- (094 BuildConnecionStrings, 070, 084, 100, 013). Loaded by db/start; rows are in db/seed.sql.
-- Column order matters where the code reads by position (070 reads WorkstationExceptions 0..3).

CREATE TABLE LWREGISTRY (
  DatabaseName VARCHAR2(40) PRIMARY KEY,
  DBType VARCHAR2(20),
  DBIdentification VARCHAR2(255),
  DBUserName VARCHAR2(100),
  DBUserPwd VARCHAR2(100),
  SysMgrPwd VARCHAR2(100),
  DataPath VARCHAR2(255),
  ExePath VARCHAR2(255),
  UserPath VARCHAR2(255),
  TempPath VARCHAR2(255),
  SQCPath VARCHAR2(255),
  DefaultLanguage NUMBER(10),
  HideLanguage NUMBER(10),
  UniqueUserPathByID NUMBER(10),
  UniqueTempPathByID NUMBER(10),
  AuthenticationType VARCHAR2(20),
  AuthenticationGroup VARCHAR2(100),
  AuthenticationSingleSignOn NUMBER(10)
);

CREATE TABLE UserExceptions (
  UserID VARCHAR2(40),
  LWRegistryException VARCHAR2(40),
  DatabaseName VARCHAR2(40),
  RegistryValue VARCHAR2(255),
  ModDateTime DATE
);

CREATE TABLE WorkstationExceptions (
  WorkstationID VARCHAR2(100),
  WSExceptionCode VARCHAR2(40),
  DatabaseName VARCHAR2(40),
  WSRegistryValue VARCHAR2(255)
);

CREATE TABLE UserDomain (
  UserID VARCHAR2(100),
  DBAccess VARCHAR2(255),
  ModDateTime DATE
);
