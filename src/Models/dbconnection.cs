using System.Configuration;
using System.Data.Common;

namespace welleNia.Models
{
    // The connection that the data contexts share: the "projects" connection string in Web.config,
    // made by the provider that its providerName names.
    public static class dbconnection
    {
        public static DbConnection create()
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["projects"];
            DbConnection connection = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            connection.ConnectionString = setting.ConnectionString;
            return connection;
        }
    }
}
