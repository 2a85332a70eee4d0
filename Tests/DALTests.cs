/*
 * Checks ClientesDA end to end. The first test runs against a Python server script from stubs that
 * is loaded with two rows. The second runs against a port nothing listens on, where every read
 * gives null and logs an error.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Alpha.Contable.DAL;
using Alpha.Contable.DAL.DA;
using Alpha.Persistence.Connection;
using Xunit;

namespace Tests
{
	public class DALTests
	{
		private static string connectionString(int port)
		{
			// INI text with a CONTABLE section whose ConnectionString points at a loopback port.
			// Connect Timeout=1 keeps the failing connections quick.
			return "[CONTABLE]\nConnectionString=Data Source=127.0.0.1," + port + ";User ID=sa;Password=sa;Connect Timeout=1\n";
		}

		private static int closedPort()
		{
			// Port 0 lets the system pick a free port. Stopping the listener at once leaves a port
			// with nothing listening on it.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		[Fact]
		public void sqlFactoryDAReadsCustomersThroughTheContableSettings()
		{
			string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
			WSFEEXV1Tests.enterTempDirectory("data.sql",
				"INSERT INTO Clientes VALUES (1, 'Uno', 'Calle 1');\nINSERT INTO Clientes VALUES (2, 'Dos', NULL);\n");
			ProcessStartInfo start = new ProcessStartInfo("python3", "\"" + root + "/stubs/sqlserver.py\" 0 \"" + root +
				"/001_AlphaContableDAL/sql/Clientes.sql\" data.sql");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			using (Process server = Process.Start(start))
			{
				try
				{
					// The script prints its chosen port as its first output line.
					int port = int.Parse(server.StandardOutput.ReadLine());
					// Only the Contable file reaches the server, and the other file points at a
					// closed port, so the asserts pass only if SqlFactoryDA reads the Contable
					// settings.
					WSFEEXV1Tests.enterTempDirectory("Alpha 2000\\dataaccessconfigContable.INI", connectionString(port),
						"Alpha 2000\\dataaccessconfig.INI", connectionString(closedPort()));
					// MONO_IOMAP opens a literal "Alpha 2000\\..." file only where a folder "Alpha 2000" exists.
					Directory.CreateDirectory("Alpha 2000");

					ClientesDA da = SqlFactoryDA.getClientesDA();
					var clientes = da.selectAll();
					// Row 2 has a NULL Direccion, which concatenates as empty and leaves a
					// trailing space.
					Assert.Equal(new[] { "1 Uno Calle 1", "2 Dos " },
						clientes.ConvertAll(c => c.generadorid + " " + c.Nombre + " " + c.Direccion));
					Assert.Null(clientes[1].Direccion);
					Assert.Equal("Uno", da.selectById(1).Nombre);
					// Id 3 has no row, so the result is null. The following lookup of 2 shows the
					// DA still reads after an empty result.
					Assert.Null(da.selectById(3));
					Assert.Equal("Dos", da.selectById(2).Nombre);
				}
				finally
				{
					// Runs even when an assert fails, so the server process does not outlive the
					// test.
					server.Kill();
				}
			}
		}

		[Fact]
		public void clientesDAGivesNullAndLogsTheErrorWhenTheServerIsDown()
		{
			WSFEEXV1Tests.enterTempDirectory("down.INI", connectionString(closedPort()));
			DataSourceDam dataSource = new DataSourceDam();
			dataSource.NombreEntidad = "CONTABLE";
			dataSource.RutaDac = "down.INI";
			DaoSqlConnection connection = new DaoSqlConnection();
			connection.setDataSource(dataSource);
			ClientesDA da = new ClientesDA();
			da.setConnection(connection);
			// log4net's basic configuration logs to the console, so redirecting Console.Out
			// captures the ERROR-level line for each failed read.
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			try
			{
				Assert.Null(da.selectAll());
				Assert.Contains("ERROR", log.ToString());
				// Emptying the buffer makes the next assert prove that selectById logged its own
				// error.
				log.GetStringBuilder().Clear();
				Assert.Null(da.selectById(1));
				Assert.Contains("ERROR", log.ToString());
			}
			finally
			{
				// Gives the console back to later tests and the runner.
				Console.SetOut(console);
			}
		}
	}
}
