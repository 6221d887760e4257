-- Platform tables (ENG_, CON_, FRM_, MIS_, IMS_): the columns the code reads and writes, their keys.
-- Names are unquoted (lower case in the catalog); the code uses them in either case.

-- Sequences: seq_objectid backs the id generator PKG_PUBLIC_GETOBJECTID (ids above the seed rows);
-- the others are the sequences the code names (Oracle branches) and the defaults of OIDs that non-Oracle branches leave out.
create sequence seq_objectid start with 100000;
create sequence seq_con_exception;
create sequence seq_con_oplogo;
create sequence seq_frm_memo;
create sequence seq_fv_oid;

create table con_bizrptsaved (
    oid bigint,
    datedesc varchar(2000),
    leftdate timestamp,
    resulthtm text,
    resulttxt text,
    rightdate timestamp,
    savetime timestamp,
    saveuser varchar(255),
    tempoid bigint,
    primary key (oid)
);

create table con_bizrpttemp (
    oid bigint,
    avgcols text,
    axisycol varchar(255),
    ctproctimes integer,
    groupcols text,
    name varchar(200),
    orderid integer,
    periodtype integer,
    reccountdesc varchar(2000),
    showtotals integer,
    sumcols text,
    tablename varchar(100),
    primary key (oid)
);

create table con_department (
    oid bigint,
    primary key (oid)
);

create table con_dicitems (
    dicname varchar(100),
    dicitem varchar(100),
    orderid integer,
    pdicitem varchar(100),
    primary key (dicname, dicitem)
);

create table con_evalprop (
    oid bigint,
    code varchar(100),
    isgroup integer not null default 0,
    name varchar(200),
    primary key (oid)
);

create table con_logonuser (
    cpwtreepath varchar(255),
    displayname varchar(255),
    logonuseroid bigint,
    userid varchar(100)
);

create table con_onlineuser (
    oid bigint,
    forcequit integer,
    fromwan integer,
    incustombrowser integer,
    isreadingmsg integer,
    useroid bigint,
    primary key (oid)
);

create table con_oplogo (
    oid bigint default nextval('seq_con_oplogo'),
    ip varchar(255),
    logtype varchar(255),
    opcontent text,
    opdes varchar(2000),
    oplocation varchar(255),
    opmodel varchar(255),
    opobject varchar(255),
    optime timestamp,
    optype varchar(255),
    userid varchar(100),
    username varchar(200),
    useroid bigint,
    primary key (oid)
);

create table con_params (
    pname varchar(100),
    pval varchar(4000),
    primary key (pname)
);

create table con_postright (
    postoid bigint,
    rightoid bigint,
    createpostoid bigint,
    primary key (postoid, rightoid)
);

create table con_right (
    oid bigint,
    deftopost varchar(255),
    name varchar(200),
    orderid integer,
    righttype varchar(255),
    primary key (oid)
);

create table con_scheduledmsg (
    oid bigint,
    createtime timestamp,
    creatoroid bigint,
    daytype integer,
    dayvals varchar(255),
    deptoid bigint,
    howmanytimes integer,
    mininterval integer,
    msgcontent text,
    msgtime timestamp,
    passholiday integer,
    sendemail integer,
    sendsms integer,
    state integer,
    useroids varchar(4000),
    primary key (oid)
);

create table con_scheduledtask (
    oid bigint,
    addressdeptoids varchar(4000),
    bizoid bigint,
    draftopinion text,
    lastautodraftprocoid bigint,
    lastautodrafttime timestamp,
    state integer,
    subjectformat varchar(255),
    workimportance integer,
    primary key (oid)
);

create table con_scheduledtaskaddress (
    scheduledtaskoid bigint,
    logonuseroid bigint
);

create table con_scheduledtaskattach (
    filename varchar(255),
    isreadonly integer,
    taskoid bigint
);

create table con_scheduledtaskuser (
    taskoid bigint,
    useroid bigint,
    postoid bigint,
    primary key (taskoid, useroid)
);

create table con_sessions (
    id bigint default nextval('seq_con_exception') primary key,
    isending integer,
    isnewsession varchar(10),
    sessioncount integer,
    sessionid varchar(255),
    sessiontimeout integer,
    sitenum integer,
    url varchar(4000),
    userhost varchar(4000)
);

create table con_tables (
    tablename varchar(100) primary key,
    cnname varchar(200),
    isallowedit integer not null default 0
);

create table con_underlyingpostlevel (
    oid bigint primary key,
    levelno integer,
    name varchar(200)
);

create table con_workdatesetinfo (
    workdate timestamp primary key,
    isworkdate integer
);

create table con_worktimesetinfo (
    fromday varchar(255),
    today varchar(255),
    worktimes integer
);

create table eng_activity (
    oid bigint,
    activityid varchar(255),
    activityname varchar(255),
    limitdate timestamp,
    processoid bigint,
    state integer,
    primary key (oid)
);

create table eng_activitydefevalrules (
    oid bigint,
    activityid varchar(255),
    assignoid bigint,
    bizdefoid bigint,
    evalscore numeric(10,2),
    orderid integer,
    ruledesc varchar(2000),
    ruleoid bigint,
    rulepropcode varchar(255),
    rulescore numeric(10,2),
    scorerassignoid bigint,
    primary key (oid)
);

create table eng_activitydefinition (
    actguide varchar(255),
    activityid varchar(255),
    activityname varchar(255),
    bizdefoid bigint,
    hdformoids varchar(4000),
    isfirst integer,
    islast integer,
    locationinimage varchar(255),
    participantdata varchar(255),
    participanttype integer,
    sendemailmode varchar(255),
    sendsmsmode varchar(255)
);

create table eng_activitydefxform (
    activityid varchar(255),
    bizdefoid bigint,
    canadd integer,
    candelete integer,
    canedit integer,
    customtag varchar(255),
    xformoid bigint
);

create table eng_activityform (
    oid bigint,
    editassignoid bigint,
    edituseroid bigint,
    formdefoid bigint,
    formtitle varchar(255),
    primary key (oid)
);

create table eng_actualpost (
    oid bigint,
    assignfirstuser varchar(255),
    code varchar(255),
    creatoroid bigint,
    departmentname varchar(255),
    departmentoid bigint,
    isdeleted integer not null default 0,
    memo varchar(2000),
    name varchar(200),
    responsibility varchar(255),
    superioroid bigint,
    underlyingpostoid bigint,
    primary key (oid)
);

create table eng_assign (
    usroid bigint,
    workoid bigint
);

create table eng_assignevaldetails (
    oid bigint,
    activityid varchar(255),
    assignleavetime timestamp,
    assignoid bigint,
    bizdefoid bigint,
    bizoid bigint,
    evalscore numeric(10,2),
    evaltime timestamp,
    orderid integer,
    postdeptoid bigint,
    postoid bigint,
    ruledesc varchar(2000),
    ruleoid bigint,
    rulepropcode varchar(255),
    rulescore numeric(10,2),
    scorerassignoid bigint,
    scoreroid bigint,
    useroid bigint,
    primary key (oid)
);

create table eng_assignlog (
    assignoid bigint,
    fromassignoid bigint
);

create table eng_assignment (
    oid bigint,
    activityoid bigint,
    edituseroid bigint,
    entertime timestamp,
    fromuseroid bigint,
    frompostoid bigint,
    evalscore numeric(10,2),
    evaltime timestamp,
    isactionpassive integer,
    leavetime timestamp,
    performeroid bigint,
    postoid bigint,
    rejectreason varchar(255),
    signopinion text,
    state integer,
    primary key (oid)
);

create table eng_bizcolumn (
    tablename varchar(100),
    columnname varchar(100),
    avgcol integer,
    cnname varchar(200),
    colexp text,
    colvaltype integer,
    dataformat varchar(255),
    hidecol integer,
    iskeycol integer,
    lnkothsamerefcols text,
    multiline integer,
    oplogkeycol varchar(255),
    orderid integer,
    refcolumn varchar(255),
    reftable varchar(255),
    selvalonly integer,
    sumcol integer,
    textboxtype integer,
    primary key (tablename, columnname)
);

create table eng_biztable (
    tablename varchar(100),
    avgcol integer,
    catalogoid bigint,
    cnname varchar(200),
    defaultorderby varchar(255),
    defaultvisible integer,
    hidecol integer,
    idcolcnname varchar(255),
    ispublic integer,
    name varchar(200),
    oid bigint,
    rowfilter text,
    sumcol integer,
    primary key (tablename)
);

create table eng_business (
    oid bigint,
    altname varchar(200),
    bizkeycolname varchar(255),
    biztbname varchar(255),
    catalogoid bigint,
    code varchar(100),
    createtime timestamp,
    creatoroid bigint,
    definitionoid bigint,
    departmentoid bigint,
    finprocdesc varchar(2000),
    implevel varchar(255),
    iscustbiz integer,
    memo varchar(2000),
    name varchar(200),
    orderid integer,
    runprocdesc varchar(2000),
    runstflags varchar(255),
    state integer,
    usesmpui integer,
    version integer,
    primary key (oid)
);

create table eng_businesscatalog (
    oid bigint,
    bizrptdeptoids varchar(4000),
    orderid integer,
    code varchar(255),
    name varchar(200),
    parentoid bigint,
    primary key (oid)
);

create table eng_businessdefattach (
    bizdefoid bigint,
    filename varchar(255),
    isreadonly integer
);

create table eng_businessdefform (
    bizdefoid bigint,
    formdefoid bigint
);

create table eng_businessdefinition (
    oid bigint,
    forwardpaths2 varchar(255),
    name varchar(200),
    releaseroid bigint,
    releasetime timestamp,
    state integer,
    subbizoids varchar(4000),
    version integer,
    primary key (oid)
);

create table eng_businessdefxform (
    bizdefoid bigint,
    customtag varchar(255),
    xformoid bigint
);

create table eng_department (
    oid bigint,
    address varchar(255),
    code varchar(255),
    contact varchar(255),
    creatoroid bigint,
    isdeleted integer not null default 0,
    isgroup integer not null default 0,
    levelno integer,
    longname varchar(255),
    memo varchar(2000),
    orderid integer,
    parentoid bigint,
    shortname varchar(200),
    type varchar(255),
    zip varchar(255),
    primary key (oid)
);

create table eng_deptbusinesscatalog (
    oid bigint,
    code varchar(100),
    departmentoid bigint,
    memo varchar(2000),
    name varchar(200),
    orderid integer,
    parentoid bigint,
    t1 varchar(255),
    t2 varchar(255),
    primary key (oid)
);

create table eng_formdefinition (
    oid bigint,
    bottommargin varchar(255),
    catalogoid bigint,
    code varchar(100),
    createtime timestamp,
    creatoroid bigint,
    leftmargin varchar(255),
    name varchar(200),
    paperheight varchar(255),
    papertype varchar(255),
    paperwidth varchar(255),
    printderection varchar(255),
    releaseroid bigint,
    releasetime timestamp,
    rightmargin varchar(255),
    state integer,
    topmargin varchar(255),
    version integer,
    primary key (oid)
);

create table eng_freeprocactevalrules (
    procoid bigint,
    rulepropcode varchar(255)
);

create table eng_process (
    oid bigint,
    definitionoid bigint,
    deptcatalogoid bigint,
    draftuseroid bigint,
    endtime timestamp,
    importance integer,
    initiatoroid bigint,
    limitdate timestamp,
    parentprocessoid bigint,
    procresult integer,
    starttime timestamp,
    state integer,
    subject varchar(200),
    primary key (oid)
);

create table eng_processform (
    formdefoid bigint,
    formtitle varchar(255),
    processoid bigint
);

create table eng_underlyingpost (
    oid bigint,
    creatoroid bigint,
    isdeleted integer not null default 0,
    isparty integer,
    levelno integer,
    memo varchar(2000),
    name varchar(255),
    primary key (oid)
);

create table eng_user (
    oid bigint,
    birthdate timestamp,
    code varchar(255),
    confirmcode varchar(255),
    creatoroid bigint,
    delflag integer not null default 0,
    departmentoid bigint,
    email varchar(100),
    emailconfirmcode varchar(255),
    emphnumber varchar(255),
    extnumber varchar(255),
    id varchar(100),
    islocked integer,
    mbshortnumber varchar(255),
    memo varchar(2000),
    mobele varchar(255),
    mobile varchar(100),
    name varchar(200),
    officetel varchar(255),
    offjoboid bigint,
    orderid integer,
    pwd varchar(255),
    sex integer,
    smajob varchar(255),
    tecpost varchar(255),
    primary key (oid)
);

create table eng_userpost (
    useroid bigint,
    postoid bigint,
    priority integer,
    userpriority integer,
    primary key (useroid, postoid)
);

create table eng_userxbiz (
    xbizname varchar(255),
    useroid bigint,
    deptoids varchar(4000),
    enablerowfilter integer,
    xbizoid bigint,
    xbiztype integer,
    primary key (xbizname, useroid)
);

create table eng_xbiztable (
    tablename varchar(100),
    catalogoid bigint,
    cnname varchar(200),
    defaultvisible integer,
    hasoidpk integer,
    ispublic integer,
    primary key (tablename)
);

create table eng_xbiztablecolumn (
    tablename varchar(100),
    columnname varchar(100),
    cnname varchar(200),
    colexp text,
    colvaltype integer,
    hidecol integer,
    lnkothsamerefcols text,
    multiline integer,
    orderid integer,
    refcolumn varchar(255),
    reftable varchar(255),
    selvalonly integer,
    sumcol integer,
    primary key (tablename, columnname)
);

create table eng_xformdefinition (
    oid bigint,
    catalogoid bigint,
    createtime timestamp,
    creatoroid bigint,
    custompage varchar(255),
    defaultvisible integer,
    fullycustomized integer,
    ispublic integer,
    name varchar(200),
    xformtype integer,
    primary key (oid)
);

create table frm_activity (
    oid bigint,
    primary key (oid)
);

create table frm_activityattach (
    activityoid bigint,
    existsinproc integer,
    fileext varchar(50),
    ismodified integer,
    oid bigint,
    title varchar(255),
    state integer,
    uploaderoid bigint
);

create table frm_activitymodulelink (

);

create table frm_arcattach (
    oid bigint,
    name varchar(200),
    processoid bigint,
    primary key (oid)
);

create table frm_arcattdetail (
    arcattachoid bigint,
    att_no varchar(255),
    att_oid bigint,
    att_path varchar(255),
    att_size varchar(255),
    att_source text,
    att_status varchar(255),
    att_title varchar(255),
    att_uploader varchar(255),
    att_uptime timestamp
);

create table frm_archives (
    oid bigint,
    archivestime timestamp,
    isdeleted integer not null default 0,
    processoid bigint,
    primary key (oid)
);

create table frm_archivescontent (
    oid bigint,
    archivesoid bigint,
    attachext varchar(255),
    attachtype integer,
    content text,
    formdefoid bigint,
    isattach integer,
    isfileok integer,
    title varchar(200),
    primary key (oid)
);

create table frm_consignreg (
    replaceuseroid bigint,
    state integer,
    useroid bigint,
    userpostoid bigint
);

create table frm_contacts (
    oid bigint default nextval('seq_frm_memo'),
    lxrbm varchar(255),
    lxrbz varchar(500),
    lxrdh varchar(255),
    lxrdhfj varchar(255),
    lxrshj varchar(255),
    lxrshjdh varchar(255),
    lxrxm varchar(255),
    lxryx varchar(255),
    lxrzhc varchar(255),
    useroid bigint,
    primary key (oid)
);

create table frm_elecnotice (
    processoid bigint
);

create table frm_hastninfo (
    acceptdate timestamp,
    acceptername varchar(255),
    accepteroid bigint,
    assignmentoid bigint,
    content varchar(255),
    lastreason varchar(255),
    oid bigint,
    senddate timestamp,
    sendername varchar(255),
    senderoid bigint,
    state integer,
    title varchar(255)
);

create table frm_integration_notice (
    oid bigint,
    primary key (oid)
);

create table frm_integration_schedule (

);

create table frm_memo (
    oid bigint default nextval('seq_frm_memo'),
    endtime varchar(10),
    eventdate timestamp,
    lastremindtime timestamp,
    starttime varchar(10),
    useroid bigint,
    webreminddays integer,
    webremindflag integer,
    primary key (oid)
);

create table frm_milestone (

);

create table frm_notice (
    oid bigint,
    createtime timestamp,
    creatoroid bigint,
    hidelastattach integer,
    noticebody text,
    onlysend integer,
    openlastattach integer,
    releaseroid bigint,
    releasetime timestamp,
    sendbody text,
    sendemail integer,
    sendsms integer,
    title varchar(200),
    primary key (oid)
);

create table frm_noticeattach (
    oid bigint,
    fileext varchar(255),
    filetitle varchar(200),
    noticeoid bigint,
    uploaderoid bigint,
    uploadtime timestamp,
    primary key (oid)
);

create table frm_noticeuser (
    noticeoid bigint,
    useroid bigint,
    readtime timestamp,
    primary key (noticeoid, useroid)
);

create table frm_officelanguage (
    sortid varchar(255),
    useroid bigint
);

create table frm_processattach (
    oid bigint,
    fileext varchar(50),
    processoid bigint,
    title varchar(255),
    primary key (oid)
);

create table frm_process_event_link (

);

create table frm_publicfile (
    oid bigint,
    catid varchar(255),
    catoid bigint,
    createby varchar(255),
    createtime timestamp,
    createuser varchar(255),
    ddlx varchar(255),
    djsj varchar(255),
    dltimes integer,
    docdate timestamp,
    fileext varchar(255),
    filetitle varchar(200),
    keywords varchar(255),
    lastupdateby varchar(255),
    lastupdatetime timestamp,
    name varchar(200),
    note varchar(255),
    orderindex integer,
    pageear varchar(255),
    pageno varchar(255),
    parentoid bigint,
    suboid bigint,
    title varchar(200),
    uploaderoid bigint,
    uploadtime timestamp,
    vwtimes integer,
    ztc varchar(255),
    primary key (oid)
);

create table frm_publicfilecat (
    oid bigint,
    cat varchar(255),
    createtime timestamp,
    creatoroid bigint,
    fieldval1 varchar(255),
    keywords varchar(255),
    name varchar(200),
    orderid integer,
    parentoid bigint,
    title varchar(200),
    primary key (oid)
);

create table frm_publicfile_reviseion (
    oid bigint,
    primary key (oid)
);

create table ims_broadcastmessage (
    oid bigint,
    context text,
    createtime timestamp,
    expiretime timestamp,
    lastoid bigint,
    primary key (oid)
);

create table ims_email (
    oid bigint default nextval('seq_frm_memo'),
    emailtype varchar(255),
    fromname varchar(255),
    receiveremail varchar(255),
    receiverid varchar(255),
    receivername varchar(255),
    receiveroid bigint,
    regtime timestamp,
    sourceoid bigint,
    state integer,
    primary key (oid)
);

create table ims_message (
    oid bigint,
    context text,
    imsource text,
    priority integer,
    receiverid varchar(255),
    receiveroid bigint,
    senderoid bigint,
    sendtime timestamp,
    state integer,
    typeid integer,
    primary key (oid)
);

create table mis_tables (
    catoid bigint,
    dispname varchar(255),
    name varchar(200),
    owneroid bigint
);

create table mis_tb (
    oid bigint,
    bizsrctbname varchar(255),
    catalogoid bigint,
    cnname varchar(200),
    createtime timestamp,
    creatorid varchar(255),
    defaultorderby varchar(255),
    dispname varchar(255),
    eco_catalogoidpath varchar(255),
    idcolcnname varchar(255),
    orderid integer,
    tablename varchar(100),
    primary key (oid)
);

create table mis_tbbiztb (
    bizsrcfilter text,
    biztbname varchar(255),
    colmapping varchar(255),
    insertkeyexp text,
    insertmode varchar(255),
    mistbname varchar(255)
);

create table mis_tbcatalog (
    oid bigint,
    name varchar(200),
    orderid integer,
    parentoid bigint,
    primary key (oid)
);

create table mis_tbcatdeptmsg (
    catoid bigint,
    deptoid bigint,
    primary key (catoid, deptoid)
);

create table mis_tbcatdeptright (
    catoid bigint,
    deptoid bigint,
    candel integer,
    canexp text,
    canmod integer,
    canview integer,
    primary key (catoid, deptoid)
);

create table mis_tbcol (
    oid bigint,
    autoincrement integer,
    autoincrementseed integer,
    autoincrementstep integer,
    bizsrccolname varchar(255),
    canedit integer,
    cnname varchar(200),
    coldatatypeset varchar(255),
    columnname varchar(100),
    createtime timestamp,
    creatorid varchar(255),
    dataformat varchar(255),
    dataopts text,
    datatype varchar(255),
    decimals integer,
    defaultvalue varchar(255),
    dispname varchar(255),
    hidecol integer,
    iskeycol integer,
    linkedtbname varchar(255),
    "notnull" integer,
    oplogkeycol varchar(255),
    orderid integer,
    orderindex integer,
    precision integer,
    primarykey integer,
    readonlyreg varchar(255),
    size integer,
    tablename varchar(100),
    tbcolname varchar(255),
    tb_oid bigint,
    textboxtype integer,
    udttbcolumname varchar(255),
    primary key (oid)
);

create table mis_tbuserright (
    tboid bigint,
    catoid bigint,
    useroid bigint,
    canview integer,
    tablename varchar(100),
    primary key (tablename, useroid)
);

create table mis_ui (
    objcatoid bigint
);

create table mis_uicatalog (
    oid bigint,
    catcode varchar(255),
    cnname varchar(200),
    objname varchar(255),
    orderid integer,
    parentoid bigint,
    tablename varchar(100),
    primary key (oid)
);

create table mis_uicatdeptright (
    catoid bigint
);

create table xbiz_wpcgjhb (
    oid bigint,
    cgsl varchar(255),
    ckdj varchar(255),
    consigneroid bigint,
    createtime timestamp,
    creatorassignoid bigint,
    creatoroid bigint,
    ggxh varchar(255),
    jsdw varchar(255),
    lastupdassignoid bigint,
    lastupdtime timestamp,
    lastupduseroid bigint,
    postdeptoid bigint,
    procoid bigint,
    state integer,
    wpbz varchar(255),
    wpmc varchar(255),
    primary key (oid)
);

-- Tables the code names only through its data-access classes and the generic code-table editor (CON_TABLES).
create table con_implevel (
    oid bigint primary key,
    code varchar(100),
    name varchar(200),
    orderid integer
);

create table con_friendhyperlink (
    oid bigint primary key,
    name varchar(200),
    url varchar(1000),
    orderid integer
);

create table con_verpost (
    depoid bigint primary key,
    postoid bigint
);

create table eng_mutexpost (
    postoid1 bigint,
    postoid2 bigint,
    primary key (postoid1, postoid2)
);
