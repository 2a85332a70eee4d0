/*
 * Dispatches on the arguments. "config" prints the settings that Configuracion holds for the given
 * key, "clientes" prints every customer, and "cliente" prints one customer by id. Any other
 * arguments print the usage line. Returns 0 on success and 1 on a failed read, a missing customer
 * or bad usage.
 */
using System;
using System.Collections.Generic;
using Alpha.Contable.DAL;
using Alpha.Contable.DAL.Entities;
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
			if (args.Length == 1 && args[0] == "clientes")
			{
				// The tests show selectAll gives null when the read fails, so null is reported as
				// an error and not treated as an empty customer list.
				List<Clientes> clientes = SqlFactoryDA.getClientesDA().selectAll();
				if (clientes == null)
				{
					Console.WriteLine("The customers could not be read.");
					return 1;
				}
				clientes.ForEach(print);
				return 0;
			}
			if (args.Length == 2 && args[0] == "cliente")
			{
				// int.Parse throws on a non-numeric id. A null result means there is no such row
				// or the read failed.
				Clientes cliente = SqlFactoryDA.getClientesDA().selectById(int.Parse(args[1]));
				if (cliente == null)
				{
					Console.WriteLine("There is no customer " + args[1] + ".");
					return 1;
				}
				print(cliente);
				return 0;
			}
			Console.Error.WriteLine("usage: Example.exe config <cuit> | clientes | cliente <id>");
			return 1;
		}

		private static void print(Clientes cliente)
		{
			// Columns are separated by tabs, and a null Direccion concatenates as empty text.
			Console.WriteLine(cliente.generadorid + "\t" + cliente.Nombre + "\t" + cliente.Direccion);
		}
	}
}
