-- Tables and stored procedures of PelneLia.Security.Data, in MariaDB's SQL.
-- Parameters stand in the order in which User.cs assigns them.

CREATE TABLE Users
(
    UserId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    FirstName VARCHAR(50) NOT NULL,
    LastName VARCHAR(50) NOT NULL,
    Email VARCHAR(100) NOT NULL UNIQUE,
    Password VARCHAR(50) NOT NULL
);

CREATE TABLE Roles
(
    RoleId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RoleName VARCHAR(50) NOT NULL
);

CREATE TABLE UserRoles
(
    UserId INT NOT NULL REFERENCES Users (UserId),
    RoleId INT NOT NULL REFERENCES Roles (RoleId),
    PRIMARY KEY (UserId, RoleId)
);

DELIMITER //

CREATE PROCEDURE usp_InsertUser(FirstName VARCHAR(50), LastName VARCHAR(50), Email VARCHAR(100), Password VARCHAR(50), OUT UserId INT)
BEGIN
    INSERT INTO Users (FirstName, LastName, Email, Password) VALUES (FirstName, LastName, Email, Password);
    SET UserId = LAST_INSERT_ID();
END //

CREATE PROCEDURE usp_GetUserDetails(UserId INT, OUT FirstName VARCHAR(50), OUT LastName VARCHAR(50), OUT Email VARCHAR(100), OUT Password VARCHAR(50))
BEGIN
    SELECT u.FirstName, u.LastName, u.Email, u.Password INTO FirstName, LastName, Email, Password
    FROM Users u WHERE u.UserId = UserId;
END //

CREATE PROCEDURE usp_ListUsers()
BEGIN
    SELECT UserId, FirstName, LastName, Email, Password FROM Users ORDER BY UserId;
END //

CREATE PROCEDURE usp_LoginUser(Email VARCHAR(100), Password VARCHAR(50), OUT UserId INT)
BEGIN
    SET UserId = COALESCE((SELECT u.UserId FROM Users u WHERE u.Email = Email AND u.Password = Password), 0);
END //

CREATE PROCEDURE usp_ListRoles()
BEGIN
    SELECT RoleId, RoleName FROM Roles ORDER BY RoleId;
END //

CREATE PROCEDURE usp_ListRolesForUser(UserId INT)
BEGIN
    SELECT r.RoleId, r.RoleName FROM Roles r JOIN UserRoles ur ON ur.RoleId = r.RoleId
    WHERE ur.UserId = UserId ORDER BY r.RoleId;
END //

DELIMITER ;
