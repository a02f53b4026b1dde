// Stand-in for System.Web.Http.Cors.EnableCorsAttribute of the package Microsoft.AspNet.WebApi.Cors,
// which NuGet does not serve here. It only marks wsMain and its web methods; nothing reads it.
namespace System.Web.Http.Cors
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class EnableCorsAttribute : Attribute
    {
        public EnableCorsAttribute(string origins, string headers, string methods)
        {
        }
    }
}
