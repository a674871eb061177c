-- Tables and columns that the delivery note screen reads. Branch codes are numbers, note numbers text.
CREATE TABLE IF NOT EXISTS glaccts (
  brancode INT NOT NULL,
  acctcode VARCHAR(20) NOT NULL,
  acctdesc VARCHAR(100),
  address VARCHAR(200),
  telno VARCHAR(50),
  strno VARCHAR(50),
  PRIMARY KEY (brancode, acctcode)
);

CREATE TABLE IF NOT EXISTS icitems (
  brancode INT NOT NULL,
  itemcode VARCHAR(20) NOT NULL,
  itemdesc VARCHAR(100),
  packsize VARCHAR(20),
  pkngunit VARCHAR(20),
  cost_price DECIMAL(15,4),
  PRIMARY KEY (brancode, itemcode)
);

CREATE TABLE IF NOT EXISTS location (
  brancode INT NOT NULL,
  locacode VARCHAR(20) NOT NULL,
  locadesc VARCHAR(100),
  PRIMARY KEY (brancode, locacode)
);

CREATE TABLE IF NOT EXISTS glmast (
  brancode INT NOT NULL,
  vochtype VARCHAR(5) NOT NULL,
  vochno VARCHAR(20) NOT NULL,
  vochdate DATE,
  refno VARCHAR(30),
  refdate DATE,
  remarks VARCHAR(200),
  corrcode VARCHAR(20),
  footer1 VARCHAR(200),
  footer2 VARCHAR(200),
  footer3 VARCHAR(200),
  footer4 VARCHAR(200),
  footer5 VARCHAR(200),
  iscancel INT DEFAULT 0,
  PRIMARY KEY (brancode, vochtype, vochno)
);

CREATE TABLE IF NOT EXISTS ictran (
  brancode INT NOT NULL,
  vochtype VARCHAR(5) NOT NULL,
  vochno VARCHAR(20) NOT NULL,
  tranno INT NOT NULL,
  locacode VARCHAR(20),
  itemcode VARCHAR(20),
  serialno VARCHAR(50),
  qty DECIMAL(15,4),
  rate DECIMAL(15,4),
  amount DECIMAL(15,2),
  discpct DECIMAL(7,2),
  discamnt DECIMAL(15,2),
  staxpct DECIMAL(7,2),
  staxamnt DECIMAL(15,2),
  netamnt DECIMAL(15,2),
  PRIMARY KEY (brancode, vochtype, vochno, tranno)
);
