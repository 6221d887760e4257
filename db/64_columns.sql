-- Column settings of business data tables (DepAdmin/BusinessPlan/Catalog tbcols, colsource).

-- A column's default value and value range, set on the column page.
alter table eng_xbiztablecolumn add column if not exists defval text;
alter table eng_xbiztablecolumn add column if not exists valrules text;
alter table eng_bizcolumn add column if not exists defval text;
alter table eng_bizcolumn add column if not exists valrules text;

-- The table designer registers a column with its name, Chinese name and order only (createtb.aspx); the column
-- pages read the flags as numbers, as the column sync (tbcols.aspx "同步") writes them for a new column.
alter table eng_xbiztablecolumn alter column hidecol set default 0, alter column sumcol set default 0,
    alter column avgcol set default 0, alter column multiline set default 0, alter column isbzitem set default 0,
    alter column selvalonly set default 1, alter column lnkothsamerefcols set default '0';
alter table eng_bizcolumn alter column hidecol set default 0, alter column sumcol set default 0,
    alter column avgcol set default 0, alter column multiline set default 0, alter column isbzitem set default 0,
    alter column selvalonly set default 1, alter column lnkothsamerefcols set default '0';
