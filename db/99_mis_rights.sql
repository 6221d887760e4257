-- Data management: a user's rights on a data table (mis/admin/userright.aspx, read by mis/data/def.aspx and
-- the user's details), and the expression of a column (MisColumnSchema.ColExp, mis/admin/tbcols.aspx). The rights the
-- pages leave out of their inserts start as 0 (off), as the catalog rights of 57_mis.sql do.
alter table mis_tbuserright add column if not exists canmod integer default 0;
alter table mis_tbuserright add column if not exists candel integer default 0;
alter table mis_tbuserright add column if not exists canexp integer default 0;
alter table mis_tbuserright alter column canview set default 0;
alter table mis_tbcol add column if not exists colexp text;
-- a computed column (tbcols.aspx 添加计算字段)
alter table mis_tbcol add column if not exists colvaltype integer;
alter table mis_tbcol add column if not exists sumcol integer;
alter table mis_tbcol add column if not exists selvalonly integer;
alter table mis_tbcol add column if not exists multiline integer;

-- A flow added in the console or the process editor without them is a flow of the ordinary work page and of no
-- business data of its own (FixWFManage/Edit.aspx reads both as numbers).
alter table eng_business alter column usesmpui set default 0;
alter table eng_business alter column iscustbiz set default 0;
