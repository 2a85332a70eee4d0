/*
 * Tests settings reading and the invoice response. Configuracion is fed an INI file with a default
 * section and a section per key. INIFile is checked for case-insensitive names, comment lines and
 * a missing file, and ComprobanteRespuesta for keeping its added items. Parallel runs are disabled
 * because the tests change the process's current directory.
 */
using System;
using System.IO;
using INISettings;
using WSFEEXV1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class WSFEEXV1Tests
	{
		/// <summary>
		/// Makes a new temporary folder the current directory, with the given files in it. The files
		/// are moved into place, since that alone keeps a backslash in a name under MONO_IOMAP.
		/// </summary>
		public static string enterTempDirectory(params string[] nameAndText)
		{
			// A GUID name makes each folder new, so files from earlier tests never show up.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			Environment.CurrentDirectory = dir;
			// Arguments come in pairs of name then text. An odd count throws on the last name.
			for (int i = 0; i < nameAndText.Length; i += 2)
			{
				// One temporary name can be reused because each Move takes the file away before
				// the next write.
				File.WriteAllText("file.tmp", nameAndText[i + 1]);
				File.Move("file.tmp", nameAndText[i]);
			}
			return dir;
		}

		[Fact]
		public void configuracionReadsTheCuitSectionElseTheDefaultOne()
		{
			// Written into the current directory, where the test expects Configuracion to find it.
			enterTempDirectory("AlphaFacturaElectronicaEXV1.ini",
				"[AlphaFacturaElectronica]\nUrlWSAA=https://wsaa.default\nPathTAXML=ta.xml\n" +
				"[20111111112]\nUrlWSAA = https://wsaa.cuit \nUrlWSFEEX=https://wsfeex.cuit\n");

			// The key's own section wins and the spaces around its value are trimmed. PathTAXML is
			// set only in the default section, so it comes back empty: the two sections are not
			// merged.
			Configuracion own = new Configuracion("20111111112");
			Assert.Equal("https://wsaa.cuit", own.UrlWSAA);
			Assert.Equal("https://wsfeex.cuit", own.UrlWSFEEX);
			Assert.Equal("", own.PathTAXML);

			// A key with no section of its own falls back to the default section, and names absent
			// there read as empty text.
			Configuracion other = new Configuracion("30999999990");
			Assert.Equal("https://wsaa.default", other.UrlWSAA);
			Assert.Equal("ta.xml", other.PathTAXML);
			Assert.Equal("", other.UrlWSFEEX);
			Assert.Equal("", other.PathLogServer);
			Assert.Equal("", other.CertificadoPath);
		}

		[Fact]
		public void iniFileMatchesNamesInAnyCaseSkipsCommentsAndToleratesAMissingFile()
		{
			// ";Key=commented" is skipped as a comment, so asking for ";Key" gets the default.
			string dir = enterTempDirectory("a.ini", "[Sect]\n;Key=commented\nkey=value\n");
			INIFile ini = new INIFile(Path.Combine(dir, "a.ini"));
			Assert.Equal(new[] { "Sect" }, ini.getSectionNames());
			Assert.Equal("value", ini.getValue("SECT", "KEY", "default"));
			Assert.Equal("default", ini.getValue("Sect", ";Key", "default"));

			// ReadAllLines throws FileNotFoundException, an IOException, which INIFile catches to
			// give no sections.
			ini = new INIFile(Path.Combine(dir, "absent.ini"));
			Assert.Empty(ini.getSectionNames());
			Assert.Equal("default", ini.getValue("Sect", "key", "default"));
		}

		[Fact]
		public void comprobanteRespuestaKeepsItsItemLines()
		{
			// The list is compared element by element, so it must hold this same instance exactly
			// once.
			ComprobanteRespuesta respuesta = new ComprobanteRespuesta();
			ItemDetalle item = new ItemDetalle();
			respuesta.AddItemDetalle(item);
			Assert.Equal(new[] { item }, respuesta.ListItemDetalle);
		}
	}
}
