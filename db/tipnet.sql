-- tipnet.sql: the database the library reaches through its default file DSN (tipnet.dsn),
-- here a SQLite file opened by Debian's SQLite3 ODBC driver (DESIGN.md section 3).
-- Build it with:  sqlite3 tipnet.db < db/tipnet.sql
--
-- Dates are text in the form the library writes them (DateTime.ToString() with the host's
-- ShortDatePattern yyyy-MM-dd and LongTimePattern HH:mm:ss): 'yyyy-MM-dd HH:mm:ss'.
-- Booleans in CONNECTION_SETTINGS are the text True/False that Convert.ToBoolean reads;
-- bit columns hold 0/1.

-- =========================================================================================
-- Tables: the Access DDL of lanlarix/DataBase/BuildAccess.cs (sqlBuildTables[0..11]),
-- statement for statement. The dbscheme/DB_*.cs defaults name no table or column beyond these,
-- and the SQL in dbAccess*.cs and dbODBCLayer.cs uses only
-- these names, so nothing is added.
-- =========================================================================================

-- [0] merchants: processor credentials (MERCHNUMBER, USERNAME, PASSWORD, TERMINALID, ...),
--     the registration key, ACH and gift credentials
 CREATE TABLE[MERCHANT_SETTINGS]( [MERCH_REC] int not null constraint PK_MERCHANT_SETTINGS PRIMARY KEY, [CLIENTNUM] varchar(6), [MERCHNUMBER] varchar(12), [MERCHDESCR] varchar(50), [USERNAME] varchar(16), [PASSWORD] varchar(16), [INDUSTRYCODE] varchar(1), [TERMINALID] varchar(6), [REGKEY] varchar(19), [MID] varchar(12), [MIDVIMC] varchar(15), [MIDDS] varchar(15), [MIDAE] varchar(15), [BANKID] varchar(12), [DOES_ACH] bit, [ACH_USERNAME] varchar(20), [ACH_PASSWORD] varchar(20), [DOES_GIFT] bit, [GIFT_USERNAME] varchar(20), [GIFT_PASSWORD] varchar(20));

-- [1] application and connection parameters
CREATE TABLE CONNECTION_SETTINGS([PARAMETER] varchar(50) not null constraint PK_CONNECTION_SETTINGS primary key, [VALUE] varchar(50), [OPTIONS] varchar(50), [DESCRIPTION] varchar(255));

-- [2]-[5] recurring payments (GardaTro): accounts, consents, people, schedules
create table EP_ACCOUNTS(ACCOUNTID int not null constraint PK_EP_ACCOUNTS primary key, PERSONID int, MERCHREC int, EXP_DATE varchar(5), ADDRESS varchar(30), ZIP varchar(10), ACCT_NO varchar(16), ACCOUNT varchar(255), IV varchar(255), EMAIL varchar(60), PHONE varchar(12), CREATE_DATE datetime, DATE_LAST_CHANGED datetime, LAST_CHANGED_BY varchar(50), PAYMENT_TYPE varchar(1));
create table EP_CONSENT(CONSENTID int not null constraint PK_EP_CONSENT primary key, ACCOUNTID int, PERSONID int, MERCHREC int, REFERENCE_ID varchar(36), CONSENT_TYPE varchar(1), MIN_AMOUNT single, MAX_AMOUNT single, DAYS int, START_DATE datetime, END_DATE datetime, SERVICE_DESC varchar(255), STATUS varchar(1), TOTAL_AMOUNT single, NO_PAYMENTS int, PERIOD int, PAYMENT_AMOUNT single, LAST_PAYMENT single, CREATE_DATE datetime, DATE_LAST_CHANGED datetime, LAST_CHANGED_BY varchar(50));
create table EP_PEOPLE(PERSONID int not null constraint PK_EP_PEOPLE primary key,ACCOUNTID int,MERCHREC int, FIRST_NAME varchar(50), LAST_NAME varchar(50),CARD_HOLDER int, CREATE_DATE datetime, DATE_LAST_CHANGED datetime, LAST_CHANGED_BY varchar(50));
create table EP_SCHEDULE(SCHEDRECNO int not null constraint PK_EP_SCHEDULE primary key,SCHEDID int,CONSENTID int, MERCHREC int, PAYMENT_NO int, SCHEDULE_DATE datetime, PAYMENT_DATE datetime, AMOUNT single, STATUS varchar(1), CREATE_DATE datetime, DATE_LAST_CHANGED datetime, LAST_CHANGED_BY varchar(50));

-- [6] decline and error texts (ErrorCode / dbAccess.getErrorInfo)
create table ERROR_CODES(ERROR_CODE varchar(3) not null constraint PK_ERROR_CODES primary key, MESSAGE varchar(100), EXPLANATION varchar(255));

-- [7] merchant locations (receipt header, location pick lists)
create table MERCHANT_LOCATIONS(LOCATION_ID int not null constraint PK_MERCHANT_LOCATIONS primary key, MERCH_REC int, LOCATION varchar(30), ADDRESS varchar(30), CITY varchar(20), STATE varchar(2), ZIP varchar(9), PHONE varchar(15), EMAIL varchar(60));

-- [8] card ranges (dbAccess.validateCard, Verify.CardNumber/CardNumberL2)
CREATE TABLE BINTEST(RECNO INT NOT NULL CONSTRAINT PK_BINTEST PRIMARY KEY, BINLO Number, BINHI Number, CARDTYPE varchar(2), LEN Number, CATEGORY varchar(16), ENABLED Bit);

-- [9] modems of the dial-up transport (dbAccess.getModems)
 CREATE TABLE [MODEM_SETTINGS]( [NAME]varchar(50) NOT NULL Constraint PK_MODEM_SETTINGS PRIMARY KEY, [PORT] varchar(50), [BAUDRATE]varchar(50), [NEWLINE] varchar(50), [INITIALIZE] varchar(50), [DIAL] varchar(50), [HANGUP] varchar(50), [RESET] varchar(50));

-- [10] transactions and the open batch (DB_TRANSACTION and DB_SETTLEMENT_DETAILS both name it)
 CREATE TABLE [SETTLEMENT_DETAILS]( [RECNO] int not null constraint PK_SETTLEMENT_DETAILS PRIMARY KEY, [SEQ_NO]varchar(50), [ACCT_LAST_NAME] varchar(50), [ACCT_FIRST_NAME] varchar(50), [ACCT_NO] varchar(16), [EXP_DATE] varchar(5), [AMOUNT] varchar(10), [TXN_DATE] varchar(6), [TXN_TIME] varchar(6), [TXN_CODE] varchar(50), [AUTH_RESP] MEMO, [AUTH_MSG] MEMO, [BATCH_NO] varchar(10), [CARD_TYPE] varchar(2), [SALE_TAX] varchar(9), [SURCHARGE] varchar(8), [CASHBACK] varchar(9), [CUST_LAST_NAME] varchar(50), [CUST_FIRST_NAME] varchar(50), [STATUS] varchar(10), [REF_ID] varchar(20), [MERCH_REC] int, [ACCOUNTID] int, [SERVER] varchar(6), [TIP] varchar(9), [IV] varchar(255), [PAYMENT_TYPE] varchar(1), [DATE_LAST_CHANGED] DateTime, [LAST_CHANGED_BY] varchar(50));

-- [11] settlement history; its last 'Complete' row gives the batch counter
 CREATE TABLE [SETTLEMENT_HISTORY]( [RECNO] int not null constraint PK_SETTLEMENT_HISTORY PRIMARY KEY, [BATCH_NO] varchar(10)  NULL, [SETTLEMENT_RESP] MEMO NULL, [SETTLEMENT_DATE] datetime NULL, [SETTLEMENT_STATUS] varchar(20)  NULL, [SETTLEMENT_AMOUNT] Single NULL, [LAST_CHANGED_DATE] datetime NULL, [LAST_CHANGED_BY] varchar(50)  NULL);

-- =========================================================================================
-- CONNECTION_SETTINGS
-- OPTIONS holds a group name (dbAccess.getSettingsList); DESCRIPTION the help text
-- (dbAccess.getSettingDescription).
-- =========================================================================================

-- Read all at once by dbAccess.getSettings (dbAccess.cs:860-898): every key must exist.
-- GEN message header TYPE_ID+DEST+SOURCE+VERSION+TXN_TYPE_REQUEST (Authorize.cs:392,
-- Settle.cs:161) and the record codes; MERCH_REC is read with Convert.ToInt32 and the three
-- HTTP/DIALUP flags with Convert.ToBoolean. The processor is the stand-in on this machine:
-- https:// + REMOTE_HOST_1 + REMOTE_URL (SSLWebConn.cs:140), port REMOTE_PORT (Convert.ToInt32
-- in SvcPayTechTIP.svcRun, Int32.TryParse in GenC.connectService); PROXY_PORT is read with
-- Convert.ToInt32, HOSTPORT with Convert.ToInt32 (HostManager.cs:55).
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TYPE_ID','60','HOST','GEN message type');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DEST','0001','HOST','GEN destination');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('SOURCE','0002','HOST','GEN source');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('VERSION','1','HOST','GEN version');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TXN_TYPE_REQUEST','0','HOST','GEN transaction type of a request');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TXN_CODE_AUTH','10','HOST','GEN code of an authorization');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TXN_CODE_SETTLE_HEADER','90','HOST','GEN code of a settlement header');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TXN_CODE_SETTLE_PARAM','91','HOST','GEN code of a settlement parameter record');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TXN_CODE_SETTLE_TRAILER','92','HOST','GEN code of a settlement trailer');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TXN_CODE_SETTLE_REFUND','26','HOST','GEN code of a settlement refund detail');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TXN_PURCH_CREDIT','25','HOST','GEN code of a settlement purchase detail');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('RESPCODE','00','HOST','GEN response code of a request');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('CLIENTNUM','0001','HOST','Client number');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('HOSTNO','1','HOST','Host number');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('HOSTPORT','8443','HOST','Host port');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('MERCH_REC','1','APP','Current merchant (MERCHANT_SETTINGS.MERCH_REC)');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('REMOTE_HOST_1','localhost:8443','HOST','Processor host (host:port)');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('REMOTE_HOST_2','localhost:8443','HOST','Backup processor host (host:port)');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('REMOTE_PORT','8443','HOST','Processor port');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('REMOTE_URL','/authorize','HOST','Processor URL path');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PROXY_HOST','','HOST','Proxy host (empty: none)');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PROXY_PORT','0','HOST','Proxy port');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('HTTP_ENABLED','True','HOST','Send to the processor over HTTPS');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DIALUP_ENABLED','False','HOST','Send to the processor by modem');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('HTTP_PRIMARY','True','HOST','HTTPS before dial-up');

-- Dial-up (dbAccess.getDialUpSettings, dbAccess.cs:993-1007, read when DIALUP_ENABLED): the
-- numbers are read with Convert.ToInt32; timeouts are milliseconds (SerialPort.ReadTimeout,
-- DialUpTransport.cs:206); PARITY is none/even/odd/mark/space (HostManager.cs:71-84).
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PHONE_NUMBER_1','5550100','DIALUP','Processor phone number 1');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PHONE_NUMBER_2','5550101','DIALUP','Processor phone number 2');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PHONE_NUMBER_3','5550102','DIALUP','Processor phone number 3');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PARITY','even','DIALUP','Serial parity');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DATABITS','7','DIALUP','Serial data bits');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('STOPBITS','1','DIALUP','Serial stop bits');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('BAUD_1','2400','DIALUP','First baud rate');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('BAUD_2','1200','DIALUP','Second baud rate');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DATA_TIMEOUT','15000','DIALUP','Data timeout (ms)');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('CARRIER_TIMEOUT','45000','DIALUP','Carrier timeout (ms)');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DIALUP_ATTEMPTS','3','DIALUP','Dial attempts');

-- ACH provider (bcChargeNow.cs:633, GardaTro.cs:1557, ListTransactions.Designer.cs:2125) and
-- the Teledraft validation type (Teledraft.cs:120).
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('ACH_PROVIDER','ACHNOW','ACH','ACH provider: ACHNOW or TELEDRAFT');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TELEDRAFT_FILTER','NONE','ACH','Teledraft validation type');

-- Charge window (bcChargeNow.cs): MAX_CHARGE_LIMIT is read with Convert.ToSingle (:2205);
-- voice-authorization phone numbers (:2353-2357, Lodging.cs:1487-1495); PIN pad and cash
-- back (:4433-4439; CASHBACK_AMOUNT_n with Convert.ToInt32, ALLOW_CASHBACK compared to TRUE).
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('MAX_CHARGE_LIMIT','10000.00','CHARGE','Largest amount charged without confirmation');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('VI_AUTH_NUMBER','800-555-0111','VOICE','Visa voice authorization number');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('MC_AUTH_NUMBER','800-555-0112','VOICE','MasterCard voice authorization number');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('AX_AUTH_NUMBER','800-555-0113','VOICE','American Express voice authorization number');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('CB_AUTH_NUMBER','800-555-0114','VOICE','Diners Club / Carte Blanche voice authorization number');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DS_AUTH_NUMBER','800-555-0115','VOICE','Discover voice authorization number');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PINPAD_PORT','/dev/ttyS1','PINPAD','PIN pad serial port');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('ALLOW_CASHBACK','True','PINPAD','Offer cash back on the PIN pad');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('CASHBACK_AMOUNT_1','20','PINPAD','Cash back option 1');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('CASHBACK_AMOUNT_2','40','PINPAD','Cash back option 2');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('CASHBACK_AMOUNT_3','60','PINPAD','Cash back option 3');

-- Recurring payments in the charge window (bcChargeNow.cs:610-629,1352,1422,3860;
-- GARDATRO_DAYS with Convert.ToInt32, GARDATRO_HELP compared to TRUE) and the labels of
-- searches and receipts (PURCHASER_TEXT, REFERENCE_TEXT).
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('INITIAL_PAYMENT','Initial Payment','GARDATRO','Caption of the initial payment link');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DEFAULT_ONETIME','100.00','GARDATRO','Default amount of a one-time consent');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DEFAULT_ANNUAL','1000.00','GARDATRO','Default amount of an annual consent');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('GARDATRO_DAYS','30','GARDATRO','Default number of days of a consent');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('GARDATRO_HELP','False','GARDATRO','Show the help buttons');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PURCHASER_TEXT','Customer','GARDATRO','Label of the purchaser');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('REFERENCE_TEXT','Reference ID','GARDATRO','Label of the reference id');

-- Windows (EPChargeNow, ListTransactions, MerchantSetup, SettlementHistory, dlgAuthorize, ...):
-- WINDOW_* compared to TRUE, colours as "R,G,B" read with Convert.ToInt32.
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('WINDOW_MAXIMIZE','True','FORM','Windows have a maximize box');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('WINDOW_MINIMIZE','True','FORM','Windows have a minimize box');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('BACKGROUND_COLOR','240,240,240','FORM','Window background colour R,G,B');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TEXT_COLOR','0,0,0','FORM','Window text colour R,G,B');

-- Receipts (Receipt.getSettings, Receipt.cs:1848-1854): EMAIL_RECEIPT and RECEIPT_PTR with
-- Convert.ToBoolean, PTR_COPIES and RECEIPT_PAUSE (seconds) with Convert.ToInt32. With
-- RECEIPT_PTR False the serial printer is not opened and a receipt goes to the printer named
-- PRINTER_NAME or, when no installed printer has that name, to the report viewer.
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PRINTER_PORT','/dev/ttyS0','RECEIPT','Receipt printer serial port');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('TYPE_RECEIPT','CHARGE','RECEIPT','Receipt type: CHARGE, DEBIT, RESTAURANT, COUNTER_TIP or ACH');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('EMAIL_RECEIPT','False','RECEIPT','E-mail receipts');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('RECEIPT_PTR','False','RECEIPT','Print receipts on the serial receipt printer');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PTR_COPIES','1','RECEIPT','Receipt copies');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PTR_RECEIPT_MSG','Thank you','RECEIPT','Message printed on receipts');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('RECEIPT_PAUSE','0','RECEIPT','Pause between receipt copies (s)');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('PRINTER_NAME','Receipt Printer','RECEIPT','Name of the installed receipt printer');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('REPORT_OPT_MSG','Thank you for your business.','RECEIPT','Optional message on printed reports');

-- Application files (MerchantApp.cs:41 builds APP_ROOT + "\docs\" + MERCH_APP; ExplainScript
-- reads APP_ROOT + "\Docs\ExplainScript.txt") and the database version (Versions.cs:43,50).
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('APP_ROOT','.','APP','Application folder');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('MERCH_APP','MerchantApp.pdf','APP','Merchant application document');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DB_VERSION','1.0','APP','Database version');

-- Log (TLog.init, TLog.cs:148-168): DEBUG_LOGDAYS with Convert.ToInt32, DEBUG_LEVEL with
-- Int32.Parse (4 logs everything).
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DEBUG_LOGDIR','.','LOG','Log folder');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DEBUG_LOGFILE','valvivex.log','LOG','Log file');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DEBUG_LOGDAYS','7','LOG','Days a log file is kept');
INSERT INTO CONNECTION_SETTINGS ([PARAMETER],[VALUE],[OPTIONS],[DESCRIPTION]) VALUES ('DEBUG_LEVEL','4','LOG','Log level (0 = off)');

-- =========================================================================================
-- MERCHANT_SETTINGS: two merchants, every column non-empty (the readers call ToString or
-- GetString on them and Convert.ToBoolean on the bit columns). MERCHNUMBER, USERNAME and
-- PASSWORD match the processor stand-in's merchant table (stubs/processor/processor.py).
-- REGKEY is a made-up value that RegKeyChecker.checkLicense refuses (it is not in the
-- XXXX-XXXX-XXXX-XXXX form), so getMerchantSettings and addMerchant refuse these merchants
-- as the code says (DESIGN.md section 4).
-- =========================================================================================
INSERT INTO MERCHANT_SETTINGS ([MERCH_REC],[CLIENTNUM],[MERCHNUMBER],[MERCHDESCR],[USERNAME],[PASSWORD],[INDUSTRYCODE],[TERMINALID],[REGKEY],[MID],[MIDVIMC],[MIDDS],[MIDAE],[BANKID],[DOES_ACH],[ACH_USERNAME],[ACH_PASSWORD],[DOES_GIFT],[GIFT_USERNAME],[GIFT_PASSWORD])
  VALUES (1,'0001','700000000001','Merchant One','user1','pass1','R','001','NOT-A-VALID-KEY-01','ACHMERCH0001','410000000001','610000000001','310000000001','000000000001',1,'achuser1','achpass1',0,'giftuser1','giftpass1');
INSERT INTO MERCHANT_SETTINGS ([MERCH_REC],[CLIENTNUM],[MERCHNUMBER],[MERCHDESCR],[USERNAME],[PASSWORD],[INDUSTRYCODE],[TERMINALID],[REGKEY],[MID],[MIDVIMC],[MIDDS],[MIDAE],[BANKID],[DOES_ACH],[ACH_USERNAME],[ACH_PASSWORD],[DOES_GIFT],[GIFT_USERNAME],[GIFT_PASSWORD])
  VALUES (2,'0001','700000000002','Merchant Two','user2','pass2','R','001','NOT-A-VALID-KEY-02','ACHMERCH0002','410000000002','610000000002','310000000002','000000000002',1,'achuser2','achpass2',0,'giftuser2','giftpass2');

-- MERCHANT_LOCATIONS: two per merchant
INSERT INTO MERCHANT_LOCATIONS ([LOCATION_ID],[MERCH_REC],[LOCATION],[ADDRESS],[CITY],[STATE],[ZIP],[PHONE],[EMAIL]) VALUES (1,1,'Main Office','100 Main Street','Springfield','IL','62701','217-555-0101','main@mail.example');
INSERT INTO MERCHANT_LOCATIONS ([LOCATION_ID],[MERCH_REC],[LOCATION],[ADDRESS],[CITY],[STATE],[ZIP],[PHONE],[EMAIL]) VALUES (2,1,'North Branch','200 North Avenue','Springfield','IL','62702','217-555-0102','north@mail.example');
INSERT INTO MERCHANT_LOCATIONS ([LOCATION_ID],[MERCH_REC],[LOCATION],[ADDRESS],[CITY],[STATE],[ZIP],[PHONE],[EMAIL]) VALUES (3,2,'Downtown','300 Market Street','Riverton','WY','82501','307-555-0103','downtown@mail.example');
INSERT INTO MERCHANT_LOCATIONS ([LOCATION_ID],[MERCH_REC],[LOCATION],[ADDRESS],[CITY],[STATE],[ZIP],[PHONE],[EMAIL]) VALUES (4,2,'Airport','400 Airport Road','Riverton','WY','82501','307-555-0104','airport@mail.example');

-- =========================================================================================
-- BINTEST: card ranges. validateCard compares the first 6 digits of the card number with
-- BINLO..BINHI and the whole length with LEN (dbAccess.BatchesVoidsAndSettings.cs:188-192, 302-308); the
-- two-argument form also wants ENABLED = 1 and a CATEGORY ('L2' marks purchase cards).
-- listBinTable reads BINLO/BINHI/LEN with Convert.ToInt32 and ENABLED with Convert.ToBoolean.
-- =========================================================================================
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (1,400000,499999,'VI',16,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (2,400000,499999,'VI',13,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (3,510000,559999,'MC',16,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (4,222100,272099,'MC',16,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (5,340000,349999,'AE',15,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (6,370000,379999,'AE',15,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (7,601100,601199,'DS',16,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (8,650000,659999,'DS',16,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (9,300000,305999,'DC',14,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (10,360000,369999,'DC',14,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (11,380000,389999,'DC',14,'CREDIT',1);
INSERT INTO BINTEST ([RECNO],[BINLO],[BINHI],[CARDTYPE],[LEN],[CATEGORY],[ENABLED]) VALUES (12,352800,358999,'JC',16,'CREDIT',1);

-- =========================================================================================
-- ERROR_CODES: the codes a decline carries (the first 3 characters of the approval field,
-- Authorize.cs:710-714,818-827; Receipt.cs:1189; Process.getErrorDetails). 205 is also the
-- library's own expiry error (Authorize.cs:487); 201/202/203/214/602 set CallForAuth
-- (ErrorCode.cs:65-68); 204-212 are the processor stand-in's declines; 506-519 are the
-- network errors PTAuth2Gen.isNetConnError passes through; 998 is "no response"
-- (Authorize.cs:711,721). 999 stays out: the gateway's own text is shown for it (Authorize.cs:822-825).
-- =========================================================================================
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('201','CALL FOR AUTH','The card issuer asks for a voice authorization. Call the authorization center.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('202','CALL FOR AUTH','The card issuer asks for a voice authorization. Call the authorization center.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('203','REFERRAL','The card issuer referred the transaction. Call the authorization center.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('204','INVALID CARD NUMBER','The card number failed the check digit or is not a card the processor accepts.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('205','INVALID EXP DATE','The expiration date is not a valid month and year, or the card has expired.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('206','INVALID AMOUNT','The amount is missing, zero or not a valid amount.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('207','OVER LIMIT','The amount is over the limit allowed for this card or merchant.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('208','CVV MISMATCH','The card verification value does not match the card.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('209','INVALID MERCHANT','The merchant number, terminal, user name or password was not accepted. Check the merchant settings.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('210','INVALID PIN DATA','The PIN block or key serial number of the PIN pad is missing or invalid.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('211','NO ORIGINAL AUTH','There is no open authorization for this card to add to or reverse.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('212','INVALID TRANSACTION','The processor does not accept this kind of transaction.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('214','CALL FOR AUTH','The card issuer asks for a voice authorization. Call the authorization center.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('506','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('507','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('509','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('510','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('511','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('512','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('513','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('514','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('515','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('516','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('517','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('518','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('519','NETWORK ERROR','The processor could not reach the card network. Try again.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('602','CALL FOR AUTH','The card issuer asks for a voice authorization. Call the authorization center.');
INSERT INTO ERROR_CODES ([ERROR_CODE],[MESSAGE],[EXPLANATION]) VALUES ('998','NO RESPONSE','No response was received from the processor. Check the connection and try again.');

-- =========================================================================================
-- SETTLEMENT_HISTORY seed, as BuildAccess.initializeTables writes it: the last 'Complete'
-- row (latest SETTLEMENT_DATE) is the last batch, so the next batch number is 2
-- (dbAccess.SettlementAndLocationLists.cs:447-523).
-- =========================================================================================
INSERT INTO SETTLEMENT_HISTORY ([RECNO],[BATCH_NO],[SETTLEMENT_RESP],[SETTLEMENT_AMOUNT],[SETTLEMENT_STATUS],[SETTLEMENT_DATE],[LAST_CHANGED_DATE],[LAST_CHANGED_BY])
  VALUES (1,'1','RESET BATCH NUMBER',0,'Complete','2024-01-01 00:00:00','2024-01-01 00:00:00','setup');

-- =========================================================================================
-- MODEM_SETTINGS: one modem (dbAccess.getModems reads all eight columns with GetString;
-- BAUDRATE must be an integer, Modem.cs:51). NEWLINE is the line end of modem commands.
-- =========================================================================================
INSERT INTO MODEM_SETTINGS ([NAME],[PORT],[BAUDRATE],[NEWLINE],[INITIALIZE],[DIAL],[HANGUP],[RESET])
  VALUES ('Modem1','/dev/ttyS2','2400',char(13),'AT&F E1 V1','ATDT','ATH0','ATZ');
