/*
 * Represents one person placed in one post and department, and keeps lists of such entries. Each
 * entry is built from IDs, from explicit names, or from a colon-separated string, and is written
 * back out by ToString or the shorter ID properties. resetMembers and resetUserDeptMembers fill in
 * names and department paths through PublicAssistant.GetDeptPostUserInfo, either on their own or
 * on a shared DbCommand. The static helpers parse and join '|' separated lists, add entries
 * without duplicates (by user and post, or by user only), remove entries and build display text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.Common;
using System.Data.SqlClient;
using norviNia.Core;

/// <summary>
///选定的用户岗位，切分某个岗位下的人
///这里的某个岗位，对应于公司人事架构中的某个圈子或是某个群了
///单独用来表示一个人在具体的某个岗位和部门中的构成情况了
/// </summary>

[Serializable]
public class selectedUserPost
{
    /// <summary>
    /// Zero means no user; the string constructor raises negative parsed values to zero, but only
    /// in the six-part form.
    /// </summary>
    public long userOID;
    /// <summary>
    /// Only resetMembers and resetUserDeptMembers set this, and ToString leaves it out, so a round
    /// trip through the string form loses it.
    /// </summary>
    public long userDeptOID;

    public long postOID;
    public long postDeptOID;

    /// <summary>
    /// Names and paths start as empty strings, and the constructors replace null arguments with "",
    /// so display code can read .Length without a null check.
    /// </summary>
    public string userName = "";
    public string userDeptNamePath = "";

    public string postName = "";
    public string postDeptNamePath = "";

    /// <summary>
    /// All fields keep their defaults (0 and ""), and no lookup runs until resetMembers is called.
    /// </summary>
    public selectedUserPost()
    {//用可外一定在下面调用resetMembers
    }

    /// <summary>
    /// Calls resetMembers at once, so this constructor queries the database and may overwrite both
    /// IDs with what the lookup returns.
    /// </summary>
    public selectedUserPost(long userOID, long postOID)
    {
        this.userOID = userOID;
        this.postOID = postOID;
        resetMembers();
    }

    /// <summary>
    /// Stores the given values without any lookup; userDeptOID stays 0 and userDeptNamePath stays
    /// empty.
    /// </summary>
    public selectedUserPost(long userOID, string userName, long postOID, string postName, long postDeptOID, string postDeptNamePath)
    {
        this.userOID = userOID;
        this.userName = userName == null ? "" : userName;

        this.postOID = postOID;
        this.postName = postName == null ? "" : postName;

        this.postDeptOID = postDeptOID;
        this.postDeptNamePath = postDeptNamePath == null ? "" : postDeptNamePath;
    }

    public selectedUserPost(string selstr)
    {//15553:张三:12:项目经理:1233:海研中心/第二中心
        // For null or blank input the constructor returns early, leaving the defaults: both IDs 0
        // and every name empty.
        if (selstr == null || selstr.Trim() == "")
        {
            return;
        }
        selstr = selstr.Trim();

        //为了兼容于以前存储的东西
        string[] ts = selstr.Split(new char[] { ':' });
        // Inputs with fewer than six parts follow the short formats written by postOIDAndUserOID
        // and postOIDAndUserOIDAndUserName. A single part is read as a userOID alone. With four or
        // five parts no branch matches, so every field keeps its default.
        if (ts.Length < 6)
        {
            if (ts.Length == 1)
            {
                long.TryParse(ts[0], out this.userOID);
            }
            else
                if (ts.Length == 2)
                {
                    // In the short formats the post ID comes first, the reverse of the six-part
                    // order. For example, "12:15553" gives postOID 12 and userOID 15553.
                    long.TryParse(ts[0], out this.postOID);
                    long.TryParse(ts[1], out this.userOID);
                }
                else
                    if (ts.Length == 3)
                    {
                        long.TryParse(ts[0], out this.postOID);
                        long.TryParse(ts[1], out this.userOID);
                        this.userName = ts[2].Trim();
                    }
            return;
        }

        // Six or more parts follow the ToString order, and any part past the sixth is ignored. For
        // example, "7:u:3:p:9:d" gives userOID 7, postOID 3 and postDeptOID 9. A part that is not
        // a number leaves its ID at 0, because TryParse writes 0 when it fails.
        long.TryParse(ts[0], out this.userOID);
        this.userName = ts[1].Trim();
        long.TryParse(ts[2], out this.postOID);
        this.postName = ts[3].Trim();
        long.TryParse(ts[4], out this.postDeptOID);
        this.postDeptNamePath = ts[5].Trim();

        if (this.userOID < 0)
        {
            this.userOID = 0;
        }
        if (this.postOID < 0)
        {
            this.postOID = 0;
        }
        if (this.postDeptOID < 0)
        {
            this.postDeptOID = 0;
        }
    }

    public void resetMembers()
    {
        resetMembers(null);
    }

    public void resetMembers(DbCommand comm)
    {
        // The names and department fields are cleared before the lookup. If the lookup is skipped
        // or finds nothing, they stay empty while the two IDs keep their values.
        this.userName = "";
        this.userDeptOID = 0L;
        this.userDeptNamePath = "";

        this.postName = "";
        this.postDeptOID = 0L;
        this.postDeptNamePath = "";

        // With both IDs at zero there is nothing to look up, so no database call is made.
        if (this.userOID == 0 && this.postOID == 0)
        {
            return;
        }

        PublicAssistant.asDeptPostUserInfo info;
        // A null comm uses the lookup overload without a command. The list helpers pass one
        // command so that a whole list shares a single open connection.
        if (comm == null)
        {
            info = PublicAssistant.GetDeptPostUserInfo(this.userOID, this.postOID, false);
        }
        else
        {
            info = PublicAssistant.GetDeptPostUserInfo(comm, this.userOID, this.postOID, false);
        }
        if (info == null)
        {
            return;
        }
        // The IDs are replaced with the ones the lookup returns, so a caller that passed postOID 0
        // may get back a post chosen by the lookup.
        this.userOID = info.userOID;
        this.postOID = info.postOID;

        this.userName = info.userName;
        this.userDeptOID = info.userDeptOID;
        this.userDeptNamePath = info.userDeptPath;

        this.postName = info.postName;
        this.postDeptOID = info.postDeptOID;
        this.postDeptNamePath = info.postDeptPath;
    }

    public void resetUserDeptMembers()
    {
        resetUserDeptMembers(null);
    }

    /// <summary>
    /// Touches only the user's department fields. Names, postOID and the post department stay as
    /// they are, so explicit values set by the six-argument or string constructors are kept.
    /// </summary>
    public void resetUserDeptMembers(DbCommand comm)
    {
        this.userDeptOID = 0L;
        this.userDeptNamePath = "";

        // This lookup needs a user; postOID may be 0 and is passed through unchanged.
        if (this.userOID == 0)
        {
            return;
        }

        PublicAssistant.asDeptPostUserInfo info;
        if (comm == null)
        {
            info = PublicAssistant.GetDeptPostUserInfo(this.userOID, this.postOID, false);
        }
        else
        {
            info = PublicAssistant.GetDeptPostUserInfo(comm, this.userOID, this.postOID, false);
        }
        if (info == null)
        {
            return;
        }

        this.userDeptOID = info.userDeptOID;
        this.userDeptNamePath = info.userDeptPath;
    }

    public override string ToString()
    {
        // Writes the six-part form that the string constructor and createListBySelString read
        // back.
        return string.Format("{0}:{1}:{2}:{3}:{4}:{5}", this.userOID, this.userName, this.postOID, this.postName, this.postDeptOID, this.postDeptNamePath);
    }

    public string uiText
    {
        get
        {
            // Names shorter than three characters get a leading U+3000 ideographic space, so in a
            // list two-character names line up with three-character ones. For example, a
            // two-character name becomes three characters wide, followed by 【path：post】.
            return string.Format("{0}【{1}：{2}】", this.userName.Length < 3 ? ("\u3000" + this.userName) : this.userName, this.postDeptNamePath, this.postName);
        }
    }

    public string postOIDAndUserOID
    {
        get
        {
            // This is the two-part form the string constructor reads, post ID first.
            return string.Format("{0}:{1}", this.postOID, this.userOID);
        }
    }

    public string postOIDAndUserOIDAndUserName
    {
        get
        {
            return string.Format("{0}:{1}:{2}", this.postOID, this.userOID, this.userName);
        }
    }

    #region 静态方法融合之

    //下面处理这个名单列表的操作（静态操作列表方法）
    public static void resetListMembers(List<selectedUserPost> list)
    {
        // The method returns before opening a connection when there is nothing to refresh.
        if (list == null || list.Count == 0)
        {
            return;
        }
        // One connection and one command are opened for the whole loop, and each item's
        // resetMembers reuses them instead of querying separately.
        using (DbConnection conn = new norviNia.Core.Database.DatabaseHelper().CreateConnection())
        {
            conn.Open();
            using (DbCommand comm = conn.CreateCommand())
            {
                foreach (selectedUserPost item in list)
                {
                    item.resetMembers(comm);
                }
            }
        }
    }

    public static void resetListUserDeptMembers(List<selectedUserPost> list)
    {
        if (list == null || list.Count == 0)
        {
            return;
        }
        using (DbConnection conn = new norviNia.Core.Database.DatabaseHelper().CreateConnection())
        {
            conn.Open();
            using (DbCommand comm = conn.CreateCommand())
            {
                foreach (selectedUserPost item in list)
                {
                    item.resetUserDeptMembers(comm);
                }
            }
        }
    }
    /// <summary>
    /// The input is user IDs separated by '|'. Parts that are not numbers, and values of zero or
    /// less, are skipped, and a repeated user ID is kept once. Each accepted ID is looked up on its
    /// own through the (userOID, 0) constructor. For example, "5|x|5|-2|8" yields two entries, for
    /// users 5 and 8.
    /// </summary>
    public static List<selectedUserPost> createListByJustSelUserOIDString(string useroidstr)
    {
        List<selectedUserPost> list = new List<selectedUserPost>();
        if (useroidstr == null || useroidstr.Trim() == "")
        {
            return list;
        }
        useroidstr = useroidstr.Trim();
        string[] tsels = useroidstr.Split(new char[] { '|' });
        foreach (string sel in tsels)
        {
            long useroid;
            if (long.TryParse(sel, out useroid))
            {
                if (useroid <= 0)
                {
                    continue;
                }
                bool ise = false;
                for (int i = 0; i < list.Count; i++)
                {
                    if (useroid == list[i].userOID)
                    {//如果已经有了的话，那就
                        ise = true;
                        break;
                    }
                }
                if (!ise)
                {
                    selectedUserPost newsel = new selectedUserPost(useroid, 0);
                    list.Add(newsel);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// No database lookup happens here; each part is parsed as given. Entries that repeat a
    /// (userOID, postOID) pair are dropped, keeping the first. An empty part, as in "a||b", becomes
    /// an entry with both IDs 0, and is added once.
    /// </summary>
    public static List<selectedUserPost> createListBySelString(string allselstr)
    {
        List<selectedUserPost> list = new List<selectedUserPost>();
        if (allselstr == null || allselstr.Trim() == "")
        {
            return list;
        }
        allselstr = allselstr.Trim();
        string[] tsels = allselstr.Split(new char[] { '|' });
        foreach (string sel in tsels)
        {
            selectedUserPost newsel = new selectedUserPost(sel);
            //看一下在list中是否已经有了，这要避免人为反复添加的问题了
            bool ise = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (newsel.userOID == list[i].userOID && newsel.postOID == list[i].postOID)
                {//如果已经有了的话，那就
                    ise = true;
                    break;
                }
            }
            if (!ise)
            {
                list.Add(newsel);
            }
        }
        return list;
    }

    /// <summary>
    /// Joins the ToString forms with '|', so createListBySelString on the result rebuilds the same
    /// IDs and names. An empty list gives "".
    /// </summary>
    public static string getLisSelString(List<selectedUserPost> list)
    {//馈送的东西都是有效可用的
        string totsel = "";
        foreach (selectedUserPost item in list)
        {
            if (totsel == "")
            {
                totsel = item.ToString();
            }
            else
            {
                totsel = totsel + "|" + item.ToString();
            }
        }
        return totsel;
    }

    /// <summary>
    /// Joins only the user IDs with '|'. The result is the input format of
    /// createListByJustSelUserOIDString, which removes repeated IDs on the way back.
    /// </summary>
    public static string getListJustUserOIDString(List<selectedUserPost> list)
    {//馈送的东西都是有效可用的
        string useroidstr = "";
        foreach (selectedUserPost item in list)
        {
            if (useroidstr == "")
            {
                useroidstr = item.userOID.ToString();
            }
            else
            {
                useroidstr = useroidstr + "|" + item.userOID.ToString();
            }
        }
        return useroidstr;
    }

    /// <summary>
    /// Joins the two-part post:user forms, which the string constructor reads through its two-part
    /// branch.
    /// </summary>
    public static string getListJustPostOIDAndUserOIDString(List<selectedUserPost> list)
    {
        string selstr = "";
        foreach (selectedUserPost item in list)
        {
            if (selstr == "")
            {
                selstr = item.postOIDAndUserOID;
            }
            else
            {
                selstr = selstr + "|" + item.postOIDAndUserOID;
            }
        }
        return selstr;
    }

    /// <summary>
    /// The three-part form written here is read back by the constructor's three-part branch, with
    /// userName trimmed.
    /// </summary>
    public static string getListJustPostOIDUserOIDAndUserNameString(List<selectedUserPost> list)
    {
        string selstr = "";
        foreach (selectedUserPost item in list)
        {
            if (selstr == "")
            {
                selstr = item.postOIDAndUserOIDAndUserName;
            }
            else
            {
                selstr = selstr + "|" + item.postOIDAndUserOIDAndUserName;
            }
        }
        return selstr;
    }

    public static string getListUITexts(List<selectedUserPost> list, string sp)
    {
        string uitexts = "";
        foreach (selectedUserPost item in list)
        {
            if (uitexts == "")
            {
                uitexts = item.uiText;
            }
            else
            {
                // A null separator is treated as empty, so the texts are simply joined together.
                uitexts = uitexts + (sp == null ? "" : sp) + item.uiText;
            }
        }
        return uitexts;
    }

    /// <summary>
    /// Lists at most howmany names, joined with a full-width comma. When withct is set and the list
    /// is longer, the total count is appended. For example, with five entries and howmany 2 the
    /// result is "A，B…等共(5)位". With howmany 0 only the count part remains.
    /// </summary>
    public static string getListUserNamesDesc(List<selectedUserPost> list, int howmany, bool withct)
    {
        string uitexts = "";
        for (int i = 0; i < list.Count; i++)
        {
            if (i >= howmany)
            {
                break;
            }

            if (uitexts == "")
            {
                uitexts = list[i].userName;
            }
            else
            {
                uitexts = uitexts + "，" + list[i].userName;
            }
        }
        if (withct && list.Count > howmany)
        {
            uitexts = string.Format("{0}…等共({1})位", uitexts, list.Count);
        }
        return uitexts;
    }

    /// <summary>
    /// A linear scan that matches on both IDs; names are not compared.
    /// </summary>
    public static bool contains(List<selectedUserPost> list, long userOID, long postOID)
    {
        foreach (selectedUserPost item in list)
        {
            if (item.userOID == userOID && item.postOID == postOID)
            {
                return true;
            }
        }
        return false;
    }

    public static bool containsUser(List<selectedUserPost> list, long userOID)
    {
        foreach (selectedUserPost item in list)
        {
            if (item.userOID == userOID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The string is parsed first, and the entry is added only if its user and post pair is new.
    /// The method returns null for a duplicate, otherwise the added item.
    /// </summary>
    public static selectedUserPost add(List<selectedUserPost> list, string selstr)
    {
        selectedUserPost item = new selectedUserPost(selstr);
        if (contains(list, item.userOID, item.postOID))
        {
            return null;
        }
        list.Add(item);
        return item;
    }

    /// <summary>
    /// The duplicate check runs before construction, so nothing is built for a pair that is already
    /// present.
    /// </summary>
    public static selectedUserPost add(List<selectedUserPost> list, long userOID, string userName, long postOID, string postName, long postDeptOID, string postDeptNamePath)
    {
        if (contains(list, userOID, postOID))
        {
            return null;
        }
        selectedUserPost item = new selectedUserPost(userOID, userName, postOID, postName, postDeptOID, postDeptNamePath);
        list.Add(item);
        return item;
    }

    public static selectedUserPost add(List<selectedUserPost> list, long userOID, long postOID)
    {
        if (contains(list, userOID, postOID))
        {
            return null;
        }
        // Unlike the other overloads, this one goes through the constructor that runs
        // resetMembers, so adding queries the database.
        selectedUserPost item = new selectedUserPost(userOID, postOID);
        list.Add(item);
        return item;
    }

    public static selectedUserPost add(List<selectedUserPost> list, selectedUserPost obj)
    {
        if (contains(list, obj.userOID, obj.postOID))
        {
            return null;
        }
        // The caller's own instance is stored, not a copy, so later changes to obj show up in the
        // list.
        list.Add(obj);
        return obj;
    }

    /// <summary>
    /// The addByUser overloads allow one entry per user: a second post for the same userOID returns
    /// null and is not added.
    /// </summary>
    public static selectedUserPost addByUser(List<selectedUserPost> list, string selstr)
    {
        selectedUserPost item = new selectedUserPost(selstr);
        if (containsUser(list, item.userOID))
        {
            return null;
        }
        list.Add(item);
        return item;
    }

    public static selectedUserPost addByUser(List<selectedUserPost> list, long userOID, string userName, long postOID, string postName, long postDeptOID, string postDeptNamePath)
    {
        if (containsUser(list, userOID))
        {
            return null;
        }
        selectedUserPost item = new selectedUserPost(userOID, userName, postOID, postName, postDeptOID, postDeptNamePath);
        list.Add(item);
        return item;
    }

    public static selectedUserPost addByUser(List<selectedUserPost> list, long userOID, long postOID)
    {
        if (containsUser(list, userOID))
        {
            return null;
        }
        selectedUserPost item = new selectedUserPost(userOID, postOID);
        list.Add(item);
        return item;
    }

    public static selectedUserPost addByUser(List<selectedUserPost> list, selectedUserPost obj)
    {
        if (containsUser(list, obj.userOID))
        {
            return null;
        }
        list.Add(obj);
        return obj;
    }

    public static selectedUserPost getItem(List<selectedUserPost> list, long userOID, long postOID)
    {
        foreach (selectedUserPost item in list)
        {
            if (item.userOID == userOID && item.postOID == postOID)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Only the first matching entry is removed, and it is returned, or null if none matches. The
    /// class does not override Equals, so List.Remove removes this same instance.
    /// </summary>
    public static selectedUserPost remove(List<selectedUserPost> list, long userOID, long postOID)
    {
        selectedUserPost item = getItem(list, userOID, postOID);
        if (item != null)
        {
            list.Remove(item);
        }
        return item;
    }

    public static void removeUsers(List<selectedUserPost> list, long userOID)
    {
        // The matches are gathered first and removed in a second loop, because removing from a
        // List during its own foreach throws InvalidOperationException.
        List<selectedUserPost> datlist = new List<selectedUserPost>();
        foreach (selectedUserPost item in list)
        {
            if (item.userOID == userOID)
            {
                datlist.Add(item);
            }
        }
        foreach (selectedUserPost dat in datlist)
        {
            list.Remove(dat);
        }
    }

    public static selectedUserPost getFirstItemByUser(List<selectedUserPost> list, long userOID)
    {
        foreach (selectedUserPost item in list)
        {
            if (item.userOID == userOID)
            {
                return item;
            }
        }
        return null;
    }

    //最好是在Distinct之后使用它可保证所有的用户是独一无二的
    public static void sortByUserName(List<selectedUserPost> list)
    {
        if (list.Count == 0)
        {
            return;
        }
        // string.Compare uses the current culture, and List.Sort is not stable, so entries with
        // equal names may change their relative order.
        list.Sort(delegate (selectedUserPost u1, selectedUserPost u2)
        {
            return string.Compare(u1.userName, u2.userName);
        });
    }
    #endregion

}
