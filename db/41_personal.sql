-- Personal assistant pages: instant messages sent between users (common/sendim.aspx) carry the system message type.
insert into ims_messagetype (typeid, typename) values (4, '系统消息')
on conflict (typeid) do nothing;

-- IMS_MESSAGE.IMSOURCE is text here; the sent-messages page (common/mydlgims.aspx) compares it with a number (imsource = 81)
create function text_eq_int(text, integer) returns boolean language sql immutable as $$ select $1 = $2::text $$;
create operator = (leftarg = text, rightarg = integer, function = text_eq_int);
