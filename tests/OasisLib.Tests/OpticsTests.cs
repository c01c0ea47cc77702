/*
 * Checks the optical components on a driver opened by DriverTest: filter changers, shutters, the
 * objective turret, lamps and apertures, contrast modes, and generic changers. Each fact
 * configures one device, moves it and reads back positions, names, counts and types. These include
 * filter indexes that shift after a deletion, and shutters changed one at a time or by bit masks.
 * Positions, channels and device numbers past the end must return OI_INVALIDARG and leave the
 * device where it was.
 */
using Xunit;
using static OasisLib.CONST;
using static OasisLib.Oasis;
using static OasisLib.RET_CODES;

namespace OasisLib.Tests
{
    public class OpticsTests : DriverTest
    {
        [Fact]
        public void FilterChangersKeepTheirOwnFilters()
        {
            Ok(OI_SelectFilterChanger(2));
            Ok(OI_SetFilterCount(4));
            Ok(OI_SetFilterName(2, Str("GFP")));
            Ok(OI_SetFilterName(3, Str("RFP")));
            Ok(OI_MoveToFilter(3, 1));
            // Deleting filter 2 of 4 leaves 3 filters and shifts RFP and the current position from
            // 3 down to 2.
            Ok(OI_DeleteFilter(2));
            Ok(OI_GetFilterCount(out int count));
            Ok(OI_GetFilterPosition(out int position));
            Assert.Equal(new[] { 3, 2 }, new[] { count, position });
            Assert.Equal("RFP", Text((b, n) => OI_GetFilterName(2, b, n)));

            Ok(OI_InitFilterChanger(OI_FILTER_INIT_HOME, 3000));
            Ok(OI_ReadFilterChangerInfo(out double unitsPerRev, out double spacing));
            Ok(OI_ReadFilterHomeInfo(out int homeFound, out _, out _));
            // 3000 units per revolution over the three filters left gives a spacing of 1000.
            Assert.Equal(new[] { 3000, 1000, 1.0 }, new[] { unitsPerRev, spacing, homeFound });

            Ok(OI_SelectFilterChanger(1));
            Ok(OI_GetFilterCount(out count));
            // Changer 1 keeps its own count of 6, separate from changer 2.
            Assert.Equal(6, count);
            Assert.Equal(OI_INVALIDARG, OI_MoveToFilter(7, 1));
            // Filter 7 is past six filters, and changer 5 is rejected.
            Assert.Equal(OI_INVALIDARG, OI_SelectFilterChanger(5));
        }

        [Fact]
        public void ShuttersOpenAndCloseOneOrManyAtATime()
        {
            // The second argument is the shutter number. Shutters 2 and 4 open here, and 5 is
            // rejected further down.
            Ok(OI_SetShutter(1, 2));
            Ok(OI_SetShutter(1, 4));
            Ok(OI_GetShutter(out int open, 2));
            Assert.Equal(1, open);
            // The second mask picks which shutters change, and the first gives their new states.
            // Shutters 1 and 3 open, 2 closes and 4 is untouched, leaving 1, 3 and 4 open.
            Ok(OI_SetShutterMulti(SHUTTER1 | SHUTTER3, SHUTTER1 | SHUTTER2 | SHUTTER3));
            Ok(OI_GetShutterMulti(out int states));
            Assert.Equal(SHUTTER1 | SHUTTER3 | SHUTTER4, states);
            // Each shutter number is paired with a state: 2 opens and 4 closes.
            Ok(OI_SetShutterEx(new[] { 2, 4 }, new ushort[] { 1, 0 }));
            Ok(OI_GetShutterMulti(out states));
            Assert.Equal(SHUTTER1 | SHUTTER2 | SHUTTER3, states);

            // For shutter 3, position and open percent read back the same number.
            Ok(OI_SetShutterPosition(3, 40));
            Ok(OI_GetShutterOpenPercent(3, out double percent));
            Assert.Equal(40, percent);
            Ok(OI_SetShutterOpenPercent(3, 60));
            Ok(OI_GetShutterPosition(3, out percent));
            Assert.Equal(60, percent);
            Assert.Equal(OI_INVALIDARG, OI_SetShutter(1, 5));
        }

        [Fact]
        public void TurretFindsLensesByMagnification()
        {
            Ok(OI_SetLensMag(2, 10));
            Ok(OI_SetLensMag(4, 40));
            Ok(OI_SetLensName(4, Str("40x oil")));
            Ok(OI_SelectLensByMag(40, out int found));
            Ok(OI_GetLensPos(out int position));
            // Lens 4 carries the 40 magnification, so it is found and selected.
            Assert.Equal(new[] { 1, 4 }, new[] { found, position });
            Assert.Equal("40x oil", Text((b, n) => OI_GetLensName(position, b, n)));
            Ok(OI_SelectLensByMag(63, out found));
            Ok(OI_GetLensPos(out position));
            // No lens has 63, so found is 0 and the turret stays on lens 4.
            Assert.Equal(new[] { 0, 4 }, new[] { found, position });

            Ok(OI_InitTurret(0, 5, 5000, 100));
            Ok(OI_GetLensMicroStepPos(3, out int microSteps));
            // 2100 equals 100 + (3 - 1) × 5000 / 5 for these init arguments.
            Assert.Equal(2100, microSteps);
            Ok(OI_SetActiveLensCachedValue(2));
            Ok(OI_MoveToLens(5));
            Ok(OI_GetLensPosEx(out int cached, false));
            Ok(OI_GetLensPosEx(out int read, true));
            // With false the hand-set cached value 2 comes back, and with true the moved-to lens 5
            // comes back.
            Assert.Equal(new[] { 2, 5 }, new[] { cached, read });
            // Lens 6 is past the five lenses.
            Assert.Equal(OI_INVALIDARG, OI_MoveToLens(6));
        }

        [Fact]
        public void LampChannelsAndContrastModesAreKept()
        {
            Ok(OI_SetLamp(1, 30));
            // Channel 2 is selected before the intensity is set, so 80 goes to it while channel 1
            // keeps 30.
            Ok(OI_SetLampChannel(2));
            Ok(OI_SetLampIntensity(80));
            Ok(OI_GetLamp(1, out double first));
            Ok(OI_GetLamp(2, out double second));
            Ok(OI_SetAperture(2, 0.5));
            Ok(OI_GetAperture(2, out double aperture));
            Assert.Equal(new[] { 30, 80, 0.5 }, new[] { first, second, aperture });

            Ok(OI_SetContrastMode(3, 1));
            Ok(OI_GetContrastMode(out int mode));
            Ok(OI_GetContrastModeCount(out int modes));
            // Mode 3 is selected out of four modes.
            Assert.Equal(new[] { 3, 4 }, new[] { mode, modes });
            Assert.Equal("Phase contrast", Text((b, n) => OI_GetContrastModeName(3, b, n)));
            // Lamp channel 3 and an intensity above 100 are rejected.
            Assert.Equal(OI_INVALIDARG, OI_SetLamp(3, 10));
            Assert.Equal(OI_INVALIDARG, OI_SetLampIntensity(101));
        }

        [Fact]
        public void ChangersTakeTheTypeOfTheirComponentAndMoveTheirValues()
        {
            Ok(OI_ChangerGetType(1, out int type));
            Assert.Equal(CHANGER_TYPES.OI_CHANGER_TYPE_NONE, type);
            // A changer's type follows its component: the second shutter gives the shutter type,
            // and the turret gives the user type.
            Ok(OI_ChangerConfigure(1, DEVICES.OI_SIM, OI_COMPONENTS.OI_CFG_SHUTTER2, 0));
            Ok(OI_ChangerGetType(1, out type));
            Assert.Equal(CHANGER_TYPES.OI_CHANGER_TYPE_SHUTTER, type);
            Ok(OI_ChangerConfigure(2, DEVICES.OI_SIM, OI_COMPONENTS.OI_CFG_TURRET, 0));
            Ok(OI_ChangerGetType(2, out type));
            Assert.Equal(CHANGER_TYPES.OI_CHANGER_TYPE_USER, type);

            Ok(OI_ChangerSetName(2, Str("Slider")));
            Assert.Equal("Slider", Text((b, n) => OI_ChangerGetName(2, b, n)));
            Ok(OI_ChangerMoveTo(2, 5, 1));
            Ok(OI_ChangerReadPosition(2, out int position));
            Ok(OI_ChangerSelectComponent(2, 2));
            Ok(OI_ChangerGetSelectedComponent(2, out int component));
            // Position and selected component are stored per changer.
            Assert.Equal(new[] { 5, 2 }, new[] { position, component });

            // The multi-value arrays hold ten entries, and the whole array round-trips unchanged.
            var values = new int[10];
            values[0] = 4;
            values[1] = 1;
            Ok(OI_ChangerMultiValueMoveTo(2, values, 1));
            var read = new int[10];
            Ok(OI_ChangerMultiValueReadPosition(2, read));
            Assert.Equal(values, read);
            Ok(OI_ChangerMultiValueMoveToEx(2, 1, 0, 1));
            // Setting value 1 to 0 reads back as 0.
            Ok(OI_ChangerMultiValueReadPositionEx(2, 1, out int power));
            Assert.Equal(0, power);
            Assert.Equal("On", Text((b, n) => OI_ChangerGetMultiValuePositionName(2, 1, 1, b, n)));
            // Changer 5 and value index 2 are both rejected.
            Assert.Equal(OI_INVALIDARG, OI_ChangerMoveTo(5, 1, 1));
            Assert.Equal(OI_INVALIDARG, OI_ChangerMultiValueMoveToEx(2, 2, 1, 1));
        }
    }
}
