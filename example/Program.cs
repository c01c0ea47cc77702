using System;
using System.Text;
using OasisLib;

// Opens the driver, reports it, moves the XY stage to two points and closes the driver.
if (Oasis.OI_Open() != RET_CODES.OI_OK)
{
    Console.WriteLine("The OIGlide driver could not be opened.");
    return 1;
}

var version = new StringBuilder(64);
Oasis.OI_GetDriverVersion(version, version.Capacity);
Oasis.OI_GetUseCount(out int users);
Console.WriteLine($"Driver version: {version}");
Console.WriteLine($"Use count: {users}");

foreach (var (x, y) in new[] { (1000.0, 2000.0), (-500.0, 250.0) })
{
    int code = Oasis.OI_MoveToXY(x, y, 1);
    Oasis.OI_ReadXY(out double readX, out double readY);
    Console.WriteLine($"Moved XY to ({x}, {y}): code {code}, read back ({readX}, {readY})");
}

Oasis.OI_Close();
return 0;
