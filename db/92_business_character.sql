-- The business character a process was started with (norviNia.Web.Business.CurWork.BusinessCharacter: 1 delegate,
-- 2 allocation, 3 notice, 4 cancel flow, 5 only a tag; 0 none), which the work pages read as the work item's BizCharacter;
-- BIZCHARACTER is apart from it: the work character the statistics count by (BusinessCharacterInfo).
alter table eng_process add column if not exists businesscharacter integer not null default 0;
