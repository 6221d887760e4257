/*
 * Choice lists for the icon, buttons and result of a MessageForm.
 */
using System;
using System.Windows.Forms;
using System.Media;

namespace norviNia.Utility.Windows
{
    public enum MessageFormIcon
    {
        None, Information, Error, Warning, Question
    }

    public enum MessageFormResult
    {
        None, Yes, Allyes, No, Allno, Ok, Cancel, Abort, Ignore, Retry
    }

    /// <summary>
    /// Each button is a distinct bit, so buttons combine with OR; for example, Yes | No is 9.
    /// </summary>
    [FlagsAttribute]
    public enum MessageFormButtons
    {
        None = 0, Yes = 1, Allyes = 4, No = 8, Allno = 16, Ok = 64, Cancel = 128, Abort = 256, Ignore = 1024, Retry = 2048
    }
}
