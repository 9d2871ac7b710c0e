-- Seed data of the FrontOffice database: one restaurant with one point of sale (TPV 1) in room 1.
insert into tb_pv (idpv, descripcion, tarifa, sala, vapormesa, imprimirticket, tarifafestivos, pvsecundario, almacen, numtickets) values
    (1, 'Comedor', 1, 1, 1, 'S', 0, 0, 1, 1);

insert into camareros (idcamarero, descripcion, password, idpv, comandero, snr, autorizacion, idioma) values
    (1, 'Ana', '1234', 1, 'N', 0, 9, 1),
    (2, 'Luis', '', 1, 'N', 0, 1, 1),
    (3, 'Marta', '4321', 1, 'N', 0, 1, 1),
    (90, 'Comandero 1001', '', 1, 'S', 1001, 1, 1);

insert into mesas (idmesa, idsala, descripcion, idpv, capacidad) values
    (1, 1, 'Mesa 1', 1, 4), (2, 1, 'Mesa 2', 1, 4), (3, 1, 'Mesa 3', 1, 6), (4, 1, 'Mesa 4', 1, 4),
    (5, 1, 'Mesa 5', 1, 4), (6, 1, 'Mesa 6', 1, 2), (7, 1, 'Terraza 7', 1, 2), (8, 1, 'Terraza 8', 1, 2), (9, 1, 'Terraza 9', 1, 2), (10, 1, 'Terraza 10', 1, 2);

insert into grupos (idgrupo, idcamarero, idsala, descripcion, scancode, ordengrupos, idgrupopadre, idposicion, tipogrupo) values
    (0, 0, 1, 'Carta', 0, 0, 0, 0, 0),
    (1, 0, 1, 'Bebidas', 0, 1, 0, 1, 0),
    (2, 0, 1, 'Entrantes', 0, 2, 0, 2, 0),
    (3, 0, 1, 'Menus', 0, 3, 0, 3, 0);

insert into grupotarifas (grupo, pordefecto, descripcion, iva, tipo_tarifa) values
    (1, 1, 'Sala', 10, 'N'), (2, 2, 'Terraza', 10, 'N');

insert into tipoplatos (idtipoplato, descripcion, orden, descripcioncocina, grupococina) values
    (0, 'Sin tipo', 0, '', 0), (1, 'Primeros', 1, 'PRIMEROS', 1), (2, 'Segundos', 2, 'SEGUNDOS', 2), (3, 'Postres', 3, 'POSTRES', 3);

-- Tipo_Articulo: V sold, CV sold and combined, C only in combinations. TipoCombinado: M set menu, C asks for combinations.
insert into articulo_generico (idarticulogenerico, idarticulogalvoniasol, descripcion, desglose, tipocombinado, minimo, iva, tipo, tipo_plato,
        tipo_articulo, solprecio, familia, subfamilia, solicitarcombinaciones, obligatoriomodificador, permitirborrarsiempre) values
    (100, 1, 'Agua', 0, 'N', 0, 10, 0, 0, 'V', 0, 1, 1, '', 'N', 'N'),
    (101, 2, 'Cerveza', 0, 'N', 0, 10, 0, 0, 'V', 0, 1, 1, '', 'N', 'N'),
    (102, 3, 'Vino tinto', 0, 'N', 0, 10, 0, 0, 'V', 0, 1, 1, '', 'N', 'N'),
    (103, 4, 'Cafe', 0, 'N', 0, 10, 0, 0, 'V', 0, 1, 2, '', 'N', 'N'),
    (200, 5, 'Ensalada', 0, 'N', 0, 10, 0, 1, 'V', 0, 2, 3, '', 'N', 'N'),
    (201, 6, 'Filete', 0, 'N', 0, 10, 0, 2, 'V', 0, 2, 4, '', 'N', 'N'),
    (202, 7, 'Flan', 0, 'N', 0, 10, 0, 3, 'V', 0, 2, 5, '', 'N', 'N'),
    (300, 8, 'Menu del dia', 3, 'M', 0, 10, 0, 0, 'V', 0, 3, 6, '', 'N', 'N'),
    (400, 9, 'Gin tonic', 0, 'C', 0, 10, 0, 0, 'CV', 0, 1, 1, 'S', 'N', 'N'),
    (401, 10, 'Tonica', 0, 'N', 0, 10, 0, 0, 'C', 0, 1, 1, '', 'N', 'N'),
    (402, 11, 'Limon', 0, 'N', 0, 10, 0, 0, 'C', 0, 1, 1, '', 'N', 'N'),
    (99999999, 12, 'Modificadores genericos', 0, 'N', 0, 10, 0, 0, 'N', 0, 0, 99, '', 'N', 'N');

insert into desglose (idgrupo, idarticulo, orden, scancode) values
    (0, 100, 1, 0), (0, 101, 2, 0), (0, 200, 3, 0),
    (1, 100, 1, 0), (1, 101, 2, 0), (1, 102, 3, 0), (1, 103, 4, 0), (1, 400, 5, 0),
    (2, 200, 1, 0), (2, 201, 2, 0), (2, 202, 3, 0),
    (3, 300, 1, 0);

-- Tariff 2 (terrace) is priced without VAT.
insert into tarifas (idarticulo, tarifa, precio, iva, porcentaje, escandallo, oferta) values
    (100, 1, 1.50, 'S', 10, 0, 0), (101, 1, 2.50, 'S', 10, 0, 0), (102, 1, 3.00, 'S', 10, 0, 0), (103, 1, 1.20, 'S', 10, 0, 0),
    (200, 1, 6.00, 'S', 10, 0, 0), (201, 1, 12.00, 'S', 10, 0, 0), (202, 1, 3.50, 'S', 10, 0, 0), (300, 1, 15.00, 'S', 10, 0, 0),
    (400, 1, 7.00, 'S', 10, 0, 0), (401, 1, 0, 'S', 10, 0, 0), (402, 1, 0, 'S', 10, 0, 0),
    (100, 2, 2.00, 'N', 10, 0, 0), (101, 2, 3.00, 'N', 10, 0, 0);

-- The dishes of the set menu by course, and the combinations of the gin tonic.
insert into escandallos (idarticulo, idarticulogenerico, aumentoprecio, tipo_plato, aumprec2, posicion, sumarbocadillo, cantidad, idfamilia, mostrar, grupo_comandero) values
    (300, 200, 0, 1, 0, 1, 0, 1, 1, 1, 0),
    (300, 201, 0, 2, 0, 2, 0, 1, 2, 1, 0),
    (300, 202, 0, 3, 0, 3, 0, 1, 3, 1, 0),
    (400, 401, 0, 0, 0, 1, 0, 1, 0, 1, 0),
    (400, 402, 0.50, 0, 0, 2, 0, 1, 0, 1, 0);

insert into limitemenus (idarticulo, idtipoplato, minarticulos, maxarticulos, automatico) select 300, idtipoplato, 1, 1, 'N' from tipoplatos where idtipoplato > 0;

insert into formatos (idarticulo, idformato, descripcion, capacidad, cantidadbase, puedecombinarse, formatodefecto) values
    (101, 1, 'Cana', 0.2, 1, 'N', 'S'), (101, 2, 'Jarra', 0.5, 1, 'N', 'N');

insert into modificador (idarticulo, idsubfamilia, idmodificador, idgrupo, descripcion, minimo, maximo, idartasociado, incprecio, incprecio2, nombregrupo, textolibre) values
    (201, 0, 1, 1, 'Poco hecho', 0, 1, 0, 0, 0, 'Punto', 'N'),
    (201, 0, 2, 1, 'Al punto', 0, 1, 0, 0, 0, 'Punto', 'N'),
    (201, 0, 3, 1, 'Muy hecho', 0, 1, 0, 0, 0, 'Punto', 'N'),
    (0, 99, 1, 2, 'Para llevar', 0, 1, 0, 0, 0, 'Generico', 'N'),
    (0, 99, 2, 2, 'Sin sal', 0, 1, 0, 0, 0, 'Generico', 'N');

insert into maesub (empresa, codigo, obligatorio_modificador) values (1, 4, 'N');

insert into formaspago (idformapago, descripcion, tipo, seleccionable) values (1, 'Efectivo', 'E', true), (2, 'Tarjeta', 'T', true);

insert into idiomes (idioma, text, traduccion) values (2, 'Mesa', 'Table'), (2, 'Mensaje manual', 'Manual message');
