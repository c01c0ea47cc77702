/*
 * Covers the driver's life cycle and its file-backed features. DriverLifeTests opens and closes
 * the driver itself, because it checks the use count and behaviour after the last close.
 * DriverTests inherits the open and close from DriverTest and checks the last-error record, error
 * and general logging, and the settings and positions files. Those files are created with
 * Path.GetTempFileName and deleted in finally blocks even when an assertion fails.
 */
using System.IO;
using System.Text;
using Xunit;
using static OasisLib.Oasis;
using static OasisLib.RET_CODES;

namespace OasisLib.Tests
{
    public class DriverLifeTests
    {
        [Fact]
        public void OpensAreCountedAndTheLastCloseClosesTheDriver()
        {
            Assert.Equal(OI_OK, OI_Open());
            Assert.Equal(OI_OK, OI_MoveToXY(10, 20, 1));
            // Open and OpenEx each add a user, which brings the count to 2.
            Assert.Equal(OI_OK, OI_OpenEx(0));
            Assert.Equal(OI_OK, OI_GetUseCount(out int users));
            Assert.Equal(2, users);
            // The first close only lowers the count, so the driver stays open.
            Assert.Equal(OI_OK, OI_Close());
            Assert.Equal(OI_OK, OI_GetDriverOpen(out int open));
            Assert.NotEqual(0, open);
            Assert.Equal(OI_OK, OI_CloseEx());
            Assert.Equal(OI_OK, OI_GetDriverOpen(out open));
            Assert.Equal(0, open);
            Assert.Equal(OI_OK, OI_GetUseCount(out users));
            Assert.Equal(0, users);
            // After the last close, calls fail with OI_FAILED, and a further close fails as well.
            Assert.Equal(OI_FAILED, OI_ReadXY(out _, out _));
            Assert.Equal(OI_FAILED, OI_Close());

            // A new first open starts from the power-on state.
            Assert.Equal(OI_OK, OI_Open());
            Assert.Equal(OI_OK, OI_ReadXY(out double x, out _));
            // The XY move to (10, 20) made before closing is gone after the reopen.
            Assert.Equal(0, x);
            Assert.Equal(OI_OK, OI_Close());
        }
    }

    public class DriverTests : DriverTest
    {
        [Fact]
        public void LastErrorNamesTheFailingCallAndLoggingWritesLines()
        {
            // A failed call records its command number, its return code and the function name.
            Assert.Equal(OI_ILLEGALAXIS, OI_ReadAxis(9, out _));
            var desc = new StringBuilder(64);
            Ok(OI_GetLastError(out int cmd, out int code, desc, 64));
            Assert.NotEqual(0, cmd);
            Assert.Equal(OI_ILLEGALAXIS, code);
            Assert.Equal("OI_ReadAxis", desc.ToString());
            // A 6-character buffer receives 5 characters plus the terminator.
            Ok(OI_GetLastError(out _, out _, desc, 6));
            Assert.Equal("OI_Re", desc.ToString());

            string log = Path.GetTempFileName();
            try
            {
                Ok(OI_EnableErrorLogging(1, LOG_LEVELS.OI_LOG_ERROR, Str(log)));
                Ok(OI_WriteToErrorLog(Str("first")));
                Ok(OI_WriteToErrorLog(Str("second")));
                // This diagnostic-level line is still written while the level is OI_LOG_ERROR, as
                // the file contents show.
                Ok(OI_AddLogText(Str("third"), LOG_LEVELS.OI_LOG_DIAG));
                // Once error logging is off, nothing more is appended to the file.
                Ok(OI_EnableErrorLogging(0, 0, Str(log)));
                Ok(OI_WriteToErrorLog(Str("not logged")));
                Assert.Equal(new[] { "first", "second", "third" }, File.ReadAllLines(log));
            }
            finally
            {
                File.Delete(log);
            }

            Ok(OI_EnableLogging(1));
            Ok(OI_SetLoggingLevel(LOG_LEVELS.OI_LOG_ALL));
            Ok(OI_SetShowLogWindowOnStartup(1));
            Ok(OI_ShowLogWindow());
            Ok(OI_IsLoggingEnabled(out int on));
            Ok(OI_GetLoggingLevel(out int level));
            Ok(OI_GetShowLogWindowOnStartup(out int show));
            Ok(OI_IsLogWindowVisible(out int visible));
            // The general logging switches and level read back as set, and the window visibility
            // follows Show and Hide.
            Assert.Equal(new[] { 1, LOG_LEVELS.OI_LOG_ALL, 1, 1 }, new[] { on, level, show, visible });
            Ok(OI_HideLogWindow());
            Ok(OI_IsLogWindowVisible(out visible));
            Assert.Equal(0, visible);
        }

        [Fact]
        public void SettingsAndPositionsFilesBringBackWhatWasSaved()
        {
            string settings = Path.GetTempFileName(), positions = Path.GetTempFileName();
            try
            {
                Ok(OI_MoveToXY(100, 200, 1));
                Ok(OI_SetCruiseZ(300));
                Ok(OI_SaveSettings(Str(settings)));
                Ok(OI_SavePositions(Str(positions)));
                Ok(OI_MoveToXY(5, 6, 1));
                Ok(OI_SetCruiseZ(10));

                // Loading positions restores XY to (100, 200) but leaves the later Z cruise of 10
                // in place.
                Ok(OI_LoadPositions(Str(positions)));
                Ok(OI_ReadXY(out double x, out double y));
                Ok(OI_GetCruiseZ(out int cruise));
                Assert.Equal(new[] { 100, 200, 10.0 }, new[] { x, y, cruise });

                Ok(OI_MoveToXY(5, 6, 1));
                // Loading settings for the stage component restores both the position and the Z
                // cruise of 300.
                Ok(OI_LoadSettingsEx(Str(settings), OI_COMPONENTS.OI_CFG_STAGE));
                Ok(OI_ReadXY(out x, out y));
                Ok(OI_GetCruiseZ(out cruise));
                Assert.Equal(new[] { 100, 200, 300.0 }, new[] { x, y, cruise });

                Ok(OI_SetAutoSaveEnabled(1));
                Ok(OI_GetAutoSaveEnabled(out int autoSave));
                Assert.Equal(1, autoSave);
                // A missing file, a positions file read as settings, and a path below a file all
                // fail with OI_FAILED.
                Assert.Equal(OI_FAILED, OI_LoadSettings(Str(settings + ".missing")));
                Assert.Equal(OI_FAILED, OI_LoadSettings(Str(positions)));
                Assert.Equal(OI_FAILED, OI_SaveSettings(Str(Path.Combine(settings, "not-a-folder"))));
            }
            finally
            {
                File.Delete(settings);
                File.Delete(positions);
            }
        }
    }
}
