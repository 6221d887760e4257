-- Console online users (Common/GetOnLineUser): the client port the list shows.
alter table con_onlineuser add column if not exists port integer;

-- IMS_MESSAGE.IMSOURCE and SMS_MESSAGE.IMSOURCE are text here; the message lists
-- (Common/MessageManage/*) leave out one source by number (imsource <> 81)
create function text_ne_int(text, integer) returns boolean language sql immutable as $$ select $1 <> $2::text $$;
create operator <> (leftarg = text, rightarg = integer, function = text_ne_int);
