-- The department types (the type list of Common/DepManage Add.aspx and Main.aspx, TablesBll.GetFKeyValues): the dictionary
-- ENG_DEPARTMENT.TYPE of CON_DICITEMS, one row an item, kept in 业务数据码表维护.
insert into con_dicitems (dicname, dicitem, orderid) values
    ('ENG_DEPARTMENT.TYPE', '分公司', 1), ('ENG_DEPARTMENT.TYPE', '公司机关处室', 2), ('ENG_DEPARTMENT.TYPE', '机关附属单位', 3),
    ('ENG_DEPARTMENT.TYPE', '采油厂', 4), ('ENG_DEPARTMENT.TYPE', '采气厂', 5), ('ENG_DEPARTMENT.TYPE', '公司相关单位', 6),
    ('ENG_DEPARTMENT.TYPE', '科室', 7), ('ENG_DEPARTMENT.TYPE', '作业区', 8), ('ENG_DEPARTMENT.TYPE', '其它', 9);

-- A user's business data rights (DepAdmin/UserManage/UserInfo/Edit.aspx) compare a form's OID kept as text (ENG_USERXBIZ.XBIZNAME)
-- with ENG_XFORMDEFINITION.OID, as 41_personal.sql does for integers.
create function text_eq_bigint(text, bigint) returns boolean language sql immutable as $$ select $1 = $2::text $$;
create operator = (leftarg = text, rightarg = bigint, function = text_eq_bigint);
