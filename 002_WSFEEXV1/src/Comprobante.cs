/*
 * Holds one voucher's input data as public mutable fields with no validation; dates are plain
 * strings in whatever format the caller supplies.
 */
using System;

namespace WSFEEXV1
{
	public class Comprobante
	{
		public long Id;
		public Int16 Tipo_cbte;
		public string Fecha_cbte;
		public Int16 Punto_vta;
		public long Cbt_nro;
		public Int16 Tipo_expo;
		public Int16 Dst_cmp;
		public string Cliente;
		public Int64 Cuit_pais_cliente;
		public string Domicilio_cliente;
		public string ID_impositivo;
		public string Moneda_ID;
		public decimal Moneda_Ctz;
		public string Obs_comerciales;
		public decimal Imp_total;
		public string Obs;
		public string Forma_pago;
		public string Incoterms;
		public string Incoterms_Ds;
		public Int16 Idioma_cbte;
		public string Fecha_pago;
		/// <summary>
		/// Unlike the other strings, which start null, this one starts empty.
		/// </summary>
		public string Permiso_existente = "";

	}
}
