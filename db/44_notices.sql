-- Notices published from approval processes (BulletinNotice pages): the text of the process that the
-- notice shows (HandlerBll.GetWorkContent; ENG_PROCESS has no column for it yet).
alter table eng_process add column if not exists workcontent text;
