-- FrontOffice stored procedures for PostgreSQL, written from their callers (Clases_SQL.cs StoredProcedures,
-- LimitarStock.cs). The SQL Server stand-in calls "sp_X @a=1, @b=2" as "select * from sp_X(a => 1, b => 2)".

create function getdate() returns timestamp language sql as 'select localtimestamp';

-- The sub-lines (combinations, formats, modifiers) of a ticket line.
create function sp_ListSubTicket(idTicket int, idTPV int, idLinea int)
returns table (idArticuloGenerico int, Descripcion varchar, Cantidad numeric, AumentoPrecio numeric, Formato int, EsModificador int, ArtRefMenu int)
language sql as $$
    select s.idArticuloGenerico, a.Descripcion, s.Cantidad, s.AumentoPrecio, s.Formato, s.EsModificador, s.ArtRefMenu
    from linsubticket s left join articulo_generico a on a.idArticuloGenerico = s.idArticuloGenerico
    where s.idTicket = $1 and s.idTPV = $2 and s.idLinea = $3
    order by s.ArtRefMenu, s.idArticuloGenerico
$$;

-- Adds a sub-line to a ticket line; the same article again on the same line adds to its quantity.
create function sp_AddSubLinTicket(idLinea int, idTicket int, idTPV int, idArticuloGenerico int, AumentoPrecio numeric,
    TipoArticulo int, ArtRefMenu int, Bocadillo int = 0, Cantidad numeric = 1, EsModificador int = 0,
    AumentoPrecioOriginal numeric = 0, idTipoPlato int = null, GrupoCocina int = null, Formato int = null, CodBarras varchar = null)
returns void language plpgsql as $$
begin
    update linsubticket s set Cantidad = coalesce(s.Cantidad, 0) + sp_AddSubLinTicket.Cantidad
    where s.idTicket = sp_AddSubLinTicket.idTicket and s.idTPV = sp_AddSubLinTicket.idTPV and s.idLinea = sp_AddSubLinTicket.idLinea
      and s.idArticuloGenerico = sp_AddSubLinTicket.idArticuloGenerico and s.ArtRefMenu = sp_AddSubLinTicket.ArtRefMenu;
    if not found then
        insert into linsubticket (idTicket, idTPV, idLinea, idArticuloGenerico, ArtRefMenu, AumentoPrecio, PrecioSinDto, TipoArticulo,
            Tipo_Plato, Impreso, Bocadillo, ImpresoCocina, Cantidad, BorradoCocina, CodBarras, Formato, EsModificador, AumentoPrecioOriginal, Marca)
        values (sp_AddSubLinTicket.idTicket, sp_AddSubLinTicket.idTPV, sp_AddSubLinTicket.idLinea, sp_AddSubLinTicket.idArticuloGenerico,
            sp_AddSubLinTicket.ArtRefMenu, sp_AddSubLinTicket.AumentoPrecio, sp_AddSubLinTicket.AumentoPrecio, sp_AddSubLinTicket.TipoArticulo,
            sp_AddSubLinTicket.idTipoPlato, 0, sp_AddSubLinTicket.Bocadillo, 0, sp_AddSubLinTicket.Cantidad, 0, sp_AddSubLinTicket.CodBarras,
            sp_AddSubLinTicket.Formato, sp_AddSubLinTicket.EsModificador, sp_AddSubLinTicket.AumentoPrecioOriginal, 0);
    end if;
end $$;

-- Adds the kitchen breakdown of a sub-line (set-menu dishes by course and group); the next free order when none is given.
create function sp_AddSubLinTicket_Desglose(idLinea int, idTicket int, idTPV int, idArticuloGenerico int, ArtRefMenu int,
    idTipoPlato int, Cantidad numeric, idGrupo int, GrupoCocina int = null, Orden int = null)
returns void language plpgsql as $$
declare v_orden int := Orden;
begin
    if v_orden is null then
        select coalesce(max(d.Orden), 0) + 1 into v_orden from linsubticket_desglose d
        where d.idTicket = sp_AddSubLinTicket_Desglose.idTicket and d.idTPV = sp_AddSubLinTicket_Desglose.idTPV and d.idLinea = sp_AddSubLinTicket_Desglose.idLinea;
    end if;
    insert into linsubticket_desglose (idTicket, idTPV, idLinea, idArticuloGenerico, ArtRefMenu, Tipo_Plato, idGrupo, Orden, Cantidad,
        ImpresoCocina, BorradoCocina, ServidoCocina, Marca)
    values (sp_AddSubLinTicket_Desglose.idTicket, sp_AddSubLinTicket_Desglose.idTPV, sp_AddSubLinTicket_Desglose.idLinea,
        sp_AddSubLinTicket_Desglose.idArticuloGenerico, sp_AddSubLinTicket_Desglose.ArtRefMenu, sp_AddSubLinTicket_Desglose.idTipoPlato,
        sp_AddSubLinTicket_Desglose.idGrupo, v_orden, sp_AddSubLinTicket_Desglose.Cantidad, 0, 0, 0, 0);
end $$;

-- Adds a modifier to a line and returns its order number (the next free one when 0 is given).
create function sp_InsertLinModif(idTicket int, idTPV int, idLinea int, idSubLinea int, idArticulo int, ArtRefMenu int, idModif int,
    idOrden int, Descripcion varchar, idGrupo int = 0, idTipoPlato int = 0, idGrupoModificadores int = 0)
returns table (id int) language plpgsql as $$
declare v_orden int := idOrden;
begin
    if coalesce(v_orden, 0) = 0 then
        select coalesce(max(m.idOrden), 0) + 1 into v_orden from linmodif m
        where m.idTicket = sp_InsertLinModif.idTicket and m.idTPV = sp_InsertLinModif.idTPV and m.idLinea = sp_InsertLinModif.idLinea;
    end if;
    insert into linmodif (idTicket, idTPV, idLinea, idSubLinea, idArticulo, idModificador, idOrden, ArtRefMenu, idTipoPlato, idGrupo, Descripcion, idGrupoModificador)
    values (sp_InsertLinModif.idTicket, sp_InsertLinModif.idTPV, sp_InsertLinModif.idLinea, sp_InsertLinModif.idSubLinea, sp_InsertLinModif.idArticulo,
        idModif, v_orden, sp_InsertLinModif.ArtRefMenu, sp_InsertLinModif.idTipoPlato, sp_InsertLinModif.idGrupo, sp_InsertLinModif.Descripcion, idGrupoModificadores);
    return query select v_orden;
end $$;

-- The tariff group for a sale: the rule of grupotarifashoras for the point of sale, weekday (1-7) and time (HHmm);
-- else the tariff of the format (form_tar); else the ticket's own tariff; else the default group.
create function sp_BuscaTarifa(DiaSemana int, Hora int, PV int, Formato int, idTicket int, idTPV int)
returns table (tarifa int) language plpgsql as $$
declare v int;
begin
    select h.GrupoTarifa into v from grupotarifashoras h
    where h.PV = sp_BuscaTarifa.PV and h.DiaSemana = sp_BuscaTarifa.DiaSemana and sp_BuscaTarifa.Hora between h.HoraInicio and h.HoraFin limit 1;
    if v is null and coalesce(Formato, 0) <> 0 then
        select f.Tarifa into v from form_tar f
        join cabticket c on c.idTicket = sp_BuscaTarifa.idTicket and c.idTPV = sp_BuscaTarifa.idTPV and f.Grupo_Tarifas = c.Tarifa
        where f.Formato = sp_BuscaTarifa.Formato limit 1;
    end if;
    if v is null then
        select c.Tarifa into v from cabticket c where c.idTicket = sp_BuscaTarifa.idTicket and c.idTPV = sp_BuscaTarifa.idTPV and coalesce(c.Tarifa, 0) <> 0;
    end if;
    if v is null then
        select g.PorDefecto into v from grupotarifas g order by g.Grupo limit 1;
    end if;
    return query select v;
end $$;

-- The head of a payment of a sub-ticket: change and amount handed over.
create function sp_addCabCobros(idTicket int, idTPV int, idSubTicket int, Cambio numeric = 0, Entrega numeric = 0, MetodoPago int = null)
returns void language plpgsql as $$
begin
    delete from cabcobros c where c.idTicket = sp_addCabCobros.idTicket and c.idTPV = sp_addCabCobros.idTPV and c.idSubTicket = sp_addCabCobros.idSubTicket;
    insert into cabcobros (idTicket, idTPV, idSubTicket, Cambio, Entrega)
    values (sp_addCabCobros.idTicket, sp_addCabCobros.idTPV, sp_addCabCobros.idSubTicket, sp_addCabCobros.Cambio, sp_addCabCobros.Entrega);
end $$;

-- One payment (method and amount) of a sub-ticket.
create function sp_addCobros(idTicket int, idTPV int, idSubTicket int, idSubCobro int, idFormaPago int, Cobro numeric, idDivisa int,
    idTPVCobro int, idSubSesion int, idCajon int, idCamarero int, idTransaccion int = 0)
returns void language sql as $$
    insert into cobros (idTicket, idTPV, idSubTicket, idSubCobro, idFormaPago, Cobro, idDivisa, idTPVCobro, idSubSesion, idCajon, idCamarero, idTransaccion)
    values ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12)
$$;

-- A stock-limit movement made offline, kept until the back office receives it (intTipo 1 adds, 2 subtracts).
create function sp_AddLimStock_PteEnviar(intArticulo int, dtaFecha timestamp, intSesion int, intCantidad int, intTipo int)
returns void language sql as $$
    insert into limstock_pteenviar (idRegistro, Enviado, idArticulo, Fecha, idSesion, Cantidad, Tipo)
    select coalesce(max(idRegistro), 0) + 1, 0, $1, $2, $3, $4, $5 from limstock_pteenviar
$$;
