using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using SubSonic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorthwindTT.Tests
{
    /// <summary>
    /// A new SQLite database made from the shipped Northwind.sql, at the test App.config's Northwind connection string.
    /// </summary>
    public sealed class Database
    {
        public Database()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["Northwind"];
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            File.Delete("northwind-tests.db");
            using (DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = File.ReadAllText("Northwind.sql");
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads the record's row with that value in the column, through GetSelectCommand and LoadAndCloseReader.
        /// </summary>
        public static T Load<T>(string column, object value) where T : IActiveRecord, new()
        {
            T record = new T();
            QueryCommand select = record.GetSelectCommand();
            select.CommandSql += " WHERE [" + column + "] = @value";
            select.AddParameter("@value", value, record.GetDBType(column));
            record.LoadAndCloseReader(DataService.GetReader(select));
            return record;
        }
    }
}
