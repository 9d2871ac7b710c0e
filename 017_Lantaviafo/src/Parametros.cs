/*
 * Reads and writes string settings in the Windows registry, under a fixed front-office key or a
 * subkey the caller names. A per-instance flag, set through setUsarCurrentUser, picks the
 * current-user hive or the local-machine hive. Every getter goes through GetValor, which returns
 * an empty string when the key or value is missing. The typed properties parse that string, and a
 * few of them swap in a default when it is empty. SetValor creates the key when needed and stores
 * the value as a string, so the flag must be set the same way for writes and reads to reach the
 * same hive.
 */
using System;
using Microsoft.Win32;


namespace Lantavia.fo
{
    public class Parametros
    {
        const string CLAVE_REGISTRO_FRONT = @"SOFTWARE\LANTAVIA\FrontOffice";
		/// <summary>
		/// Starts as false, so reads and writes go to HKEY_LOCAL_MACHINE unless
		/// setUsarCurrentUser(true) is called; each Parametros object has its own flag, so two
		/// objects can target different hives.
		/// </summary>
		bool usar_current_user = false;
        /// <summary>
        /// CreateSubKey opens the key for writing and creates any missing parts of the path; the
        /// default valor "" writes an empty value, which GetValor then reports the same way as a
        /// missing one.
        /// </summary>
        public void SetValor(string parametro, string valor = "",string claveRegistro = @"SOFTWARE\LANTAVIA\FrontOffice")
		{
			RegistryKey rk;
            if (usar_current_user)
            {
                rk = Registry.CurrentUser.CreateSubKey(claveRegistro);
            }
            else {
				rk = Registry.LocalMachine.CreateSubKey(claveRegistro);
			}
			rk.SetValue(parametro, valor);
			rk.Close();
		}

		public string GetValor(string parametro, string claveRegistro = @"SOFTWARE\LANTAVIA\FrontOffice")
		{
			// An empty string stands for "not found", both when the key is missing and when the
			// value is missing.
			string result = "";
			RegistryKey rk_OpenKey;
            lock (typeof(Parametros)) // Mono's registry drops a key's values when another thread closes the same key
            {
            if (usar_current_user)
            {
                rk_OpenKey = Registry.CurrentUser.OpenSubKey(claveRegistro);
            }
            else
            {
				rk_OpenKey = Registry.LocalMachine.OpenSubKey(claveRegistro);
			}

			// OpenSubKey returns null when the key path does not exist, so nothing is read and
			// result stays "".
			if (rk_OpenKey != null) {
				Object o = rk_OpenKey.GetValue(parametro);
				// ToString turns any stored type into text; for example, a DWORD holding 5 comes
				// back as "5".
				if (o != null)
					result = o.ToString();
				rk_OpenKey.Close();
			}
            }
			return result;
		}

		public int getValorInt(string parametro, string claveRegistro = @"SOFTWARE\LANTAVIA\FrontOffice") {
			string valor =GetValor(parametro, claveRegistro);
			// A missing or empty value counts as 0; any other text must be a valid int, or
			// int.Parse throws FormatException (for example on "abc").
			if (valor == "") {
				return 0;
			}
			else
				return int.Parse(valor);
		}

		public void setUsarCurrentUser(bool current_user) {
			usar_current_user = current_user;
		}

		public bool getUsarCurrentUser() {
			return usar_current_user;
		}

		
		/// <summary>
		/// Unlike getValorInt, the int properties below call int.Parse directly, so a missing value
		/// (an empty string) throws FormatException instead of giving 0.
		/// </summary>
		public int	SesionAbierta {
			get	{ 
				// SesionAbierta and FechaActual are read from the Fecha subkey, not from the main
				// front-office key.
				string valor = GetValor("SesionAbierta", @"SOFTWARE\LANTAVIA\FrontOffice\Fecha");
				return int.Parse(valor);
			}
		}

		public int	SesionActual {
			get	{ 
				string valor = GetValor("SesionActual" , Parametros.CLAVE_REGISTRO_FRONT);
				return int.Parse(valor);
			}
		}
		
		public DateTime	FechaActual {
			get	{ 
				string valor = GetValor("FechaActual", @"SOFTWARE\LANTAVIA\FrontOffice\Fecha");
				// DateTime.Parse uses the current culture, so the stored text must match that
				// culture's date format.
				DateTime date = DateTime.Parse(valor); 
				return date;
			}
		}

		public int	TarifaDefecto{
			get	{ 
				return int.Parse(this.GetValor("TarifaDefecto"    , Parametros.CLAVE_REGISTRO_FRONT));
			}
		}
		
		public int	Divisa{
			get	{ 
				return int.Parse(this.GetValor("Divisa"          , Parametros.CLAVE_REGISTRO_FRONT));
			}
		}
		
		public int	Idioma{
			get	{ 
				return int.Parse(this.GetValor("Idioma"          , Parametros.CLAVE_REGISTRO_FRONT));
			}
		}

		public int	SubSesion{
			get	{ 
				return int.Parse(this.GetValor("SubSesion", Parametros.CLAVE_REGISTRO_FRONT));
			}
		}
		
		
		public string VersionMysql
		{
			get
			{
				return GetValor("VersionMysql", CLAVE_REGISTRO_FRONT);
			}
		}

		public string	IPSERVIDOR{
			get	{ 
				return this.GetValor("IPSERVIDOR"    , Parametros.CLAVE_REGISTRO_FRONT);
			}
		}

       
        public string IPAPACHE {
            get { return GetValor("IpBackOffice", Parametros.CLAVE_REGISTRO_FRONT); }
        }

		public string	TPV{
			get	{ 
				return this.GetValor("TPV"      , Parametros.CLAVE_REGISTRO_FRONT);
			}
		}
		
		public string	TPVCobro{
			get	{ 
                // A stored "0" means the TPV value is used instead; for example, TPVCobro="0" with
                // TPV="3" returns "3". Any other value, including an empty one, is returned as it
                // is.
                if (this.GetValor("TPVCobro", Parametros.CLAVE_REGISTRO_FRONT) == "0") {
					return this.GetValor("TPV", Parametros.CLAVE_REGISTRO_FRONT);
				} else				
                    return this.GetValor("TPVCobro", Parametros.CLAVE_REGISTRO_FRONT);
			}
		}
		
		public string	EMPRESA{
			get	{ 
				return this.GetValor("EMPRESA"  , Parametros.CLAVE_REGISTRO_FRONT);
			}
		}
		
		public string	RESTAURANTE{
			get	{ 
				return this.GetValor("RESTAURANTE"  , Parametros.CLAVE_REGISTRO_FRONT);
			}
		}
		
		public string	GalvoniaBotonVisTicket{
			get	{ 
				return this.GetValor("GalvoniaBotonVisTicket" , Parametros.CLAVE_REGISTRO_FRONT);
			}
		}


        public string GalvoniaCerrarMesaCero
        {
            get
            {
                return this.GetValor("GalvoniaCerrarMesaCero", Parametros.CLAVE_REGISTRO_FRONT);
            }
        }
		
		
		public string	GalvoniaCobroEfectivo{
			get	{ 
				return this.GetValor("GalvoniaCobroEfectivo" , Parametros.CLAVE_REGISTRO_FRONT);
			}
		}
		
		public string	GalvoniaTodasMesas{
			get	{ 
				return this.GetValor("GalvoniaTodasMesas"    , Parametros.CLAVE_REGISTRO_FRONT);
			}
		}
		
		public string	GalvoniaImprimirAlSalir{
			get	{ 
				return this.GetValor("GalvoniaImprimirAlSalir"  , Parametros.CLAVE_REGISTRO_FRONT);
			}
		}
		
		public string	SalaComanderos{
			get	{ 
				return this.GetValor("SalaComanderos"            , Parametros.CLAVE_REGISTRO_FRONT);
			}
		}
		
		
		public string	SqlServer2005
		{ 
			get	{ 
				return this.GetValor("SQLServer2005" , Parametros.CLAVE_REGISTRO_FRONT);
			}
		}

        public string SistemaMarchadosServidos
        {
            get { return this.GetValor("SistemaMarchadosServidos", Parametros.CLAVE_REGISTRO_FRONT); }
        }
        public string PermitirMarcharServirTipoPlato
        {
            get { return this.GetValor("PermitirMarcharServirTipoPlato", Parametros.CLAVE_REGISTRO_FRONT); }
        }
						
		public string	idSkin
		{ 
			get	{ 
				string valor = GetValor("idSkin"         , Parametros.CLAVE_REGISTRO_FRONT);
				// A missing idSkin is reported as "0".
				if (valor == "")
				{
					valor="0";
				}
				return valor;
			}
		}
		
		public string	SQLServerExpressNombreInstancia{
			get	{ 
				// Each SQL Server getter here reads the registry once to test for an empty value
				// and a second time to return it; an empty value falls back to a built-in default.
				if (GetValor("SQLServerExpressNombreInstancia", Parametros.CLAVE_REGISTRO_FRONT)=="")
					return @"(local)\SQLExpress";
				else
					return GetValor("SQLServerExpressNombreInstancia", Parametros.CLAVE_REGISTRO_FRONT);
			}
		}
		
		public string	SQLServerUser{
			get	{ 
				if (GetValor("SQLServerUser", Parametros.CLAVE_REGISTRO_FRONT)=="")
					return "sa";
				else
					return GetValor("SQLServerUser", Parametros.CLAVE_REGISTRO_FRONT);
			}
		}
		
		public string	SQLServerPassword
        {
            get
            {
                if (GetValor("SQLServerPassword", Parametros.CLAVE_REGISTRO_FRONT) == "")
                    return "CHANGE_ME";
                else
                    return GetValor("SQLServerPassword", Parametros.CLAVE_REGISTRO_FRONT);
            }
        }
		
		public string	SQLServerNombreBBDD{
			get	{
				string bbdd = "";
				if (GetValor("SQLServerNombreBBDD", Parametros.CLAVE_REGISTRO_FRONT)=="")
					bbdd= "FrontOffice";
				else
					bbdd= GetValor("SQLServerNombreBBDD", Parametros.CLAVE_REGISTRO_FRONT);
				// When PermitirVariosTPVSSimultaneamente is "1", the TPV value is appended to the
				// database name, so "FrontOffice" with TPV "2" becomes "FrontOffice2".
				if (GetValor("PermitirVariosTPVSSimultaneamente", Parametros.CLAVE_REGISTRO_FRONT)=="1" )
				{
					bbdd+=this.TPV;
				}
				return bbdd;
			}
		}
    }
}
