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
    add column creatoroid bigint,
    add column createtime timestamp,
    add column author varchar(200),
    add column revisoroid bigint,
    add column revisiontime timestamp,
    add column flowdata bytea,
    add column limitdays integer,
    add column limithours integer,
    add column limitmins integer,
    add column msgusers varchar(4000),
    add column msgnfusers varchar(4000),
    add column msgfilter integer,
    add column msgflowusers varchar(4000),
    add column msgflownfusers varchar(4000),
    add column msgflowfilter integer;

-- ENG_ACTIVITYDEFINITION: one row per manual or automatic step of a version (not the start and end nodes).
-- LOCATIONINIMAGE: left,top,right,bottom of the step in the flow image, in pixels.
alter table eng_activitydefinition alter column participantdata type varchar(4000);
alter table eng_activitydefinition
    add column attachuploadmode integer,
    add column attacheditmode integer,
    add column attachdeletemode integer,
    add column submitmode integer,
    add column jointmode integer,
    add column isparallelpathoptional integer,
    add column minparallelpaths integer,
    add column maxparallelpaths integer,
    add column msgusers varchar(4000),
    add column msgnfusers varchar(4000),
    add column msguserway integer,
    add column runstflag varchar(255);

-- the forms of a version and of its steps: a form (XFORMOID) or a business data table (XBIZTBNAME)
alter table eng_businessdefxform add column xbiztbname varchar(255), add column orderid integer;
alter table eng_activitydefxform add column xbiztbname varchar(255), add column orderid integer,
    add column domainnames varchar(4000);

-- the files attached to a version
alter table eng_businessdefattach add column content bytea;
