// Stand-in for the interop types of Word (Microsoft.Office.Interop.Word) and of WPS, the office programs whose
// documents the form designer's print view opens inside the Office document-frame control. Neither program nor
// the control is on these machines, so no object of these types is ever handed out; only the members the print
// view calls are declared.
namespace Microsoft.Office.Interop.Word
{
	public enum WdPaperSize { }
	public enum WdOrientation { wdOrientPortrait, wdOrientLandscape }
	public enum WdProtectionType { wdAllowOnlyReading }

	public interface Application
	{
		string Version { get; }
		float CentimetersToPoints(float Centimeters);
	}

	public interface PageSetup
	{
		WdPaperSize PaperSize { get; set; }
		WdOrientation Orientation { get; set; }
		float PageWidth { get; set; }
		float PageHeight { get; set; }
		float TopMargin { get; set; }
		float BottomMargin { get; set; }
		float LeftMargin { get; set; }
		float RightMargin { get; set; }
	}

	public interface Document
	{
		Application Application { get; }
		PageSetup PageSetup { get; }
		void Protect(WdProtectionType Type, ref object NoReset, ref object Password, ref object UseIRM, ref object EnforceStyleLock);
		void PrintPreview();
		void ClosePrintPreview();
	}
}

namespace WPS
{
	public enum WpsPaperSize { }
	public enum WpsOrientation { wpsOrientPortrait, wpsOrientLandscape }
	public enum WpsProtectionType { wpsAllowOnlyReading }

	public interface Application
	{
		string Version { get; }
		float CentimetersToPoints(float Centimeters);
	}

	public interface PageSetup
	{
		WpsPaperSize PaperSize { get; set; }
		WpsOrientation Orientation { get; set; }
		float PageWidth { get; set; }
		float PageHeight { get; set; }
		float TopMargin { get; set; }
		float BottomMargin { get; set; }
		float LeftMargin { get; set; }
		float RightMargin { get; set; }
	}

	public interface Document
	{
		Application Application { get; }
		PageSetup PageSetup { get; }
		void Protect(WpsProtectionType Type, ref object NoReset, ref object Password, ref object UseIRM, ref object EnforceStyleLock);
		void ClosePrintPreview();
	}
}
