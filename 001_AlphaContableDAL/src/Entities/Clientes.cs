/*
 * Holds one customer row as three settable properties with no validation, filled column by column
 * by ClientesDA.loadClientes.
 */
namespace Alpha.Contable.DAL.Entities
{
    public class Clientes
    {        
        private int _generadorid;
        private string _Nombre;
        private string _Direccion;
                
        public int generadorid
        {
            get
            {
                return _generadorid;
            }

            set
            {
                _generadorid = value;
            }
        }

        public string Nombre
        {
            get
            {
                return _Nombre;
            }

            set
            {
                _Nombre = value;
            }
        }

        public string Direccion
        {
            get
            {
                return _Direccion;
            }

            set
            {
                _Direccion = value;
            }
        }
        /// <summary>
        /// Returns only the name, so this is null when Nombre was never set or its column was NULL.
        /// </summary>
        public override string ToString()
        {
            return this._Nombre;
        }

    }
}
