-- Back-office database (MySQL in the original) for MariaDB: the tables the front office reads and writes there.
create table config (
    clave varchar(100) not null primary key,
    valor varchar(255)
);

create table maecam (
    empresa int not null,
    restaurante int not null,
    codigo int not null,
    usuario varchar(100),
    Snr varchar(20),
    GalvoniaIdCamareroLogueado int,
    primary key (empresa, restaurante, codigo)
);

create table maemes (
    empresa int not null,
    restaurante int not null,
    sala int not null,
    mesa int not null,
    idTPV int default 0,
    idTicket int default 0,
    idTPVLock int default 0,
    idUltTPV int default 0,
    idCamareroLock int,
    GalvoniaSNRLock varchar(20),
    primary key (empresa, restaurante, sala, mesa)
);

create table fo_cabticket (
    idEmpresa int not null,
    idRestaurante int not null,
    idTPV int not null,
    idTicket int not null,
    idSala int,
    idMesa int,
    Cerrado int default 0,
    HoraSeleccion datetime,
    primary key (idEmpresa, idRestaurante, idTPV, idTicket)
);

create table limitestock (
    idEmpresa int not null,
    idRestaurante int not null,
    idArticulo int not null,
    fecha date not null,
    idSesion int not null,
    CantIntrod int,
    CantVendido int,
    primary key (idEmpresa, idRestaurante, idArticulo, fecha, idSesion)
);

create table maetpt (
    empresa int not null,
    codigo int not null,
    orden int,
    primary key (empresa, codigo)
);

create table destpt (
    empresa int not null,
    codigo int not null,
    idioma int not null,
    nombre varchar(100),
    primary key (empresa, codigo, idioma)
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
    horamarcado datetime,
    idcamareromarcado int,
    horaimpreso datetime,
    idcamareroimpreso int,
    servido int,
    horaservido datetime,
    idcamareroservido int,
    cantidadmarchado numeric(18,4),
    cantidadservido numeric(18,4),
    horamarchadoprimerarticulo datetime,
    horaservidoprimerarticulo datetime,
    idtipoplato int,
    enviado int,
    primary key (idempresa, idrestaurante, idtpvcomanda, idcomanda, idregistro)
);

insert into config (clave, valor) values ('NombreRestaurante', 'Restaurante Lantavia');
insert into maecam (empresa, restaurante, codigo, usuario, Snr) values (1, 1, 1, 'Ana', ''), (1, 1, 2, 'Luis', ''), (1, 1, 3, 'Marta', '');
insert into maemes (empresa, restaurante, sala, mesa) select 1, 1, 1, n from (select 1 n union select 2 union select 3 union select 4 union select 5 union select 6 union select 7 union select 8 union select 9 union select 10) m;
insert into maetpt (empresa, codigo, orden) values (1, 1, 1), (1, 2, 2), (1, 3, 3);
insert into destpt (empresa, codigo, idioma, nombre) values (1, 1, 1, 'Primeros'), (1, 2, 1, 'Segundos'), (1, 3, 1, 'Postres');
