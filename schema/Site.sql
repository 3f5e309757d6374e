-- The site database of Bradaren.LMS.AppParameters. Columns come from the library's own SQL and
-- AddField calls; bit columns are BIT; dates are the compact yyyymmdd or yyyymmdd.hhmmss number,
-- DOUBLE (Mono.Data.Sqlite reads REAL as a Single, which loses the time).
-- The lookup tables behind the titles of viwAccounts are not in the library, so those titles
-- are empty.
CREATE TABLE Course (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Active BIT NOT NULL DEFAULT 0, ClientID INTEGER NOT NULL DEFAULT 0,
    TypeID INTEGER NOT NULL DEFAULT 0, Title TEXT, PreCourseID INTEGER NOT NULL DEFAULT 0,
    ExamDateTime DOUBLE NOT NULL DEFAULT 0, ExamDescription TEXT,
    Duration INTEGER NOT NULL DEFAULT 0, Closed BIT NOT NULL DEFAULT 0,
    MaxStudents INTEGER NOT NULL DEFAULT 0, MinRegisterFee INTEGER NOT NULL DEFAULT 0,
    GroupID INTEGER NOT NULL DEFAULT 0, Description TEXT,
    RegisterStartDateTime DOUBLE NOT NULL DEFAULT 0, RegisterFinishDateTime DOUBLE NOT NULL DEFAULT 0,
    CreateDateTime DOUBLE NOT NULL DEFAULT 0, LastModyfiedDateTime DOUBLE NOT NULL DEFAULT 0,
    StartDateTime DOUBLE NOT NULL DEFAULT 0, FinishDateTime DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE CourseStudents (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ClientID INTEGER NOT NULL DEFAULT 0, CourseID INTEGER NOT NULL DEFAULT 0,
    StudentID INTEGER NOT NULL DEFAULT 0, RegisterDateTime DOUBLE NOT NULL DEFAULT 0,
    RegisterTypeID INTEGER NOT NULL DEFAULT 0, Confirmed BIT NOT NULL DEFAULT 0,
    Active BIT NOT NULL DEFAULT 1
);

CREATE TABLE Session (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ClientID INTEGER NOT NULL DEFAULT 0, Title TEXT, Description TEXT,
    TypeID INTEGER NOT NULL DEFAULT 0, CourseID INTEGER NOT NULL DEFAULT 0,
    TeacherID INTEGER NOT NULL DEFAULT 0, Headings TEXT, StartDateTime DOUBLE NOT NULL DEFAULT 0,
    FinishDateTime DOUBLE NOT NULL DEFAULT 0, PlaceID INTEGER NOT NULL DEFAULT 0,
    Active BIT NOT NULL DEFAULT 0
);

CREATE TABLE SessionStudents (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    SessionID INTEGER NOT NULL DEFAULT 0, StudentID INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE [User] (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Username TEXT, Password TEXT, RegisterDate DOUBLE NOT NULL DEFAULT 0, Name TEXT, Family TEXT,
    City TEXT, Address TEXT, ZipCode TEXT, CellPhone TEXT, AreaCode TEXT, Tel TEXT, Email TEXT,
    UserGroup INTEGER NOT NULL DEFAULT 0, Active BIT NOT NULL DEFAULT 0, AvatarURL TEXT,
    Education INTEGER NOT NULL DEFAULT 0, BirthDate DOUBLE NOT NULL DEFAULT 0,
    MariageStatus INTEGER NOT NULL DEFAULT 0, Favorites TEXT,
    MilitaryStatus INTEGER NOT NULL DEFAULT 0, UserType INTEGER NOT NULL DEFAULT 0,
    Sex BIT NOT NULL DEFAULT 0, ClientID INTEGER NOT NULL DEFAULT 0, NationalID TEXT,
    ImageNationalID TEXT, ImageIdentity TEXT, ImageIdentityAlt TEXT,
    AllowTS BIT NOT NULL DEFAULT 0
);

CREATE TABLE SiteSettings (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    iValue INTEGER NOT NULL DEFAULT 0, dValue DOUBLE NOT NULL DEFAULT 0,
    pdtValue DOUBLE NOT NULL DEFAULT 0, strValue TEXT, bValue BIT NOT NULL DEFAULT 0, Title TEXT,
    PersianTitle TEXT, Description TEXT, Active BIT NOT NULL DEFAULT 0,
    ValueType INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE Teacher (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Active BIT NOT NULL DEFAULT 0, ClientID INTEGER NOT NULL DEFAULT 0,
    TypeID INTEGER NOT NULL DEFAULT 0, Title TEXT, Name TEXT, Family TEXT, ThumbPicFileName TEXT,
    PicFileName TEXT, Birthdate DOUBLE NOT NULL DEFAULT 0, Gender BIT NOT NULL DEFAULT 0,
    Resume TEXT, EmployeeDate DOUBLE NOT NULL DEFAULT 0, AllowFemale BIT NOT NULL DEFAULT 0,
    Cellphone TEXT, Tel TEXT, Username TEXT, Password TEXT, NationalID TEXT,
    EnableOnline BIT NOT NULL DEFAULT 0
);

CREATE TABLE TeacherWorktime (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    TeacherID INTEGER NOT NULL DEFAULT 0, Year INTEGER NOT NULL DEFAULT 0,
    Month INTEGER NOT NULL DEFAULT 0, StartTime DOUBLE NOT NULL DEFAULT 0,
    RestAfter DOUBLE NOT NULL DEFAULT 0, RestDuration DOUBLE NOT NULL DEFAULT 0,
    Active BIT NOT NULL DEFAULT 1
);

CREATE TABLE Accounts (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ClientID INTEGER NOT NULL DEFAULT 0, DateTime DOUBLE NOT NULL DEFAULT 0,
    TransactionTypeID INTEGER NOT NULL DEFAULT 0, TransactionID INTEGER NOT NULL DEFAULT 0,
    Amount INTEGER NOT NULL DEFAULT 0, Confirmed BIT NOT NULL DEFAULT 0, BankRefID TEXT,
    OrderID INTEGER NOT NULL DEFAULT 0, TransactionResultID INTEGER NOT NULL DEFAULT 0,
    BankPortalID INTEGER NOT NULL DEFAULT 0, ParityTypeID INTEGER NOT NULL DEFAULT 0,
    ParityID INTEGER NOT NULL DEFAULT 0, Description TEXT,
    PaymentTypeID INTEGER NOT NULL DEFAULT 0, PaymentDateTime DOUBLE NOT NULL DEFAULT 0,
    CardNumber TEXT, CardOwnerName TEXT, LastSuccessPaymentActionID INTEGER NOT NULL DEFAULT 0,
    PaymentPlaceID INTEGER NOT NULL DEFAULT 0, Active BIT NOT NULL DEFAULT 1
);

CREATE VIEW viwAccounts AS
SELECT A.*, '' AS BankPortalTitle, '' AS PaymentTypeTitle, '' AS ParityTypeTitle,
    '' AS TransactionTypeTitle, '' AS TransactionResultTitle, '' AS UserFName, '' AS UserLName
FROM Accounts A;

CREATE TABLE tblSessionTimeSheet (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ClientID INTEGER NOT NULL DEFAULT 0, EducatorID INTEGER NOT NULL DEFAULT 0,
    StudentID INTEGER NOT NULL DEFAULT 0, StartTime INTEGER NOT NULL DEFAULT 0,
    FinishTime INTEGER NOT NULL DEFAULT 0, StatusID INTEGER NOT NULL DEFAULT 0,
    Date INTEGER NOT NULL DEFAULT 0, Delay INTEGER NOT NULL DEFAULT 0, Description TEXT,
    Active BIT NOT NULL DEFAULT 0, AddFromClient BIT NOT NULL DEFAULT 0,
    CreateDateTime DOUBLE NOT NULL DEFAULT 0, SessionPrice INTEGER NOT NULL DEFAULT 0,
    HasScore BIT NOT NULL DEFAULT 0, ScoreDateTime DOUBLE NOT NULL DEFAULT 0
);

-- A session's educator is the teacher, and its student the user, whose ClientID is theirs.
CREATE VIEW viwSessionTimeSheet AS
SELECT S.*, COALESCE(T.ID, 0) AS EducatorLMSID, T.Name AS EducatorName,
    T.Family AS EducatorFamily, COALESCE(U.ID, 0) AS StudentLMSID, U.Name AS StudentName,
    U.Family AS StudentFamily
FROM tblSessionTimeSheet S
    LEFT JOIN Teacher T ON T.ClientID = S.EducatorID
    LEFT JOIN [User] U ON U.ClientID = S.StudentID;

CREATE TABLE TeacherSessionScoreT (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserID INTEGER NOT NULL DEFAULT 0, TeacherID INTEGER NOT NULL DEFAULT 0,
    SessionID INTEGER NOT NULL DEFAULT 0, DateTime DOUBLE NOT NULL DEFAULT 0, IP TEXT,
    OverallScore INTEGER NOT NULL DEFAULT 0, AbilityScore INTEGER NOT NULL DEFAULT 0,
    BehaviorScore INTEGER NOT NULL DEFAULT 0, PunctualityScore INTEGER NOT NULL DEFAULT 0,
    VehicleScore INTEGER NOT NULL DEFAULT 0, MiscWorksScore INTEGER NOT NULL DEFAULT 0,
    Descriptions TEXT, Enabled BIT NOT NULL DEFAULT 1
);

-- A score's session is a session timesheet; its dates are also given as YYYY/MM/DD text.
CREATE VIEW TeacherSessionScoreV AS
SELECT C.*, U.Name AS UserName, U.Family AS UserFamily, U.Username AS UserUN,
    T.Name AS TeacherName, T.Family AS TeacherFamily, T.PicFileName AS TeacherPicFileName,
    T.Gender AS TeacherGender, S.Date AS SessionDate, S.StartTime AS SessionFrom,
    S.FinishTime AS SessionTo,
    substr(S.Date, 1, 4) || '/' || substr(S.Date, 5, 2) || '/' || substr(S.Date, 7, 2) AS SessionStartDateTime,
    substr(S.Date, 1, 4) || '/' || substr(S.Date, 5, 2) || '/' || substr(S.Date, 7, 2) AS SessionFinishDateTime
FROM TeacherSessionScoreT C
    LEFT JOIN [User] U ON U.ID = C.UserID
    LEFT JOIN Teacher T ON T.ID = C.TeacherID
    LEFT JOIN tblSessionTimeSheet S ON S.ID = C.SessionID;

CREATE VIEW TeacherSessionsScoreProcessV AS
SELECT TeacherID, COUNT(*) AS Count, AVG(OverallScore) AS Overall, AVG(AbilityScore) AS Ability,
    AVG(BehaviorScore) AS Behavior, AVG(PunctualityScore) AS Punctuality,
    AVG(VehicleScore) AS Vehicle, AVG(MiscWorksScore) AS MiscWorks
FROM TeacherSessionScoreT
GROUP BY TeacherID;
