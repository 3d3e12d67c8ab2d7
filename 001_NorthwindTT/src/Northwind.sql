-- The Northwind objects that NorthwindTT's records map, as SQLite tables (SQLite stands in for
-- SQL Server; the views are plain tables here). Declared types read back through Mono.Data.Sqlite
-- as the records' DbTypes: NVARCHAR String, VARCHAR AnsiString, INT Int32, SMALLINT Int16,
-- MONEY Currency (decimal), REAL Single, BIT Boolean, DATETIME DateTime, UNIQUEIDENTIFIER Guid,
-- VARBINARY Binary. The keys and the Freight default are Northwind's.

CREATE TABLE [CustomerCustomerDemo] (
    [CustomerID] NCHAR(5) NOT NULL,
    [CustomerTypeID] NCHAR(10) NOT NULL,
    PRIMARY KEY ([CustomerID], [CustomerTypeID])
);

CREATE TABLE [Orders] (
    [CustomerID] NCHAR(5),
    [EmployeeID] INT,
    [Freight] MONEY DEFAULT 0,
    [OrderDate] DATETIME,
    [OrderID] INT NOT NULL PRIMARY KEY,
    [RequiredDate] DATETIME,
    [ShipAddress] NVARCHAR(60),
    [ShipCity] NVARCHAR(15),
    [ShipCountry] NVARCHAR(15),
    [ShipName] NVARCHAR(40),
    [ShippedDate] DATETIME,
    [ShipPostalCode] NVARCHAR(10),
    [ShipRegion] NVARCHAR(15),
    [ShipVia] INT
);

CREATE TABLE [Products] (
    [CategoryID] INT,
    [Discontinued] BIT NOT NULL,
    [ProductID] INT NOT NULL PRIMARY KEY,
    [ProductName] NVARCHAR(40) NOT NULL,
    [QuantityPerUnit] NVARCHAR(20),
    [ReorderLevel] SMALLINT,
    [SupplierID] INT,
    [UnitPrice] MONEY,
    [UnitsInStock] SMALLINT,
    [UnitsOnOrder] SMALLINT
);

CREATE TABLE [Territories] (
    [RegionID] INT NOT NULL,
    [TerritoryDescription] NCHAR(50) NOT NULL,
    [TerritoryID] NVARCHAR(20) NOT NULL PRIMARY KEY
);

CREATE TABLE [sysdiagrams] (
    [definition] VARBINARY,
    [diagram_id] INT NOT NULL PRIMARY KEY,
    [name] NVARCHAR(128) NOT NULL,
    [principal_id] INT NOT NULL,
    [version] INT
);

CREATE TABLE [TestTable] (
    [BuffTop] NVARCHAR(50) NOT NULL,
    [ThingID] UNIQUEIDENTIFIER NOT NULL
);

CREATE TABLE [Order Subtotals] (
    [OrderID] INT NOT NULL,
    [Subtotal] MONEY
);

CREATE TABLE [Customer and Suppliers by City] (
    [City] NVARCHAR(15),
    [CompanyName] NVARCHAR(40) NOT NULL,
    [ContactName] NVARCHAR(30),
    [Relationship] VARCHAR(9) NOT NULL
);

CREATE TABLE [Category Sales for 1997] (
    [CategoryName] NVARCHAR(15) NOT NULL,
    [CategorySales] MONEY
);

CREATE TABLE [Sales by Category] (
    [CategoryID] INT NOT NULL,
    [CategoryName] NVARCHAR(15) NOT NULL,
    [ProductName] NVARCHAR(40) NOT NULL,
    [ProductSales] MONEY
);

CREATE TABLE [Summary of Sales by Quarter] (
    [OrderID] INT NOT NULL,
    [ShippedDate] DATETIME,
    [Subtotal] MONEY
);

CREATE TABLE [Summary of Sales by Year] (
    [OrderID] INT NOT NULL,
    [ShippedDate] DATETIME,
    [Subtotal] MONEY
);

CREATE TABLE [Sales Totals by Amount] (
    [CompanyName] NVARCHAR(40) NOT NULL,
    [OrderID] INT NOT NULL,
    [SaleAmount] MONEY,
    [ShippedDate] DATETIME
);

CREATE TABLE [Product Sales for 1997] (
    [CategoryName] NVARCHAR(15) NOT NULL,
    [ProductName] NVARCHAR(40) NOT NULL,
    [ProductSales] MONEY
);

CREATE TABLE [Order Details Extended] (
    [Discount] REAL NOT NULL,
    [ExtendedPrice] MONEY,
    [OrderID] INT NOT NULL,
    [ProductID] INT NOT NULL,
    [ProductName] NVARCHAR(40) NOT NULL,
    [Quantity] SMALLINT NOT NULL,
    [UnitPrice] MONEY NOT NULL
);

CREATE TABLE [Products Above Average Price] (
    [ProductName] NVARCHAR(40) NOT NULL,
    [UnitPrice] MONEY
);

CREATE TABLE [Products by Category] (
    [CategoryName] NVARCHAR(15) NOT NULL,
    [Discontinued] BIT NOT NULL,
    [ProductName] NVARCHAR(40) NOT NULL,
    [QuantityPerUnit] NVARCHAR(20),
    [UnitsInStock] SMALLINT
);
