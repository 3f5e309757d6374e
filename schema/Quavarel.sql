-- The Quavarel database, 09_Database/09_Database.mdb under the execution path. Columns come from
-- the library's own SQL and AddField calls; the readers convert without DBNull checks, so every
-- column is NOT NULL with a default. The department and group tables have hidden columns and are
-- not here, so view_user gives their names empty.
CREATE TABLE Messages (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Active BIT NOT NULL DEFAULT 0, Number TEXT NOT NULL DEFAULT '',
    Message TEXT NOT NULL DEFAULT '', IsFlash BIT NOT NULL DEFAULT 0,
    DeliveryStatusID INTEGER NOT NULL DEFAULT 0, IsBulkSending BIT NOT NULL DEFAULT 0,
    GroupID INTEGER NOT NULL DEFAULT 0, Repetition INTEGER NOT NULL DEFAULT 0,
    MessageTypeID INTEGER NOT NULL DEFAULT 0, Description TEXT NOT NULL DEFAULT '',
    SendDateTime DOUBLE NOT NULL DEFAULT 0, DelieveryDateTime DOUBLE NOT NULL DEFAULT 0,
    StatusID INTEGER NOT NULL DEFAULT 0, InteractionID INTEGER NOT NULL DEFAULT 0,
    ReceiveID INTEGER NOT NULL DEFAULT 0, InteractionTypeID INTEGER NOT NULL DEFAULT 0,
    CreateDateTime DOUBLE NOT NULL DEFAULT 0, AudienceID INTEGER NOT NULL DEFAULT 0,
    AudienceTypeID INTEGER NOT NULL DEFAULT 0
);

-- StatusID: 1 ready to send, 2 sent and failed, 3 sent successfully.
CREATE VIEW SmsCount AS
SELECT (SELECT COUNT(*) FROM Messages) AS AllSms,
    (SELECT COUNT(*) FROM Messages WHERE StatusID = 1) AS ReadyToSendSms,
    (SELECT COUNT(*) FROM Messages WHERE StatusID = 3) AS SentSuccessfullySms,
    (SELECT COUNT(*) FROM Messages WHERE StatusID = 2) AS SentFailedSms;

CREATE TABLE user (
    saID INTEGER PRIMARY KEY AUTOINCREMENT,
    DepartmentID INTEGER NOT NULL DEFAULT 0, Username TEXT NOT NULL DEFAULT '',
    Password TEXT NOT NULL DEFAULT '', Permission TEXT NOT NULL DEFAULT '',
    Name TEXT NOT NULL DEFAULT '', Family TEXT NOT NULL DEFAULT '',
    saGrpID INTEGER NOT NULL DEFAULT 0, Active BIT NOT NULL DEFAULT 0
);

CREATE VIEW view_user AS
SELECT u.*, '' AS DepartmentName, '' AS GroupTitle FROM user u;
