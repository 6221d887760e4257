using System;

namespace norviNia.EConsole.Entity
{
    public partial class UserData
    {
        public string Code { get; set; }
        public long Departmentoid { get; set; }
        public string Officetel { get; set; }
        public DateTime? Birthdate { get; set; }
        /// <summary>
        /// DepartmentBll.Delete treats users with delflag 0 as still present in a department.
        /// </summary>
        public int Delflag { get; set; }
        public int Islocked { get; set; }
        public long Creatoroid { get; set; }
        public string Memo { get; set; }
        /// <summary>性别（ENG_USER.SEX 的值）</summary>
        public string Sex { get; set; }
        public string Mobile { get; set; }
        public string Confirmcode { get; set; }
        public string Email { get; set; }
        public string EmailConfirmCode { get; set; }
        /// <summary>离岗记录，在岗时为null</summary>
        public long? OffJobOID { get; set; }
    }
}
