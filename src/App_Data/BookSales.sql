create table Administrator (
    AdminNo nvarchar(20) primary key,
    Name nvarchar(50) not null,
    [Password] nvarchar(50) not null
);

create table Member (
    Email nvarchar(50) primary key,
    TrueName nvarchar(50),
    Sex nvarchar(10),
    [Password] nvarchar(50) not null,
    IDNumber nvarchar(30),
    Telephone nvarchar(30),
    Address nvarchar(200),
    CreditCard nvarchar(30)
);

create table Book (
    ISBN nvarchar(20) primary key,
    BookName nvarchar(100) not null,
    BookType nvarchar(20),
    BookPrice float,
    Publisher nvarchar(100),
    PublishDate datetime,
    Author nvarchar(50)
);

create table [Order] (
    OrderID int identity(1,1) primary key,
    OrderDate datetime,
    Email nvarchar(50),
    AdminNo nvarchar(20),
    OrderTotal float
);

create table OrderDetail (
    OrderID int not null,
    ISBN nvarchar(20) not null,
    Amount int not null
);

insert into Administrator values (N'admin', N'管理员', N'admin');
insert into Member values (N'member@booksales.test', N'张三', N'男', N'123456', N'110101199001011234', N'13800000000', N'北京市海淀区', N'6222000000000000');
