-- The tables and columns of the practice database that ScanWatcher reads and writes.
CREATE TABLE ItemList (ID int NOT NULL PRIMARY KEY, Item varchar(100) NOT NULL, Item_Type varchar(50) NOT NULL);
CREATE TABLE Activity_Group (ID int NOT NULL PRIMARY KEY, Group_Name varchar(100) NOT NULL, Case_Category_ID int NOT NULL);
CREATE TABLE [User] (User_Name varchar(50) NOT NULL PRIMARY KEY, User_Status int NOT NULL, Rate money NULL);
CREATE TABLE Cases (Case_ID int NOT NULL PRIMARY KEY, Case_Name varchar(255) NOT NULL, File_Code varchar(50) NULL, acaccountcode varchar(50) NULL,
    Case_Category_ID int NOT NULL, Case_Status varchar(20) NOT NULL, Case_Owner varchar(50) NULL);
CREATE TABLE Global_Settings (Time_Units varchar(10) NOT NULL, Unit_Quantity int NOT NULL);
CREATE TABLE Global_Parms (NoteDoc_ID int NOT NULL);
CREATE TABLE Parms_Para (docnumber int NOT NULL);
CREATE TABLE SingleCase_NoteDoc (Case_ID int NOT NULL, NoteDoc_ID int NOT NULL, NoteBy varchar(50), Alarm_ID int, Date_Created datetime,
    Synopsis varchar(255), Doc_Title varchar(255), Doc_Number int, Time_Units varchar(10), Hours int, Minutes int, Cost money, Outlay money,
    Doc_Status int, Activity_Type int, Activity_Group int);
CREATE TABLE NoteDocCentralTB (Case_ID int NOT NULL, Note_Doc_ID int NOT NULL, User_Name varchar(50), Date_Created datetime,
    Synopsis varchar(255), Reference_No varchar(50), Time_Units varchar(10), Hours int, Minutes int, Cost money, Outlay money);
