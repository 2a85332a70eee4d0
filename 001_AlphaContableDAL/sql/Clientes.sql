CREATE TABLE Clientes (
    generadorid int NOT NULL PRIMARY KEY,
    Nombre nvarchar(100) NULL,
    Direccion nvarchar(200) NULL
)
GO
CREATE PROCEDURE sp_ClientesLoadAll
AS
SELECT generadorid, Nombre, Direccion FROM Clientes
GO
CREATE PROCEDURE sp_ClientesLoadByPrimaryKey
    @Generadorid int
AS
SELECT generadorid, Nombre, Direccion FROM Clientes WHERE generadorid = @Generadorid
GO
