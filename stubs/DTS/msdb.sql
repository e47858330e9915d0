-- Stand-in for SQL Server's msdb: the table in which the DTS runtime stand-in keeps packages.
-- Each row is one version of a package; packagedata holds the package's XML (see example.dts).
CREATE DATABASE IF NOT EXISTS msdb;
CREATE TABLE IF NOT EXISTS msdb.sysdtspackages (
	name VARCHAR(128) NOT NULL,
	id VARCHAR(38) NOT NULL,
	versionid VARCHAR(38) NOT NULL,
	description VARCHAR(1024) NULL,
	owner VARCHAR(128) NULL,
	createdate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
	packagedata LONGTEXT NOT NULL,
	PRIMARY KEY (id, versionid)
);
