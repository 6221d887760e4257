-- The process editor's server (ECOServices, norviNia.EProcess.Server.GdFlowData behind
-- norviNia.EProcess.ServerMeta.IGdFlowDataMeta): what a flow version and its steps keep beside the
-- columns the site reads.

-- ENG_BUSINESSDEFINITION: one row per version of a business's flow (NAME = ENG_BUSINESS.NAME).
-- VERSION is the version text the editor gives (a copy not yet renamed is "新版本"); STATE 1 = released.
-- FLOWDATA is the flow as the editor draws it: the binary-serialized CsFlowDocument of norviNia.EProcess.Core
-- (its ProcessDefinitionInfo and entities: steps, start, end, navigation lines with their conditions).
-- FORWARDPATHS2: the forward paths from the start, one per line, step ids separated by commas.
alter table eng_businessdefinition alter column version type varchar(100);
alter table eng_businessdefinition
    add column if not exists creatoroid bigint,
    add column if not exists createtime timestamp,
    add column if not exists author varchar(200),
    add column if not exists revisoroid bigint,
    add column if not exists revisiontime timestamp,
    add column if not exists flowdata bytea,
    add column if not exists limitdays integer,
    add column if not exists limithours integer,
    add column if not exists limitmins integer,
    add column if not exists msgusers varchar(4000),
    add column if not exists msgnfusers varchar(4000),
    add column if not exists msgfilter integer,
    add column if not exists msgflowusers varchar(4000),
    add column if not exists msgflownfusers varchar(4000),
    add column if not exists msgflowfilter integer;

-- ENG_ACTIVITYDEFINITION: one row per manual or automatic step of a version (not the start and end nodes).
-- LOCATIONINIMAGE: left,top,right,bottom of the step in the flow image, in pixels.
alter table eng_activitydefinition alter column participantdata type varchar(4000);
alter table eng_activitydefinition
    add column if not exists attachuploadmode integer,
    add column if not exists attacheditmode integer,
    add column if not exists attachdeletemode integer,
    add column if not exists submitmode integer,
    add column if not exists jointmode integer,
    add column if not exists isparallelpathoptional integer,
    add column if not exists minparallelpaths integer,
    add column if not exists maxparallelpaths integer,
    add column if not exists msgusers varchar(4000),
    add column if not exists msgnfusers varchar(4000),
    add column if not exists msguserway integer,
    add column if not exists runstflag varchar(255);

-- the forms of a version and of its steps: a form (XFORMOID) or a business data table (XBIZTBNAME)
alter table eng_businessdefxform add column if not exists xbiztbname varchar(255), add column if not exists orderid integer;
alter table eng_activitydefxform add column if not exists xbiztbname varchar(255), add column if not exists orderid integer,
    add column if not exists domainnames varchar(4000);

-- the files attached to a version
alter table eng_businessdefattach add column if not exists content bytea;
