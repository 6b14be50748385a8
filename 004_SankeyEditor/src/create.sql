CREATE DATABASE [#dbname] ON PRIMARY (NAME = N'#dbname_Data', FILENAME = N'#dbfname') LOG ON (NAME = N'#dbname_Log', FILENAME = N'#dblogfname');
USE [#dbname];
CREATE TABLE [DIAGRAMS] ([Name] nvarchar(256) NOT NULL PRIMARY KEY, [Xml] ntext NULL)
