// Stand-in for the missing framework's service id constants: RENLAVO.DBGL.Services.
namespace RENLAVO.DBGL
{
    public static class Services
    {
        public const string ParametersManagerServices = "ParametersManagerServices";
    }
}
