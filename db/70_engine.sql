-- The workflow engine: what the process editor publishes for each activity beside ENG_ACTIVITYDEFINITION's
-- columns (the editor's ActivityItem fields of the same names), the process time limit (the editor's SaveProcessInfo),
-- and what the engine keeps on a work item (admin reassignment). Paths of ENG_BUSINESSDEFINITION.FORWARDPATHS2 list
-- every route from the first activity to the end, one per line, so the column must hold more than 255 characters.
alter table eng_businessdefinition alter column forwardpaths2 type varchar(4000);
alter table eng_businessdefinition add column if not exists limitdays integer not null default 0;
alter table eng_businessdefinition add column if not exists limithours integer not null default 0;
alter table eng_businessdefinition add column if not exists limitmins integer not null default 0;

alter table eng_activitydefinition add column if not exists activitytype integer not null default 1;
alter table eng_activitydefinition add column if not exists flowpattern integer not null default 1;
alter table eng_activitydefinition add column if not exists participantbound integer not null default 0;
alter table eng_activitydefinition add column if not exists hasforwardactivity integer not null default 0;
alter table eng_activitydefinition add column if not exists tmlengthtotalseconds bigint not null default 0;
alter table eng_activitydefinition add column if not exists considerworkdaysettings integer not null default 0;
alter table eng_activitydefinition add column if not exists considerworktimesettings integer not null default 0;
alter table eng_activitydefinition add column if not exists isparallelpathoptional integer not null default 0;
alter table eng_activitydefinition add column if not exists minparallelpaths integer not null default 0;
alter table eng_activitydefinition add column if not exists maxparallelpaths integer not null default 0;
alter table eng_activitydefinition add column if not exists isparallelpathdynamic integer not null default 0;
alter table eng_activitydefinition add column if not exists cannotback integer not null default 0;
alter table eng_activitydefinition add column if not exists cannotreject integer not null default 0;
alter table eng_activitydefinition add column if not exists forceeval integer not null default 0;

alter table eng_assignment add column if not exists formeruseroid bigint;
alter table eng_assignment add column if not exists formerpostoid bigint;
alter table eng_assignment add column if not exists reassignuseroid bigint;
alter table eng_assignment add column if not exists reassigntime timestamp;
alter table eng_assignment add column if not exists reassignreason varchar(500);
-- delegated work: the trustee's item on the delegated post, with the user (and post) who delegated it
alter table eng_assignment add column if not exists consigneroid bigint;
alter table eng_assignment add column if not exists consignerpostoid bigint;

-- a work item's forms (ENG_ACTIVITYFORM per activity; REMOVEASSIGNOID: the work item that removed it) and the table of
-- business data a form of an activity or a definition shows (XBIZTBNAME), as the given SQL reads them
alter table eng_activityform add column if not exists activityoid bigint;
alter table eng_activityform add column if not exists removeassignoid bigint;
alter table eng_activitydefxform add column if not exists xbiztbname varchar(255);
alter table eng_businessdefxform add column if not exists xbiztbname varchar(255);
alter table eng_assignment add column if not exists accepttime timestamp;
