// Stand-in for the maker's activation service, a licence server that cannot be had here. It
// always refuses: no serial and activation number pair registers the program through it.
namespace WindowsFormsApplication5.Activation
{
    public static class ActivationService
    {
        /// <summary>True when the activation number is valid for the serial number; here never.</summary>
        public static bool Verify(string serialNo, string activationNo)
        {
            return false;
        }
    }
}
