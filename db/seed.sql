-- Seed rows, written from what the code reads (loaded by db/start after the schemas).
-- Seeded login: user ADMIN, password admin (ENCRYPT_PWD = lowercase hex MD5 of the UTF-8 bytes).

USE SYSCFG;
-- 094 BuildConnecionStrings turns the ODBC-style DBIdentification into
-- Provider=MSDAORA;Data Source=LIMS;User Id=LIMS;Password=LIMS; (DBType ORACLE).
-- DBUserName and DBUserPwd hold LWAuthenticateUtility.EncryptNew(value, 'PRILETOR') of LIMS (ends in a space),
-- which LWAuthenticateUtility.Decryption turns back.
-- The paths are relative to the checkout (the programs start there); db/start creates them.
-- The '_SYSTEM_' row holds the system-wide settings (070/100 read its HideLanguage).
INSERT INTO LWREGISTRY (DatabaseName, DBType, DBIdentification, DBUserName, DBUserPwd, SysMgrPwd, DataPath,
  ExePath, UserPath, TempPath, SQCPath, DefaultLanguage, HideLanguage, UniqueUserPathByID, UniqueTempPathByID,
  AuthenticationType, AuthenticationGroup, AuthenticationSingleSignOn) VALUES
  ('_SYSTEM_', '', '', '', '', '', '', '', '', '', '', 0, 0, 0, 0, '', '', 0),
  ('LIMS', 'ORACLE', 'DRIVER={Microsoft ODBC for Oracle};SERVER=LIMS;UID=%UID%;PWD=%PWD%;', '|{v ', '|{v ', '',
   'run/lims/data', 'run/lims/exe', 'run/lims/user', 'run/lims/temp', 'run/lims/sqc', 0, 0, 0, 0, '', '', 0);
-- ADMIN's last database and language (070 SetSelectedDatabaseAndLanguage writes these).
INSERT INTO UserExceptions (UserID, LWRegistryException, DatabaseName, RegistryValue, ModDateTime) VALUES
  ('ADMIN', 'DatabaseName', '_SYSTEM_', 'LIMS', SYSDATE),
  ('ADMIN', 'DefaultLanguage', 'LIMS', '0', SYSDATE);
-- Workstation LABPC01 keeps its data files elsewhere (070 LWSession and LWAuthentication read this).
INSERT INTO WorkstationExceptions (WorkstationID, WSExceptionCode, DatabaseName, WSRegistryValue) VALUES
  ('LABPC01', 'DataPath', 'LIMS', 'run/lims/data/LABPC01');
-- A domain user allowed two databases (070 GetDatabaseListForUser; users without a row get ALL).
INSERT INTO UserDomain (UserID, DBAccess, ModDateTime) VALUES ('LABCHEMIST', 'LIMSARCH|LIMS', SYSDATE);

USE LIMS;
-- ADMIN's user class 8 (the licence setup's default) gives a full web session, whose menu has every section;
-- a user without a class (ANALYST) gets a web session (Login, Explorer, Reports). The e-mail pages check
-- addresses as name@domain.top.
INSERT INTO USERHEAD (UNUMBER, INITIALS, TITLE, FIRSTNAME, LASTNAME, PASSWORD, ENCRYPT_PWD, EMAIL_ADDRESS,
  CURRENT_STATE, USER_CLASS) VALUES
  (1, 'ADMIN', 'Mr', 'System', 'Administrator', 'admin', '21232f297a57a5a743894a0e4a801fc3', 'admin@lab.localhost',
   'ACTIVE', 8),
  -- A user who has not signed on yet: no UserExceptions rows (password analyst).
  (2, 'ANALYST', 'Ms', 'Laboratory', 'Analyst', 'analyst', '05d5c5dfb743a5bd8fd7494fdc9bdb00', 'analyst@localhost',
   'ACTIVE', NULL);

-- Privileges the code checks, all granted to ADMIN except LWEXP_INTERNAL (it hides samples).
INSERT INTO PRIVS (URVALUE, PRIVDESCR) VALUES
  ('SAMPLOGIN', 'Log in samples'), ('SAMPMODIFY', 'Modify samples'), ('SAMPVALIDATE', 'Validate samples'),
  ('SAMPLOCKOVERRIDE', 'Override sample locks'), ('RESULTENTER', 'Enter results'),
  ('RESULTCHANGE', 'Change results'), ('ANALVALIDATE', 'Validate analyses'),
  ('RLTTEMPLATESETUP', 'Set up result templates'), ('ADD_REPLICATE', 'Add replicates'),
  ('MODIFY_REPLICATE', 'Modify replicates'), ('DELETE_REPLICATE', 'Delete replicates'),
  ('NULL_REPL_VALUE', 'Null replicate values'), ('POST_REPL_VIOL', 'Post replicate violations'),
  ('LWEXPSHOWRAW', 'Explorer: show raw results'), ('LWEXP_INTERNAL', 'Explorer: hide samples until validated'),
  ('SQCRUN', 'Run SQC'), ('VIEW_SETUP', 'Explorer setup'), ('PSRESET_COLUMN', 'Reset explorer columns'),
  ('SQ_CONFIGURE', 'Configure stepped queries'), ('SQ_SAVE_PRIVATE', 'Save private queries'),
  ('SQ_SAVE_PUBLIC', 'Save public queries'), ('SEND_EMAIL', 'Send e-mail'),
  ('SET_EMAIL_SERVER', 'Configure the e-mail server'), ('SEND_MESSAGE', 'Send messages'),
  ('CHANGEPASSWORD', 'Change own password');
INSERT INTO URESOURCE (UNUMBER, URTYPE, URVALUE, UMODDATE, HSEC)
  SELECT 1, 'PRIV', URVALUE, SYSDATE, 0 FROM PRIVS WHERE URVALUE <> 'LWEXP_INTERNAL';
-- ADMIN is in the owner group that sees every row (CommonFunctions.BuildOwnerQuery4User).
INSERT INTO OGROUPS (GROUPNAME) VALUES ('SUPER_OWNER');
INSERT INTO URESOURCE (UNUMBER, URTYPE, URVALUE, UMODDATE, HSEC) VALUES (1, 'OGRPMEMB', 'SUPER_OWNER', SYSDATE, 0);

INSERT INTO SYSMGR (SYSMGROPT, SYSMGRVAL, SYSMGRLVAL, SYSMGRBVAL, SYSFIELDTYPE, HSEC) VALUES
  ('DBVERSION', '6.0.0.0', NULL, NULL, 'IT', 0),
  ('USE_62_PLATFORM', NULL, NULL, -1, 'IB', 0),
  ('SAVE_SAMP_SPECS', NULL, NULL, 0, 'IB', 0),
  ('SAMPNUMBER', NULL, 3, NULL, 'IL', 0),
  ('PSID', NULL, 0, NULL, 'IL', 0),
  ('CONTAINERID', NULL, 1, NULL, 'IL', 0),
  ('LOGINBATCHID', 'YYMMDDXXX', NULL, NULL, 'IT', 0),
  ('LOGINBATCHNAME', '', NULL, NULL, 'IT', 0),
  ('LOGINBATCHID_MODIFY', NULL, NULL, 0, 'IB', 0),
  -- Reasons for a change (004, 072): -1 is yes; custom reasons typed are kept in REASONMASTER.
  ('ALLOW_PREVIOUS_REASON', NULL, NULL, -1, 'IB', 0),
  ('ALLOW_CUSTOM_REASON', NULL, NULL, -1, 'IB', 0),
  ('SAVE_CUSTOM_REASON', NULL, NULL, -1, 'IB', 0),
  ('SYSTEMTIMEOUT', NULL, 30, NULL, 'IL', 0),
  ('SYSTEMSHUTDOWN', NULL, 0, NULL, 'IL', 0),
  ('ACTIVITY_NOTIFY_TIME', NULL, 5, NULL, 'IL', 0),
  ('ACTIVITYTIMEOUT', NULL, 30, NULL, 'IL', 0),
  ('WEB_REPORT_PATH', '', NULL, NULL, 'IT', 0),
  -- the report viewers (033, 044) show their Export link
  ('SHOWCRYSTALEXPORT', NULL, NULL, -1, 'IB', 0),
  ('ADMINISTRATOR_EMAIL', 'support@localhost', NULL, NULL, 'IT', 0),
  -- SMTP server of the e-mail service (083 EmailServer): the mail receiver of hosts/MailReceiver, no password; a
  -- sender the server settings page (012) takes back (its address check wants a dot after the @).
  ('EMAIL_SERVER_NAME', '127.0.0.1', NULL, NULL, 'IT', 0),
  ('EMAIL_SERVER_PORT', NULL, 2525, NULL, 'IL', 0),
  ('EMAIL_SENDER_ADDR', 'lims@lab.localhost', NULL, NULL, 'IT', 0),
  ('EMAIL_USE_SSL', NULL, NULL, 0, 'IB', 0);

INSERT INTO I18NLANGUAGES (LANGID, LANGNAME, LANGDESCRIPTION) VALUES (0, 'English', 'English');
INSERT INTO I18NLOCALSTRINGS (STRID, LANGID, LOCALTEXT) VALUES
  (2, 0, 'Cancel'), (3, 0, 'OK'), (21, 0, 'Login'), (3267, 0, 'User'), (3948, 0, 'Password'),
  (9463, 0, 'Select Language');

INSERT INTO REASONMASTER (REASONDESC, USETIMESTAMP, REASONORDER) VALUES
  ('Data entry error', SYSDATE, 1), ('Instrument recalibrated', SYSDATE, 2);
INSERT INTO PICKLISTS (PLNAME, PLITEMNO, PLITEM, PLDESCR) VALUES
  ('RLTCODES', 0, 'RLTCODES', 'Standard results'), ('RLTCODES', 1, 'ND', 'Not detected');

-- Objects and their states, as 093 LWObjectsConfiguration sets them up.
INSERT INTO LWOBJECTS (OBJECT_NAME, OBJECT_DESCRIPTION, IS_AUDIT_TRAIL_REQUIRED, IS_AUDIT_FROM_NULL_TRANSACTION)
  VALUES ('SAMPLE', 'Sample', 1, 0), ('ANALYSIS', 'Analysis', 1, 0), ('RESULT', 'Result', 1, 0);
INSERT INTO STATEMASTER (STATENAME, STATETYPE, STATEDESCR, OBJECTTYPE) VALUES
  ('NULL', 'NULL', '', 'SAMPLE'), ('ACTIVE', 'PERSISTED', 'Active', 'SAMPLE'), ('RETIRED', 'RETIRED', 'Retired', 'SAMPLE');
INSERT INTO STATETRANSITIONS (OBJECTTYPE, STARTSTATE, ENDSTATE, TRANSMODE, AUTOPRIORITY, ACTIONCODE) VALUES
  ('SAMPLE', 'NULL', 'ACTIVE', 'M', 0, 'SAMPLE_CREATE'), ('SAMPLE', 'ACTIVE', 'RETIRED', 'M', 0, 'SAMPLE_DELETE');

-- Web menu (001 SampleDialogueClass): root, item list, ITEMs; top entries have PARENT 'MENU GROUP' and
-- the names the session-type filter knows; COMMANDLINE paths become the page-privilege map.
INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA, DATETIME_CREATED, CREATED_BY, HSEC) VALUES
  ('CONFIG', 'WEBMENU', 'ENGLISH', 0, '<WEBMENU HideMenu="false" HideResult="false" HideReportCreation="false"><ITEMS>'
   || '<ITEM NAME="Login" TYPE="" FILESPEC="" COMMANDLINE="" IMAGEINDEX="0" TOOLTIPTEXT="Sample login" PRIVS="" VISIBLE="true" ITEMINDEX="1" PARENT="MENU GROUP"/>'
   || '<ITEM NAME="Single Sample" TYPE="" FILESPEC="" COMMANDLINE="../SampleLogin/SampleLogin.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Log in one sample" PRIVS="SAMPLOGIN" VISIBLE="true" ITEMINDEX="2" PARENT="Login"/>'
   || '<ITEM NAME="Multi Sample" TYPE="" FILESPEC="" COMMANDLINE="../SampleLogin/MultiSampleLogin.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Log in several samples" PRIVS="SAMPLOGIN" VISIBLE="true" ITEMINDEX="3" PARENT="Login"/>'
   || '<ITEM NAME="Template Setup" TYPE="" FILESPEC="" COMMANDLINE="../SampleLogin/GenerateLoginTemplate.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Sample login templates" PRIVS="SAMPLOGIN" VISIBLE="true" ITEMINDEX="4" PARENT="Login"/>'
   || '<ITEM NAME="Results Entry" TYPE="" FILESPEC="" COMMANDLINE="" IMAGEINDEX="0" TOOLTIPTEXT="Results entry" PRIVS="" VISIBLE="true" ITEMINDEX="5" PARENT="MENU GROUP"/>'
   || '<ITEM NAME="Result Entry" TYPE="" FILESPEC="" COMMANDLINE="../ResultsEntry/ResultEntry.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Enter results" PRIVS="RESULTENTER" VISIBLE="true" ITEMINDEX="6" PARENT="Results Entry"/>'
   || '<ITEM NAME="Template Setup" TYPE="" FILESPEC="" COMMANDLINE="../ResultsEntry/GenerateResultTemplate.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Result templates" PRIVS="RLTTEMPLATESETUP" VISIBLE="true" ITEMINDEX="7" PARENT="Results Entry"/>'
   || '<ITEM NAME="Query Configuration" TYPE="" FILESPEC="" COMMANDLINE="../ResultsEntry/QueryConfiguration.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Stepped queries" PRIVS="SQ_CONFIGURE" VISIBLE="true" ITEMINDEX="17" PARENT="Results Entry"/>'
   || '<ITEM NAME="Explorer" TYPE="" FILESPEC="" COMMANDLINE="" IMAGEINDEX="0" TOOLTIPTEXT="Web explorer" PRIVS="" VISIBLE="true" ITEMINDEX="8" PARENT="MENU GROUP"/>'
   || '<ITEM NAME="Browse Data" TYPE="" FILESPEC="" COMMANDLINE="../WebExplorer/LWExpMain.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Browse samples" PRIVS="" VISIBLE="true" ITEMINDEX="9" PARENT="Explorer"/>'
   || '<ITEM NAME="Configuration" TYPE="" FILESPEC="" COMMANDLINE="../WebExplorer/LWExpConfig.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Explorer columns" PRIVS="VIEW_SETUP" VISIBLE="true" ITEMINDEX="10" PARENT="Explorer"/>'
   || '<ITEM NAME="Options" TYPE="" FILESPEC="" COMMANDLINE="../WebExplorer/LWExpOptions.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Explorer options" PRIVS="" VISIBLE="true" ITEMINDEX="11" PARENT="Explorer"/>'
   || '<ITEM NAME="User Mgmt" TYPE="" FILESPEC="" COMMANDLINE="" IMAGEINDEX="0" TOOLTIPTEXT="User management" PRIVS="" VISIBLE="true" ITEMINDEX="12" PARENT="MENU GROUP"/>'
   || '<ITEM NAME="Change Password" TYPE="" FILESPEC="" COMMANDLINE="../UserMgmt/ChangePassword.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Change your password" PRIVS="" VISIBLE="true" ITEMINDEX="13" PARENT="User Mgmt"/>'
   || '<ITEM NAME="Email Config" TYPE="" FILESPEC="" COMMANDLINE="" IMAGEINDEX="0" TOOLTIPTEXT="E-mail" PRIVS="" VISIBLE="true" ITEMINDEX="14" PARENT="MENU GROUP"/>'
   || '<ITEM NAME="Configure Server" TYPE="" FILESPEC="" COMMANDLINE="../EmailConnector/EmailServerConfiguration.aspx" IMAGEINDEX="0" TOOLTIPTEXT="E-mail server" PRIVS="SET_EMAIL_SERVER" VISIBLE="true" ITEMINDEX="15" PARENT="Email Config"/>'
   || '<ITEM NAME="Send Email" TYPE="" FILESPEC="" COMMANDLINE="../EmailConnector/SendEmail.aspx" IMAGEINDEX="0" TOOLTIPTEXT="Send e-mail" PRIVS="SEND_EMAIL" VISIBLE="true" ITEMINDEX="16" PARENT="Email Config"/>'
   || '<ITEM NAME="Reports" TYPE="" FILESPEC="" COMMANDLINE="" IMAGEINDEX="0" TOOLTIPTEXT="Reports" PRIVS="" VISIBLE="true" ITEMINDEX="17" PARENT="MENU GROUP"/>'
   || '<ITEM NAME="Sample Summary" TYPE="" FILESPEC="" COMMANDLINE="../Reports/MenuRptViewer.aspx?ReportName=SAMPLESUMMARY.RPT" IMAGEINDEX="0" TOOLTIPTEXT="Sample summary report" PRIVS="" VISIBLE="true" ITEMINDEX="18" PARENT="Reports"/>'
   || '</ITEMS></WEBMENU>', SYSDATE, 'ADMIN', 0);
-- Sample login: the template (019 GenerateTemplate1 layout, read by 011 DynamicUI) and the location query
-- (001 QueryParser: TABLE.COLUMN AS NAME items).
INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA, DATETIME_CREATED, CREATED_BY, HSEC, CURRENT_STATE) VALUES
  ('WSLTEST', 'USERFLDS', 'STANDARD', 0, '<Template><SampleLoginConfiguration>'
   || '<CONTROL TableName="SAMPLE" FieldName="COLDATE" Alias="Collection Date" PickList="" ReadOnly="false" Mandatory="false" Upper="false" FieldType="System.DateTime" FieldSize="0" ReportTemplateName="" ReportTemplateFileName="" LabelName="" LabelFormat="" AllowIntranetPrint="false"/>'
   || '<CONTROL TableName="SAMPLE" FieldName="SAMPCOL" Alias="Collected By" PickList="" ReadOnly="false" Mandatory="false" Upper="true" FieldType="System.String" FieldSize="40" ReportTemplateName="" ReportTemplateFileName="" LabelName="" LabelFormat="" AllowIntranetPrint="false"/>'
   || '</SampleLoginConfiguration>'
   || '<LocationListSearchConfiguration><COLUMN NAME="LOCLIST.LOCCODE" DATATYPE="STRING" COLUMNHEADER="LOCATION CODE"/><COLUMN NAME="LOCLIST.DESCR" DATATYPE="STRING" COLUMNHEADER="DESCRIPTION"/></LocationListSearchConfiguration>'
   || '<AnalysisSearchConfiguration><COLUMN NAME="ACODE" DATATYPE="STRING" COLUMNHEADER="Analysis Code"/><COLUMN NAME="ANAME" DATATYPE="STRING" COLUMNHEADER="Description"/></AnalysisSearchConfiguration>'
   || '<LoggedSampleStatusConfiguration/>'
   || '<PaperworkConfiguration Receipt="NONE" RoutingSheet="NONE" Worksheet="NONE" ReportTemplate="" NoLabelPrinting="True" StandardLabel="False" CustomLabelProgram="False" BartenderLabel="False" LabelName="" LabelFormat="" AllowLabelIntranetPrinting="False" CustomLabelProgramPath="" PrintCopies="0"/>'
   || '<GROUPCONFIGURATION ALLOWGROUPCONFIGURATION="False" NEWCONFIGURATION="False" GROUPTYPE="" GROUPNAME=""/>'
   || '<MaximumSamples Count="0"/></Template>', SYSDATE, 'ADMIN', 0, 'ACTIVE'),
  ('WSLTEST', 'LOCCODE', 'SelectQuery', 0, 'SELECT LOCLIST.LOCCODE AS LOCCODE, LOCLIST.DESCR AS DESCRIPTION FROM LOCLIST',
   SYSDATE, 'ADMIN', 0, 'ACTIVE');
-- Result entry template (018 GenerateResultTemplate layout, read by 001 ResultTemplateClass and 043).
INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA, DATETIME_CREATED, CREATED_BY, HSEC) VALUES
  ('RESULT_TEMPLATE', 'ALL_USERS', 'STANDARD', 0, '<Result_Template TemplateName="STANDARD" CreatedBy="ADMIN" CreateDate="" ModifiedBy="" ModifyDate="" SamplesDown="Yes" DisplayTestStats="No" AddUnselectedTests="Yes">'
   || '<SampleHeaderItem ItemCode="SIDN" ItemNumb="1"/><TestHeaderItem ItemCode="ACOD" ItemNumb="1"/>'
   || '<TemplateTest TestCode="PH" TestNumb="1"/><TemplateTest TestCode="COND" TestNumb="2"/>'
   || '<SCResultItem ItemCode="ARLT" ItemNumb="1"/><MCResultItem ItemCode="ARLT" ItemNumb="1"/><MCResultItem ItemCode="AMDL" ItemNumb="2"/>'
   || '</Result_Template>', SYSDATE, 'ADMIN', 0);

-- A shared stepped query, as 052 SaveQuery saves it (DATASTORE STEPPED_QUERY) with the criterion 056 SetValues sets.
INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA, DATETIME_CREATED, CREATED_BY, HSEC) VALUES
  ('STEPPED_QUERY', 'ALL_USERS', 'Pending samples', 1, '<SteppedQuery Name="Pending samples" Description="Samples waiting for results"'
   || ' Type="Public" SavedBy="ADMIN" SaveDate="" SaveToCrossReference="No"><StepQueryCriterion CritCode="SSTA" CritTable="SAMPLE"'
   || ' CritDescription="Sample Status (SSTA)" CritType="UCTEXT" EnterTextValue="NO" NoOfValues="1" CritValues="SAMPLE.SSTATUS in (''I'')"'
   || ' Keyword="" ActFieldName="SAMPLE.SSTATUS"/></SteppedQuery>', SYSDATE, 'ADMIN', 0);

-- Two locations: LOC1 with two analyses (pH with specifications, conductivity), LOC2 with conductivity; a special
-- price list, billed in full (BILLRATE is a percent).
INSERT INTO LOCLIST (LOCCODE, DESCR, PROJECT, COMTMASK, PRICELIST, BILLRATE, DUEOPT, CHOLDMINS, RHOLDMINS, DOVAL,
  DOINV, DOSPEC, DCOPY, REPCOPIES, REPNAME, LSAMPOWNER, LREADOWNER, ADDRESS) VALUES
  ('LOC1', 'Laboratory tap water', 'WATER', '', 'SPECIAL', 100, 'C', 0, 0, 1, 0, 1, 0, 1, 'Laboratory', '', '', ''),
  ('LOC2', 'River intake', 'WATER', '', 'SPECIAL', 100, 'C', 0, 0, 1, 0, 1, 0, 1, 'Laboratory', '', '', '');
INSERT INTO ANL_LIST (ACODE, ANAME, AUNIT, ADEPT, APRICE, AMDL, SIGFIGS, SIFORM, CHOLDMINS, RHOLDMINS, DUEOPT,
  ANLOWNER, ANLREADOWNER, RLT_TYPE, RLT2_TYPE, QUAL_TYPE, NONREP, NONINV, WORKUNIT, ADDCOMPS, REPALL, DEFAULTRESULT,
  AREF) VALUES
  ('PH', 'pH', 'pH units', 'CHEM', 10, '0.1', 2, '', 1440, 2880, 'C', '', '', '', '', '', 0, 0, 1, 0, 0, '', ''),
  ('COND', 'Conductivity', 'uS/cm', 'CHEM', 12, '1', 3, '', 1440, 2880, 'C', '', '', '', '', '', 0, 0, 1, 0, 0, '', '');
INSERT INTO ANALYTES (ACODE, ANLNUM, ANLNAME, ANLABBR, ANLUNIT, ANLMDL, ANLPQL, CASNUMB) VALUES
  ('PH', 1, 'pH', 'PH', 'pH units', '0.1', '0.2', ''), ('COND', 1, 'Conductivity', 'COND', 'uS/cm', '1', '2', '');
INSERT INTO LOCTESTS (LOCCODE, ACODE, LTESTNUM, CHOLDMINS, RHOLDMINS) VALUES ('LOC1', 'PH', 1, 0, 0), ('LOC1', 'COND', 2, 0, 0),
  ('LOC2', 'COND', 1, 0, 0);
INSERT INTO SPECIALPRICELIST (PRICELIST_NAME, ACODE, APRICE) VALUES ('SPECIAL', 'PH', 8);
-- Specifications (109): lower (violated when NUMVALUE1 > result) and upper (violated when NUMVALUE1 < result).
INSERT INTO SPECMASTER (SPECNAME, SPECTYPE, UIDESCRIPTION, PRIORITY, SEVERITY, VIOLTYPE) VALUES
  ('LSPEC', 'GT', 'Below lower specification', 1, 'H', 1), ('USPEC', 'LT', 'Above upper specification', 2, 'H', 5);
INSERT INTO RESULTSPECS (OBJECTTYPE, OBJECTID, SPECNAME, ANALYSISCODE, ANALYTENAME, RESULTPART, NUMVALUE1, NUMVALUE2, HSEC) VALUES
  ('ANALYSIS', 'ANALYSIS', 'LSPEC', 'PH', 'pH', 'RESULT', 6.5, NULL, 0),
  ('ANALYSIS', 'ANALYSIS', 'USPEC', 'PH', 'pH', 'RESULT', 8.5, NULL, 0);
INSERT INTO RLTSPECS (LOCCODE, ACODE, ANLNAME, LSPEC, USPEC, MODDATE, MODUSER) VALUES
  ('LOC1', 'PH', 'pH', '6.5', '8.5', SYSDATE, 'ADMIN');

-- Two samples: AA00001 pending, AA00002 with both results in (SAMPNUMBER above continues at AA00003).
INSERT INTO SAMPLE (SAMPNO, OWNER, SREADOWNER, SSTATUS, CURRENT_STATE, LOCCODE, LOCDESCR, LOGBATCH, LOGUSER, SUBDATE,
  SAMPCOL, COLDATE, DOVAL, REPNAME, REPCOPIES, DCOPY, DOINV, BILLRATE, PRICELIST, PROJECT, DOSPEC, COMTMASK, MODDATE,
  MODUSER, HSEC, SPRIORITY, NUMBEROFLABELS, PAUSED, DISABLED, OKTOCOLLECT) VALUES
  ('AA00001', '', '', 'I', 'ACTIVE', 'LOC1', 'Laboratory tap water', '', 'ADMIN', TO_DATE('01/15/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'),
   'ADMIN', TO_DATE('01/15/2024 08:30:00', 'mm/dd/yyyy hh24:mi:ss'), 1, 'Laboratory', 1, 0, 0, 1, 'SPECIAL', 'WATER', 1, '', SYSDATE,
   'ADMIN', 0, 0, 0, 0, 0, 0),
  ('AA00002', '', '', 'C', 'ACTIVE', 'LOC1', 'Laboratory tap water', '', 'ADMIN', TO_DATE('01/16/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'),
   'ADMIN', TO_DATE('01/16/2024 08:30:00', 'mm/dd/yyyy hh24:mi:ss'), 1, 'Laboratory', 1, 0, 0, 1, 'SPECIAL', 'WATER', 1, '', SYSDATE,
   'ADMIN', 0, 0, 0, 0, 0, 0);
INSERT INTO ANALYSIS (SAMPNO, ACODE, ADEPT, ASTATUS, QBATCHED, ADUEDATE, APRICE, ANLLIMIT, ANUM, AMODDATE, AMODUSER,
  SIFORM, AOWNER, RLT_TYPE, RLT2_TYPE, QUAL_TYPE, AREADOWNER, APRICESET, HSEC, NOOFREPLICATES) VALUES
  ('AA00001', 'PH', 'CHEM', 0, 0, TO_DATE('01/16/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 8, 0, 1, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0),
  ('AA00001', 'COND', 'CHEM', 0, 0, TO_DATE('01/16/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 12, 0, 2, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0),
  ('AA00002', 'PH', 'CHEM', 1, 0, TO_DATE('01/17/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 8, 0, 1, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0),
  ('AA00002', 'COND', 'CHEM', 1, 0, TO_DATE('01/17/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 12, 0, 2, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0);
INSERT INTO RESULT (SAMPNO, ACODE, ANALYTE, RESULT, MDL, PQL, VIOLTYPE, RLTNUM, RMODDATE, RMODUSER, DILFACTOR, RAWRESULT,
  ANALYST, RLTUNIT, RESULTPART, REPLNUM, CHECKSUMVERSION, HSEC) VALUES
  ('AA00002', 'PH', 'pH', '7.2', '0.1', '0.2', 0, 1, TO_DATE('01/16/2024 10:00:00', 'mm/dd/yyyy hh24:mi:ss'), 'ADMIN', 1, '7.2',
   'ADMIN', 'pH units', 'MEAN_AVG', 0, 1, 0),
  ('AA00002', 'COND', 'Conductivity', '450', '1', '2', 0, 1, TO_DATE('01/16/2024 10:00:00', 'mm/dd/yyyy hh24:mi:ss'), 'ADMIN', 1, '450',
   'ADMIN', 'uS/cm', 'MEAN_AVG', 0, 1, 0);
-- Result checksum version 1 (077 LWChecksumGenerator): MD5 of the listed columns run together, dates as
-- MM/dd/yyyy HH:mm:ss; a row whose checksum does not match is flagged as changed outside the program (042).
UPDATE RESULT SET RESULTCHECKSUM = MD5(SAMPNO || ACODE || ANALYTE || RESULT || NVL(RESULT2, '') || NVL(QUALIFY, '') || MDL
  || VIOLTYPE || NVL(VIOLVALUE, '') || TO_CHAR(RMODDATE, 'mm/dd/yyyy hh24:mi:ss') || RMODUSER || PQL);

-- Due-date engine (082): holidays and working hours per weekday (00:00-00:00 is a day off).
INSERT INTO HOLIDAYS (HOLIDAY_DATE) VALUES (TO_DATE('12/25/2024', 'MM/DD/YYYY'));
INSERT INTO WORKINGDAYTIME (DAY, STARTTIME, ENDTIME) VALUES
  ('Monday', '08:00', '17:00'), ('Tuesday', '08:00', '17:00'), ('Wednesday', '08:00', '17:00'),
  ('Thursday', '08:00', '17:00'), ('Friday', '08:00', '17:00'), ('Saturday', '00:00', '00:00'),
  ('Sunday', '00:00', '00:00');

-- Process scheduler (097): one daily schedule (08:00) logging a LOC1 sample with pH, waiting for analysis
-- (PSOKTOCOLLECT 20); its settings (098 PS_SYSTEM_SETTING) show daily samples a day ahead (PREVIEW_DAYS_WEEKLY).
INSERT INTO PSTIMEMAIN (PSID, PSINTERVALTYPE, PSINTERVAL, PSTIME, PSSTARTTIME, PSENABLED) VALUES
  ('DAILY', 'X DAYS', 1, TO_DATE('01/01/2024 08:00:00', 'mm/dd/yyyy hh24:mi:ss'), TO_DATE('01/01/2024 08:00:00', 'mm/dd/yyyy hh24:mi:ss'), 1);
INSERT INTO PSTIMEHEAD (PSTIMEHEADID, PSID, PSINTERVALTYPE, PSTIME, PSLOCCODE, PSLOCDESCR, PSLOCOWNER, PSOWNER,
  PSPRIORITY, PSNUMBEROFLABELS, PSOKTOCOLLECT, PSANALYSES, PSANALYSES2, PSCOMMENT, PSCUSTOMER, PSEVENT) VALUES
  ('1', 'DAILY', 'X DAYS', TO_DATE('01/01/2024 08:00:00', 'mm/dd/yyyy hh24:mi:ss'), 'LOC1', 'Laboratory tap water', '', 'ADMIN',
   0, 0, 20, 'PH', '', '', '', 0);
INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA, HSEC, CURRENT_STATE) VALUES
  ('CNF', 'PROCESS_SCHEDULER', 'PS_SYSTEM_SETTING', 0, '<PSServiceConfiguration><Settings>'
   || '<Setting Key="PREVIEW_DAYS_WEEKLY" Value="1" MinValue="0" MaxValue="6" SettingDataType="INTEGER" ToolTip="Preview days"/>'
   || '</Settings><UserFieldMappings/></PSServiceConfiguration>', 0, 'ACTIVE');

-- Calculation (076) and rounding: PHX2 is calculated as twice the pH; sample AC00001 has its pH result in and
-- PHX2 pending. Calculated results are rounded to the analysis' significant figures (ANL_LIST.SIGFIGS), results
-- below the MDL are reported as ND.
INSERT INTO ANL_LIST (ACODE, ANAME, AUNIT, ADEPT, APRICE, AMDL, SIGFIGS, SIFORM, CHOLDMINS, RHOLDMINS, DUEOPT,
  ANLOWNER, ANLREADOWNER, RLT_TYPE, RLT2_TYPE, QUAL_TYPE, NONREP, NONINV, WORKUNIT, ADDCOMPS, REPALL, DEFAULTRESULT,
  AREF) VALUES
  ('PHX2', 'Twice the pH', 'pH units', 'CHEM', 0, '0.2', 2, '', 0, 0, 'C', '', '', '', '', '', 0, 0, 1, 0, 0, '', '');
INSERT INTO ANALYTES (ACODE, ANLNUM, ANLNAME, ANLABBR, ANLUNIT, ANLMDL, ANLPQL, CASNUMB) VALUES
  ('PHX2', 1, 'PHX2', 'PHX2', 'pH units', '0.2', '0.4', '');
INSERT INTO CALCDEFS (ACODE, CFUNCT, CALCMDL, KEYTEST, NNOPTION) VALUES ('PHX2', 'PH*2', 0, '', '0');
INSERT INTO CALCPARAMS (ACODE, INVAR, INVAR_INDEX) VALUES ('PHX2', 'PH', 1);
INSERT INTO SYSMGR (SYSMGROPT, SYSMGRVAL, SYSMGRLVAL, SYSMGRBVAL, SYSFIELDTYPE, HSEC) VALUES
  ('ROUND_CALCULATED_RESULTS', NULL, NULL, -1, 'IB', 0), ('DEFAULT_REPLACE_BDL', NULL, NULL, -1, 'IB', 0),
  ('DEFAULT_BDL_REPLACE_VALUE', 'ND', NULL, NULL, 'IT', 0);
INSERT INTO SAMPLE (SAMPNO, OWNER, SREADOWNER, SSTATUS, CURRENT_STATE, LOCCODE, LOCDESCR, LOGBATCH, LOGUSER, SUBDATE,
  SAMPCOL, COLDATE, DOVAL, REPNAME, REPCOPIES, DCOPY, DOINV, BILLRATE, PRICELIST, PROJECT, DOSPEC, COMTMASK, MODDATE,
  MODUSER, HSEC, SPRIORITY, NUMBEROFLABELS, PAUSED, DISABLED, OKTOCOLLECT) VALUES
  ('AC00001', '', '', 'I', 'ACTIVE', 'LOC1', 'Laboratory tap water', '', 'ADMIN', TO_DATE('01/15/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'),
   'ADMIN', TO_DATE('01/15/2024 08:30:00', 'mm/dd/yyyy hh24:mi:ss'), 1, 'Laboratory', 1, 0, 0, 1, 'SPECIAL', 'WATER', 1, '', SYSDATE,
   'ADMIN', 0, 0, 0, 0, 0, 0);
INSERT INTO ANALYSIS (SAMPNO, ACODE, ADEPT, ASTATUS, QBATCHED, ADUEDATE, APRICE, ANLLIMIT, ANUM, AMODDATE, AMODUSER,
  SIFORM, AOWNER, RLT_TYPE, RLT2_TYPE, QUAL_TYPE, AREADOWNER, APRICESET, HSEC, NOOFREPLICATES) VALUES
  ('AC00001', 'PH', 'CHEM', 2, 0, TO_DATE('01/16/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 8, 0, 1, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0),
  ('AC00001', 'PHX2', 'CHEM', 0, 0, TO_DATE('01/16/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 0, 0, 2, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0);
INSERT INTO RESULT (SAMPNO, ACODE, ANALYTE, RESULT, MDL, PQL, VIOLTYPE, RLTNUM, RMODDATE, RMODUSER, DILFACTOR, RAWRESULT,
  ANALYST, RLTUNIT, RESULTPART, REPLNUM, CHECKSUMVERSION, HSEC) VALUES
  ('AC00001', 'PH', 'pH', '7.26', '0.1', '0.2', 0, 1, TO_DATE('01/16/2024 10:00:00', 'mm/dd/yyyy hh24:mi:ss'), 'ADMIN', 1, '7.26',
   'ADMIN', 'pH units', 'MEAN_AVG', 0, 1, 0);

-- Results entry (043): sample AN00001 with a narrative test (!NOTE, defined below with AE00001; entered in 040)
-- and a multi-component one ($METALS: iron and copper, entered in 036).
INSERT INTO ANL_LIST (ACODE, ANAME, AUNIT, ADEPT, APRICE, AMDL, SIGFIGS, SIFORM, CHOLDMINS, RHOLDMINS, DUEOPT,
  ANLOWNER, ANLREADOWNER, RLT_TYPE, RLT2_TYPE, QUAL_TYPE, NONREP, NONINV, WORKUNIT, ADDCOMPS, REPALL, DEFAULTRESULT,
  AREF) VALUES
  ('$METALS', 'Metals', 'mg/l', 'CHEM', 0, '', 0, '', 0, 0, 'C', '', '', '', '', '', 0, 0, 1, 0, 0, '', '');
INSERT INTO ANALYTES (ACODE, ANLNUM, ANLNAME, ANLABBR, ANLUNIT, ANLMDL, ANLPQL, CASNUMB) VALUES
  ('$METALS', 1, 'Iron', 'FE', 'mg/l', '0.01', '0.02', ''),
  ('$METALS', 2, 'Copper', 'CU', 'mg/l', '0.01', '0.02', '');
INSERT INTO SAMPLE (SAMPNO, OWNER, SREADOWNER, SSTATUS, CURRENT_STATE, LOCCODE, LOCDESCR, LOGBATCH, LOGUSER, SUBDATE,
  SAMPCOL, COLDATE, DOVAL, REPNAME, REPCOPIES, DCOPY, DOINV, BILLRATE, PRICELIST, PROJECT, DOSPEC, COMTMASK, MODDATE,
  MODUSER, HSEC, SPRIORITY, NUMBEROFLABELS, PAUSED, DISABLED, OKTOCOLLECT) VALUES
  ('AN00001', '', '', 'I', 'ACTIVE', 'LOC1', 'Laboratory tap water', '', 'ADMIN', TO_DATE('01/15/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'),
   'ADMIN', TO_DATE('01/15/2024 08:30:00', 'mm/dd/yyyy hh24:mi:ss'), 1, 'Laboratory', 1, 0, 0, 1, 'SPECIAL', 'WATER', 1, '', SYSDATE,
   'ADMIN', 0, 0, 0, 0, 0, 0);
INSERT INTO ANALYSIS (SAMPNO, ACODE, ADEPT, ASTATUS, QBATCHED, ADUEDATE, APRICE, ANLLIMIT, ANUM, AMODDATE, AMODUSER,
  SIFORM, AOWNER, RLT_TYPE, RLT2_TYPE, QUAL_TYPE, AREADOWNER, APRICESET, HSEC, NOOFREPLICATES) VALUES
  ('AN00001', '!NOTE', 'CHEM', 0, 0, TO_DATE('01/16/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 0, 0, 1, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0),
  ('AN00001', '$METALS', 'CHEM', 0, 0, TO_DATE('01/16/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 0, 0, 2, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0);

-- Data archive (080): sample AR00001 with a pH analysis, its result and a comment, archived into LIMSARCH.
INSERT INTO SAMPLE (SAMPNO, SSTATUS, CURRENT_STATE, LOCCODE, LOGUSER, MODDATE, MODUSER, HSEC) VALUES
  ('AR00001', 'C', 'ACTIVE', 'LOC1', 'ADMIN', TO_DATE('01/10/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 'ADMIN', 0);
INSERT INTO ANALYSIS (SAMPNO, ACODE, ADEPT, ASTATUS, ANUM, AMODDATE, AMODUSER, HSEC) VALUES
  ('AR00001', 'PH', 'CHEM', 1, 1, TO_DATE('01/10/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 'ADMIN', 0);
INSERT INTO RESULT (SAMPNO, ACODE, ANALYTE, RESULT, RLTNUM, RMODDATE, RMODUSER, RESULTPART, REPLNUM, HSEC) VALUES
  ('AR00001', 'PH', 'pH', '7.0', 1, TO_DATE('01/10/2024 10:00:00', 'mm/dd/yyyy hh24:mi:ss'), 'ADMIN', 'MEAN_AVG', 0, 0);
INSERT INTO COMMENTS (SAMPNO, ACODE, COMMENTS, HSEC) VALUES ('AR00001', 'PH', 'Archived with its sample', 0);
-- The archive database carries the schema version too, which 081 reads to restore from it.
INSERT INTO LIMSARCH.SYSMGR (SYSMGROPT, SYSMGRVAL, SYSFIELDTYPE, HSEC) VALUES ('DBVERSION', '6.0.0.0', 'IT', 0);

-- Instrument maintenance and calibration (087): both are warned of 7 days ahead, by mail to the recipients
-- below. The balances are due in two days (a mail each), the pH meter's calibration is overdue, the centrifuge's
-- is a month away; the centrifuge's maintenance is due in three days.
INSERT INTO SYSMGR (SYSMGROPT, SYSMGRVAL, SYSMGRLVAL, SYSMGRBVAL, SYSFIELDTYPE, HSEC) VALUES
  ('CALIBRATION_WARNING_DAYS', NULL, 7, NULL, 'IL', 0),
  ('CALIBRATION_NOTIFY_RECIPIENTS', 'lab@example.com', NULL, NULL, 'IT', 0),
  ('MAINTENANCE_WARNING_DAYS', NULL, 7, NULL, 'IL', 0),
  ('MAINTENANCE_NOTIFY_RECIPIENTS', 'service@example.com', NULL, NULL, 'IT', 0);
INSERT INTO INSTLIST (INSTCODE, INSTNAME, INSTSTATUS) VALUES
  ('BAL01', 'Analytical balance', '1'), ('PHM01', 'pH meter', '1'), ('CEN01', 'Centrifuge', '1'), ('BAL02', 'Balance 2', '1'),
  ('BAL03', 'Balance 3', '1'), ('BAL04', 'Balance 4', '1'), ('BAL05', 'Balance 5', '1');
INSERT INTO IMCINSTCALI (INSTCODE, CALIDATE, COMPLETED) VALUES
  ('BAL01', CURDATE() + INTERVAL 2 DAY, 0), ('PHM01', CURDATE() - INTERVAL 1 DAY, 0), ('CEN01', CURDATE() + INTERVAL 30 DAY, 0),
  ('BAL02', CURDATE() + INTERVAL 2 DAY, 0), ('BAL03', CURDATE() + INTERVAL 2 DAY, 0), ('BAL04', CURDATE() + INTERVAL 2 DAY, 0), ('BAL05', CURDATE() + INTERVAL 2 DAY, 0);
INSERT INTO IMCINSTMAINT (INSTCODE, SCHEDULEDATE, COMPLETED) VALUES ('CEN01', CURDATE() + INTERVAL 3 DAY, 0);

-- Scan daemon (106): scan group RESULTS, saved as ScanGroup XML where ScanGroupLoader reads it (DATASTORE CNF /
-- SCAN_GROUP / name), loads LWKS_XL_CSV result files dropped in run/scandaemon/in (relative to the checkout, where
-- the daemon starts) and moves them to run/scandaemon/done; no group is selected until a client starts one.
-- Sample AD00001 waits for its conductivity result.
INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA, DATETIME_CREATED, CREATED_BY, CURRENT_STATE, HSEC) VALUES
  ('CNF', 'SCAN_GROUP', 'RESULTS', 1, '<ScanGroup><Name>RESULTS</Name><Description>Instrument result files</Description>'
   || '<WaitDuration>00:00:30</WaitDuration><PostCycleProg></PostCycleProg><PostCycleProgParams></PostCycleProgParams>'
   || '<ScanTargets><ScanTarget><Process>Load Results</Process><ScannedFolder>run/scandaemon/in</ScannedFolder>'
   || '<FilePattern>*.csv</FilePattern><InstrumentType>LWKS_XL_CSV</InstrumentType><AddTests>False</AddTests>'
   || '<ChangeResults>True</ChangeResults><RenameRule></RenameRule><FileDisposition>Move</FileDisposition>'
   || '<MoveCopyFolder>run/scandaemon/done</MoveCopyFolder><PostProcessingProg></PostProcessingProg>'
   || '<PostProcessingProgParams></PostProcessingProgParams><Enabled>True</Enabled></ScanTarget></ScanTargets></ScanGroup>',
   SYSDATE, 'ADMIN', 'ACTIVE', 0);
INSERT INTO SAMPLE (SAMPNO, OWNER, SREADOWNER, SSTATUS, CURRENT_STATE, LOCCODE, LOCDESCR, LOGBATCH, LOGUSER, SUBDATE,
  SAMPCOL, COLDATE, DOVAL, REPNAME, REPCOPIES, DCOPY, DOINV, BILLRATE, PRICELIST, PROJECT, DOSPEC, COMTMASK, MODDATE,
  MODUSER, HSEC, SPRIORITY, NUMBEROFLABELS, PAUSED, DISABLED, OKTOCOLLECT) VALUES
  ('AD00001', '', '', 'I', 'ACTIVE', 'LOC1', 'Laboratory tap water', '', 'ADMIN', TO_DATE('01/18/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'),
   'ADMIN', TO_DATE('01/18/2024 08:30:00', 'mm/dd/yyyy hh24:mi:ss'), 1, 'Laboratory', 1, 0, 0, 1, 'SPECIAL', 'WATER', 1, '', SYSDATE,
   'ADMIN', 0, 0, 0, 0, 0, 0);
INSERT INTO ANALYSIS (SAMPNO, ACODE, ADEPT, ASTATUS, QBATCHED, ADUEDATE, APRICE, ANLLIMIT, ANUM, AMODDATE, AMODUSER,
  SIFORM, AOWNER, RLT_TYPE, RLT2_TYPE, QUAL_TYPE, AREADOWNER, APRICESET, HSEC, NOOFREPLICATES) VALUES
  ('AD00001', 'COND', 'CHEM', 0, 0, TO_DATE('01/19/2024 09:00:00', 'mm/dd/yyyy hh24:mi:ss'), 12, 0, 1, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0);

-- Web explorer (061, 025): ADMIN's explorer template (URESOURCE WBEXPTMP: days shown, extra columns, the field the
-- sample tree groups by) and sample AE00001, validated (report queue: the explorer hides pending samples from users
-- without LWEXP_INTERNAL), received yesterday, with its pH and conductivity results.
INSERT INTO URESOURCE (UNUMBER, URTYPE, URVALUE, UMODDATE, HSEC, URDATA) VALUES (1, 'WBEXPTMP', 'STANDARD', SYSDATE, 0,
  '<WEBEXPLORER_CONFIGURATION><OPTIONS><NOOFDAYS>30</NOOFDAYS><FULLDATEFORMAT>false</FULLDATEFORMAT>'
  || '<NONREPANALYSIS>false</NONREPANALYSIS></OPTIONS><USERFIELDS><USERFIELD>SAMPLE.SAMPCOL</USERFIELD></USERFIELDS>'
  || '<SampleGroup>Location Code</SampleGroup></WEBEXPLORER_CONFIGURATION>');
INSERT INTO SAMPLE (SAMPNO, OWNER, SREADOWNER, SSTATUS, CURRENT_STATE, LOCCODE, LOCDESCR, LOGBATCH, LOGUSER, SUBDATE,
  SAMPCOL, COLDATE, DOVAL, REPNAME, REPCOPIES, DCOPY, DOINV, BILLRATE, PRICELIST, PROJECT, DOSPEC, COMTMASK, MODDATE,
  MODUSER, HSEC, SPRIORITY, NUMBEROFLABELS, PAUSED, DISABLED, OKTOCOLLECT, VALUSER, VALDATE) VALUES
  ('AE00001', '', '', 'V', 'ACTIVE', 'LOC1', 'Laboratory tap water', '', 'ADMIN', SYSDATE - INTERVAL 1 DAY, 'ADMIN', SYSDATE - INTERVAL 1 DAY, 1,
   'Laboratory', 1, 0, 0, 1, 'SPECIAL', 'WATER', 1, 'WATERINFO', SYSDATE, 'ADMIN', 0, 0, 0, 0, 0, 0, 'ADMIN', SYSDATE);
-- AE00002, received with it, is still pending: only users with LWEXP_INTERNAL see it. Its billing and report
-- settings are numbers the SIMC reads as such (none: "Input string was not in a correct format").
INSERT INTO SAMPLE (SAMPNO, SSTATUS, CURRENT_STATE, LOCCODE, LOCDESCR, LOGUSER, SUBDATE, MODDATE, MODUSER, HSEC, BILLRATE,
  DOVAL, DOSPEC, DOINV, REPCOPIES, DCOPY) VALUES
  ('AE00002', 'I', 'ACTIVE', 'LOC1', 'Laboratory tap water', 'ADMIN', SYSDATE - INTERVAL 1 DAY, SYSDATE, 'ADMIN', 0, 1, 1, 1, 0, 1, 0);
INSERT INTO SUSERFLDS (SAMPNO, HSEC) VALUES ('AE00001', 0), ('AE00002', 0);
INSERT INTO ANALYSIS (SAMPNO, ACODE, ADEPT, ASTATUS, QBATCHED, ADUEDATE, APRICE, ANLLIMIT, ANUM, AMODDATE, AMODUSER,
  SIFORM, AOWNER, RLT_TYPE, RLT2_TYPE, QUAL_TYPE, AREADOWNER, APRICESET, HSEC, NOOFREPLICATES, AVALUSER, AVALDATE) VALUES
  ('AE00001', 'PH', 'CHEM', 3, 0, SYSDATE, 8, 0, 1, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0, 'ADMIN', SYSDATE),
  ('AE00001', 'COND', 'CHEM', 3, 0, SYSDATE, 12, 0, 2, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0, 'ADMIN', SYSDATE);
INSERT INTO RESULT (SAMPNO, ACODE, ANALYTE, RESULT, MDL, PQL, VIOLTYPE, RLTNUM, RMODDATE, RMODUSER, DILFACTOR, RAWRESULT,
  ANALYST, RLTUNIT, RESULTPART, REPLNUM, CHECKSUMVERSION, HSEC) VALUES
  ('AE00001', 'PH', 'pH', '7.4', '0.1', '0.2', 0, 1, SYSDATE - INTERVAL 1 DAY, 'ADMIN', 1, '7.4', 'ADMIN', 'pH units', 'MEAN_AVG', 0, 0, 0),
  ('AE00001', 'COND', 'Conductivity', '430', '1', '2', 0, 1, SYSDATE - INTERVAL 1 DAY, 'ADMIN', 1, '430', 'ADMIN', 'uS/cm', 'MEAN_AVG', 0, 0, 0);
-- Its comments (023), as the 6.2 platform keeps them.
INSERT INTO LABOBJCOMMENTS (OBJID, OBJTYPE, COMMENTNUMB, COMMENTTEXT, MODDATE, MODUSER, HSEC) VALUES
  ('AE00001', 'SAMPLE', 1, 'Tap run for five minutes before sampling', SYSDATE, 'ADMIN', 0),
  ('AE00001_|_PH', 'SAMP_ANALYSIS', 1, 'Measured at 20 C', SYSDATE, 'ADMIN', 0);
-- Its special information (031, 057): form WATERINFO (the sample's COMTMASK) with one field, and the sample's value.
INSERT INTO SIFORMDEF (SINFOFRM, FIELDNUM, SIFLDNAME, FLDPROMPT, FLDTYPE, FLDMAXCHARS, FLDREQUIRED, FLDOTHER, FLDLEFT,
  FLDTOP, CTLLENGTH, FLDFONTNAME, FLDFONTSIZE, FLDFONTCOLOR, TABORDER) VALUES
  ('WATERINFO', 1, 'TEMP', 'Water temperature', 'UC', 10, 0, '', 0, 0, 1500, 'Arial', 8, 0, 1);
INSERT INTO LABOBJSPECINFO (OBJID, OBJTYPE, SIFLDNAME, FORMNO, SIFORMNAME, FIELDNUM, FLDVALUE, FLDPROMPT, MODDATE, MODUSER) VALUES
  ('AE00001', 'SAMPLE', 'TEMP', 1, 'WATERINFO', 1, '18 C', 'Water temperature', SYSDATE, 'ADMIN');
-- Its narrative result (027): analysis !NOTE (a '!' code keeps its text result in NTRLTS).
INSERT INTO ANL_LIST (ACODE, ANAME, AUNIT, ADEPT, APRICE, AMDL, SIGFIGS, SIFORM, CHOLDMINS, RHOLDMINS, DUEOPT,
  ANLOWNER, ANLREADOWNER, RLT_TYPE, RLT2_TYPE, QUAL_TYPE, NONREP, NONINV, WORKUNIT, ADDCOMPS, REPALL, DEFAULTRESULT,
  AREF) VALUES
  ('!NOTE', 'Appearance', '', 'CHEM', 0, '', 0, '', 0, 0, 'C', '', '', '', '', '', 0, 0, 1, 0, 0, '', '');
INSERT INTO ANALYTES (ACODE, ANLNUM, ANLNAME, ANLABBR, ANLUNIT, ANLMDL, ANLPQL, CASNUMB) VALUES
  ('!NOTE', 1, 'Appearance', 'NOTE', '', '', '', '');
INSERT INTO ANALYSIS (SAMPNO, ACODE, ADEPT, ASTATUS, QBATCHED, ADUEDATE, APRICE, ANLLIMIT, ANUM, AMODDATE, AMODUSER,
  SIFORM, AOWNER, RLT_TYPE, RLT2_TYPE, QUAL_TYPE, AREADOWNER, APRICESET, HSEC, NOOFREPLICATES, AVALUSER, AVALDATE) VALUES
  ('AE00001', '!NOTE', 'CHEM', 3, 0, SYSDATE, 0, 0, 3, SYSDATE, 'ADMIN', '', '', '', '', '', '', 0, 0, 0, 'ADMIN', SYSDATE);
INSERT INTO NTRLTS (SAMPNO, ACODE, NTRESULT, RMODDATE, CHECKSUMVERSION, HSEC) VALUES
  ('AE00001', '!NOTE', 'Clear, colourless, no odour', SYSDATE, 0, 0);
-- The explorer's report templates (025 LoadReport lists them; the report viewer opens the chosen one), and the
-- sample receipt (019 lists it for login templates): login template RECEIPT names it, so sample login shows
-- its Receipt box (011/050 read ReportTemplateFileName of the template's fields).
INSERT INTO FILEOBJMGMT (ID, OBJECTTYPE, FILEOBJECTTYPE, OBJECTDESC, OBJECTFILESPEC, CURRENT_STATE) VALUES
  (1, 'CRYSTAL', 'WEBEXPREPORTTEMPLATE', 'Sample results', 'SampleResults.rpt', 'ACTIVE'),
  (2, 'CRYSTAL', 'WEBSAMPLERECEIPTTEMPLATE', 'Sample receipt', 'Receipt.rpt', 'ACTIVE');
INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA, DATETIME_CREATED, CREATED_BY, HSEC, CURRENT_STATE) VALUES
  ('WSLTEST', 'USERFLDS', 'RECEIPT', 0, '<Template><SampleLoginConfiguration>'
   || '<CONTROL TableName="SAMPLE" FieldName="SAMPCOL" Alias="Collected By" PickList="" ReadOnly="false" Mandatory="false" Upper="true" FieldType="System.String" FieldSize="40" ReportTemplateName="Sample receipt" ReportTemplateFileName="Receipt.rpt" LabelName="" LabelFormat="" AllowIntranetPrint="false"/>'
   || '</SampleLoginConfiguration></Template>', SYSDATE, 'ADMIN', 0, 'ACTIVE');
-- Analyses are state-managed (the result template and sample login pages list only active ones); the
-- location search of sample login (SIMC.GetLocationCodeTableByOwnership) lists only active locations.
INSERT INTO STATEMASTER (STATENAME, STATETYPE, STATEDESCR, OBJECTTYPE) VALUES ('ACTIVE', 'PERSISTED', 'Active', 'ANALYSIS');
UPDATE ANL_LIST SET CURRENT_STATE = 'ACTIVE';
UPDATE LOCLIST SET CURRENT_STATE = 'ACTIVE';
-- Results entry popups: a document attached to the pH analysis of sample AA00001 (010 DocumentObjects, from the
-- SIMC's LABOBJOBJECTS).
INSERT INTO LABOBJOBJECTS (OBJID, OBJTYPE, OBJNUMB, OBJDESCR, OBJSPEC, MODDATE, MODUSER, OBJDATA, HSEC) VALUES
  ('AA00001_|_PH', 'SAMP_ANALYSIS', 1, 'Meter calibration', 'CALIBRATION.TXT', SYSDATE, 'ADMIN', 'pH 4.0 / 7.0 / 10.0 buffers', 0),
-- and one to the conductivity analysis of sample AE00001, which the explorer lists (its result's objects icon, 028).
  ('AE00001_|_COND', 'SAMP_ANALYSIS', 1, 'Probe check', 'PROBE.TXT', SYSDATE, 'ADMIN', 'Cell constant 1.00 /cm', 0);
-- and its special information form (058 SpecInfo): form PHFORM (a heading and the meter used), filled in for it.
INSERT INTO SIFORMDEF (SINFOFRM, FIELDNUM, SIFLDNAME, FLDPROMPT, FLDTYPE, FLDMAXCHARS, FLDREQUIRED, FLDOTHER, FLDLEFT, FLDTOP,
  CTLLENGTH, FLDFONTNAME, FLDFONTSIZE, FLDFONTCOLOR, TABORDER) VALUES
  ('PHFORM', 0, 'HEADING', 'pH measurement', 'LC', 0, 0, '', 0, 0, 0, 'Arial', 8, 0, 0),
  ('PHFORM', 1, 'METER', 'Meter used', 'UC', 20, 0, '', 0, 20, 1500, 'Arial', 8, 0, 1);
INSERT INTO LABOBJSPECINFO (OBJID, OBJTYPE, SIFLDNAME, FORMNO, SIFORMNAME, FIELDNUM, FLDVALUE, FLDPROMPT, MODDATE, MODUSER) VALUES
  ('AA00001_|_PH', 'SAMP_ANALYSIS', 'METER', 1, 'PHFORM', 1, 'PHM01', 'Meter used', SYSDATE, 'ADMIN');
UPDATE ANALYSIS SET SIFORM = 'PHFORM' WHERE SAMPNO = 'AA00001' AND ACODE = 'PH';
