using INISettings;

namespace Alpha.Persistence.Connection
{
    /// <summary>
    /// Data source read from the INI file at RutaDac: key ConnectionString of the section
    /// named NombreEntidad.
    /// </summary>
    public class DataSourceDam : IDataSource
    {
        public string NombreEntidad { get; set; }

        public string RutaDac { get; set; }

        public string getConnectionString()
        {
            return new INIFile(RutaDac).getValue(NombreEntidad, "ConnectionString", "");
        }
    }
}
