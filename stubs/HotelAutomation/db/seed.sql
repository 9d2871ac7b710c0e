-- Dati di prova del server Hotel automation sostitutivo: ristorante dell'azienda DEMO.
INSERT INTO hotelcfg.SESSIONE VALUES ('DEMO', 'MARIO');
INSERT INTO hotelcfg.AZIENDE VALUES ('DEMO', 'Albergo Demo srl', 'GGGGCGGEFNPBEC');      -- demo!db
INSERT INTO hotelcfg.UTENTI VALUES ('MARIO', 'Mario Rossi', 'GGHGGDDDDNBCJPCACG'), ('ANNA', 'Anna Bianchi', '');  -- mario2026

SET search_path = demo;
INSERT INTO PARAMETRI VALUES
  ('R_Coperto', '501'), ('R_StampaComande', 'SI'), ('R_ModalitaSelf', 'NO'), ('R_MaxCoperti', '120'),
  ('R_MB_SiglaLingua', 'it'), ('R_MB_DescLingua', 'Italiano'), ('R_MB_Listino', '1'), ('R_MB_Cameriere', '3'),
  ('R_MB_Logo', 'logo.png'), ('HR_CartellaDocClientiDitte', 'data');
INSERT INTO PALMARI VALUES ('PALM01', 'P'), ('PALM02', 'P'), ('TAB01', 'O');
INSERT INTO ZONE VALUES (1, 'Sala interna'), (2, 'Terrazza');
INSERT INTO DESTINAZIONI VALUES (1, 'Cassa', 0), (2, 'Cucina', 2), (3, 'Bar', 2), (4, 'Luca', 4);
INSERT INTO ANAGRAF VALUES (1, 'Giuseppe Verdi'), (2, 'Carla Neri');
INSERT INTO TAVOLI (CODICE, DESCRIZIONE, ZONA, POSIZIONE, LISTINO) VALUES
  (1, 'Tavolo 1', 1, 'A1', 1), (2, 'Tavolo 2', 1, 'A2', 1), (3, 'Tavolo 3', 1, 'A3', 1),
  (10, 'Terrazza 10', 2, 'T1', 2), (11, 'Terrazza 11', 2, 'T2', 2), (12, 'Terrazza 12', 2, 'T3', 2);
INSERT INTO LINGUE VALUES (1, 'English', 'en'), (2, 'Deutsch', 'de');
INSERT INTO CPIATTI (CODICE, CATEGORIA, ORDINE, DESC_ESTESA, LINGUA1, LINGUA2, NO_EXPORT_MENU_BROWSER) VALUES
  (1, 'Antipasti', 1, 'Antipasti della casa', 'Starters', 'Vorspeisen', 'N'),
  (2, 'Primi', 2, 'Primi piatti', 'First courses', '', 'N'),
  (3, 'Secondi', 3, 'Secondi piatti', 'Main courses', 'Hauptgerichte', 'N'),
  (4, 'Bevande', 4, '', 'Drinks', 'Getränke', 'N'),
  (5, 'Servizi', 9, 'Coperto e servizio', '', '', 'S');
INSERT INTO CPIATTI_DESCRIZIONI VALUES (1, 1, 'Cold and warm starters'), (3, 2, 'Fleisch und Fisch');
INSERT INTO CPIATTI_IMMAGINI VALUES (1, 'antipasti.png'), (2, 'primi.png'), (5, 'servizi.png');
INSERT INTO SUBCPIATTI (ID, DESCRIZIONE, CODCPIATTI, IDSUBCPIATTI, DESC_ESTESA, LINGUA1) VALUES
  (1, 'Primi di mare', 2, 0, 'Pasta e risotti di pesce', 'Seafood pasta'),
  (2, 'Primi di terra', 2, 0, '', 'Meat pasta'),
  (3, 'Paste ripiene', 2, 2, '', '');
INSERT INTO SUBCPIATTI_DESCRIZIONI VALUES (1, 1, 'Fresh fish every day');
INSERT INTO SUBCPIATTI_IMMAGINI VALUES (1, 'mare.png');
INSERT INTO PIATTI (CODICE, CATEGORIA, SUBCATEGORIA, DESCRIZIONE, DESC_ESTESA, LINGUA1, LINGUA2, VARIAZIONE, OBSOLETO, NO_EXPORT_MENU_BROWSER) VALUES
  (101, 1, 0, 'Bruschetta', 'Pane tostato, pomodoro e basilico', 'Bruschetta', '', 'N', 'N', 'N'),
  (201, 2, 1, 'Spaghetti allo scoglio', '', 'Seafood spaghetti', 'Meeresfrüchte-Spaghetti', 'N', 'N', 'N'),
  (202, 2, 2, 'Tagliatelle al ragù', '', 'Tagliatelle with meat sauce', '', 'N', 'N', 'N'),
  (203, 2, 3, 'Tortellini in brodo', '', '', '', 'N', 'N', 'N'),
  (301, 3, 0, 'Tagliata di manzo', 'Con rucola e grana', 'Sliced beef', 'Rindfleisch', 'N', 'N', 'N'),
  (401, 4, 0, 'Acqua minerale', '', 'Mineral water', 'Mineralwasser', 'N', 'N', 'N'),
  (402, 4, 0, 'Vino della casa', '', 'House wine', '', 'N', 'N', 'S'),
  (501, 5, 0, 'Coperto', '', 'Cover charge', '', 'N', 'N', 'N'),
  (901, 2, 0, 'Senza glutine', '', '', '', 'S', 'N', 'N'),
  (902, 3, 0, 'Trippa', '', '', '', 'N', 'S', 'N');
INSERT INTO PIATTI_DESCRIZIONI VALUES (101, 1, 'Toasted bread with tomato'), (301, 2, 'Mit Rucola und Parmesan');
INSERT INTO PIATTI_IMMAGINI VALUES (101, 'bruschetta.png'), (301, 'tagliata.png');
INSERT INTO LISTINIPIATTI VALUES
  (1, 101, 6.50), (1, 201, 14.00), (1, 202, 11.00), (1, 203, 12.00), (1, 301, 18.50), (1, 401, 2.50), (1, 402, 8.00), (1, 501, 2.00),
  (2, 101, 7.50), (2, 201, 16.00), (2, 202, 12.50), (2, 301, 21.00), (2, 401, 3.00), (2, 501, 2.50);
-- Il tavolo 3 ha già una comanda, il 12 è aperto su un palmare
INSERT INTO MOVTAV (TAVOLO, PIATTO, DESCR, QUANT, SEQ, PREZZO, CAMERIERE) VALUES
  (3, 101, 'Bruschetta', 2, 1, 6.50, 4), (3, 301, 'Tagliata di manzo', 1, 2, 18.50, 4);
UPDATE TAVOLI SET PERSONE = 2, CAMERIERE = 4, PROGRSEQ = 2, CCORRENTE = 1 WHERE CODICE = 3;
UPDATE TAVOLI SET LOCKEDBY = 'PALM02', CCORRENTE = 2 WHERE CODICE = 12;
RESET search_path;
