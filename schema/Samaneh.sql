-- The desktop database of Bradaren.Samaneh.AppParameters (and, for its Student table, the
-- archive database). Columns come from the library's own SQL and AddField calls; Yes/No columns
-- are BIT.
CREATE TABLE Student (
    Student_ID INTEGER PRIMARY KEY,
    Name TEXT, Family TEXT, Tel TEXT, CellPhone TEXT, NeccTel TEXT, Add1 TEXT,
    IdentyNum TEXT, IDExpCity TEXT, BirthCity TEXT, BirthDate INTEGER, EduDegree TEXT,
    FatherName TEXT, Sex BIT, Active BIT, Add2 TEXT, RegDate INTEGER,
    Debit INTEGER, Credit INTEGER, AmountFee INTEGER, NationalID TEXT, ZipCode TEXT,
    IDIndex TEXT, RahgoshaID TEXT, RahgoshaDate INTEGER, AgreeID TEXT, AgreeDate INTEGER,
    URL TEXT, eMail TEXT, Married BIT, Fee INTEGER, PictureFile TEXT,
    Class_ID INTEGER, MilitaryStatus INTEGER, AcceptTheory BIT, AcceptTheoryDate INTEGER,
    TSAllow BIT, AcceptEdu BIT, AcceptEduDate INTEGER, AcceptHeadEdu BIT,
    AcceptHeadEduDate INTEGER, AcceptFinal BIT, AcceptFinalDate INTEGER, Description TEXT,
    MainEdu_ID INTEGER, ExcRetry INTEGER, TheoRetry INTEGER, Dispence BIT
);

CREATE TABLE StudentTheoSession (
    ID INTEGER PRIMARY KEY,
    StudentID INTEGER NOT NULL DEFAULT 0, StartTime INTEGER NOT NULL DEFAULT 0,
    FinishTime INTEGER NOT NULL DEFAULT 0, ClassID INTEGER NOT NULL DEFAULT 0, EduName TEXT,
    Date INTEGER NOT NULL DEFAULT 0, Status INTEGER NOT NULL DEFAULT 0,
    Type INTEGER NOT NULL DEFAULT 0, Active BIT NOT NULL DEFAULT 1
);

CREATE TABLE Setting (
    ID INTEGER PRIMARY KEY,
    NameCAPTION TEXT, IntValueCAPTION INTEGER NOT NULL DEFAULT 0, ValueCAPTION TEXT,
    Activate BIT NOT NULL DEFAULT 1, ReceiptSerial INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE Educator (
    ID INTEGER PRIMARY KEY,
    Active BIT NOT NULL DEFAULT 0, GroupID INTEGER NOT NULL DEFAULT 0, Name TEXT, Family TEXT,
    Tel TEXT, CellPhone TEXT, IdentyNum TEXT, FatherName TEXT,
    BirthDate INTEGER NOT NULL DEFAULT 0, BirthCity TEXT, Married BIT NOT NULL DEFAULT 0,
    EduDegree TEXT, Address TEXT, NeccTel TEXT, NationalID TEXT, Sex BIT NOT NULL DEFAULT 0,
    EducatorCode TEXT, EduCardID TEXT, EndEduCardDate INTEGER NOT NULL DEFAULT 0, IntroID TEXT,
    EmployeeDate INTEGER NOT NULL DEFAULT 0, InsuranceDate INTEGER NOT NULL DEFAULT 0,
    CorporateType TEXT, SocInsuranceID TEXT, CarType TEXT, CarColor TEXT, CarNumber TEXT,
    CarModel TEXT, InspectionDate INTEGER NOT NULL DEFAULT 0, Debit INTEGER NOT NULL DEFAULT 0,
    Credit INTEGER NOT NULL DEFAULT 0, AmountFee INTEGER NOT NULL DEFAULT 0,
    EndWorkDate INTEGER NOT NULL DEFAULT 0, EndWorkResult TEXT, eMail TEXT, Web TEXT,
    salBase INTEGER NOT NULL DEFAULT 0, salCarExpence INTEGER NOT NULL DEFAULT 0,
    salBenzene INTEGER NOT NULL DEFAULT 0, salOvertimeWork INTEGER NOT NULL DEFAULT 0,
    salReward INTEGER NOT NULL DEFAULT 0, salyExtend INTEGER NOT NULL DEFAULT 0,
    salInsurance INTEGER NOT NULL DEFAULT 0, salTax INTEGER NOT NULL DEFAULT 0,
    salFractional INTEGER NOT NULL DEFAULT 0, WarningDate INTEGER NOT NULL DEFAULT 0,
    WarningNum TEXT, SendToLicCenetr BIT NOT NULL DEFAULT 0,
    WorkDirectionPercent INTEGER NOT NULL DEFAULT 0, TreatPercent INTEGER NOT NULL DEFAULT 0,
    TrainingPercent INTEGER NOT NULL DEFAULT 0, FirstTimeAcceptPercent INTEGER NOT NULL DEFAULT 0,
    RenewedAcceptPercent INTEGER NOT NULL DEFAULT 0, Description TEXT, PhotoFilePath TEXT,
    AllowFemale BIT NOT NULL DEFAULT 0, CarID INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE TimeSheet (
    AttendID INTEGER PRIMARY KEY AUTOINCREMENT,
    TimeSheetID INTEGER NOT NULL DEFAULT 0, StudentID INTEGER NOT NULL DEFAULT 0,
    EducatorID INTEGER NOT NULL DEFAULT 0, UserID INTEGER NOT NULL DEFAULT 0,
    Date INTEGER NOT NULL DEFAULT 0, TransactID INTEGER NOT NULL DEFAULT 0,
    StartTime INTEGER NOT NULL DEFAULT 0, EndTime INTEGER NOT NULL DEFAULT 0, Description TEXT,
    StudentName TEXT, Active BIT NOT NULL DEFAULT 0, Delay INTEGER NOT NULL DEFAULT 0,
    SiteID INTEGER NOT NULL DEFAULT 0
);
