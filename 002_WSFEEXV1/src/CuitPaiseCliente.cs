/*
 * Pairs a numeric code with its description; the constructor sets both, and the public setters
 * still allow either to change afterwards.
 */
namespace WSFEEXV1
{
	public class CuitPaiseCliente
	{
		public CuitPaiseCliente(long codigo, string descripcion)
		{
			_codigo = codigo;
			_descripcion = descripcion;
		}

		private long _codigo;
		public long Codigo
		{
			get { return _codigo; }
			set { _codigo = value; }
		}

		private string _descripcion;
		public string Descripcion
		{
			get { return _descripcion; }
			set { _descripcion = value; }
		}
	}
}
