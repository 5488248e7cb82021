-- The site's tables and seed rows; Functions creates App_Data/site.db from this file when it is missing.
CREATE TABLE Admins (UserName TEXT PRIMARY KEY, Password TEXT NOT NULL);
INSERT INTO Admins VALUES ('admin', 'admin');
