/*
 * Builds the upload dialog at ~/pubfile/uf.aspx on top of pubfile_uf. It has a head titled 上传文件
 * ("upload file") and a form with a file picker, title and keyword boxes, and upload and cancel
 * buttons. The five controls are added to the form as children in a fixed order. The form's render
 * delegate then writes labels and layout around them and picks each child by its index, so the
 * build order and the render indexes must stay in step. A block of head markup comes from a string
 * resource that the constructor loads once into static fields; FrameworkInitialize attaches it
 * before building the tree.
 */
namespace ASP
{


    public class pubfile_uf_aspx : global::pubfile_uf, System.Web.IHttpHandler
    {

        /// <summary>
        /// True after the first instance has loaded the shared string resource and the
        /// dependencies.
        /// </summary>
        private static bool __initialized;

        /// <summary>
        /// Head markup read by CreateResourceBasedLiteralControl; it can only be used after
        /// SetStringResourcePointer has run.
        /// </summary>
        private static object __stringResource;

        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public pubfile_uf_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/pubfile/uf.aspx";
            if ((ASP.pubfile_uf_aspx.__initialized == false))
            {
                // Loaded before the flag is set, so if this throws, the flag stays false and the
                // next instance tries again.
                ASP.pubfile_uf_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/pubfile/uf.aspx";
                dependencies[1] = "~/pubfile/uf.aspx.cs";
                ASP.pubfile_uf_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.pubfile_uf_aspx.__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3()
        {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Fixed title text.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("上传文件"));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4()
        {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2()
        {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // The self-targeting base keeps postbacks inside this dialog window.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <base target=\"_self\" />\r\n    "));
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Adds a block of head markup taken from the string resource by offset and length. It
            // depends on the resource pointer set in FrameworkInitialize having already run.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(5668, 1122, false));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputFile @__BuildControlfile1()
        {
            System.Web.UI.HtmlControls.HtmlInputFile @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputFile();
            // Stores the picker in the inherited file1 field so the code-behind works with this
            // same instance.
            this.file1 = @__ctrl;
            @__ctrl.ID = "file1";
            @__ctrl.Name = "file";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 99%;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "file");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeydown", "return false;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onchange", "setFileTitle()");
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtTitle()
        {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtTitle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtTitle";
            @__ctrl.CssClass = "inputbox";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "this.value=Trim(this.value);");
            // 99 percent of the containing div.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(99, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtKeyWords()
        {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtKeyWords = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtKeyWords";
            @__ctrl.CssClass = "inputbox";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "this.value=Trim(this.value);");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(99, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnOK()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnOK = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOK";
            // If onadd() returns false, the browser cancels the submit and btnOK_Click never runs;
            // a true result lets the postback go ahead.
            @__ctrl.OnClientClick = "return onadd()";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Text = "上  传";
            // Server handler, reached only by a postback that passed onadd().
            @__ctrl.Click += new System.EventHandler(this.btnOK_Click);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnCancel()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnCancel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCancel";
            @__ctrl.CssClass = "imgbtn";
            // onclosewin(null) runs in the browser, and return false stops the postback, so no
            // server code runs on cancel.
            @__ctrl.OnClientClick = "onclosewin(null);return false;";
            @__ctrl.Text = "取  消";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.HtmlControls.HtmlInputFile @__ctrl1;
            @__ctrl1 = this.@__BuildControlfile1();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Children are added at indexes 0 to 4 in this order: file1, txtTitle, txtKeyWords,
            // btnOK, btnCancel. __Renderform1 relies on exactly these positions.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControltxtTitle();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControltxtKeyWords();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Button @__ctrl4;
            @__ctrl4 = this.@__BuildControlbtnOK();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.Button @__ctrl5;
            @__ctrl5 = this.@__BuildControlbtnCancel();
            @__parser.AddParsedSubObject(@__ctrl5);
            // The delegate replaces the form's default rendering of its children, so they appear
            // only where __Renderform1 renders them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }

        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            // The label reads "please choose a file (size may not exceed", and the limit and
            // closing bracket follow.
            @__w.Write("\r\n    <div style=\"width: 100%; padding-top: 10px; padding-left: 5px; font-size: 9pt;" +
                    " overflow: hidden;\">\r\n        请选择文件(大小不能超过");
            // The limit text is read from NewAssistant on every render.
            @__w.Write(NewAssistant.CurrentMaxRequestLengthStringInMB);
            @__w.Write(")：\r\n    </div>\r\n    <div style=\"width: 100%; text-align: center; padding-top: 0px; p" +
                    "adding-left: 5px;\">\r\n        ");
            // Index 0 is file1; reordering the adds in __BuildControlform1 would put a different
            // control here.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n    </div>\r\n    <div style=\"width: 100%; padding-top: 5px; padding-left: 5px; f" +
                    "ont-size: 9pt; overflow: hidden;\">\r\n        文件名称：\r\n    </div>\r\n   " +
                    " <div style=\"width: 100%; text-align: center; padding-top: 0px; padding-left: 5px;\">\r\n  " +
                    "      ");
            // Index 1 is txtTitle, under the 文件名称 ("file name") label.
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n    </div>\r\n    <div style=\"width: 100%; padding-top: 5px; padding-left: 5px; f" +
                    "ont-size: 9pt; overflow: hidden;\">\r\n        关键字：\r\n    </div>\r\n    <div s" +
                    "tyle=\"width: 100%; text-align: center; padding-top: 0px; padding-left: 5px;\">\r\n   " +
                    "     ");
            // Index 2 is txtKeyWords, under the 关键字 ("keywords") label.
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n    </div>\r\n    <div style=\"width: 100%; text-align: center; padding-top: 5px;" +
                    " padding-left: 5px;\">\r\n        ");
            // Indexes 3 and 4 are the upload and cancel buttons, separated by a non-breaking
            // space.
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n        &nbsp;\r\n        ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n    </div>\r\n    ");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.pubfile_uf_aspx @__ctrl)
        {
            // Culture is set before any control of the tree is built.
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

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Must come before __BuildControlTree, because the head builder reads its markup block
            // from this resource while it builds.
            this.SetStringResourcePointer(ASP.pubfile_uf_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.pubfile_uf_aspx.__fileDependencies);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            // Returns a fixed constant for this page type.
            return -389199851;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            // Processing goes entirely through the base Page pipeline.
            base.ProcessRequest(context);
        }
    }
}
