-- FrontOffice database (SQL Server in the original) for PostgreSQL: the tables the code maps and queries.
-- Identifiers are unquoted, so PostgreSQL folds them to lower case and the code's mixed case matches.

create table articulo_generico (
    idarticulogenerico int not null,
    idarticulogalvoniasol int,
    descripcion varchar(255),
    imagen varchar(255),
    desglose int,
    tipocombinado varchar(255),
    minimo int,
    iva numeric(18,4),
    tipo int,
    tipo_plato int,
    tipo_articulo varchar(255),
    peso varchar(255),
    capacidad numeric(18,4),
    restar_unid int,
    repetir int,
    nomostrardesglose int,
    puntos int,
    idformapago int,
    solprecio int,
    familia int,
    seccion int,
    color_boton int,
    volunid numeric(18,4),
    autminconsum int,
    autminmermas int,
    aplicar_suma varchar(255),
    solpesomermas int,
    cargatarjchip int,
    obligatoriomodificador varchar(255),
    impportodas varchar(255),
    menuigual int,
    descticket varchar(255),
    observacionesmenu varchar(255),
    comision numeric(18,4),
    tipocomision int,
    liquidarcomision varchar(255),
    estilocomision varchar(255),
    vendedoresautorizados varchar(255),
    impcomision0 varchar(255),
    impzebra int,
    asignarpersonal varchar(255),
    utilizarmenuscomocombinados varchar(255),
    descripcioncorta varchar(255),
    subfamilia int,
    permitirborrarsiempre varchar(255),
    tiempofact int,
    unidadtiempo varchar(255),
    tiempocortesia int,
    tiempoaviso int,
    aut_vender int,
    observ varchar(255),
    validez_entrada int,
    tipo_validez_entrada varchar(255),
    permitirhappyhour varchar(255),
    articulo_tiempo_medias_unidades int,
    articulo_tiempo_unidades_enteras int,
    solicitarcombinaciones varchar(255),
    galvoniamenustipoplato varchar(255),
    entradaanticipadacambiarentaquilla varchar(255),
    tipocontrolstocks varchar(255),
    idarticulopadre int,
    articulo_barra_libre varchar(255),
    limite_consumiciones_barra_libre int,
    limite_horas_barra_libre int,
    limite_minutos_barra_libre int,
    imprimirticket varchar(255),
    texto_cabecera_entrada varchar(255),
    texto_pie_entrada varchar(255),
    margen_izquierdo_zebra int,
    rotacion_codigo_barras_zebra int,
    margen_izquierdo_codigo_barras_zebra int,
    margen_superior_codigo_barras_zebra int,
    entradapreventa varchar(255),
    pagovariasentradas varchar(255),
    aena_tipo_familia int,
    aena_tipo_subfamilia int,
    tipo_bono int,
    unidad_tiempo_cortesia varchar(255),
    cantidad_bono numeric(18,4),
    tiempo_cambio int,
    unidad_tiempo_cambio varchar(255),
    articulo_tiempo_cambio int,
    func_art_tiempo varchar(255),
    reservas_cumple varchar(255),
    entrada_multiples_centros varchar(255),
    articulo_tiempo_wifi varchar(255),
    tiempo_wifi int,
    tipo_tiempo_wifi varchar(255),
    texto_pie_wifi varchar(255),
    validarentradaalvenderla varchar(255),
    primary key (idarticulogenerico)
);

create table cabticket (
    idtpv int not null,
    idticket int not null,
    inttipoticket int,
    idcliente int,
    fecha timestamp,
    idmesa int,
    estado int,
    idempresa int,
    idrestaurante int,
    idsala int,
    idpv int,
    iddivisa int,
    cerrado int,
    idformapago int,
    idtipopago int,
    idcamarero int,
    sesion int,
    iva int,
    tarifa int,
    hora timestamp,
    idcamarerocobro int,
    basiva1 numeric(18,4),
    basiva2 numeric(18,4),
    basiva3 numeric(18,4),
    paxs int,
    dto numeric(18,4),
    prueba int,
    idhabitacion int,
    tickimpreso int,
    idunticket int,
    iduntpv int,
    iduncerrado int,
    stockrestado int,
    numiva int,
    repiva int,
    repet int,
    tarjeta varchar(255),
    actpuntos int,
    entrada int,
    impdto int,
    idsesionreal int,
    idfechareal varchar(255),
    idsubsesionreal int,
    idcamarerobloq int,
    descticket varchar(255),
    anulado int,
    idticketelim int,
    idtpvelim int,
    idtpvcobro int,
    idcajon int,
    oficina int,
    impresocierre int,
    impresototal int,
    idioma int,
    idmesaoriginal int,
    horaseleccion varchar(255),
    numfactura int,
    promtarjchip numeric(18,4),
    idvendedor int,
    dtopersonal int,
    idcamareroanul int,
    gtopersonal int,
    idtipovip int,
    idfactresumen int,
    tieneentregas int,
    idcamareroimprimir int,
    idpresupuesto int,
    idpersonal int,
    nocobrariva int,
    textoticket varchar(255),
    tipodocumento varchar(255),
    exportadoaena varchar(255),
    fecha_reserva timestamp,
    hash varchar(255),
    versionfirma int,
    dto_general_linea_sin_oferta numeric(18,4),
    numticketfiscal int,
    seriefactura int,
    primary key (idtpv, idticket)
);

create table camareros (
    idcamarero int not null,
    descripcion varchar(255),
    imagen varchar(255),
    password varchar(255),
    idpv int,
    comandero varchar(255),
    snr int,
    autorizacion int,
    numerotarjeta varchar(255),
    cambio float8,
    idioma int,
    comandero_impresora_bluetooth varchar(255),
    vendersinllegada varchar(255),
    idcajon int,
    fotogrande varchar(255),
    primary key (idcamarero)
);

create table desglose (
    idgrupo int not null,
    idarticulo int not null,
    orden int,
    scancode int,
    primary key (idgrupo, idarticulo)
);

create table escandallos (
    idarticulo int not null,
    idarticulogenerico int not null,
    aumentoprecio numeric(18,4),
    tipo_plato int,
    aumprec2 numeric(18,4),
    posicion int,
    sumarbocadillo int,
    cantidad numeric(18,4),
    idfamilia int,
    mostrar int,
    grupo_comandero int,
    primary key (idarticulo, idarticulogenerico)
);

create table fo_imppantalla (
    idempresa int not null,
    idrestaurante int not null,
    idtpvcomanda int not null,
    idcomanda int not null,
    idregistro int not null,
    descripcion varchar(255),
    cantidad numeric(18,4),
    marcado int,
    idarticulo int,
    formato int,
    clasepv int,
    contador int,
    idsala int,
    idmesa int,
    idpv int,
    horamarcado timestamp,
    idcamareromarcado int,
    horaimpreso timestamp,
    idcamareroimpreso int,
    servido int,
    horaservido timestamp,
    idcamareroservido int,
    cantidadmarchado numeric(18,4),
    cantidadservido numeric(18,4),
    horamarchadoprimerarticulo timestamp,
    horaservidoprimerarticulo timestamp,
    idtipoplato int,
    enviado int,
    primary key (idempresa, idrestaurante, idtpvcomanda, idcomanda, idregistro)
);

create table fo_macrogrupos (
    idempresa int not null,
    idrestaurante int not null,
    idmacrogrupo int not null,
    idcamarero int,
    idsala int,
    descripcion varchar(255),
    fichero varchar(255),
    orden int,
    primary key (idempresa, idrestaurante, idmacrogrupo)
);

create table fo_macrogrupos_grupos (
    idempresa int not null,
    idrestaurante int not null,
    idmacrogrupo int not null,
    idgrupo int not null,
    orden int,
    primary key (idempresa, idrestaurante, idmacrogrupo, idgrupo)
);

-- the macro-groups that each skin of the front office shows
create table maefrontoffice_skin_macrogrupos (
    idempresa int not null,
    idrestaurante int not null,
    idskin int not null,
    idmacrogrupo int not null,
    primary key (idempresa, idrestaurante, idskin, idmacrogrupo)
);

create table formaspago (
    idformapago int not null,
    descripcion varchar(255),
    tipo varchar(255),
    diferencia numeric(18,4),
    valornominal numeric(18,4),
    valorreal numeric(18,4),
    seleccionable boolean,
    numcodbarras int,
    aceptarotrodia varchar(255),
    imagen varchar(255),
    codbarras varchar(255),
    grupotpv int,
    observ varchar(255),
    importeminimo numeric(18,4),
    colorboton int,
    matararticulomascaro varchar(255),
    ptje_comision_propina numeric(18,4),
    concepto_comision_propina int,
    primary key (idformapago)
);

create table formatos (
    idarticulo int not null,
    idformato int not null,
    descripcion varchar(255),
    foto varchar(255),
    capacidad numeric(18,4),
    cantidadbase numeric(18,4),
    puedecombinarse varchar(255),
    formatodefecto varchar(255),
    medida varchar(255),
    clasepv int,
    obligatoriovendedor varchar(255),
    ticketidentificativo varchar(255),
    permitirhappyhour varchar(255),
    primary key (idarticulo, idformato)
);

create table grupos (
    idgrupo int not null,
    idcamarero int,
    idsala int,
    descripcion varchar(255),
    fichero varchar(255),
    scancode int,
    ordengrupos int,
    idgrupopadre int,
    idposicion int,
    tipogrupo int,
    primary key (idgrupo)
);

create table grupotarifas (
    grupo int not null,
    pordefecto int,
    descripcion varchar(255),
    escandallo int,
    iva numeric(18,4),
    tipo_tarifa varchar(255),
    aplicar_ofertas varchar(255),
    primary key (grupo)
);

create table impresoras (
    idimpresora int not null,
    numtickets int,
    descripcion varchar(255),
    tipoimpresora int,
    imprimir_un_ticket_por_plato varchar(255),
    primary key (idimpresora)
);

create table limitemenus (
    idarticulo int not null,
    idtipoplato int not null,
    minarticulos int,
    maxarticulos int,
    automatico varchar(255),
    primary key (idarticulo, idtipoplato)
);

create table linmodif (
    idticket int not null,
    idtpv int not null,
    idlinea int not null,
    idsublinea int not null,
    idarticulo int not null,
    idmodificador int not null,
    idorden int not null,
    artrefmenu int not null,
    idtipoplato int not null,
    idgrupo int not null,
    descripcion varchar(255),
    idgrupomodificador int,
    primary key (idticket, idtpv, idlinea, idsublinea, idarticulo, idmodificador, idorden, artrefmenu, idtipoplato, idgrupo)
);

create table linsubticket (
    idticket int not null,
    idtpv int not null,
    idlinea int not null,
    idarticulogenerico int not null,
    artrefmenu int not null,
    aumentoprecio numeric(18,4),
    preciosindto numeric(18,4),
    tipoarticulo int,
    tipo_plato int,
    impreso int,
    bocadillo int,
    impresococina int,
    cantidad numeric(18,4),
    borradococina int,
    codbarras varchar(255),
    formato int,
    esmodificador int,
    aumentopreciooriginal numeric(18,4),
    marca int,
    primary key (idticket, idtpv, idlinea, idarticulogenerico, artrefmenu)
);

create table linsubticket_desglose (
    idticket int not null,
    idtpv int not null,
    idlinea int not null,
    idarticulogenerico int not null,
    artrefmenu int not null,
    tipo_plato int not null,
    idgrupo int not null,
    orden int not null,
    cantidad numeric(18,4),
    impresococina int,
    borradococina int,
    servidococina int,
    marca int,
    primary key (idticket, idtpv, idlinea, idarticulogenerico, artrefmenu, tipo_plato, idgrupo, orden)
);

create table linticket (
    idtpv int not null,
    idticket int not null,
    idlinea int not null,
    idarticulo int,
    cantidad numeric(18,4),
    precio numeric(18,4),
    preciosindto numeric(18,4),
    descuento numeric(18,4),
    borrado int,
    pagado numeric(18,4),
    iva numeric(18,4),
    importeconiva numeric(18,4),
    importeconivasindto numeric(18,4),
    prbascombi numeric(18,4),
    prbascombisindto numeric(18,4),
    precioinvitar numeric(18,4),
    precioinvitarsindto numeric(18,4),
    oferta int,
    tipo_plato int,
    grupococina int,
    impreso int,
    descripcion varchar(255),
    peso numeric(18,4),
    formato int,
    tarifa int,
    impresococina numeric(18,4),
    formapago int,
    numtickentrada int,
    permitirborrar int,
    importeoriginal numeric(18,4),
    preciooriginal numeric(18,4),
    restarstock int,
    importeentrada numeric(18,4),
    dosxuno int,
    idrappel int,
    borradococina int,
    marca int,
    borradomenu int,
    camborradococina int,
    idvendedor int,
    codbarras varchar(255),
    devolucionplato int,
    borradoauto int,
    comisionliquidada int,
    idlineaasociada int,
    horaimpresioncocina timestamp,
    fechalinea timestamp,
    idhabitacion int,
    noimprimir int,
    idsurtidor int,
    servidococina int,
    idarticulopadre int,
    horacreacion timestamp,
    idcamarerocreacion int,
    idtpvcreacion int,
    numseriecomandero int,
    barralibre int,
    idtpvoriginal int,
    idticketoriginal int,
    idcamareroborrado int,
    horaborrado timestamp,
    idlineaagrupacion int,
    importecomision numeric(18,4),
    idtipobono int,
    tipooperacionbono varchar(255),
    linea_automatica int,
    preciounitario numeric(18,4),
    codigoaccesowifi varchar(255),
    dto_general_linea_sin_oferta numeric(18,4),
    idpv int,
    primary key (idtpv, idticket, idlinea)
);

create table maesub (
    empresa int not null,
    codigo int not null,
    obligatorio_modificador varchar(255),
    primary key (empresa, codigo)
);

create table mensajescocina (
    idmensaje int not null,
    texto varchar(255),
    idtipoplatomarcar int,
    primary key (idmensaje)
);

create table mesas (
    idmesa int not null,
    idsala int not null,
    descripcion varchar(255),
    idpv int,
    capacidad int,
    capacidad_max int,
    capacidad_min int,
    tarjproximidad varchar(255),
    noenviarlineas varchar(255),
    tipomesas int,
    observaciones_pie_ticket varchar(255),
    primary key (idmesa, idsala)
);

create table modificador (
    idarticulo int not null,
    idsubfamilia int not null,
    idmodificador int not null,
    idgrupo int not null,
    descripcion varchar(255),
    minimo int,
    maximo int,
    idartasociado int,
    incprecio numeric(18,4),
    incprecio2 numeric(18,4),
    nombregrupo varchar(255),
    textolibre varchar(255),
    primary key (idarticulo, idsubfamilia, idmodificador, idgrupo)
);

create table tarifas (
    idarticulo int not null,
    tarifa int not null,
    precio numeric(18,4),
    iva varchar(255),
    porcentaje numeric(18,4),
    escandallo int,
    oferta int,
    primary key (idarticulo, tarifa)
);

create table tipoplatos (
    idtipoplato int not null,
    descripcion varchar(255),
    colorboton int,
    impendefinicion varchar(255),
    orden int,
    descripcionmarcado varchar(255),
    descripcioncocina varchar(255),
    grupococina int,
    primary key (idtipoplato)
);

-- Tables the code reaches only through SQL (mapped in TablasNoImplementadas).
create table art_automaticos (
    idpv int,
    idarticulo int,
    cantidad numeric(18,4)
);

create table cabcobros (
    idticket int,
    idtpv int,
    idsubticket int,
    baseiva1 numeric(18,4),
    baseiva2 numeric(18,4),
    baseiva3 numeric(18,4),
    cambio numeric(18,4),
    entrega numeric(18,4)
);

create table calendario (
    fecha timestamp,
    festivo varchar(255)
);

create table desc_horas (
    idregistro int,
    idtpv int,
    diasemana int,
    horainicio int,
    horafin int,
    porcentaje int
);

create table form_tar (
    formato int,
    grupo_tarifas int,
    tarifa int
);

create table grupos_prohib (
    idgrupo int,
    idpv int
);

create table grupotarifashoras (
    pv int,
    diasemana int,
    horainicio int,
    horafin int,
    grupotarifa int
);

create table idiomes (
    idioma int,
    text varchar(255),
    traduccion varchar(255)
);

create table limstock_pteenviar (
    idregistro int,
    enviado int,
    idarticulo int,
    fecha timestamp,
    idsesion int,
    cantidad int,
    tipo int
);

create table lincobros (
    idregistro int,
    idticket int,
    idsubticket int,
    idtpv int,
    idlinea int,
    cantidad numeric(18,4)
);

create table pteenviar (
    idticket int,
    idtpv int
);

create table pvs_prohib (
    idarticulo int,
    idpv int
);

create table tb_pv (
    idpv int,
    descripcion varchar(255),
    tarifa int,
    sala int,
    vapormesa int,
    almacen int,
    imprimirticket varchar(255),
    numtickets int,
    asign_emp int,
    asign_rest int,
    claseimp varchar(255),
    clasepv int,
    cajon int,
    usoexclusivo varchar(255),
    numinicial int,
    volvermapa varchar(255),
    autorizacion int,
    selsiempreclientes varchar(255),
    parallevar varchar(255),
    impresoracobrogalvonia int,
    cabeceraespecial varchar(255),
    pieespecial varchar(255),
    impresorafaxgalvonia int,
    tarifafestivos int,
    pvsecundario int,
    pedir_pax varchar(255),
    limiteartslinea int,
    permitiraparcartickets varchar(255),
    preguntarlimite varchar(255),
    cabecera_impresora_galvonia varchar(255),
    pie_impresora_galvonia varchar(255),
    tpv_serie_facturacion int
);

-- The payments of sp_addCobros, one row per payment of a sub-ticket.
create table cobros (
    idticket int not null,
    idtpv int not null,
    idsubticket int not null,
    idsubcobro int not null,
    idformapago int,
    cobro numeric(18,4),
    iddivisa int,
    idtpvcobro int,
    idsubsesion int,
    idcajon int,
    idcamarero int,
    idtransaccion int,
    primary key (idticket, idtpv, idsubticket, idsubcobro)
);
