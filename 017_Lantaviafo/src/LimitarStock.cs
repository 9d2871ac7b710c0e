using System;
using System.Linq;

namespace Lantavia.fo
{
    //El Control de Stock es por LugarVenta + Fecha + Sesión

    public class LimitarStock
    {
        /// <summary>
        /// Puede vender el articulo? (comprueba si limita stock y, si es así, deja o no en función de la cantidad que tenga)
        /// </summary>
        public static bool getPermitirVenderArticulo(long articulo, double cantidad_a_vender)
        {
            //Puede vender el articulo? (comprueba si limita stock y, si es así, deja o no en función de la cantidad que tenga)
            if (LANTAVIASingleton.Instance.Parametros.GetValor("LimitarStock", @"SOFTWARE\LANTAVIA\FrontOffice") == "0")
            {
                return true;
            }
            
            if (LANTAVIASingleton.Instance.ComCentral())
            {
                return verificaPermitirVenderArticuloEnServidor(articulo, cantidad_a_vender);
            }
            else
            {
                //Como no tiene conexión al servidor, devolvemos un falso positivo, y luego el servidor se encargará de eliminarlo si es necesario

                string sql = @"sp_AddLimStock_PteEnviar
                                @intArticulo={idArticulo},
                                @dtaFecha={fecha_sqlserver},
                                @intSesion={idSesion},
                                @intCantidad={cantidad},
                                @intTipo=1";

                //Guardo en bbdd de FrontOffice
                sql = interpolaVariablesEnSQL(sql, articulo, cantidad_a_vender);

                AccesoDatos.ExecuteNonQuery(sql);

                return true;
            }
        }

        public static void borraArticulo(long articulo, double cantidad_a_borrar)
        {
            if (LANTAVIASingleton.Instance.Parametros.GetValor("LimitarStock", @"SOFTWARE\LANTAVIA\FrontOffice") == "0")
            {
                return;
            }
            
            if (LANTAVIASingleton.Instance.ComCentral())
            {
                string sql = @"update limitestock
                    set CantVendido=case when coalesce(CantVendido,0)-{cantidad} < 0 then 0 else coalesce(CantVendido,0)-{cantidad} end
                    where idEmpresa={idEmpresa} and idRestaurante={idRestaurante} and 
                            idArticulo={idArticulo} and fecha={fecha} and 
                            idSesion={idSesion}";

                sql = interpolaVariablesEnSQL(sql, articulo, cantidad_a_borrar);
                AccesoDatos.ExecuteNonQuery(sql, AccesoDatos.ConnectionStringBackOffice);
            }
            else
            {
                //Guardo en bbdd de FrontOffice

                //El campo intTipo indica si hay que sumar en la tabla (INSERT con intTipo=1) 
                //o si hay que restar en la tabla (INSERT con intTipo=2), en la columna CantVendido del servidor

                string sql = @"sp_AddLimStock_PteEnviar
                                @intArticulo={idArticulo},
                                @dtaFecha={fecha_sqlserver},
                                @intSesion={idSesion},
                                @intCantidad={cantidad},
                                @intTipo=2";
                sql = interpolaVariablesEnSQL(sql, articulo, cantidad_a_borrar);

                AccesoDatos.ExecuteNonQuery(sql);
            }
        }

        private static bool verificaPermitirVenderArticuloEnServidor(long articulo, double cantidad_a_vender)
        {
            string sql = @"
                        select CantIntrod,CantVendido 
                        from limitestock 
                        where idEmpresa={idEmpresa} and idRestaurante={idRestaurante} and 
                                idArticulo={idArticulo} and fecha={fecha} and 
                                idSesion={idSesion}";

            sql = interpolaVariablesEnSQL(sql, articulo, cantidad_a_vender);
            dynamic ret = AccesoDatos.QueryDynamic(sql, AccesoDatos.ConnectionStringBackOffice);

            if (!ret.ok)
            {
                return true;
            }
            else if (ret.CantVendido + cantidad_a_vender > ret.CantIntrod)
            {
                //Si la cantidad con la que se quiere vender, mas el total de lo ya vendido es mayor que el máximo introducido en el limit stock
                //entonces prohíbe venderlo
                return false;
            }
            else
            {
                sql = @"update limitestock
                    set CantVendido=coalesce(CantVendido,0)+{cantidad} 
                    where idEmpresa={idEmpresa} and idRestaurante={idRestaurante} and 
                            idArticulo={idArticulo} and fecha={fecha} and 
                            idSesion={idSesion}";

                sql = interpolaVariablesEnSQL(sql, articulo, cantidad_a_vender);

                AccesoDatos.ExecuteNonQuery(sql, AccesoDatos.ConnectionStringBackOffice);

                return true;
            }
        }

        private static string interpolaVariablesEnSQL(string sql, long articulo, double cantidad)
        {
            sql = sql.Replace("{idEmpresa}", LANTAVIASingleton.Instance.Empresa.ToString());
            sql = sql.Replace("{idRestaurante}", LANTAVIASingleton.Instance.Restaurante.ToString());
            sql = sql.Replace("{idArticulo}", articulo.ToString());
            sql = sql.Replace("{fecha}", AccesoDatos.ToStringDateSQLFormat(LANTAVIASingleton.Instance.FechaSesionActual));
            sql = sql.Replace("{fecha_sqlserver}", AccesoDatos.ToStringDateSQLFormat(LANTAVIASingleton.Instance.FechaSesionActual, true, "-"));
            sql = sql.Replace("{idSesion}", LANTAVIASingleton.Instance.SesionActual.ToString());
            sql = sql.Replace("{cantidad}", cantidad.ToString().Replace(",","."));
            return sql;
        }
    }
}
