/*
 * Builds and renders an administration page with a head, a form of nine buttons and an embedded
 * client script that works on the category held in tbCatOID and tbCatPOID. The first constructor
 * call loads the string resource and file dependency list into static fields that every later
 * instance reuses. FrameworkInitialize then points the page at that resource, builds the control
 * tree and turns on request validation. At render time, delegates write the head children, the
 * form's buttons and the literal or resource text between them, by child index. Buttons call
 * script functions through OnClientClick, and three of them also post back to server Click
 * handlers.
 */
namespace ASP
{
    using System;
    
    
    /// <summary>
    /// btnAdd, tbCatOID, tbCatPOID, dsHtmlString and the other members used here but not declared
    /// are inherited from global::mis_admin_tbs; this class fills the button fields and reads the
    /// rest while rendering.
    /// </summary>
    public class mis_admin_tbs_aspx : global::mis_admin_tbs, System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Set to true after the first constructor call has filled the two static fields below, so
        /// later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// The page's string resource, shared by all instances; WriteUTF8ResourceString later
        /// copies slices of it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list, built once and added to each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        public mis_admin_tbs_aspx()
        {
            this.AppRelativeVirtualPath = "~/mis/admin/tbs.aspx";
            // Only the first instance of the type enters this block; the static fields then stay
            // filled for the life of the type.
            if ((ASP.mis_admin_tbs_aspx.@__initialized == false))
            {
                ASP.mis_admin_tbs_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                // Both the markup file and its code file are listed, so a change to either one
                // counts as a change in the page's dependencies.
                dependencies = new string[2];
                dependencies[0] = "~/mis/admin/tbs.aspx";
                dependencies[1] = "~/mis/admin/tbs.aspx.cs";
                ASP.mis_admin_tbs_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set last, after both static fields hold values.
                ASP.mis_admin_tbs_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the head's title element holding one literal text child.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3()
        {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds a stylesheet link. The relative Href is taken from the page folder ~/mis/admin/,
        /// so ../../Css/grid.css points to ~/Css/grid.css.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4()
        {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the second stylesheet link. From ~/mis/admin/, ../mis.css points to
        /// ~/mis/mis.css.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control5()
        {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../mis.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head with three children in a fixed order: title, grid.css link, mis.css
        /// link. That order is what the head's render delegate depends on.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2()
        {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl3);
            // The delegate replaces the head's default child rendering, so the page script is
            // written inside the head after the three children.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the head's three children by index, then the client script. The script is
        /// assembled from resource slices and literal pieces, with tbCatOID and tbCatPOID inserted
        /// into string literals and URLs.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            // Indices 0 to 2 match the order in which the head builder added the title and the two
            // links; adding or reordering head children shifts them.
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            parameterContainer.Controls[2].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 13013, 438, true);
            // The category value is placed directly inside a quoted script string, so the literal
            // before and the literal after it must keep their quotes balanced.
            @__w.Write(this.tbCatOID);
            @__w.Write("\',\'\',\'center=yes;dialogwidth:400px;dialogHeight:110px;resizable:yes;scroll:no;" +
                    "status:no;help:no\'); \r\n        if (ret == null || ret == \'\')\r\n            retu" +
                    "rn false;\r\n        //reloadall(ret);\r\n        reloadall(\'");
            @__w.Write(this.tbCatOID);
            @__w.Write("\');\r\n        return false;\r\n    }\r\n    function onedit()\r\n    {\r\n        var r" +
                    "et = window.showModalDialog(\'addfolder.aspx?poid=");
            // The edit dialog URL carries both values, as in addfolder.aspx?poid=P&oid=C.
            @__w.Write(this.tbCatPOID);
            @__w.Write("&oid=");
            @__w.Write(this.tbCatOID);
            this.WriteUTF8ResourceString(@__w, 13451, 294, true);
            @__w.Write(this.tbCatPOID);
            // canselroot is set to 0 when tbCatPOID equals '0' and is then passed to the selection
            // dialog.
            @__w.Write("\'==\'0\')canselroot=0;\r\n        var ret = window.showModalDialog(\'selcat.aspx?" +
                    "noseloid=");
            @__w.Write(this.tbCatPOID);
            @__w.Write("&rmoid=");
            @__w.Write(this.tbCatOID);
            @__w.Write("&canselroot=\'+canselroot,\'\',\'center=yes;dialogwidth:250px;dialogHeight:450px;" +
                    "resizable:yes;scroll:no;status:no;help:no\'); \r\n        if (ret == null || ret =" +
                    "= \'");
            // The move is abandoned when the dialog returns nothing, or returns the current parent
            // or the category itself, because none of these would change anything.
            @__w.Write(this.tbCatPOID);
            @__w.Write("\' || ret == \'");
            @__w.Write(this.tbCatOID);
            // Only the first comma-separated field of the dialog result is used. A return of
            // "12,x" with tbCatOID 5 leads to def.aspx?cmd=movecat&seloid=5&tooid=12&_ts=...
            @__w.Write("\')\r\n            return false;\r\n        var arr=ret.split(\',\');\r\n        par" +
                    "ent.location.href=\'def.aspx?cmd=movecat&seloid=");
            @__w.Write(this.tbCatOID);
            // _ts adds the current time in milliseconds, which makes each navigation URL unique.
            // ondel returns the confirm result, so clicking OK lets btnDel post back and clicking
            // Cancel stops it.
            @__w.Write("&tooid=\'+arr[0]+\'&_ts=\'+(new Date().getTime());\r\n        return false;\r\n    }\r\n " +
                    "   function ondel()\r\n    {\r\n        return confirm(\"确定删除当前目录吗？\");\r\n    }\r\n" +
                    "    function onmodorder()\r\n    {\r\n        var ret = window.showModalDialog(\'fol" +
                    "derorder.aspx?poid=");
            // The order dialog receives the current category as poid. A non-empty result reloads
            // the tree from that category.
            @__w.Write(this.tbCatOID);
            @__w.Write("\',\'\',\'center=yes;dialogwidth:300px;dialogHeight:400px;resizable:yes;scroll:yes;s" +
                    "tatus:no;help:no\'); \r\n        if (ret == null || ret == \'\')\r\n            retur" +
                    "n false;\r\n        reloadall(\'");
            @__w.Write(this.tbCatOID);
            @__w.Write("\');\r\n        return false;\r\n    }\r\n    function ondeptright()\r\n    {\r\n        v" +
                    "ar ret = window.showModalDialog(\'deptright.aspx?cat=");
            // Both the rights and message dialogs always return false, so their buttons never post
            // back.
            @__w.Write(this.tbCatOID);
            @__w.Write("\', \'\', \'status:no;center=yes;dialogwidth:450px;dialogHeight:500px;resizable:ye" +
                    "s;scroll:no;help:no;\');\r\n        return false;\r\n    }\r\n    function ondeptmsg()\r\n" +
                    "    {\r\n        var ret = window.showModalDialog(\'deptmsg.aspx?cat=");
            @__w.Write(this.tbCatOID);
            @__w.Write("\', \'\', \'status:no;center=yes;dialogwidth:300px;dialogHeight:500px;resizable:ye" +
                    "s;scroll:no;help:no;\');\r\n        return false;\r\n    }\r\n    function oncreatetb()\r\n" +
                    "    {\r\n        var ret = window.showModalDialog(\'createtb.aspx?cat=");
            @__w.Write(this.tbCatOID);
            this.WriteUTF8ResourceString(@__w, 13745, 769, true);
            @__w.Write(this.tbCatOID);
            this.WriteUTF8ResourceString(@__w, 14514, 2149, true);
            // This move dialog reuses the category selection window for a second move command,
            // movetb.
            @__w.Write(this.tbCatOID);
            @__w.Write("\',\'\',\'center=yes;dialogwidth:250px;dialogHeight:450px;resizable:yes;scroll:n" +
                    "o;status:no;help:no\'); \r\n        if (ret == null || ret == \'");
            @__w.Write(this.tbCatOID);
            // An empty first field in the result stops the move before any navigation happens.
            @__w.Write("\')\r\n            return;\r\n        var arr=ret.split(\',\');\r\n        if(arr" +
                    "[0]==\'\')\r\n            return;\r\n        parent.location.href=\'def.aspx?cmd=movetb" +
                    "&seloid=");
            @__w.Write(this.tbCatOID);
            this.WriteUTF8ResourceString(@__w, 16663, 321, true);
            @__w.Write(this.tbCatOID);
            // The final slice closes the script and head markup, and the form then follows in the
            // tree.
            this.WriteUTF8ResourceString(@__w, 16984, 1134, false);
        }
        
        /// <summary>
        /// Each button builder stores the new control in its inherited field before setting
        /// anything else, so server code sees the same instance that gets rendered.
        /// </summary>
        private System.Web.UI.WebControls.Button @__BuildControlbtnAdd()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAdd = @__ctrl;
            // The skin is applied before ID, CssClass and Text are set, so the values set here
            // take precedence over any skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAdd";
            @__ctrl.CssClass = "imgbtn";
            // With "return onadd()", a false result from the script cancels the postback.
            @__ctrl.OnClientClick = "return onadd()";
            @__ctrl.Text = "添加目录";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.Button @__BuildControlbtnEdit()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnEdit = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnEdit";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.OnClientClick = "return onedit()";
            @__ctrl.Text = "修改目录";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.Button @__BuildControlbtnMove()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnMove = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnMove";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.OnClientClick = "return onmovecat()";
            @__ctrl.Text = "移动目录";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.Button @__BuildControlbtnDel()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnDel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnDel";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.OnClientClick = "return ondel()";
            @__ctrl.Text = "删除目录";
            // Unlike most buttons on the form, this one has a server handler, which runs only when
            // ondel's confirm returns true.
            @__ctrl.Click += new System.EventHandler(this.btnDel_Click);
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.Button @__BuildControlbtnOrder()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnOrder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOrder";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.OnClientClick = "return onmodorder()";
            @__ctrl.Text = "目录顺序";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.Button @__BuildControlbtnRight()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnRight = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnRight";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.OnClientClick = "return ondeptright()";
            @__ctrl.Text = "权限设置";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.Button @__BuildControlbtnMsg()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnMsg = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnMsg";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.OnClientClick = "return ondeptmsg()";
            @__ctrl.Text = "邮件设置";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.Button @__BuildControlbtnCreateTable()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnCreateTable = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCreateTable";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.OnClientClick = "return oncreatetb();";
            @__ctrl.Text = "创建新表";
            // Server handler for the create-table button; it runs only when oncreatetb lets the
            // postback go ahead.
            @__ctrl.Click += new System.EventHandler(this.btnCreateTable_Click);
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.Button @__BuildControlbtnAddTable()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAddTable = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAddTable";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.OnClientClick = "return onaddtb();";
            @__ctrl.Text = "添加已存在的表";
            // This is the one button given a fixed width, 95 pixels.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(95D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Click += new System.EventHandler(this.btnAddTable_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form with the nine buttons in a fixed order, from btnAdd to btnAddTable.
        /// __Renderform1 uses that order as index positions 0 to 8.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.WebControls.Button @__ctrl1;
            @__ctrl1 = this.@__BuildControlbtnAdd();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Button @__ctrl2;
            @__ctrl2 = this.@__BuildControlbtnEdit();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Button @__ctrl3;
            @__ctrl3 = this.@__BuildControlbtnMove();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Button @__ctrl4;
            @__ctrl4 = this.@__BuildControlbtnDel();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.Button @__ctrl5;
            @__ctrl5 = this.@__BuildControlbtnOrder();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Button @__ctrl6;
            @__ctrl6 = this.@__BuildControlbtnRight();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.Button @__ctrl7;
            @__ctrl7 = this.@__BuildControlbtnMsg();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Button @__ctrl8;
            @__ctrl8 = this.@__BuildControlbtnCreateTable();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.Button @__ctrl9;
            @__ctrl9 = this.@__BuildControlbtnAddTable();
            @__parser.AddParsedSubObject(@__ctrl9);
            // The delegate replaces the form's default child rendering and places the buttons
            // inside the table markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the table opening from the resource, the nine buttons separated by whitespace,
        /// then a scrolling cell holding dsHtmlString.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            this.WriteUTF8ResourceString(@__w, 18118, 515, true);
            // Indices 0 to 8 follow the builder's add order, so index 3 is btnDel and index 8 is
            // btnAddTable.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <te" +
                    "d>\r\n                    <div style=\"width: 100%; height: 100%; padding-top: 5px;" +
                    " text-align: center; overflow: auto;\">\r\n                        ");
            // dsHtmlString is written into the page as it stands, with no encoding step in
            // between.
            @__w.Write(this.dsHtmlString);
            @__w.Write("\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n        </" +
                    "table>\r\n    ");
        }
        
        /// <summary>
        /// Assembles the page tree from literal text, the head and the form. The order of the added
        /// children sets the order of the output.
        /// </summary>
        private void @__BuildControlTree(ASP.mis_admin_tbs_aspx @__ctrl)
        {
            // Culture is set up first, before any control in the tree is built.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// The order matters here: the resource pointer has to be set before rendering, because the
        /// render delegates read slices through it.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.mis_admin_tbs_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.mis_admin_tbs_aspx.@__fileDependencies);
            // This turns on validation for request values such as form fields and the query
            // string, which are checked when they are read later.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same fixed value for every instance of this page type.
        /// </summary>
        public override int GetTypeHashCode()
        {
            return 1769460251;
        }
        
        /// <summary>
        /// Passes the request straight through to the base Page processing.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
