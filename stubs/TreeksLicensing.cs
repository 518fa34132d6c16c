// Stand-in for TreeksLicensingLibrary2, the maker's licensing library and its licence server.
// It always refuses: there is never a licence, and no key is ever activated.
namespace TreeksLicensingLibrary2.EasyIntegration
{
    public sealed class LicenseDetails
    {
        public bool IsDemo { get; } = true;
    }

    public sealed class TLLInterface
    {
        public TLLInterface(byte[] publicKey, string productId)
        {
        }

        public LicenseDetails MyLicense
        {
            get { return null; }
        }

        public bool ActivateKey(string key)
        {
            return false;
        }
    }
}
