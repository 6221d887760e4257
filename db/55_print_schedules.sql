-- Timed messages, form printing and scheduled tasks.

-- The send time of a timed message is kept as "HH:mm" text (written and read so by DepAdmin/msgtimer).
alter table con_scheduledmsg alter column msgtime type varchar(20) using msgtime::text;
