-- Rows of database odds for the stand-in's data (data.json): the leagues whose events it lists,
-- and the league link whose pages it serves on 127.0.0.1:8089.
INSERT IGNORE INTO bajnoksagok (bid, megnevezes, pinnacle, betfair, csoport) VALUES
  (1, 'Anglia', NULL, '10932509', 1),
  (2, 'Spanyolország', NULL, '117', 1),
  (3, 'Magyarország', NULL, '1842928', 1),
  (4, 'Portugália', NULL, '99', 1),
  (5, 'Skócia', NULL, '105', 2),
  (6, 'Olaszország', '1980', NULL, NULL),
  (7, 'Brazília', NULL, '321319', 2);
INSERT IGNORE INTO linkek (blinkekid, b_id, linknev, link, oddsportallink, fontos) VALUES
  (1, 1, 'Premier League', 'http://www.futbol24.com/national/England/Premier-League/', 'http://127.0.0.1:8089/soccer/england/premier-league/results/', 1);
