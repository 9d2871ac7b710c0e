/*
 * A console entry point that sets up the ActiveRecord mapping through the singleton and then
 * prints rows as a quick check. It prints every desglose, camareros and grupos row, the
 * articulo_generico rows of group 0, and the result of one raw SQL query. InicializarActiveRecord
 * must run before any FindAll or query call.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Lantavia.fo
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LANTAVIASingleton lantavia = LANTAVIASingleton.Instance;
            lantavia.InicializarActiveRecord();

     
            Console.WriteLine("\n Desglose");
            // FindAll loads every row of the mapped table; desglose rows are printed by the two
            // parts of their composite ID.
            Tablas.desglose[] desgloses = Castle.ActiveRecord.ActiveRecordBase<Tablas.desglose>.FindAll();
            foreach (Tablas.desglose desglose in desgloses)
                Console.WriteLine("{0} {1}", desglose.ID.idGrupo, desglose.ID.idArticulo);
            
            Console.WriteLine("\n Camareros:");
            Tablas.camareros[] camareros = Castle.ActiveRecord.ActiveRecordBase<Tablas.camareros>.FindAll();
            foreach (Tablas.camareros camarero in camareros)
                Console.WriteLine("{0} {1}", camarero.idCamarero, camarero.Descripcion);

            Console.WriteLine("\n Grupos:");
            Tablas.grupos[] grupos = Castle.ActiveRecord.ActiveRecordBase<Tablas.grupos>.FindAll();
            foreach (Tablas.grupos grupo in grupos)
                Console.WriteLine("{0} {1}", grupo.idGrupo, grupo.Descripcion);

            Console.WriteLine("\n Articulos del grupo 0");
            var articulo = Tablas.articulo_generico.FindByGrupo(0);
            foreach (Tablas.articulo_generico art in articulo)
                Console.WriteLine("{0} {1}", art.idArticuloGenerico, art.Descripcion);


            Console.WriteLine("\n Camarero 12:");
            // Runs raw SQL and maps the rows onto camareros objects instead of using an
            // ActiveRecord finder.
            var cameross = AccesoDatos.Query<Tablas.camareros>(@"select * from camareros where idCamarero = 1", "", false);
            foreach (Tablas.camareros camarero in cameross)
                Console.WriteLine("{0} {1}", camarero.idCamarero, camarero.Descripcion);
            
            Console.WriteLine("Pulsa tecla");
            // Console.ReadKey throws when input is redirected, so the pause is skipped in that
            // case and the program can exit without a key press.
            if (!Console.IsInputRedirected) Console.ReadKey();
        }
    }
}
