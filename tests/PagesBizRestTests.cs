using System;
using norviNia.Web.OracleDAL;
using Xunit;

namespace norviNia.Tests
{
    /// <summary>
    /// The fixed-workflow picker (Biz/selbiz.aspx) over the running site: a workflow of a sub-catalog of
    /// the root department's business catalog tree shows under its catalog, preselected, with its pick call.
    /// </summary>
    public class PagesBizRestTests : IDisposable
    {
        private readonly SiteClient site = new SiteClient();

        public PagesBizRestTests()
        {
            Dispose();
            DbAccess.Execute("insert into eng_deptbusinesscatalog (oid, name, code, departmentoid, parentoid, orderid) values (8620001, 'S2分类', 's2', 5000, 1, 1)");
            DbAccess.Execute("insert into eng_business (oid, name, catalogoid, departmentoid, orderid) values (8620002, 'S2流程', 8620001, 5000, 1)");
            site.SignIn(SiteClient.AdminId, SiteClient.AdminPwd);
        }

        public void Dispose()
        {
            DbAccess.Execute("delete from eng_business where oid = 8620002");
            DbAccess.Execute("delete from eng_deptbusinesscatalog where oid = 8620001");
        }

        [Fact]
        public void WorkflowIsPickedFromTheCatalogTree()
        {
            string page = site.Get("Biz/selbiz.aspx?dept=5000&seloid=8620002");
            Assert.Contains("S2分类", page);
            Assert.Contains("setSelBiz(8620002, &#39;S2流程&#39;, &#39;共享分类\\\\S2分类&#39;, 5000", page.Replace("'", "&#39;"));
            Assert.Contains("尚未启用任何版本", page);
        }
    }
}
