// Stand-in for SubSonic (no registry here serves it): providers named by the calling program's
// connection strings, and the one member that runs a QueryCommand through ADO.NET.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace SubSonic
{
    /// <summary>
    /// A data source named by a connection string of the calling program's .config. Its
    /// providerName names the ADO.NET factory (DbProviderFactories), such as Mono.Data.Sqlite.
    /// </summary>
    public class DataProvider
    {
        public DataProvider(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// A new, closed connection; the connection string is looked up now, not when the provider is made.
        /// </summary>
        public DbConnection CreateConnection()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[Name];
            if (settings == null)
                throw new ConfigurationErrorsException("No connection string named '" + Name + "' in the program's .config.");

            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }
    }

    public static class DataService
    {
        private static readonly Dictionary<string, DataProvider> providers = new Dictionary<string, DataProvider>();

        /// <summary>
        /// The provider of that name.
        /// </summary>
        public static DataProvider GetInstance(string providerName)
        {
            lock (providers)
            {
                DataProvider provider;
                if (!providers.TryGetValue(providerName, out provider))
                    providers[providerName] = provider = new DataProvider(providerName);
                return provider;
            }
        }

        /// <summary>
        /// Runs the command on its provider and answers its reader; closing the reader closes the connection.
        /// </summary>
        public static IDataReader GetReader(QueryCommand cmd)
        {
            DbConnection connection = cmd.Provider.CreateConnection();
            try
            {
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = cmd.CommandSql;
                foreach (QueryParameter p in cmd.Parameters)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = p.ParameterName;
                    parameter.DbType = p.DataType;
                    parameter.Value = p.ParameterValue ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }

                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }
    }
}
