create table tblMyDemo(PkID int identity primary key, Name nvarchar(50), EmailId nvarchar(50), Age nvarchar(50), Salery nvarchar(50));
