/*
 * The connection shared by DAs: DaoBase builds commands on it, then closes it.
 */
using System.Data.SqlClient;

namespace Alpha.Persistence.Connection
{
    public interface IDaoSqlConnection
    {
        SqlConnection getConnection();

        void closeConnection();
    }
}
