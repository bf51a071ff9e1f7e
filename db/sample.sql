-- The smallest reference data that lets each screen be used. Ship calls and the GL period are
-- placed around the day the data is loaded.
-- Yard block A: odd bays 01-09, rows 01-04, tiers 1-3. Slot code = block + bay + row + tier;
-- a 40-foot container stands at the even bay between its two slots (A04011 = A03011 + A05011).

USE KPCREFTABLE
GO

INSERT INTO ref_trader_profile (trader_code, trader_name, short_name, ah_code, sa, importer) VALUES ('SA001', 'Harbour Shipping Agency', 'HARBOUR', 'AH0001', 1, 0)
INSERT INTO ref_trader_profile (trader_code, trader_name, short_name, ah_code, sa, importer) VALUES ('SA002', 'Coastal Line Agencies', 'COASTAL', 'AH0002', 1, 0)
INSERT INTO ref_trader_profile (trader_code, trader_name, short_name, ah_code, sa, importer) VALUES ('TR001', 'Delta Trading Company', 'DELTA', 'AH0003', 0, 1)
INSERT INTO ref_trader_profile (trader_code, trader_name, short_name, ah_code, sa, importer) VALUES ('TR002', 'Orchid Imports', 'ORCHID', NULL, 0, 1)
INSERT INTO ref_trader_profile (trader_code, trader_name, short_name, ah_code, sa, importer) VALUES ('CT001', 'Rapid Stuffing Contractors', 'RAPID', NULL, 0, 0)
GO

INSERT INTO BoxOperator (code, boxoperator) VALUES ('BOX1', 'Blue Box Lines')
INSERT INTO BoxOperator (code, boxoperator) VALUES ('BOX2', 'Green Box Lines')
GO

INSERT INTO Ref_ContAgent (code, name) VALUES ('CA001', 'Harbour Container Agency')
INSERT INTO Ref_ContAgent (code, name) VALUES ('CA002', 'Coastal Container Agency')
GO

INSERT INTO OPR_Cargo (code, description, chrgcode, ChrgCode4) VALUES ('GEN', 'General cargo', 'STFGEN', NULL)
INSERT INTO OPR_Cargo (code, description, chrgcode, ChrgCode4) VALUES ('DG', 'Dangerous goods', 'STFDG', NULL)
GO

-- tariff_code = trf_code (4) + cc_code (3)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('STFGEN', 20, 'STF', NULL, '5101201', 'Stuffing/unstuffing general cargo 20ft', 150)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('STFGEN', 40, 'STF', NULL, '5101401', 'Stuffing/unstuffing general cargo 40ft', 250)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('STFDG', 20, 'STF', NULL, '5102201', 'Stuffing/unstuffing dangerous goods 20ft', 220)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('STFDG', 40, 'STF', NULL, '5102401', 'Stuffing/unstuffing dangerous goods 40ft', 360)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('URG', 20, 'URG', NULL, '5109201', 'Urgent service 20ft', 80)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('URG', 40, 'URG', NULL, '5109401', 'Urgent service 40ft', 120)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('UGTST', 20, 'UGTST', NULL, '5108201', 'Urgent stuffing 20ft', 90)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('UGTST', 40, 'UGTST', NULL, '5108401', 'Urgent stuffing 40ft', 140)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('CHGFCL', 20, 'CHG', 'FCL', '5103201', 'Change status FCL 20ft', 60)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('CHGFCL', 40, 'CHG', 'FCL', '5103401', 'Change status FCL 40ft', 90)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('EXM', 20, 'EXM', NULL, '5104201', 'Extra movement 20ft', 40)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('EXM', 40, 'EXM', NULL, '5104401', 'Extra movement 40ft', 65)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('LOLO', 20, 'MSC', NULL, '5105201', 'Lift on / lift off 20ft', 35)
INSERT INTO Ref_Tariff_Code (code, [size], type, status, tariff_code, descr, rate) VALUES ('LOLO', 40, 'MSC', NULL, '5105401', 'Lift on / lift off 40ft', 55)
GO

INSERT INTO Ref_CMSTariff_Code (code, description) VALUES ('LOLO', 'Lift on / lift off')
INSERT INTO Ref_CMSTariff_Code (code, description) VALUES ('WEIGH', 'Weighing')
GO

INSERT INTO Ref_UrgentStuffing (code, customer, [size], tariff, Description, rate) VALUES ('URGSTF', 'SA001', 20, '5108201', 'Urgent stuffing 20ft', 90)
INSERT INTO Ref_UrgentStuffing (code, customer, [size], tariff, Description, rate) VALUES ('URGSTF', 'SA001', 40, '5108401', 'Urgent stuffing 40ft', 140)
GO

INSERT INTO ContServices (code, services) VALUES ('SU', 'Stuffing')
INSERT INTO ContServices (code, services) VALUES ('US', 'Unstuffing')
INSERT INTO ContServices (code, services) VALUES ('SH', 'Shifting')
GO

INSERT INTO Ref_PackageType (code, description) VALUES ('CTN', 'Carton')
INSERT INTO Ref_PackageType (code, description) VALUES ('PLT', 'Pallet')
INSERT INTO Ref_PackageType (code, description) VALUES ('BAG', 'Bag')
GO

INSERT INTO Ref_CountryPort (port_code, port_name, country) VALUES ('SGSIN', 'Singapore', 'Singapore')
INSERT INTO Ref_CountryPort (port_code, port_name, country) VALUES ('CNSHA', 'Shanghai', 'China')
INSERT INTO Ref_CountryPort (port_code, port_name, country) VALUES ('NLRTM', 'Rotterdam', 'Netherlands')
GO

INSERT INTO Ref_Special_Location (code, description) VALUES ('CFS', 'Container freight station')
INSERT INTO Ref_Special_Location (code, description) VALUES ('WSHOP', 'Repair workshop')
GO

USE KPCEGATEWAY
GO

INSERT INTO master_vessel (vsl_id, vsl_name) VALUES ('V0001', 'MV OCEAN STAR')
INSERT INTO master_vessel (vsl_id, vsl_name) VALUES ('V0002', 'MV SEA BREEZE')
GO

INSERT INTO master_scn (scn_no, internal_scn, vsl_id, vsl_name, voy_no, agent_code, berth_no, eta, etd) VALUES ('SCN0001', 'SCN0001', 'V0001', 'MV OCEAN STAR', '001E', 'SA001', 'W01', DATEADD(day, -1, GETDATE()), DATEADD(day, 2, GETDATE()))
INSERT INTO master_scn (scn_no, internal_scn, vsl_id, vsl_name, voy_no, agent_code, berth_no, eta, etd) VALUES ('SCN0002', 'SCN0002', 'V0002', 'MV SEA BREEZE', '014W', 'SA002', 'W02', DATEADD(day, 1, GETDATE()), DATEADD(day, 3, GETDATE()))
GO

USE SyriTiaV2
GO

INSERT INTO LocationBlock ([block], bay, [row], tier, maxslots) VALUES ('A', 9, 4, 3, 60)
GO

INSERT INTO RunningNo (Code, Prefix, LastNo, Description) VALUES ('SERV', 'SV', 0, 'Stuffing, unstuffing, extra movement and change status vouchers')
GO

-- Containers in the yard: MT for stuffing and MT->FCL, FCL for FCL->LCL, LCL for unstuffing,
-- and two at the CFS on the sample stuffing/unstuffing vouchers below (for the cancel screens)
INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, contAgent, shipAgent, mode, dateInCY) VALUES ('BBLU1000011', 'CY0000001', 'SCN0001', 20, 'GP', 'MT', 'A01011', '', '', 'BOX1', 'CA001', 'SA001', 'EXP', DATEADD(day, -5, GETDATE()))
INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, contAgent, shipAgent, mode, dateInCY) VALUES ('BBLU1000022', 'CY0000002', 'SCN0001', 20, 'GP', 'MT', 'A01012', '', '', 'BOX1', 'CA001', 'SA001', 'EXP', DATEADD(day, -5, GETDATE()))
INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, contAgent, shipAgent, mode, dateInCY) VALUES ('BBLU4000013', 'CY0000003', 'SCN0001', 40, 'GP', 'MT', 'A04011', 'A03011', 'A05011', 'BOX1', 'CA001', 'SA001', 'EXP', DATEADD(day, -4, GETDATE()))
INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, contAgent, shipAgent, mode, dateInCY) VALUES ('GGRN2000014', 'CY0000004', 'SCN0002', 20, 'GP', 'FCL', 'A01021', '', '', 'BOX2', 'CA002', 'SA002', 'IMP', DATEADD(day, -3, GETDATE()))
INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, contAgent, shipAgent, mode, dateInCY) VALUES ('GGRN4000025', 'CY0000005', 'SCN0002', 40, 'GP', 'FCL', 'A06021', 'A05021', 'A07021', 'BOX2', 'CA002', 'SA002', 'IMP', DATEADD(day, -3, GETDATE()))
INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, contAgent, shipAgent, mode, dateInCY) VALUES ('GGRN2000036', 'CY0000006', 'SCN0002', 20, 'GP', 'LCL', 'A07011', '', '', 'BOX2', 'CA002', 'SA002', 'IMP', DATEADD(day, -2, GETDATE()))
INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, contAgent, shipAgent, mode, dateInCY) VALUES ('BBLU4000041', 'CY0000007', 'SCN0002', 40, 'GP', 'LCL', 'A08031', 'A07031', 'A09031', 'BOX1', 'CA001', 'SA002', 'IMP', DATEADD(day, -2, GETDATE()))
INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, contAgent, shipAgent, mode, dateInCY) VALUES ('BBLU1000055', 'CY0000008', 'SCN0001', 20, 'GP', 'MT', 'CFS', '', '', 'BOX1', 'CA001', 'SA001', 'EXP', DATEADD(day, -6, GETDATE()))
INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, contAgent, shipAgent, mode, dateInCY) VALUES ('GGRN2000067', 'CY0000009', 'SCN0002', 20, 'GP', 'LCL', 'CFS', '', '', 'BOX2', 'CA002', 'SA002', 'IMP', DATEADD(day, -6, GETDATE()))
GO

INSERT INTO Container (containerno, [size], type, operator) VALUES ('BBLU1000011', 20, 'GP', 'BOX1')
INSERT INTO Container (containerno, [size], type, operator) VALUES ('BBLU1000022', 20, 'GP', 'BOX1')
INSERT INTO Container (containerno, [size], type, operator) VALUES ('BBLU4000013', 40, 'GP', 'BOX1')
INSERT INTO Container (containerno, [size], type, operator) VALUES ('GGRN2000014', 20, 'GP', 'BOX2')
INSERT INTO Container (containerno, [size], type, operator) VALUES ('GGRN4000025', 40, 'GP', 'BOX2')
INSERT INTO Container (containerno, [size], type, operator) VALUES ('GGRN2000036', 20, 'GP', 'BOX2')
INSERT INTO Container (containerno, [size], type, operator) VALUES ('BBLU4000041', 40, 'GP', 'BOX1')
INSERT INTO Container (containerno, [size], type, operator) VALUES ('BBLU1000055', 20, 'GP', 'BOX1')
INSERT INTO Container (containerno, [size], type, operator) VALUES ('GGRN2000067', 20, 'GP', 'BOX2')
GO

INSERT INTO ExportHdr (refno, SCN, shipAgent, createdOn) VALUES ('BK0001', 'SCN0001', 'SA001', DATEADD(day, -7, GETDATE()))
GO

-- Gate-out passes still open (20 and 40 ft), for the misc voucher's container lookup
INSERT INTO gatepass (gatepassno, scn, containerno, [size], contType, contstatus, operator, iid_refno, gateType, checkedin, gateOn) VALUES ('GP0001', 'SCN0002', 'GGRN2000014', 20, 'GP', 'FCL', 'SA002', 'IID0001', 'OUT', 0, GETDATE())
INSERT INTO gatepass (gatepassno, scn, containerno, [size], contType, contstatus, operator, iid_refno, gateType, checkedin, gateOn) VALUES ('GP0002', 'SCN0002', 'GGRN4000025', 40, 'GP', 'FCL', 'SA002', 'IID0001', 'OUT', 0, GETDATE())
GO

-- A processed stuffing voucher (container at the CFS) and a processed unstuffing voucher,
-- for the cancel stuffing and cancel unstuffing screens
INSERT INTO STUFFHDR (refno, vesselID, scn, doc_no, shipAgent, AcctHolder, contractor, exporter, submiton, requiredon, stuffon, completedon, tonnage, measurement, no20, no40, remark, Marking, stuffed, completed, urgent, cancel, printed, transfer_ipms) VALUES ('SV900001', 'V0001', 'SCN0001', 'STF-DOC-01', 'SA001', 'SA001', 'CT001', 'TR001', DATEADD(day, -2, GETDATE()), DATEADD(day, -1, GETDATE()), DATEADD(day, -1, GETDATE()), NULL, 10, 20, 1, 0, 'Sample stuffing', 'DELTA', 1, 0, 0, 0, 0, 0)
INSERT INTO STUFFITEM (refno, vesselID, scn, containerno, cycleno, [size], operator, location, newlocation, tonnage, measurement, iedno, nopackage, packunit, cargotype, cargoDesc, marking, phyLocationRight, phyLocationLeft, contStatus, CFSLoc, Port_Dest, forwarder) VALUES ('SV900001', 'V0001', 'SCN0001', 'BBLU1000055', 'CY0000008', 20, 'BOX1', 'A09011', 'CFS', 10, 20, 'IED0001', 100, 'CTN', 'GEN', 'General cargo', 'DELTA', '', '', 'MT', 'CFS', 'SGSIN', 'TR001')
INSERT INTO UNSTUFFHDR (refno, doc_no, scn, shipAgent, AcctHolder, importer, contractor, submiton, requiredon, unstuffon, completedon, tonnage, measurement, no20, no40, remark, Marking, unstuffed, completed, urgent, cancel, printed, transfer_ipms) VALUES ('SV900002', 'UNS-DOC-01', 'SCN0002', 'SA002', 'SA002', 'TR002', 'CT001', DATEADD(day, -2, GETDATE()), DATEADD(day, -1, GETDATE()), DATEADD(day, -1, GETDATE()), NULL, 8, 15, 1, 0, 'Sample unstuffing', 'ORCHID', 1, 0, 0, 0, 0, 0)
INSERT INTO UNSTUFFITEM (refno, scn, cycleno, containerno, [size], contStatus, operator, location, newlocation, tonnage, measurement, packinglistno, nopackage, packunit, cargotype, cargoDesc, marking, phyLocationRight, phyLocationLeft, CFSLoc, forwarder, IED) VALUES ('SV900002', 'SCN0002', 'CY0000009', 'GGRN2000067', 20, 'LCL', 'BOX2', 'A09021', 'CFS', 8, 15, 'PL0001', 60, 'PLT', 'GEN', 'General cargo', 'ORCHID', '', '', 'CFS', 'TR002', 'IED0002')
GO

USE BrinenoVoucher
GO

INSERT INTO MiscHdr (scn, VoucherNo, Service, ShipAgent, AcctHolder, Consignor, WharfNo, CreatedOn, Remark, RefNo, Cancel, VouPrinted, VouprintedOn, Confirmed, ConfirmedOn, LOLO, Amount, transfer_ipms) VALUES ('SCN0002', 'MV900001', 'LOLO', 'SA002', 'TR001', 'SA002', 'W02', GETDATE(), 'Sample misc voucher', 'MISC-DOC-01', 0, 0, NULL, 0, NULL, 1, 35, 0)
INSERT INTO MiscItem (VoucherNo, scn, containerno, contstatus, DocRefNo, BoxOperator, ChargesCode, TariffCode, TariffDesc, Rate) VALUES ('MV900001', 'SCN0002', 'GGRN2000014', 'FCL', 'MISC-DOC-01', 'BOX2', 'LOLO', '5105201', 'Lift on / lift off 20ft', 35)
GO

USE IPMS
GO

INSERT INTO GL_PERIOD_TABLE (COMPANY_CODE, YEAR_NO, PERIOD_NO, START_DATE, END_DATE) VALUES ('KP', YEAR(GETDATE()), MONTH(GETDATE()), DATEADD(day, -60, GETDATE()), DATEADD(day, 60, GETDATE()))
GO
