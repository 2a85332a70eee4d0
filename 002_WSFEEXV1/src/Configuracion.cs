/*
 * Reads service URLs and file paths from AlphaFacturaElectronicaEXV1.ini in the working directory.
 * The constructor picks the section named after the given cuit if the file has one, otherwise the
 * AlphaFacturaElectronica section. Each property then reads its key from that section once and
 * caches it for the life of the instance. The INI file is opened lazily on first need and reused.
 */
using System;
using INISettings;

namespace WSFEEXV1
{
	public class Configuracion
	{
		private INIFile _iniFile;
		private string _CertificadoPath;
		private string _UrlWSAA;
		private string _UrlWSFEEX;
		private string _PathTAXML;
		private string _PathLogServer;
		private string _AppPath;
		private string _Seccion;

		public Configuracion(string cuit)
		{
			confReader();

			if (ExistSection(cuit))
			{
				_Seccion = cuit;
			}
			else
			{
				_Seccion = "AlphaFacturaElectronica";
			}
			confReader();

		}

		public bool ExistSection(string section)
		{
			confReader();
			string[] secciones = _iniFile.getSectionNames();
			// Comparison is exact and case-sensitive, so a section differing only in case is not
			// matched.
			foreach (string sect in secciones)
			{
				if (sect == section)
				{
					return true;
				}
			}
			return false;
		}

		public string UrlWSAA
		{
			get
			{
				confReader();
				// Read once per instance; later edits to the INI file go unseen.
				if (_UrlWSAA == null)
				{
					_UrlWSAA = getValue(_Seccion, "UrlWSAA", "");
				}
				return _UrlWSAA;
			}
		}

		public string UrlWSFEEX
		{
			get
			{
				confReader();
				if (_UrlWSFEEX == null)
				{
					_UrlWSFEEX = getValue(_Seccion, "UrlWSFEEX", "");
				}
				return _UrlWSFEEX;
			}
		}

		public string PathTAXML
		{
			get
			{
				confReader();
				if (_PathTAXML == null)
				{
					_PathTAXML = getValue(_Seccion, "PathTAXML", "");
				}
				return _PathTAXML;
			}
		}

		public string PathLogServer
		{
			get
			{
				confReader();
				if (_PathLogServer == null)
				{
					_PathLogServer = getValue(_Seccion, "PathLogServer", "");
				}
				return _PathLogServer;
			}
		}

		public string CertificadoPath
		{
			get
			{
				confReader();
				if (_CertificadoPath == null)
				{
					_CertificadoPath = getValue(_Seccion, "CertificadoPath", "");
				}
				return _CertificadoPath;
			}
		}

		public string getAppPath()
		{
			if (_AppPath == null)
			{
				// Captured once, so a later change of working directory does not move the INI file
				// location.
				_AppPath = System.Environment.CurrentDirectory;
			}
			return _AppPath;
		}

		private void confReader()
		{
			if (_iniFile == null)
			{
				_iniFile = new INIFile(getAppPath() + "\\AlphaFacturaElectronicaEXV1.ini");
			}
		}

		private string getValue(string section, string key, string defaultValue)
		{
			confReader();
			return _iniFile.getValue(section, key, defaultValue);
		}
	}
}
