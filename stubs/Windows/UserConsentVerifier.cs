// Stand-in for Windows.Security.Credentials.UI of the Windows Runtime (Windows Hello sign-in),
// which a .NET Framework build here cannot reference. A sign-in service is not rebuilt: this plain
// stand-in answers that no verifier device is present, so the program's callers take their
// "not available" and "not verified" paths.
using System.Threading.Tasks;

namespace Windows.Security.Credentials.UI
{
    public enum UserConsentVerifierAvailability
    {
        Available,
        DeviceNotPresent
    }

    public enum UserConsentVerificationResult
    {
        Verified,
        DeviceNotPresent
    }

    public static class UserConsentVerifier
    {
        public static Task<UserConsentVerifierAvailability> CheckAvailabilityAsync()
        {
            return Task.FromResult(UserConsentVerifierAvailability.DeviceNotPresent);
        }

        public static Task<UserConsentVerificationResult> RequestVerificationAsync(string message)
        {
            return Task.FromResult(UserConsentVerificationResult.DeviceNotPresent);
        }
    }
}
