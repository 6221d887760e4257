-- Form designer and its server (norviNia.EForm.Server): what a form definition keeps beside the columns of
-- 01_schema.sql. DEFINITION is the form's HTML, DATAOBJECT its serialized extension settings (data domains, data
-- sources), INITIALIZEDDATA the HTML after initialisation, INPUTTABLES its data tables (';'-separated). The
-- designer writes version texts such as '1.0' and '1.0修订中'.
alter table eng_formdefinition add column if not exists author varchar(200);
alter table eng_formdefinition add column if not exists memo varchar(2000);
alter table eng_formdefinition add column if not exists definition text;
alter table eng_formdefinition add column if not exists dataobject bytea;
alter table eng_formdefinition add column if not exists initializeddata text;
alter table eng_formdefinition add column if not exists inputtables varchar(4000);
alter table eng_formdefinition alter column version type varchar(100);
