-- The site's tables and seed rows; Functions creates App_Data/site.db from this file when it is missing.
CREATE TABLE Admins (UserName TEXT PRIMARY KEY, Password TEXT NOT NULL);
INSERT INTO Admins VALUES ('admin', 'admin');
CREATE TABLE ImageCategory (IG_ID INTEGER PRIMARY KEY, IG_Name TEXT);
INSERT INTO ImageCategory VALUES (1, 'General'), (2, 'Logos'), (4, 'Ads'), (13, 'Gallery');
CREATE TABLE Images (IM_ID INTEGER PRIMARY KEY, IM_Description TEXT, IM_File TEXT, IG_ID INTEGER, IM_User TEXT);
CREATE TABLE GallaryType (GT_ID INTEGER PRIMARY KEY, GT_EImage TEXT, GT_EName TEXT);
CREATE TABLE Gallery (G_ID INTEGER PRIMARY KEY, GT_ID INTEGER, G_File TEXT, G_EName TEXT);
CREATE TABLE Agencies (ID INTEGER PRIMARY KEY, Company_name TEXT, Company_image TEXT, Company_country TEXT,
  Company_description TEXT, Company_url TEXT, FAMILY INTEGER, E_Active TEXT);
CREATE TABLE Customers (ID INTEGER PRIMARY KEY, customer_name TEXT, customer_image TEXT, customer_description TEXT, customer_url TEXT);
CREATE TABLE EType (ET_ID INTEGER PRIMARY KEY, ET_Name TEXT);
INSERT INTO EType VALUES (1, 'News'), (2, 'Events');
CREATE TABLE Events (E_ID INTEGER PRIMARY KEY, E_Name TEXT, E_Date DATETIME, E_BriefDesc TEXT, E_Desc TEXT, E_Image TEXT,
  E_ShowInHome TEXT, ET_ID INTEGER, E_Lang TEXT);
CREATE TABLE Ads (ID INTEGER PRIMARY KEY, image TEXT, url TEXT);
CREATE TABLE CompanyData (CD_ID INTEGER PRIMARY KEY, CD_EDataTypeName TEXT, CD_EDataTypeText TEXT, CD_Image TEXT);
-- Contact messages and comments come from the public site.
CREATE TABLE ContactUs (CU_ID INTEGER PRIMARY KEY, CU_FullName TEXT, CU_Email TEXT, CU_Details TEXT);
CREATE TABLE Comments (C_ID INTEGER PRIMARY KEY, C_Name TEXT, C_Date DATETIME, C_Text TEXT);
