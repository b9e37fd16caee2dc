-- Schema of the database customers_05.
CREATE TABLE Customers (
    CustID int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(50) NOT NULL
);

CREATE TABLE Products (
    ProductID nchar(10),
    Description nchar(50),
    UnitPrice smallmoney
);
