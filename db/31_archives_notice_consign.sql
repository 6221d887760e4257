-- Archives, bulletin notices, delegations (consign) and the work page's own records
-- (norviNia.Web.OracleDAL.Archives / BulletinNotice / ConsignReg / CurWork).

-- FRM_ARCHIVES: the department the archive is kept in (CATALOGOID) and who archived it.
alter table frm_archives add column catalogoid bigint;
alter table frm_archives add column createuseroid bigint;

-- FRM_ELECNOTICE: a bulletin notice, started as a notice process (STATE 0 draft, 1 waiting to be issued, 2 issued).
-- READDEP / READPEOPLE: comma-separated department / user OIDs it is sent to (SENDDEPORPEOPLE 0 / 1);
-- ISSNDDEPARTMENT 0: the departments' sub-departments receive it too.
alter table frm_elecnotice add column oid bigint;
alter table frm_elecnotice add column title varchar(200);
alter table frm_elecnotice add column content text;
alter table frm_elecnotice add column creatoroid bigint;
alter table frm_elecnotice add column createdate timestamp;
alter table frm_elecnotice add column issuancedate timestamp;
alter table frm_elecnotice add column readdep varchar(4000);
alter table frm_elecnotice add column readpeople varchar(4000);
alter table frm_elecnotice add column state integer not null default 0;
alter table frm_elecnotice add column issnddepartment integer not null default 0;
alter table frm_elecnotice add column atachflag integer not null default 0;
alter table frm_elecnotice add column processstartdate timestamp;
alter table frm_elecnotice add column senddeporpeople integer not null default 0;
alter table frm_elecnotice add primary key (oid);

-- FRM_ELECINFOLOG: the receivers of an issued notice; READDATE is null until the user has read it.
create table frm_elecinfolog (
    noticeoid bigint,
    useroid bigint,
    readdate timestamp,
    primary key (noticeoid, useroid)
);

-- Attachments added to a notice process (AttachInfo.CLASSIC).
alter table frm_processattach add column if not exists classic integer;

-- FRM_CONSIGNREG: a delegation of a user's post to a replacer
-- (STATE 0 applied, 1 confirmed, 2 logged out, 3 refused by the replacer).
alter table frm_consignreg add column oid bigint;
alter table frm_consignreg add column createdate timestamp;
alter table frm_consignreg add column replaceuserpostoid bigint;
alter table frm_consignreg add column reason varchar(1000);
alter table frm_consignreg add column assessor bigint;
alter table frm_consignreg add column assessoridea varchar(1000);
alter table frm_consignreg add column assessdate timestamp;
alter table frm_consignreg add column confirmdate timestamp;
alter table frm_consignreg add column logoutdate timestamp;
alter table frm_consignreg add column updatestate integer not null default 0;
alter table frm_consignreg add column issendsms integer not null default 0;
alter table frm_consignreg add primary key (oid);

-- The user's common opinions (FRM_OFFICELANGUAGE.OFFICELANGUAGE, ordered by SORTID).
alter table frm_officelanguage add column if not exists oid bigint;
alter table frm_officelanguage add column if not exists officelanguage varchar(1000);

-- The work character of a process (norviNia.Web.DataEntity.BusinessCharacterInfo).
alter table eng_process add column if not exists bizcharacter integer;
