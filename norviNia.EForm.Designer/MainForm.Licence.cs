using System;

namespace norviNia.EForm.Designer
{
    public partial class MainForm
    {
        // The constructor reads the licence values under key names that it keeps encoded and decodes through these
        // converters. The decoding is not in the repository and is not written here: each converter refuses, the
        // constructor's own catch keeps the values unset, and the designer runs as a trial, as with no licence.
        private static Converter<int, byte> f, g, h;

        private static byte j(int value) { throw new NotSupportedException(); }
        private static byte k(int value) { throw new NotSupportedException(); }
        private static byte l(int value) { throw new NotSupportedException(); }
    }
}
