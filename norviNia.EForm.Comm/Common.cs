/*
 * Static helpers for the form designer that show notice boxes, open an assembly's configuration,
 * look up the local address, issue time-based control numbers and work on MSHTML elements. The
 * methods are independent, except that GetHostIP calls GetFirstIP. The only shared state is the
 * last number RandFromTime issued, and a lock guards it.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using mshtml;

namespace norviNia.EForm.Comm
{
	/// <summary>
	/// 表单设计的公共方法：提示、程序集的配置、本机地址、按时间生成的控件编号、页面元素的操作
	/// </summary>
	public class Common
	{
		/// <summary>
		/// Guards _lastRand so two threads never receive the same number.
		/// </summary>
		private static readonly object _randLock = new object();
		private static long _lastRand;

		public static void MessageShow(string message)
		{
			MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 类型所在程序集的配置（程序集文件名加 .config）
		/// </summary>
		public static Configuration Config(Type type)
		{
			return ConfigurationManager.OpenExeConfiguration(type.Assembly.Location);
		}

		/// <summary>
		/// 本机的第一个地址（BaseHelper.GetFirstIP）
		/// </summary>
		public static string GetFirstIP(bool allowIPv6)
		{
			return norviNia.Utility.BaseHelper.GetFirstIP(allowIPv6);
		}

		public static string GetHostIP()
		{
			return GetFirstIP(false);
		}

		/// <summary>
		/// 按时间生成的 11 位数字，每次调用都比上一次大，用作新控件的编号
		/// </summary>
		public static string RandFromTime()
		{
			lock (_randLock)
			{
				long value = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond % 100000000000L;
				// If two calls in one millisecond both read 12345678901, they return 12345678901
				// and 12345678902; if the clock is set back, the values still rise.
				if (value <= _lastRand) value = _lastRand + 1;
				_lastRand = value;
				return value.ToString("00000000000");
			}
		}

		/// <summary>
		/// 将控件归入下拉框中选定的域：先从原来的域中移出，域名称为空时不归入任何域
		/// </summary>
		public static void SetDomain(FormExtHost extHost, ComboBox comboBox, HtmlControlType controlType, IHTMLElement element)
		{
			if (extHost == null || element == null || element.id == null || element.id == string.Empty) return;
			string domainName = comboBox.Text.Trim();
			foreach (DomainItem item in extHost.DomainList.DomainInfoList)
			{
				// Removes the id from every other domain, so an empty name leaves the control in
				// no domain at all.
				if (item.Name != domainName) item.ControlInfoList.Remove(element.id);
			}
			if (domainName != string.Empty) extHost.DomainList.SetDomain(domainName, element.id, controlType);
		}

		/// <summary>
		/// 元素所在的表格，不在表格中时为 null
		/// </summary>
		public static IHTMLElement getParentHtmlTable(IHTMLElement element)
		{
			// The search starts at the parent, so a TABLE element that is passed in is never
			// returned itself.
			for (IHTMLElement el = element == null ? null : element.parentElement; el != null; el = el.parentElement)
			{
				if (el.tagName.ToUpper() == "TABLE") return el;
			}
			return null;
		}

		/// <summary>
		/// 归档用的表单页面：去掉页面中的脚本
		/// </summary>
		public static string GetArchivesData(string html)
		{
			if (html == null) return null;
			// Lazily matches up to the first closing tag, across line breaks:
			// "<p>a</p><SCRIPT>x</script ><p>b</p>" becomes "<p>a</p><p>b</p>".
			return System.Text.RegularExpressions.Regex.Replace(html, @"<script\b[\s\S]*?</script\s*>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}

		public static void removeElement(IHTMLElement element)
		{
			IHTMLDOMNode node = (IHTMLDOMNode)element;
			// A null element, or one with no parent, is left as it is.
			if (node != null && node.parentNode != null) node.parentNode.removeChild(node);
		}
	}
}
