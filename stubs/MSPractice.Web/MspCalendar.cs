// Stand-in for MSPractice.Web's MspCalendar (third-party date box, not served here): a text box of a date
// "yyyy-MM-dd" posted back with the form; SelectedDate is DateTime.MinValue while no date is given.
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MSPractice.Web.UI.WebControls
{
    public class MspCalendar : WebControl, IPostBackDataHandler
    {
        public MspCalendar() : base(HtmlTextWriterTag.Input) { }

        public bool AutoPosition { get; set; }

        public DateTime SelectedDate
        {
            get { object o = ViewState["SelectedDate"]; return o == null ? DateTime.MinValue : (DateTime)o; }
            set { ViewState["SelectedDate"] = value; }
        }

        public bool HasDateValue
        {
            get { return SelectedDate != DateTime.MinValue; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, HasDateValue ? SelectedDate.ToString("yyyy-MM-dd") : "");
            base.AddAttributesToRender(writer);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            DateTime dt;
            string text = (postCollection[postDataKey] ?? "").Trim();
            SelectedDate = DateTime.TryParse(text, out dt) ? dt.Date : DateTime.MinValue;
            return false;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
