/*
 * Holds a currency's exchange rate for a date, kept as a plain string; no property validates its
 * value.
 */
namespace WSFEEXV1
{
	public class CotizacionMoneda
	{
		private string _IdMoneda;
		public string IdMoneda
		{
			get { return _IdMoneda; }
			set { _IdMoneda = value; }
		}

		private string _Fecha;
		public string Fecha
		{
			get { return _Fecha; }
			set { _Fecha = value; }
		}

		private decimal _Cotizacion;
		public decimal Cotizacion
		{
			get { return _Cotizacion; }
			set { _Cotizacion = value; }
		}

	}


}
