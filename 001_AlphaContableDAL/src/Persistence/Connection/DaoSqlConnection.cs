using System.Data;
using System.Data.SqlClient;

namespace Alpha.Persistence.Connection
{
    /// <summary>
    /// The one SqlConnection that every DA shares, made from the data source on first use.
    /// </summary>
    public class DaoSqlConnection : IDaoSqlConnection
    {
        private IDataSource _dataSource;
        private SqlConnection _connection;

        public void setDataSource(IDataSource dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// Returns the connection, opened when it was closed.
        /// </summary>
        public SqlConnection getConnection()
        {
            if (_connection == null)
            {
                _connection = new SqlConnection(_dataSource.getConnectionString());
            }
            if (_connection.State == ConnectionState.Closed)
            {
                _connection.Open();
            }
            return _connection;
        }

        public void closeConnection()
        {
            if (_connection != null) _connection.Close();
        }
    }
}
