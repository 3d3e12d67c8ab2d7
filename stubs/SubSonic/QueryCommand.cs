// Stand-in for SubSonic (no registry here serves it): a command's SQL, parameters and provider.
using System.Collections.Generic;
using System.Data;

namespace SubSonic
{
    public class QueryParameter
    {
        public string ParameterName { get; set; }

        public object ParameterValue { get; set; }

        public DbType DataType { get; set; }
    }

    /// <summary>
    /// SQL to run on a provider; its values always travel as parameters.
    /// </summary>
    public class QueryCommand
    {
        private readonly List<QueryParameter> parameters = new List<QueryParameter>();

        public QueryCommand(string sql, DataProvider provider)
        {
            CommandSql = sql;
            Provider = provider;
        }

        public string CommandSql { get; set; }

        public DataProvider Provider { get; private set; }

        public List<QueryParameter> Parameters
        {
            get { return parameters; }
        }

        public void AddParameter(string parameterName, object value, DbType dataType)
        {
            parameters.Add(new QueryParameter { ParameterName = parameterName, ParameterValue = value, DataType = dataType });
        }
    }
}
