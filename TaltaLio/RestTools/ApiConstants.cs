namespace TaltaLio.RestTools
{
    /// <summary>
    /// Address of the back end and its endpoints, relative to BaseUri. The back end takes its
    /// routes from these constants too.
    /// </summary>
    public static class ApiConstants
    {
        public const string BaseUri = "http://localhost:5000/";

        public const string ScriptsCategoryEndpoint = "api/scripts/categories";
        public const string CustomersEndpoint = "api/customers";
        public const string ScriptsEndpoint = "api/scripts";
        public const string UpdateRunsEndpoint = "api/scripts/runs";
        public const string ErrorLogEndpoint = "api/errorlog";
        public const string DeactivateEndpoint = "api/scripts/deactivate";
    }
}
