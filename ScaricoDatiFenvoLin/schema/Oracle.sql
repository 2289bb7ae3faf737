-- Tables of the download program for Oracle (TipoDB 2, ScaricoDatiDbORA), with the column types that class reads.
CREATE TABLE AutoControlloDati (
    IdAna NUMBER,
    IDRec NUMBER,
    IdMeter VARCHAR(16),
    Data DATE,
    IDDato NUMBER,
    Valore FLOAT,
    IdEvento NUMBER,
    IdLoginInput NUMBER,
    DataInput DATE,
    IdOrigine NUMBER,
    Commento NUMBER,
    Commento2 NUMBER
);
CREATE TABLE AutoControlloNote (
    IdAna NUMBER,
    Data DATE,
    Testo VARCHAR(255),
    IdLoginInput NUMBER,
    DataInput DATE,
    IDRec NUMBER
);
CREATE TABLE Autocontrollo (
    IdDato NUMBER,
    Descr VARCHAR(50)
);
CREATE TABLE EventiDati (
    IdED NUMBER,
    IdAna NUMBER,
    DataFine DATE
);
CREATE TABLE AnagDati (
    IdAna NUMBER,
    IdCentro NUMBER,
    IDMeter VARCHAR(16),
    CodCart VARCHAR(20),
    Nome VARCHAR(50),
    Cognome VARCHAR(50),
    Sesso VARCHAR(1),
    DDN DATE
);
CREATE TABLE Telemedicina (
    IdAna NUMBER,
    Tipo NUMBER,
    Stato NUMBER
);
CREATE TABLE ImpostazioniModuli (
    IdFunzione NUMBER,
    IdScelta NUMBER,
    IdCentro NUMBER,
    Testo VARCHAR(255)
);
CREATE TABLE AnagDatiExtra (
    IdAna NUMBER,
    AbilitatoPazienti NUMBER,
    SerialeMeter VARCHAR(50),
    StatoSincronizzazione NUMBER
);
INSERT INTO Autocontrollo (IdDato, Descr) VALUES (1, 'Glicemia');
INSERT INTO Autocontrollo (IdDato, Descr) VALUES (55, 'Ultimo scarico');
