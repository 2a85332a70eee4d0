using System;
using System.Data;
using System.Data.SqlClient;
using Alpha.Util.Log;

namespace Alpha.Persistence.Connection
{
    public class DaoBase
    {
        private IDaoSqlConnection _connection;

        /// <summary>
        /// The failure kept by setError, null when the last call went well.
        /// </summary>
        protected string _message;

        public void setConnection(IDaoSqlConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// A stored procedure command on the shared connection, opened when it was closed.
        /// </summary>
        protected SqlCommand getSqlCommandSP(string name)
        {
            _message = null;
            SqlCommand cmd = new SqlCommand(name, _connection.getConnection());
            cmd.CommandType = CommandType.StoredProcedure;
            return cmd;
        }

        protected void closeConnection()
        {
            _connection.closeConnection();
        }

        protected void closeCmd(SqlCommand cmd)
        {
            if (cmd != null) cmd.Dispose();
        }

        protected void closeDataReader(SqlDataReader dr)
        {
            if (dr != null) dr.Close();
        }

        protected void setError(Exception ex, string message)
        {
            _message = message + ex.Message;
        }

        /// <summary>
        /// Logs the failure kept by setError, if any, and forgets it.
        /// </summary>
        protected void checkOK()
        {
            if (_message != null) MyLog.getLog().Error("Error:" + _message);
            _message = null;
        }
    }
}
