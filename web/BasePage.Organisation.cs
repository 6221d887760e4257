using System.Web.UI.WebControls;
using norviNia.EConsole.Business;

/// <summary>
/// The console pages' form helpers, as the console's other base page (Base) has them: the
/// pick boxes (a text box and the hidden field "&lt;ID&gt;Value"), code-table drop-down lists,
/// the post's department and the saved list filter.
/// </summary>
public partial class BasePage
{
    protected void SetDropSelByValue(DropDownList adrpList, string aValue)
    {
        adrpList.SelectedIndex = adrpList.Items.IndexOf(adrpList.Items.FindByValue(aValue));
    }

    /// <summary>
    /// Items from TablesBll.GetFKeyValues, a comma list of "text:value" or bare texts.
    /// </summary>
    protected void BindDropDownListByDictionary(DropDownList adrpList, string aTableName, string aField)
    {
        string vals = "";
        try
        {
            vals = new TablesBll().GetFKeyValues(aTableName, aField);
        }
        catch { }
        string[] strs = vals.Split(',');
        adrpList.Items.Clear();
        for (int i = 0; i < strs.Length; i++)
        {
            if (strs[i].IndexOf(':') != -1)
            {
                adrpList.Items.Add(new ListItem(strs[i].Split(':')[0], strs[i].Split(':')[1]));
            }
            else
            {
                adrpList.Items.Add(new ListItem(strs[i], strs[i]));
            }
        }
    }

    protected void SetSelTextCtrlTextValue(TextBox SelTextCtrl, string aText, string aValue)
    {
        SelTextCtrl.Text = aText;
        HiddenField tmpHidden = this.FindControl(SelTextCtrl.ID + "Value") as HiddenField;
        if (tmpHidden != null)
        {
            tmpHidden.Value = aValue;
        }
    }

    protected string GetSelTextCtrl(TextBox SelTextCtrl)
    {
        HiddenField tmpHidden = this.FindControl(SelTextCtrl.ID + "Value") as HiddenField;
        if (tmpHidden != null)
        {
            return tmpHidden.Value.Trim();
        }
        return SelTextCtrl.Text.Trim();
    }

    public long PostDep
    {
        get { return long.Parse(GetParaValue("PostDep")); }
    }

    /// <summary>
    /// Puts a saved filter "controlID:value|controlID:value" back into its text boxes and lists.
    /// </summary>
    protected void SetFilterCtrlValue(string aFilter)
    {
        foreach (string pair in aFilter.Split('|'))
        {
            int i = pair.IndexOf(':');
            if (i < 0)
            {
                continue;
            }
            System.Web.UI.Control ctrl = this.FindControl(pair.Substring(0, i));
            string val = pair.Substring(i + 1);
            if (ctrl is TextBox)
            {
                ((TextBox)ctrl).Text = val;
            }
            else if (ctrl is ListControl)
            {
                ListControl list = (ListControl)ctrl;
                list.SelectedIndex = list.Items.IndexOf(list.Items.FindByValue(val));
            }
        }
    }
}
