using System;
using WSFEEXV1;

namespace Example
{
	/// <summary>
	/// Runs the libraries' jobs from the command line.
	/// </summary>
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length == 2 && args[0] == "config")
			{
				Configuracion configuracion = new Configuracion(args[1]);
				Console.WriteLine("UrlWSAA=" + configuracion.UrlWSAA);
				Console.WriteLine("UrlWSFEEX=" + configuracion.UrlWSFEEX);
				Console.WriteLine("PathTAXML=" + configuracion.PathTAXML);
				Console.WriteLine("PathLogServer=" + configuracion.PathLogServer);
				Console.WriteLine("CertificadoPath=" + configuracion.CertificadoPath);
				return 0;
			}
			Console.Error.WriteLine("usage: Example.exe config <cuit>");
			return 1;
		}
	}
}
