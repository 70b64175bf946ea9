// Stand-in for System.Web.Optimization (Microsoft.AspNet.Web.Optimization), which no registry here serves:
// only the members that Global.asax.cs and BundleConfig use. It holds no bundles and minifies nothing.
namespace System.Web.Optimization
{
    public class BundleCollection
    {
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }
}
