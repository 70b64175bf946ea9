using System.Web.Optimization;

namespace Online_Ralrorio_Reservation_System
{
    public class BundleConfig
    {
        // The pages load no script or style library, so there is nothing to bundle.
        public static void RegisterBundles(BundleCollection bundles)
        {
        }
    }
}
