-- Search work and processes, follow a process's history (R7): what the engine writes when a step is cancelled
-- and when delayed work is submitted.
alter table eng_activity add column if not exists canceluseroid bigint;
alter table eng_activity add column if not exists canceltime timestamp;
alter table eng_activity add column if not exists cancelreason varchar(500);
alter table eng_assignment add column if not exists delayreason varchar(500);
