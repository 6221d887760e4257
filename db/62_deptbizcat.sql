-- Department business categories and their fixed workflows.

-- PKG_CON_COMMON.ChangeWFOrder: moves the chosen fixed workflows (v_bizoids, comma list) of a department
-- category one place up (v_upordown = 0) or down (1) and numbers the category's ORDERID 1..n. Returns no rows.
drop function if exists pkg_con_common_changewforder(integer, text, bigint, bigint);
create function pkg_con_common_changewforder(v_upordown integer, v_bizoids text, v_deptoid bigint, v_deptcatoid bigint)
returns setof integer language plpgsql as $$
declare
    ids bigint[];
    sel bigint[] := string_to_array(v_bizoids, ',')::bigint[];
    t bigint;
    n integer;
begin
    select coalesce(array_agg(oid order by orderid, oid), '{}') into ids from eng_business
    where departmentoid = v_deptoid and catalogoid = v_deptcatoid;
    n := coalesce(array_length(ids, 1), 0);
    if v_upordown = 0 then
        for i in 2..n loop
            if ids[i] = any(sel) and not (ids[i - 1] = any(sel)) then
                t := ids[i]; ids[i] := ids[i - 1]; ids[i - 1] := t;
            end if;
        end loop;
    else
        for i in reverse n - 1..1 loop
            if ids[i] = any(sel) and not (ids[i + 1] = any(sel)) then
                t := ids[i]; ids[i] := ids[i + 1]; ids[i + 1] := t;
            end if;
        end loop;
    end if;
    for i in 1..n loop
        update eng_business set orderid = i where oid = ids[i];
    end loop;
end
$$;
