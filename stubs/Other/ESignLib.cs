// Stands in for ESignLib (a separately deployed e-signature library, loaded from the "ESignLib" folder;
// not served by any registry). No signing library is present: InitLib fails with ErrorStr/ErrorCode set,
// and the other calls fail the same way, so callers report the error and sign nothing.
namespace ESignLib
{
    public class ESign
    {
        private const string NotAvailable = "ESignLib is not available: no e-signature library is installed.";

        public string ErrorStr { get; private set; } = string.Empty;
        public int ErrorCode { get; private set; }

        public bool InitLib(string path)
        {
            ErrorCode = -1;
            ErrorStr = NotAvailable;
            return false;
        }

        public void ClearPrivKey() { }

        public bool ReadPrivKeyFromFile(string path, string password) { return Fail(); }

        public bool SignFile(string fileName, bool asNewFile) { return Fail(); }

        private bool Fail()
        {
            ErrorCode = -1;
            ErrorStr = NotAvailable;
            return false;
        }
    }
}

namespace ESignLib.Extensions
{
    /// <summary>Placeholder so that <c>using ESignLib.Extensions;</c> resolves.</summary>
    internal static class NamespacePlaceholder { }
}
