// Stand-in for the Sign in with Apple plug-in (AppleAuth): this platform does not support Apple sign-in.
namespace AppleAuth
{
    public class AppleAuthManager
    {
        public static bool IsCurrentPlatformSupported
        {
            get { return false; }
        }
    }
}
