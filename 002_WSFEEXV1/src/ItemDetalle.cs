namespace WSFEEXV1
{
	/// <summary>
	/// One item line of a ComprobanteRespuesta.
	/// </summary>
	public class ItemDetalle
	{
	}
}
