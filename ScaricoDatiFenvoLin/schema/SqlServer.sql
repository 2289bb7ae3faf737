-- Tables of the download program for SQL Server (TipoDB 0, ScaricoDatiDbSql), with the column types that class reads.
CREATE TABLE AutoControlloDati (
    IdAna INT,
    IDRec INT,
    IdMeter VARCHAR(16),
    Data DATETIME,
    IDDato SMALLINT,
    Valore REAL,
    IdEvento INT,
    IdLoginInput INT,
    DataInput DATETIME,
    IdOrigine INT,
    Commento SMALLINT,
    Commento2 INT
);
CREATE TABLE AutoControlloNote (
    IdAna INT,
    Data DATETIME,
    Testo VARCHAR(255),
    IdLoginInput INT,
    DataInput DATETIME,
    IDRec INT
);
CREATE TABLE Autocontrollo (
    IdDato SMALLINT,
    Descr VARCHAR(50)
);
CREATE TABLE EventiDati (
    IdED INT,
    IdAna INT,
    DataFine DATETIME
);
CREATE TABLE AnagDati (
    IdAna INT,
    IdCentro INT,
    IDMeter VARCHAR(16),
    CodCart VARCHAR(20),
    Nome VARCHAR(50),
    Cognome VARCHAR(50),
    Sesso VARCHAR(1),
    DDN DATETIME
);
CREATE TABLE Telemedicina (
    IdAna INT,
    Tipo INT,
    Stato INT
);
CREATE TABLE ImpostazioniModuli (
    IdFunzione INT,
    IdScelta SMALLINT,
    IdCentro INT,
    Testo VARCHAR(255)
);
CREATE TABLE AnagDatiExtra (
    IdAna INT,
    AbilitatoPazienti INT,
    SerialeMeter VARCHAR(50),
    StatoSincronizzazione INT
);
INSERT INTO Autocontrollo (IdDato, Descr) VALUES (1, 'Glicemia');
INSERT INTO Autocontrollo (IdDato, Descr) VALUES (55, 'Ultimo scarico');
