-- Issue 11 (the search and statistics pages, monitoring drill-down, web service): what the engine keeps when a process is
-- cancelled (its reason; the ender and end time are ENDEROID/ENDTIME) or suspended (who, when, why), as Process.Info,
-- SuspendUserOID, SuspendTime and SuspendMsg read them.
alter table eng_process add column if not exists info varchar(2000);
alter table eng_process add column if not exists suspenduseroid bigint;
alter table eng_process add column if not exists suspendtime timestamp;
alter table eng_process add column if not exists suspendmsg varchar(2000);
