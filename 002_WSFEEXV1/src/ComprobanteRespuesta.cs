/*
 * Carries a voucher together with the fields returned for it and its detail items; it mirrors
 * Comprobante but stores Punto_vta as Int32 and has no Fecha_pago.
 */
using System;
using System.Collections.Generic;

namespace WSFEEXV1
{
	public class ComprobanteRespuesta
	{
		public long   Id;
		public Int16  Tipo_cbte;
		public string Fecha_cbte;

		public Int32 Punto_vta;
		public long  Cbt_nro;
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

		/// <summary>
		/// Result strings start empty, not null.
		/// </summary>
		public string Cae = "";
		public string Fech_venc_Cae = "";
		public string Resultado = "";
		public string Motivo_Obs = "";
		public string Permiso_existente = "";
		private List<ItemDetalle> _listItemDetalle = new List<ItemDetalle>();
		public List<ItemDetalle> ListItemDetalle
		{
			// Returns the live list, so callers can add or remove items directly, not only through
			// AddItemDetalle.
			get { return _listItemDetalle; }
		}
		public void AddItemDetalle(ItemDetalle itemDetalle)
		{
			_listItemDetalle.Add(itemDetalle);
		}
	}
}
