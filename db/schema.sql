-- The tables of database odds, as the program's SQL reads and writes them.

-- Leagues: betfair and pinnacle ids (a betfair value may hold several ids as "id1","id2"),
-- csoport the group of leagues asked from the exchange in one request.
CREATE TABLE IF NOT EXISTS bajnoksagok (
  bid INT AUTO_INCREMENT PRIMARY KEY,
  megnevezes VARCHAR(100) NOT NULL,
  pinnacle VARCHAR(100) NULL,
  betfair VARCHAR(100) NULL,
  csoport INT NULL
) DEFAULT CHARSET = utf8mb4;

-- A league's links: link on futbol24, oddsportallink on the odds site.
CREATE TABLE IF NOT EXISTS linkek (
  blinkekid INT AUTO_INCREMENT PRIMARY KEY,
  b_id INT NOT NULL,
  linknev VARCHAR(100) NOT NULL DEFAULT '',
  link VARCHAR(255) NULL,
  oddsportallink VARCHAR(255) NULL,
  fontos INT NOT NULL DEFAULT 1,
  KEY (b_id)
) DEFAULT CHARSET = utf8mb4;

-- Results read from futbol24.
CREATE TABLE IF NOT EXISTS eredmenyek (
  eredmenyekid INT AUTO_INCREMENT PRIMARY KEY,
  blinkek_id INT NOT NULL,
  bajnokiev INT NOT NULL,
  team1 VARCHAR(100) NOT NULL,
  team2 VARCHAR(100) NOT NULL,
  datum DATETIME NOT NULL,
  vege1 INT NULL,
  vege2 INT NULL,
  UNIQUE KEY (team1, team2, datum),
  KEY (blinkek_id)
) DEFAULT CHARSET = utf8mb4;

-- Results and odds read from the odds site.
CREATE TABLE IF NOT EXISTS eredmenyek2 (
  eredmenyid INT AUTO_INCREMENT PRIMARY KEY,
  blinkek_id INT NOT NULL,
  team1 VARCHAR(100) NOT NULL,
  team2 VARCHAR(100) NOT NULL,
  datum DATETIME NOT NULL,
  vege1 INT NULL,
  vege2 INT NULL,
  felido1 INT NULL,
  felido2 INT NULL,
  fontos INT NOT NULL DEFAULT 1,
  bajnokiev INT NOT NULL,
  meccslink VARCHAR(255) NULL,
  bookmaker VARCHAR(50) NULL,
  odds1 DOUBLE NULL,
  odds2 DOUBLE NULL,
  odds3 DOUBLE NULL,
  htodds1 DOUBLE NULL,
  htodds2 DOUBLE NULL,
  htodds3 DOUBLE NULL,
  oddsszaz1 VARCHAR(20) NULL,
  oddsszaz2 VARCHAR(20) NULL,
  UNIQUE KEY (team1, team2, datum),
  KEY (meccslink),
  KEY (blinkek_id)
) DEFAULT CHARSET = utf8mb4;

-- The odds site's team names (oddsportal) of the exchange's names (betfair).
CREATE TABLE IF NOT EXISTS csapatnevek2 (
  id INT AUTO_INCREMENT PRIMARY KEY,
  betfair VARCHAR(100) NULL,
  oddsportal VARCHAR(100) NULL,
  KEY (betfair)
) DEFAULT CHARSET = utf8mb4;

-- The futbol24 team names of the bookmaker's (pinnacle) and the exchange's (betfair) names.
CREATE TABLE IF NOT EXISTS csapatnevvariacok (
  id INT AUTO_INCREMENT PRIMARY KEY,
  pinnacle VARCHAR(100) NULL,
  betfair VARCHAR(100) NULL,
  futbal24 VARCHAR(100) NULL
) DEFAULT CHARSET = utf8mb4;

-- Tips saved by hand (Ellenőrzés, Excel import), one row per match and market code.
CREATE TABLE IF NOT EXISTS tippmentes (
  tippmentesid INT AUTO_INCREMENT PRIMARY KEY,
  eredmeny_id INT NULL,
  team1 VARCHAR(100) NOT NULL,
  team2 VARCHAR(100) NOT NULL,
  datum DATE NOT NULL,
  tipus VARCHAR(10) NOT NULL,
  odds DOUBLE NULL,
  calcodds DOUBLE NULL,
  calcodds2 DOUBLE NULL,
  javaslat VARCHAR(10) NOT NULL DEFAULT '',
  javaslat2 VARCHAR(10) NOT NULL DEFAULT '',
  auto INT NOT NULL DEFAULT 0,
  UNIQUE KEY (team1, team2, datum, tipus),
  KEY (eredmeny_id)
) DEFAULT CHARSET = utf8mb4;

-- Tips computed by Piroslap (Form4).
CREATE TABLE IF NOT EXISTS tippmentes3 (
  tippmentesid INT AUTO_INCREMENT PRIMARY KEY,
  eredmeny_id INT NOT NULL,
  team1 VARCHAR(100) NOT NULL,
  team2 VARCHAR(100) NOT NULL,
  datum DATETIME NOT NULL,
  tipus VARCHAR(10) NOT NULL,
  odds DOUBLE NULL,
  calcodds DOUBLE NULL,
  calcodds2 DOUBLE NULL,
  javaslat VARCHAR(10) NOT NULL DEFAULT '',
  javaslat2 VARCHAR(10) NOT NULL DEFAULT '',
  zold INT NOT NULL DEFAULT 0,
  kesz INT NOT NULL DEFAULT 0,
  KEY (eredmeny_id)
) DEFAULT CHARSET = utf8mb4;

-- A saved tip names its match by the teams and the date; eredmeny_id links it to the match's row
-- of eredmenyek2 (button6 and Piroslap join on it), whichever of the two is stored first.
DROP TRIGGER IF EXISTS tippmentes_eredmeny;
CREATE TRIGGER tippmentes_eredmeny BEFORE INSERT ON tippmentes FOR EACH ROW
  SET NEW.eredmeny_id = IFNULL(NEW.eredmeny_id, (SELECT eredmenyid FROM eredmenyek2
    WHERE team1 = NEW.team1 AND team2 = NEW.team2 AND DATE(datum) = NEW.datum LIMIT 1));
DROP TRIGGER IF EXISTS eredmenyek2_tippmentes;
CREATE TRIGGER eredmenyek2_tippmentes AFTER INSERT ON eredmenyek2 FOR EACH ROW
  UPDATE tippmentes SET eredmeny_id = NEW.eredmenyid
    WHERE eredmeny_id IS NULL AND team1 = NEW.team1 AND team2 = NEW.team2 AND datum = DATE(NEW.datum);
