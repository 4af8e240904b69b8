-- test_SetUp seeds the data that the tests expect; test_TearDown clears it.

DELIMITER //

CREATE PROCEDURE test_TearDown()
BEGIN
    DELETE FROM UserRoles;
    DELETE FROM Users;
    DELETE FROM Roles;
END //

CREATE PROCEDURE test_SetUp()
BEGIN
    CALL test_TearDown();
    INSERT INTO Users (UserId, FirstName, LastName, Email, Password) VALUES
        (1, 'John', 'Doe', 'jdoe@test.com', 'password'),
        (2, 'Jane', 'Roe', 'jroe@test.com', 'password'),
        (3, 'Max', 'Mustermann', 'max@test.com', 'password');
    INSERT INTO Roles (RoleId, RoleName) VALUES (1, 'Admins'), (2, 'Power Users'), (3, 'Users');
    INSERT INTO UserRoles (UserId, RoleId) VALUES (1, 1), (1, 2), (2, 3), (3, 3);
END //

DELIMITER ;
