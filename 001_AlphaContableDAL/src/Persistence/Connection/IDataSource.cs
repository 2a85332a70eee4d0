/*
 * Supplies the connection string that DaoSqlConnection needs before it creates its connection.
 */
namespace Alpha.Persistence.Connection
{
    public interface IDataSource
    {
        string NombreEntidad { get; set; }

        string RutaDac { get; set; }

        string getConnectionString();
    }
}
