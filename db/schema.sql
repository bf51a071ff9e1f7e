-- The databases and tables the program's SQL reads and writes, in T-SQL (batches split by GO).
-- SyriTiaV2: the main CMS database (unqualified tables); BrinenoVoucher: vouchers;
-- KPCREFTABLE: reference tables; KPCEGATEWAY: ship calls and vessels; IPMS: billing.
-- Column types follow the SqlParameters of the code that writes them.

CREATE DATABASE SyriTiaV2
GO
CREATE DATABASE BrinenoVoucher
GO
CREATE DATABASE KPCREFTABLE
GO
CREATE DATABASE KPCEGATEWAY
GO
CREATE DATABASE IPMS
GO

USE SyriTiaV2
GO

-- Containers now in the yard (one row per container cycle). location is the yard slot code
-- (block + 2-digit bay + 2-digit row + tier, e.g. A01021) or a special location such as CFS;
-- a 40-foot container stands at the even bay (A02021) and phyLocationRight/phyLocationLeft
-- hold its two physical slots (A01021/A03021).
CREATE TABLE contCurrentCY (
    containerno nvarchar(17) NOT NULL,
    cycleno nvarchar(10) NOT NULL,
    scn nvarchar(10) NULL,
    [size] int NULL,
    type nvarchar(4) NULL,
    status nvarchar(3) NULL,
    location nvarchar(10) NULL,
    phyLocationRight nvarchar(10) NULL,
    phyLocationLeft nvarchar(10) NULL,
    operator nvarchar(10) NULL,
    contAgent nvarchar(10) NULL,
    shipAgent nvarchar(10) NULL,
    mode nvarchar(4) NULL,
    dateInCY datetime NULL,
    bookref nvarchar(10) NULL
)
GO

CREATE TABLE Container (
    containerno nvarchar(17) NOT NULL PRIMARY KEY,
    [size] int NULL,
    type nvarchar(4) NULL,
    operator nvarchar(10) NULL
)
GO

-- Container movements and status changes (activity codes such as 06 stuffed, 07 unstuffed)
CREATE TABLE contActivities (
    containerno nvarchar(17) NULL,
    cycleno nvarchar(10) NULL,
    scn nvarchar(10) NULL,
    refno nvarchar(20) NULL,
    activity nvarchar(3) NULL,
    activityOn datetime NULL,
    location nvarchar(10) NULL,
    newlocation nvarchar(10) NULL,
    remark nvarchar(100) NULL
)
GO

-- Yard blocks (LocationSql's LOCATIONBLK): bay = highest (odd) bay number, [row] = rows,
-- tier = tiers, maxslots = number of 20-foot slots
CREATE TABLE LocationBlock (
    [block] nvarchar(2) NOT NULL PRIMARY KEY,
    bay int NOT NULL,
    [row] int NOT NULL,
    tier int NOT NULL,
    maxslots int NULL
)
GO

-- Voucher running numbers (RefTableSql.GetServRunno: Code SERV, number = Prefix + LastNo in 6 digits)
CREATE TABLE RunningNo (
    Code nvarchar(10) NOT NULL PRIMARY KEY,
    Prefix nvarchar(4) NOT NULL,
    LastNo int NOT NULL,
    Description nvarchar(50) NULL
)
GO

-- RefTableSql.UpdateUserLogs
CREATE TABLE UserLogs (
    LogDate datetime NULL,
    UserID nvarchar(20) NULL,
    Module nvarchar(50) NULL,
    Description nvarchar(255) NULL
)
GO

CREATE TABLE ExportHdr (
    refno nvarchar(10) NOT NULL,
    SCN nvarchar(10) NULL,
    shipAgent nvarchar(10) NULL,
    createdOn datetime NULL
)
GO

CREATE TABLE gatepass (
    gatepassno nvarchar(20) NOT NULL,
    scn nvarchar(10) NULL,
    containerno nvarchar(17) NULL,
    [size] int NULL,
    contType nvarchar(4) NULL,
    contstatus nvarchar(3) NULL,
    operator nvarchar(10) NULL,
    iid_refno nvarchar(30) NULL,
    gateType nvarchar(3) NULL,
    checkedin bit NULL,
    gateOn datetime NULL
)
GO

CREATE TABLE STUFFHDR (
    refno nvarchar(10) NOT NULL,
    vesselID nvarchar(5) NULL,
    scn nvarchar(10) NULL,
    doc_no nvarchar(30) NULL,
    shipAgent nvarchar(10) NULL,
    AcctHolder nvarchar(10) NULL,
    contractor nvarchar(10) NULL,
    exporter nvarchar(50) NULL,
    submiton datetime NULL,
    requiredon datetime NULL,
    stuffon datetime NULL,
    completedon datetime NULL,
    tonnage float NULL,
    measurement float NULL,
    no20 int NULL,
    no40 int NULL,
    remark nvarchar(100) NULL,
    Marking nvarchar(100) NULL,
    stuffed bit NULL,
    completed bit NULL,
    urgent bit NULL,
    cancel bit NULL DEFAULT 0,
    printed bit NULL,
    printedOn datetime NULL,
    transfer_ipms bit NULL DEFAULT 0,
    transferdate datetime NULL,
    transferby nvarchar(10) NULL
)
GO

-- Column order matters: the stuffing screen's grid shows columns 3 (containerno), 6 (operator),
-- 11 (iedno), 14 (cargotype) and 23 (forwarder) by position.
CREATE TABLE STUFFITEM (
    refno nvarchar(10) NOT NULL,
    vesselID nvarchar(5) NULL,
    scn nvarchar(10) NULL,
    containerno nvarchar(17) NOT NULL,
    cycleno nvarchar(10) NULL,
    [size] int NULL,
    operator nvarchar(10) NULL,
    location nvarchar(10) NULL,
    newlocation nvarchar(10) NULL,
    tonnage float NULL,
    measurement float NULL,
    iedno nvarchar(15) NULL,
    nopackage int NULL,
    packunit nvarchar(3) NULL,
    cargotype nvarchar(10) NULL,
    cargoDesc nvarchar(50) NULL,
    marking nvarchar(100) NULL,
    phyLocationRight nvarchar(10) NULL,
    phyLocationLeft nvarchar(10) NULL,
    contStatus nvarchar(3) NULL,
    CFSLoc nvarchar(20) NULL,
    Port_Dest nvarchar(5) NULL,
    tempLocation nvarchar(10) NULL,
    forwarder nvarchar(10) NULL
)
GO

CREATE TABLE StuffVouHdr (
    VoucherNo nvarchar(15) NOT NULL,
    SCN nvarchar(10) NULL,
    RefNo nvarchar(30) NULL,
    AccountNo nvarchar(10) NULL,
    AccountCode nvarchar(10) NULL,
    TtlAmount float NULL,
    Vouchered bit NULL,
    VoucheredOn datetime NULL,
    VoucheredBy nvarchar(10) NULL,
    VouPrinted bit NULL,
    VouPrintedOn datetime NULL,
    VouPrintedBy nvarchar(10) NULL,
    TransferedOn datetime NULL,
    Tranfered bit NULL,
    TranferedBy nvarchar(10) NULL,
    Urgent bit NULL,
    ShipAgent nvarchar(10) NULL,
    Remark nvarchar(100) NULL
)
GO

CREATE TABLE StuffVocItm (
    VoucherNo nvarchar(15) NOT NULL,
    ChrgCode nvarchar(15) NULL,
    ChrgDesc nvarchar(50) NULL,
    TariffRate float NULL,
    Amount float NULL,
    Status nvarchar(15) NULL,
    TariffCode nvarchar(15) NULL,
    containerNo nvarchar(17) NULL,
    [size] int NULL,
    cargoDesc nvarchar(50) NULL,
    marking nvarchar(100) NULL
)
GO

CREATE TABLE UNSTUFFHDR (
    refno nvarchar(20) NOT NULL,
    doc_no nvarchar(30) NULL,
    scn nvarchar(10) NULL,
    shipAgent nvarchar(10) NULL,
    AcctHolder nvarchar(10) NULL,
    importer nvarchar(50) NULL,
    contractor nvarchar(10) NULL,
    submiton datetime NULL,
    requiredon datetime NULL,
    unstuffon datetime NULL,
    completedon datetime NULL,
    tonnage float NULL,
    measurement float NULL,
    no20 int NULL,
    no40 int NULL,
    remark nvarchar(100) NULL,
    Marking nvarchar(100) NULL,
    unstuffed bit NULL,
    completed bit NULL,
    urgent bit NULL,
    cancel bit NULL DEFAULT 0,
    printed bit NULL,
    printedOn datetime NULL,
    transfer_ipms bit NULL DEFAULT 0,
    transferdate datetime NULL,
    transferby nvarchar(10) NULL
)
GO

-- Column order matters: the unstuffing screen's grid shows columns 3 (containerno),
-- 6 (operator) and 14 (cargotype) by position.
CREATE TABLE UNSTUFFITEM (
    refno nvarchar(20) NOT NULL,
    scn nvarchar(10) NULL,
    cycleno nvarchar(10) NULL,
    containerno nvarchar(17) NOT NULL,
    [size] int NULL,
    contStatus nvarchar(3) NULL,
    operator nvarchar(10) NULL,
    location nvarchar(10) NULL,
    newlocation nvarchar(10) NULL,
    tonnage float NULL,
    measurement float NULL,
    packinglistno nvarchar(15) NULL,
    nopackage int NULL,
    packunit nvarchar(3) NULL,
    cargotype nvarchar(10) NULL,
    cargoDesc nvarchar(50) NULL,
    marking nvarchar(100) NULL,
    phyLocationRight nvarchar(10) NULL,
    phyLocationLeft nvarchar(10) NULL,
    CFSLoc nvarchar(20) NULL,
    forwarder nvarchar(10) NULL,
    IED nvarchar(30) NULL,
    tempLocation nvarchar(10) NULL
)
GO

CREATE TABLE CHGSTATUSHDR (
    docRefNo nvarchar(30) NULL,
    refno nvarchar(10) NOT NULL,
    scn nvarchar(10) NULL,
    shipAgent nvarchar(10) NULL,
    AcctHolder nvarchar(10) NULL,
    importer nvarchar(50) NULL,
    submiton datetime NULL,
    requiredon datetime NULL,
    completedon datetime NULL,
    tonnage float NULL,
    measurement float NULL,
    no20 int NULL,
    no40 int NULL,
    remark nvarchar(100) NULL,
    newstatus nvarchar(100) NULL,
    oldstatus nvarchar(100) NULL,
    completed bit NULL,
    contractor nvarchar(10) NULL,
    printed bit NULL,
    chargeable bit NULL,
    transfer_ipms bit NULL DEFAULT 0,
    transferdate datetime NULL,
    transferby nvarchar(10) NULL
)
GO

CREATE TABLE CHGSTATUSITEM (
    refno nvarchar(10) NOT NULL,
    scn nvarchar(10) NULL,
    cycleno nvarchar(10) NULL,
    containerno nvarchar(17) NOT NULL,
    contStatus nvarchar(3) NULL,
    [size] int NULL,
    operator nvarchar(10) NULL,
    location nvarchar(10) NULL,
    tonnage float NULL,
    measurement float NULL,
    packinglistno nvarchar(15) NULL,
    nopackage int NULL,
    packunit nvarchar(3) NULL,
    cargotype nvarchar(10) NULL,
    cargoDesc nvarchar(50) NULL,
    newcontStatus nvarchar(3) NULL,
    phyLocationRight nvarchar(10) NULL,
    phyLocationLeft nvarchar(10) NULL,
    marking nvarchar(100) NULL
)
GO

CREATE TABLE EXTRAHDR (
    refno nvarchar(10) NOT NULL,
    scn nvarchar(10) NULL,
    vesselID nvarchar(5) NULL,
    type nvarchar(10) NULL,
    ref_no nvarchar(30) NULL,
    stuffRefNo nvarchar(30) NULL,
    shipAgent nvarchar(10) NULL,
    AcctHolder nvarchar(10) NULL,
    trader nvarchar(50) NULL,
    contractor nvarchar(10) NULL,
    submiton datetime NULL,
    requiredon datetime NULL,
    processon datetime NULL,
    completedon datetime NULL,
    tonnage float NULL,
    measurement float NULL,
    no20 int NULL,
    no40 int NULL,
    remark nvarchar(100) NULL,
    Marking nvarchar(100) NULL,
    processed bit NULL,
    completed bit NULL,
    printed bit NULL,
    printedOn datetime NULL,
    transfer_ipms bit NULL DEFAULT 0,
    transferdate datetime NULL,
    transferby nvarchar(10) NULL
)
GO

CREATE TABLE EXTRAITEM (
    refno nvarchar(10) NOT NULL,
    scn nvarchar(10) NULL,
    vesselID nvarchar(5) NULL,
    cycleno nvarchar(10) NULL,
    type nvarchar(2) NULL,
    containerno nvarchar(17) NOT NULL,
    [size] int NULL,
    operator nvarchar(10) NULL,
    location nvarchar(10) NULL,
    newlocation nvarchar(10) NULL,
    remark nvarchar(100) NULL,
    newphyLocationRight nvarchar(10) NULL,
    newphyLocationLeft nvarchar(10) NULL,
    oldphyLocationRight nvarchar(10) NULL,
    oldphyLocationLeft nvarchar(10) NULL
)
GO

-- Non-chargeable shifts (ShiftSql)
CREATE TABLE SHIFTING (
    cycleno nvarchar(20) NULL,
    scn nvarchar(10) NULL,
    containerno nvarchar(17) NOT NULL,
    activity nvarchar(3) NULL,
    status nvarchar(10) NULL,
    [size] int NULL,
    operator nvarchar(50) NULL,
    shipAgent nvarchar(50) NULL,
    location nvarchar(10) NULL,
    oldLocation nvarchar(10) NULL,
    remark nvarchar(100) NULL,
    contAgent nvarchar(50) NULL,
    type nvarchar(10) NULL,
    rate float NULL,
    amount float NULL,
    shiftedOn datetime NULL
)
GO

USE BrinenoVoucher
GO

CREATE TABLE MiscHdr (
    scn nvarchar(10) NULL,
    VoucherNo nvarchar(20) NOT NULL,
    Service nvarchar(15) NULL,
    ShipAgent nvarchar(10) NULL,
    AcctHolder nvarchar(10) NULL,
    Consignor nvarchar(10) NULL,
    WharfNo nvarchar(20) NULL,
    CreatedOn datetime NULL,
    Remark nvarchar(100) NULL,
    RefNo nvarchar(30) NULL,
    Cancel bit NULL,
    VouPrinted bit NULL,
    VouprintedOn datetime NULL,
    Confirmed bit NULL,
    ConfirmedOn datetime NULL,
    LOLO bit NULL,
    Amount float NULL,
    transfer_ipms bit NULL,
    transferdate datetime NULL,
    transferby nvarchar(10) NULL
)
GO

CREATE TABLE MiscItem (
    VoucherNo nvarchar(20) NOT NULL,
    scn nvarchar(10) NULL,
    containerno nvarchar(17) NOT NULL,
    contstatus nvarchar(3) NULL,
    DocRefNo nvarchar(30) NULL,
    BoxOperator nvarchar(50) NULL,
    ChargesCode nvarchar(15) NULL,
    TariffCode nvarchar(15) NULL,
    TariffDesc nvarchar(100) NULL,
    Rate float NULL
)
GO

USE KPCREFTABLE
GO

-- Traders: shipping agents (sa), importers, account holders (those with an ah_code)
CREATE TABLE ref_trader_profile (
    trader_code nvarchar(10) NOT NULL PRIMARY KEY,
    trader_name nvarchar(100) NULL,
    short_name nvarchar(30) NULL,
    ah_code nvarchar(10) NULL,
    sa bit NULL,
    importer bit NULL
)
GO

CREATE TABLE BoxOperator (
    code nvarchar(10) NOT NULL PRIMARY KEY,
    boxoperator nvarchar(50) NULL
)
GO

-- Cargo types; chrgcode/ChrgCode4 name their charge in Ref_Tariff_Code.code
CREATE TABLE OPR_Cargo (
    code nvarchar(10) NOT NULL PRIMARY KEY,
    description nvarchar(50) NULL,
    chrgcode nvarchar(15) NULL,
    ChrgCode4 nvarchar(15) NULL
)
GO

-- Tariffs per charge code and container size; tariff_code gives the IPMS trf_code (its first
-- 4 characters) and cc_code (its last 3); type/status pick the URG, UGTST, CHG (FCL) and EXM rates
CREATE TABLE Ref_Tariff_Code (
    code nvarchar(15) NOT NULL,
    [size] int NULL,
    type nvarchar(10) NULL,
    status nvarchar(3) NULL,
    tariff_code nvarchar(15) NULL,
    descr nvarchar(100) NULL,
    rate float NULL
)
GO

CREATE TABLE Ref_CMSTariff_Code (
    code nvarchar(15) NOT NULL PRIMARY KEY,
    description nvarchar(100) NULL
)
GO

CREATE TABLE Ref_UrgentStuffing (
    code nvarchar(15) NOT NULL,
    customer nvarchar(10) NULL,
    [size] int NULL,
    tariff nvarchar(15) NULL,
    Description nvarchar(100) NULL,
    rate float NULL
)
GO

CREATE TABLE ContServices (
    code nvarchar(10) NOT NULL PRIMARY KEY,
    services nvarchar(50) NULL
)
GO

CREATE TABLE Ref_PackageType (
    code nvarchar(3) NOT NULL PRIMARY KEY,
    description nvarchar(50) NULL
)
GO

CREATE TABLE Ref_CountryPort (
    port_code nvarchar(5) NOT NULL PRIMARY KEY,
    port_name nvarchar(50) NULL,
    country nvarchar(30) NULL
)
GO

CREATE TABLE Ref_ContAgent (
    code nvarchar(10) NOT NULL PRIMARY KEY,
    name nvarchar(50) NULL
)
GO

-- Special locations (ValidatedSpecLoc): places outside the yard slots, such as CFS, where a
-- container is put without block/bay/row/tier checks
CREATE TABLE Ref_Special_Location (
    code nvarchar(10) NOT NULL PRIMARY KEY,
    description nvarchar(50) NULL
)
GO

USE KPCEGATEWAY
GO

-- Ship calls; scn_no and internal_scn hold the same SCN (the SQL joins on either)
CREATE TABLE master_scn (
    scn_no nvarchar(10) NOT NULL PRIMARY KEY,
    internal_scn nvarchar(10) NULL,
    vsl_id nvarchar(5) NULL,
    vsl_name nvarchar(50) NULL,
    voy_no nvarchar(10) NULL,
    agent_code nvarchar(10) NULL,
    berth_no nvarchar(4) NULL,
    eta datetime NULL,
    etd datetime NULL
)
GO

CREATE TABLE master_vessel (
    vsl_id nvarchar(5) NOT NULL PRIMARY KEY,
    vsl_name nvarchar(50) NULL
)
GO

USE IPMS
GO

CREATE TABLE GL_PERIOD_TABLE (
    COMPANY_CODE char(2) NOT NULL,
    YEAR_NO smallint NOT NULL,
    PERIOD_NO smallint NOT NULL,
    START_DATE datetime NOT NULL,
    END_DATE datetime NOT NULL
)
GO

CREATE TABLE BL_SHP_MISC_HDR_FILE (
    COMPANY_CODE char(2) NOT NULL,
    STATUS char(2) NULL,
    DOC_NO char(20) NOT NULL,
    DOC_DATE datetime NULL,
    BILL_CODE char(2) NULL,
    BILL_STATUS char(1) NULL,
    GL_STATUS char(1) NULL,
    WKPT_CODE char(4) NULL,
    AH_CODE char(10) NULL,
    VOYAGE_CODE char(10) NULL,
    VESSEL_CODE char(5) NULL,
    TRANX_CODE char(1) NULL,
    BANK_CODE char(9) NULL,
    PAY_MODE char(1) NULL,
    ADVANCE_AMT decimal(18, 2) NULL,
    CASH_AMT decimal(18, 2) NULL,
    CHQ_AMT decimal(18, 2) NULL,
    PRINT_IND char(1) NULL,
    TOTAL_AMT decimal(18, 2) NULL,
    OS_AMT decimal(18, 2) NULL,
    YEAR_NO smallint NULL,
    PERIOD_NO smallint NULL,
    ENTRY_ID char(10) NULL,
    DATE_ADD datetime NULL,
    DATE_UPDATE datetime NULL
)
GO

CREATE TABLE BL_SHP_MISC_DTL_FILE (
    COMPANY_CODE char(2) NOT NULL,
    DOC_NO char(20) NOT NULL,
    AH_CODE char(10) NULL,
    LINE_NO smallint NULL,
    SERVICE_DATE datetime NULL,
    CC_CODE char(3) NULL,
    TRF_UNIT1 decimal(18, 2) NULL,
    TRF_UNIT2 decimal(18, 2) NULL,
    TRF_UNIT3 decimal(18, 2) NULL,
    TRF_CODE char(5) NULL,
    TRF_RATE decimal(18, 2) NULL,
    AMT decimal(18, 2) NULL
)
GO

USE SyriTiaV2
GO

-- Stored procedures
-- (each job appends below the procedures it calls; they run in SyriTiaV2)

-- Stuffing
USE SyriTiaV2
GO

-- Stuffing Process: @Valid = 1 when a container of the stuffing voucher already stands at CFS.
CREATE PROCEDURE UDF_CheckStuffContCFSIsValid
    @refno nvarchar(20),
    @Valid bit OUTPUT
AS
BEGIN
    SET @Valid = 0
    IF EXISTS (SELECT 1 FROM STUFFITEM i INNER JOIN contCurrentCY c ON c.containerno = i.containerno AND c.cycleno = i.cycleno
               WHERE i.refno = @refno AND c.location = 'CFS')
        SET @Valid = 1
END
GO

-- Stuffing Process: the voucher's items are out for stuffing at the CFS (the extra movement
-- of type SU moves the containers there).
CREATE PROCEDURE UDF_OutForStuffing_Insert
    @scn nvarchar(10),
    @vesselID nvarchar(5),
    @refno nvarchar(17),
    @stuffOn datetime
AS
BEGIN
    UPDATE STUFFITEM SET newlocation = 'CFS', CFSLoc = 'CFS' WHERE refno = @refno
END
GO

-- Extra movement (SU stuffing, US unstuffing): the movement's containers go to their new
-- location and the movement is marked processed.
CREATE PROCEDURE UDF_ExtraMovement_Insert
    @scn nvarchar(10),
    @refno nvarchar(10),
    @changeOn datetime,
    @operationDesc nvarchar(50)
AS
BEGIN
    UPDATE contCurrentCY SET phyLocationRight = '', phyLocationLeft = '',
        location = (SELECT MAX(i.newlocation) FROM EXTRAITEM i WHERE i.refno = @refno AND i.type = @operationDesc
                    AND i.containerno = contCurrentCY.containerno AND i.cycleno = contCurrentCY.cycleno)
    WHERE EXISTS (SELECT 1 FROM EXTRAITEM i WHERE i.refno = @refno AND i.type = @operationDesc
                  AND i.containerno = contCurrentCY.containerno AND i.cycleno = contCurrentCY.cycleno)
    UPDATE EXTRAHDR SET processed = 1, processon = @changeOn WHERE refno = @refno AND type = @operationDesc
END
GO

-- Stuffing Complete: the voucher's containers are stuffed (FCL); the activity is recorded.
CREATE PROCEDURE UDF_UpdateStuffContStatus
    @refno nvarchar(20),
    @activity nvarchar(3)
AS
BEGIN
    UPDATE contCurrentCY SET status = 'FCL'
    WHERE EXISTS (SELECT 1 FROM STUFFITEM i WHERE i.refno = @refno AND i.containerno = contCurrentCY.containerno AND i.cycleno = contCurrentCY.cycleno)
    INSERT INTO contActivities (containerno, cycleno, scn, refno, activity, activityOn, location, newlocation, remark)
    SELECT i.containerno, i.cycleno, i.scn, i.refno, @activity, h.completedon, i.location, i.newlocation, 'STUFFED'
    FROM STUFFITEM i INNER JOIN STUFFHDR h ON h.refno = i.refno WHERE i.refno = @refno
END
GO

-- Cancel stuffing/unstuffing: @ValidLoc = 0 when another container holds the location or,
-- for a 40-foot location (even bay), either of its two 20-foot slots.
CREATE PROCEDURE UDF_CheckValidCYLoc
    @location nvarchar(10),
    @containerno nvarchar(20),
    @ValidLoc bit OUTPUT
AS
BEGIN
    DECLARE @bay int
    DECLARE @right nvarchar(10)
    DECLARE @left nvarchar(10)
    SET @ValidLoc = 1
    SET @right = @location
    SET @left = @location
    IF LEN(@location) > 5
    BEGIN
        SET @bay = CAST(SUBSTRING(@location, LEN(@location) - 4, 2) AS int)
        IF @bay % 2 = 0
        BEGIN
            SET @right = LEFT(@location, LEN(@location) - 5) + RIGHT('0' + CAST(@bay - 1 AS nvarchar(2)), 2) + RIGHT(@location, 3)
            SET @left = LEFT(@location, LEN(@location) - 5) + RIGHT('0' + CAST(@bay + 1 AS nvarchar(2)), 2) + RIGHT(@location, 3)
        END
    END
    IF EXISTS (SELECT 1 FROM contCurrentCY WHERE containerno <> @containerno
               AND (location IN (@location, @right, @left) OR phyLocationRight IN (@right, @left) OR phyLocationLeft IN (@right, @left)))
        SET @ValidLoc = 0
END
GO

-- Cancel stuffing/unstuffing: the container goes back to a yard slot (or special location)
-- with its status before the job; the voucher's item row records the location.
CREATE PROCEDURE UDF_CancelStuffing
    @refno nvarchar(10),
    @scn nvarchar(10),
    @physicalRight nvarchar(10),
    @physicalLeft nvarchar(10),
    @cylocation nvarchar(10),
    @contstatus nvarchar(3),
    @cycleno nvarchar(10),
    @containerno nvarchar(17),
    @size int,
    @mode nvarchar(4)
AS
BEGIN
    UPDATE contCurrentCY SET location = @cylocation, phyLocationRight = @physicalRight,
        phyLocationLeft = @physicalLeft, status = @contstatus
    WHERE containerno = @containerno AND cycleno = @cycleno
    UPDATE STUFFITEM SET location = @cylocation WHERE refno = @refno AND containerno = @containerno
    UPDATE UNSTUFFITEM SET location = @cylocation WHERE refno = @refno AND containerno = @containerno
END
GO

-- Change container status
USE SyriTiaV2
GO

-- Confirmed Change Status: the voucher's containers still of @oldStatus take the new status
-- (FCL becomes LCL, MT becomes FCL) in contCurrentCY, and the voucher's items record it.
CREATE PROCEDURE UDF_ChangeContStatus_Insert
    @refno nvarchar(10),
    @scn nvarchar(10),
    @oldStatus nvarchar(3),
    @changeOn datetime
AS
BEGIN
    DECLARE @newStatus nvarchar(3)
    SET @newStatus = ''
    IF @oldStatus = 'FCL' SET @newStatus = 'LCL'
    IF @oldStatus = 'MT' SET @newStatus = 'FCL'
    IF @newStatus = ''
    BEGIN
        RAISERROR('Only FCL and MT containers can change status.', 16, 1)
        RETURN
    END
    UPDATE contCurrentCY SET status = @newStatus
    WHERE status = @oldStatus AND EXISTS (SELECT 1 FROM CHGSTATUSITEM i WHERE i.refno = @refno
          AND i.containerno = contCurrentCY.containerno AND i.cycleno = contCurrentCY.cycleno)
    UPDATE CHGSTATUSITEM SET newcontStatus = @newStatus WHERE refno = @refno AND contStatus = @oldStatus
END
GO

-- Unstuffing
USE SyriTiaV2
GO

-- Unstuffing Process: @Valid = 0 when a container of the unstuffing voucher already stands at CFS.
CREATE PROCEDURE UDF_CheckUnStuffContCFSIsValid
    @refno nvarchar(20),
    @Valid bit OUTPUT
AS
BEGIN
    SET @Valid = 1
    IF EXISTS (SELECT 1 FROM UNSTUFFITEM i INNER JOIN contCurrentCY c ON c.containerno = i.containerno AND c.cycleno = i.cycleno
               WHERE i.refno = @refno AND c.location = 'CFS')
        SET @Valid = 0
END
GO

-- Unstuffing Process: the voucher's containers leave their yard slots for the CFS.
CREATE PROCEDURE UDF_OutForUnstuffingInsert
    @scn nvarchar(10),
    @refno nvarchar(20),
    @unstuffOn datetime
AS
BEGIN
    UPDATE contCurrentCY SET location = 'CFS', phyLocationRight = '', phyLocationLeft = ''
    WHERE EXISTS (SELECT 1 FROM UNSTUFFITEM i WHERE i.refno = @refno AND i.containerno = contCurrentCY.containerno AND i.cycleno = contCurrentCY.cycleno)
    UPDATE UNSTUFFITEM SET newlocation = 'CFS' WHERE refno = @refno
END
GO

-- Unstuffing Complete: the voucher's containers are unstuffed (MT); the activity is recorded.
CREATE PROCEDURE UDF_UpdateUnStuffContStatus
    @refno nvarchar(20),
    @activity nvarchar(3)
AS
BEGIN
    UPDATE contCurrentCY SET status = 'MT'
    WHERE EXISTS (SELECT 1 FROM UNSTUFFITEM i WHERE i.refno = @refno AND i.containerno = contCurrentCY.containerno AND i.cycleno = contCurrentCY.cycleno)
    INSERT INTO contActivities (containerno, cycleno, scn, refno, activity, activityOn, location, newlocation, remark)
    SELECT i.containerno, i.cycleno, i.scn, i.refno, @activity, h.completedon, i.location, i.newlocation, 'UNSTUFFED'
    FROM UNSTUFFITEM i INNER JOIN UNSTUFFHDR h ON h.refno = i.refno WHERE i.refno = @refno
END
GO
