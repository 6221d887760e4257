-- Print centre, work statistics and work monitoring (norviNia.Web.OracleDAL.PrintCenter / WorkStatistic / WorkWatch).

-- The business character of a process (BusinessCharacterInfo: 1 from superior, 7 to superior, 11 between
-- departments, 21 within the department) and its secrecy level (0 normal, -1 marked, other values secret).
alter table eng_process add column if not exists bizcharacter integer;
alter table eng_process add column if not exists secrecylevel integer not null default 0;

-- Form records of a process (the print form records): their process, content and printed state.
alter table eng_activityform add column if not exists processoid bigint;
alter table eng_activityform add column if not exists content text;
alter table eng_activityform add column if not exists printedflag integer not null default 0;

-- Print tasks of finished processes (PrintControlInfo).
create table con_printcontrol (
    oid bigint primary key,
    processoid bigint,
    subject varchar(200),
    printeroid bigint,
    printerpostoid bigint,
    printedcount integer not null default 0,
    changedcount integer not null default 0,
    creatertime timestamp,
    deleteflag integer not null default 0,
    printertopoid bigint
);

-- Reprint requests (PrintRequestInfo, PrintrequestData). FORMRECORDOIDS: comma list of the form records a
-- custom request covers; STATE 1 once the reprint is done.
create table con_printrequest (
    oid bigint primary key,
    processoid bigint,
    printentityoid bigint,
    formrecordoids varchar(4000),
    requestuseroid bigint,
    requestuserpostoid bigint,
    requesttime timestamp,
    requestreason varchar(2000),
    operatoroid bigint,
    memo varchar(2000),
    state integer not null default 0
);

-- Print log (PrintLogInfo): one row per printed form; REQUESTOID set for a reprint.
create table con_printlog (
    oid bigint primary key,
    assignoid bigint,
    formoid bigint,
    operatoroid bigint,
    printtime timestamp,
    canclecount integer not null default 0,
    requestoid bigint
);
