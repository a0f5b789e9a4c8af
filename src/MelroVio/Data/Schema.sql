-- The version-1 database of the program: Program creates it from this file when it is missing,
-- and the upgrades (Upgrade, UpgradePPO, UpgradeMAR) add their columns and rows on each start.
CREATE TABLE Brojac (Godina INTEGER PRIMARY KEY, Broj integer NOT NULL);
CREATE TABLE CertInst (Okolina INTEGER PRIMARY KEY, Instaliran INTEGER NOT NULL);
CREATE TABLE CPR (ID INTEGER PRIMARY KEY AUTOINCREMENT, Line nvaRCHAR(1000) NOT NULL);
CREATE TABLE GlavnePostavke (ID INTEGER PRIMARY KEY AUTOINCREMENT, Blagajna NVARCHAR(20) NOT NULL,
  OperaterNaziv NVARCHAR(100) NOT NULL, OperaterOIB NVARCHAR(13) NOT NULL, PDVDefault NUMERIC NOT NULL,
  Prostor NVARCHAR(20) NOT NULL, USustavuPDV INTEGER);
CREATE TABLE PorezNaziv (TipPoreza NVARCHAR(3) PRIMARY KEY, Naziv NVARCHAR(100) NOT NULL);
CREATE TABLE PorezPrimjena (ID INTEGER PRIMARY KEY AUTOINCREMENT, TipPoreza nvaRCHAR(3) NOT NULL REFERENCES PorezNaziv(TipPoreza),
  Stopa NUMERIC NOT NULL, Porez NUMERIC NOT NULL, DatumPrimjene DATETIME NOT NULL);
CREATE TABLE Postavke (Okolina INTEGER PRIMARY KEY, OIB NVARCHAR(13) NOT NULL, Cert NVARCHAR(1000) NOT NULL,
  Pass NVARCHAR(100) NOT NULL, Prostor nvaRCHAR(10) NOT NULL, Blagajna nvaRCHAR(10) NOT NULL);
CREATE TABLE Prostor (ID INTEGER PRIMARY KEY AUTOINCREMENT, OIB NVARCHAR(11), Oznaka NVARCHAR(20), Ulica NVARCHAR(100),
  Kbr NVARCHAR(100), DodatakKbr NVARCHAR(4), PTTBroj NVARCHAR(12), Naselje NVARCHAR(12), Opcina NVARCHAR(12),
  Ostalo NVARCHAR(1000), RadnoVrijeme NVARCHAR(1000), DatumPrimjene DATETIME, FilePoslano NVARCHAR(100),
  FilePrimljeno NVARCHAR(100), FileError NVARCHAR(100));
CREATE TABLE Rac (IDRac INTEGER PRIMARY KEY AUTOINCREMENT, Godina INTEGER NOT NULL, Broj INTEGER NOT NULL,
  Prostor NVARCHAR(10) NOT NULL, Blagajna NVARCHAR(10) NOT NULL, DatumRacuna DATETIME NOT NULL,
  DatumVrijemeIzdavanja DATETIME NOT NULL, Iznos NUMERIC NOT NULL, NacinPlacanja NVARCHAR(1) NOT NULL,
  OIBSubjekta NVARCHAR(13) NOT NULL, OIBOperatera NVARCHAR(13) NOT NULL, OperaterNaziv NVARCHAR(100) NOT NULL,
  USustavuPDV INTEGER NOT NULL, Opis NVARCHAR(100) NOT NULL, Referenca NVARCHAR(100) NOT NULL,
  Status INTEGER NOT NULL, ZKOD NVARCHAR(36) NOT NULL, JIR NVARCHAR(36) NOT NULL, FilePoslano NVARCHAR(50) NOT NULL,
  FilePrimljeno NVARCHAR(50) NOT NULL, FileError NVARCHAR(50) NOT NULL, SysTime DATETIME NOT NULL,
  SysUser NVARCHAR(100) NOT NULL);
CREATE TABLE RacPor (IDRac INTEGER NOT NULL REFERENCES Rac(IDRac), Rb INTEGER NOT NULL, TipPoreza nvaRCHAR(3) NOT NULL,
  Naziv NVARCHAR(50) NOT NULL, Stopa NUMERIC NOT NULL, Osnovica NUMERIC NOT NULL, Porez NUMERIC NOT NULL,
  PRIMARY KEY (IDRac, Rb));

INSERT INTO GlavnePostavke (ID, Blagajna, OperaterNaziv, OperaterOIB, PDVDefault, Prostor, USustavuPDV)
  VALUES (1, '1', 'Operater', '00000000000', 25, 'PP1', 1);
INSERT INTO Postavke (Okolina, OIB, Cert, Pass, Prostor, Blagajna) VALUES (0, '', '', '', 'PP1', '1');
INSERT INTO Postavke (Okolina, OIB, Cert, Pass, Prostor, Blagajna) VALUES (1, '', '', '', 'PP1', '1');
INSERT INTO CertInst (Okolina, Instaliran) VALUES (0, 0);
INSERT INTO CertInst (Okolina, Instaliran) VALUES (1, 0);
INSERT INTO Prostor (ID, Oznaka, FilePoslano, FilePrimljeno, FileError) VALUES (1, 'PP1', '', '', '');
INSERT INTO PorezNaziv (TipPoreza, Naziv) VALUES ('PDV', 'Porez na dodanu vrijednost');
INSERT INTO PorezNaziv (TipPoreza, Naziv) VALUES ('PNP', 'Porez na potrošnju');
INSERT INTO PorezNaziv (TipPoreza, Naziv) VALUES ('OST', 'Ostali porezi');
INSERT INTO PorezPrimjena (TipPoreza, Stopa, Porez, DatumPrimjene) VALUES ('PDV', 25, 25, '2013-01-01 00:00:00');
INSERT INTO PorezPrimjena (TipPoreza, Stopa, Porez, DatumPrimjene) VALUES ('PDV', 13, 13, '2014-01-01 00:00:00');
INSERT INTO PorezPrimjena (TipPoreza, Stopa, Porez, DatumPrimjene) VALUES ('PDV', 5, 5, '2013-01-01 00:00:00');
INSERT INTO PorezPrimjena (TipPoreza, Stopa, Porez, DatumPrimjene) VALUES ('PNP', 3, 3, '2013-01-01 00:00:00');
INSERT INTO PorezPrimjena (TipPoreza, Stopa, Porez, DatumPrimjene) VALUES ('OST', 0, 0, '2013-01-01 00:00:00');
