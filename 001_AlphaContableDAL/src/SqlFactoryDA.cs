/*
 * Lazily builds and caches one data source, one connection and one ClientesDA in static fields
 * shared across the process. Each getter first calls loadDataSource, so the data source exists
 * before a new connection receives it. getClientesDA wires its ClientesDA to the same cached
 * connection.
 */
using System;
using Alpha.Persistence.Connection;
using Alpha.Contable.DAL.DA;
using System.IO;

namespace Alpha.Contable.DAL
{
    public class SqlFactoryDA 
    {

        private static DaoSqlConnection _conn;

        private static IDataSource _dataSource;

        private static ClientesDA _clientesDA;

        

        public static void loadDataSource()
        {

            // The configuration path is chosen only on the first call, so a file added or removed
            // later is not seen.
            if (_dataSource == null)
            {
                _dataSource = new DataSourceDam();
                _dataSource.NombreEntidad = "CONTABLE";
                // Prefers dataaccessconfigContable.INI in the program's folder under Program Files
                // and falls back to dataaccessconfig.INI in that folder when it is absent.
                if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Alpha 2000\\dataaccessconfigContable.INI")))
                {
                    _dataSource.RutaDac = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Alpha 2000\\dataaccessconfigContable.INI");
                }
                else
                {
                    _dataSource.RutaDac = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Alpha 2000\\dataaccessconfig.INI");
                }
                Alpha.Util.Log.MyLog.getLog().Info("RutaDac:" + _dataSource.RutaDac);
                Alpha.Util.Log.MyLog.getLog().Info("SpecialFolder.ProgramFiles:" + Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            }
        }


        public static IDaoSqlConnection getConnection()
        {
            loadDataSource();
            if (_conn == null)
            {
                _conn = new DaoSqlConnection();
                _conn.setDataSource(_dataSource);
            }
            return _conn;
        }

        public static ClientesDA getClientesDA()
        {
            loadDataSource();
            if (_clientesDA == null)
            {
                _clientesDA = new ClientesDA();
                // Later calls return this same instance, so all callers share one ClientesDA and
                // its connection.
                _clientesDA.setConnection(getConnection());
            }
            return _clientesDA;
        }

        
    }
}
