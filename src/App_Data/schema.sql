CREATE TABLE BusInfo (source nvarchar(30), destination nvarchar(30), deptime nvarchar(8), arrtime nvarchar(8),
    seat int NOT NULL, Fare int NOT NULL, OriginalBusId nvarchar(8) NOT NULL PRIMARY KEY);
CREATE TABLE Member (nic int NOT NULL PRIMARY KEY, fname nvarchar(30), lname nvarchar(30), email nvarchar(20),
    pass nvarchar(69), pcode int NOT NULL, tphone nvarchar(11));
CREATE TABLE seatReservation (Id INTEGER PRIMARY KEY AUTOINCREMENT, nic int NOT NULL, busId nvarchar(8),
    date nvarchar(20), noOfSeats int NOT NULL, totalFare int NOT NULL);
