-- The site's tables and seed rows; Functions creates App_Data/site.db from this file when it is missing.
CREATE TABLE Admins (UserName TEXT PRIMARY KEY, Password TEXT NOT NULL);
INSERT INTO Admins VALUES ('admin', 'admin');
CREATE TABLE ImageCategory (IG_ID INTEGER PRIMARY KEY, IG_Name TEXT);
INSERT INTO ImageCategory VALUES (1, 'General'), (2, 'Logos'), (4, 'Ads'), (13, 'Gallery');
CREATE TABLE Images (IM_ID INTEGER PRIMARY KEY, IM_Description TEXT, IM_File TEXT, IG_ID INTEGER, IM_User TEXT);
CREATE TABLE GallaryType (GT_ID INTEGER PRIMARY KEY, GT_EImage TEXT, GT_EName TEXT);
CREATE TABLE Gallery (G_ID INTEGER PRIMARY KEY, GT_ID INTEGER, G_File TEXT, G_EName TEXT);
