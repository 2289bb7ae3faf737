-- Sample data for the start script: one centre with a patient whose meter code is the serial of
-- the meter attached to the sample gateway.
INSERT INTO AnagDati (IdAna, IdCentro, IDMeter, CodCart, Nome, Cognome, Sesso, DDN) VALUES (1, 1, 'SN100', 'C001', 'Mario', 'Rossi', 'M', '1970-05-01 00:00:00');
