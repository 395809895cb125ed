-- The central database's tables, as the entities and the repositories' SQL name them.
create table TELNEREX_Category (
    pk_CategoryID int identity(1,1) primary key,
    categoryName varchar(max),
    isMBS bit not null default 0,
    isPOS bit not null default 0,
    isAvendo bit
);

create table TELNEREX_Customer_New (
    pk_CustomerID int identity(1,1) primary key,
    customerNumber bigint not null,
    customerName varchar(max),
    customerPassword int not null
);

create table TELNEREX_Script (
    pk_ScriptID int identity(1,1) primary key,
    scriptName varchar(max),
    script varchar(max),
    customerNotes varchar(max),
    internalNotes varchar(max),
    lastChangeDate datetime,
    lastChangeBy varchar(max),
    oldScript1 varchar(max),
    oldScript1ChangeDate datetime,
    oldScript1ChangeBy varchar(max),
    oldScript2 varchar(max),
    oldScript2ChangeDate datetime,
    oldScript2ChangeBy varchar(max),
    oldScript3 varchar(max),
    oldScript3ChangeDate datetime,
    oldScript3ChangeBy varchar(max),
    oldScript4 varchar(max),
    oldScript4ChangeDate datetime,
    oldScript4ChangeBy varchar(max),
    createDate datetime,
    createBy varchar(max),
    scriptType bit not null default 0,
    isMBSScript bit not null default 0,
    isPOSScript bit not null default 0,
    isSpecificScript bit not null default 0,
    isGenericScript bit not null default 0,
    scriptCategory int references TELNEREX_Category (pk_CategoryID),
    allCustomerScript bit not null default 0,
    isTestScript bit,
    isInternalScript bit not null default 0,
    myFavoriteScriptUsers varchar(max),
    isAvendoScript bit not null default 0
);

create table TELNEREX_Activation (
    pk_ActivationID int identity(1,1) primary key,
    fk_ScriptID int not null references TELNEREX_Script (pk_ScriptID),
    fk_CustomerID int not null references TELNEREX_Customer_New (pk_CustomerID),
    mindCaseNr int,
    isActive bit not null default 0,
    activatedDate datetime,
    endActivatedDate datetime,
    maxRuns int,
    countRuns int not null default 0
);

create table TELNEREX_ErrorLog (
    pk_ErrorLogID int identity(1,1) primary key,
    fk_ActivationID int not null references TELNEREX_Activation (pk_ActivationID),
    [date] datetime,
    errorDescription varchar(max)
);
