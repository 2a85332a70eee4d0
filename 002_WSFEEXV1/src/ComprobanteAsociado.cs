/*
 * Identifies a referenced voucher by type, point of sale and number, each a plain property over a
 * private field that starts at zero and is never validated.
 */
using System;

namespace WSFEEXV1
{
	public class ComprobanteAsociado
	{
		private Int16 _CBte_tipo;
		public Int16 CBte_tipo
		{
			get { return _CBte_tipo; }
			set { _CBte_tipo = value; }
		}

		private Int16 _Cbte_punto_vta;
		public Int16 Cbte_punto_vta
		{
			get { return _Cbte_punto_vta; }
			set { _Cbte_punto_vta = value; }
		}

		private long _Cbte_nro;
		public long Cbte_nro
		{
			get { return _Cbte_nro; }
			set { _Cbte_nro = value; }
		}

	}

}
