-- WorkLog 数据库结构: Access 的表搬到 SQLite (自动编号: INTEGER PRIMARY KEY AUTOINCREMENT, 长整型: INT,
-- 单精度: REAL, 是/否: BIT, 日期/时间: DATETIME, 文本与备注: TEXT), 以及 GetIco 注释中的任务类别
CREATE TABLE TaskType (
    TypeNO INT PRIMARY KEY,
    TypeName TEXT,
    TypeColor TEXT,
    Password TEXT,
    IsComplete BIT
);

CREATE TABLE Task (
    TaskNO INTEGER PRIMARY KEY AUTOINCREMENT,
    TaskDate DATETIME,
    TaskCaption TEXT,
    TaskType INT,
    TaskContent TEXT,
    TaskPercent REAL,
    Res TEXT,
    TaskReckonDate DATETIME,
    TaskCompleteDate DATETIME,
    [Date] DATETIME,
    IsAlarm BIT,
    IsDay BIT,
    IsWeek BIT,
    IsMonth BIT
);

CREATE TABLE TaskSub (
    TaskNO INT,
    TaskSubDate DATETIME,
    TaskSpanTime INT,
    TaskSubCaption TEXT,
    TaskSubContent TEXT,
    TaskSubRes TEXT,
    PRIMARY KEY (TaskNO, TaskSubDate)
);

CREATE TABLE Plan (
    PlanNO INT PRIMARY KEY,
    PlanName TEXT,
    PlanColor TEXT
);

CREATE TABLE WorkLog (
    [NO] INT PRIMARY KEY,
    LogDate DATETIME,
    LogCaption TEXT,
    LogPercent REAL,
    LogRemark TEXT
);

INSERT INTO TaskType (TypeNO, TypeName, IsComplete) VALUES (1, '普通任务', 0);
INSERT INTO TaskType (TypeNO, TypeName, IsComplete) VALUES (2, '紧急任务', 0);
INSERT INTO TaskType (TypeNO, TypeName, IsComplete) VALUES (3, '大学任务', 0);
INSERT INTO TaskType (TypeNO, TypeName, IsComplete) VALUES (7, '工作任务', 0);
INSERT INTO TaskType (TypeNO, TypeName, IsComplete) VALUES (9, '资料', 0);
