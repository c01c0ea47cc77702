/*
 * Checks controller-wide calls on a driver opened by DriverTest. It covers identity, ADC, motor
 * power, flash pitch, licence and version text, then component and controller configuration,
 * halts, timeouts, joystick and trackball settings, and looped-back digital I/O. Each fact calls
 * setters and reads the values back. It also asserts that out-of-range cards, components, indices
 * and ports return OI_INVALIDARG. Text results come through DriverTest.Text, which sizes a
 * StringBuilder buffer and requires OI_OK from the getter.
 */
using System.Text;
using Xunit;
using static OasisLib.Oasis;
using static OasisLib.RET_CODES;

namespace OasisLib.Tests
{
    public class ControllerTests : DriverTest
    {
        [Fact]
        public void ControllerIdentifiesItselfAndResetsToPowerOn()
        {
            Ok(OI_ReadPCBType(out int type));
            Ok(OI_GetCardAxisCount(0, out int axes));
            Ok(OI_CountCards(out int cards));
            Ok(OI_GetHardwareMode(out int mode));
            // At power-on the controller reports one card with six axes, board type OASIS_GLIDE
            // and hardware mode OI_SIM.
            Assert.Equal(new[] { CONST.OASIS_GLIDE, 6, 1, DEVICES.OI_SIM }, new[] { type, axes, cards, mode });
            // Card 1 does not exist, so both selecting it and reading its type are rejected.
            Assert.Equal(OI_INVALIDARG, OI_SelectCard(1));
            Assert.Equal(OI_INVALIDARG, OI_GetCardType(1, out _));

            // The caller supplies the two-element buffer that receives the ADC readings.
            ushort[] adc = new ushort[2];
            Ok(OI_ReadADCValues(adc));
            Assert.Equal(new ushort[] { 512, 512 }, adc);

            Ok(OI_EnableMotorPower(0, 1));
            Ok(OI_EnableMotorPowerEx(out ushort motors));
            Assert.Equal(2, motors);
            Ok(OI_SetPitchXY(2, 3));
            // Loading the pitch from flash overrides the 2 and 3 just set, so both axes end with
            // the X flash value.
            Ok(OI_SetPitchFromFlashXYZ());
            Ok(OI_FlashReadAxisPitch(CONST.OI_XAXIS, out double flash));
            Ok(OI_GetPitchXY(out double pitchX, out double pitchY));
            Assert.Equal(new[] { flash, flash }, new[] { pitchX, pitchY });

            Ok(OI_GetLicenseInfo(LICENSE_CODES.OI_LIC_PREMIER, out byte licensed));
            Assert.Equal(0, licensed);
            Assert.StartsWith("OIGlide", Text(OI_GetDriverVersion));
            // With a 4-character buffer the version comes back as 3 characters, leaving room for
            // the terminator.
            Assert.Equal(3, Text(OI_GetDriverVersion, 4).Length);
            Assert.NotEmpty(Text((b, n) => OI_ReadSerialNumberData(CONST.OI_GLIDE_SERIAL_STAGE, b, n, out _)));
            // Serial-number source 3 is out of range.
            Assert.Equal(OI_INVALIDARG, OI_ReadSerialNumberData(3, new StringBuilder(64), 64, out _));

            Ok(OI_SetHardwareMode(DEVICES.OI_OASIS));
            // A hardware reset discards the mode set just before and returns to OI_SIM.
            Ok(OI_ResetHardware());
            Ok(OI_GetHardwareMode(out mode));
            Assert.Equal(DEVICES.OI_SIM, mode);
        }

        [Fact]
        public void ComponentsKeepTheirControllersAndStatus()
        {
            int stage = OI_COMPONENTS.OI_CFG_STAGE;
            Ok(OI_Configure(stage, DEVICES.OI_OASIS));
            Ok(OI_GetConfiguration(stage, out int control));
            Assert.Equal(DEVICES.OI_OASIS, control);
            Ok(OI_OpenComponent(stage));
            Ok(OI_GetComponentStatus(stage, out uint opened));
            Ok(OI_CloseComponent(stage));
            Ok(OI_GetComponentStatus(stage, out uint closed));
            // Opening and closing the stage component must change its status value.
            Assert.NotEqual(opened, closed);
            Assert.Equal("Turret", Text((b, n) => OI_GetComponentName(OI_COMPONENTS.OI_CFG_TURRET, b, n)));

            Ok(OI_GetAvailControllerCount(stage, out int count));
            // The stage offers two controllers. Index 1 is the OASIS one, and its id drives the
            // by-ID calls that follow.
            Assert.Equal(2, count);
            Ok(OI_GetControllerName(stage, 1, new StringBuilder(64), 64, out int id));
            Assert.Equal(DEVICES.OI_OASIS, id);
            Ok(OI_SetControllerNameByID(stage, id, Str("Bench")));
            Assert.Equal("Bench", Text((b, n) => OI_GetControllerNameByID(stage, id, b, n)));
            Ok(OI_GetControllerCapabilities(stage, id, out int caps));
            // The mask tests only the unlicensed capability bit.
            Assert.Equal(CAPABILITIES.OI_CAP_DEVICE_UNLICENSED, caps & CAPABILITIES.OI_CAP_DEVICE_UNLICENSED);
            Ok(OI_SetControllerPort(stage, Str("COM3")));
            Assert.Equal("COM3", Text((b, n) => OI_GetControllerPort(stage, b, n)));
            Ok(OI_SetComponentAutoLoadConfig(stage, 1));
            Ok(OI_GetComponentAutoLoadConfig(stage, out int autoLoad));
            Assert.Equal(1, autoLoad);

            // Component 7 and controller index 2 both lie past the end.
            Assert.Equal(OI_INVALIDARG, OI_GetConfiguration(7, out _));
            Assert.Equal(OI_INVALIDARG, OI_GetControllerName(stage, 2, new StringBuilder(64), 64, out _));
        }

        [Fact]
        public void HaltsStopEveryDrivenAxisAndTimeoutsAreKept()
        {
            Ok(OI_DriveContinuousXY(100, -100));
            Ok(OI_DriveContinuousZ(5));
            // A continuous XY drive makes the wait time out. The single halt then stops XY and Z
            // together, so the XYZ wait succeeds.
            Assert.Equal(OI_TIMEOUT, OI_WaitForStoppedXY());
            Ok(OI_HaltAllAxes());
            Ok(OI_WaitForStoppedXYZ(1, 1, 1));
            Ok(OI_DriveContinuousF(5));
            // The emergency stop also halts a driven F axis.
            Ok(OI_EmergencyStopAll());
            Ok(OI_WaitForStoppedF());

            Ok(OI_SetMoveTimeout(5000));
            Ok(OI_SetFilterTimeout(700));
            Ok(OI_SetDefaultAbortKeys(1));
            Ok(OI_GetMoveTimeout(out uint move));
            Ok(OI_GetFilterTimeout(out uint filter));
            Ok(OI_GetDefaultAbortKeys(out int abortKeys));
            // abortKeys is cast to uint only so all three values fit one array.
            Assert.Equal(new[] { 5000u, 700u, 1u }, new[] { move, filter, (uint)abortKeys });
        }

        [Fact]
        public void JoystickAndTrackballKeepTheirSettings()
        {
            Ok(OI_SetJoystickEnabled(1, 0, 1));
            Ok(OI_SetJoystickSense(-1, 1, -1));
            Ok(OI_GetJoystickEnabled(out int x, out int y, out int z));
            Ok(OI_GetJoystickSense(out int senseX, out int senseY, out int senseZ));
            Assert.Equal(new[] { 1, 0, 1, -1, 1, -1 }, new[] { x, y, z, senseX, senseY, senseZ });

            ushort joy = 7, digital = 8, buttons = 9, smartMove = 10;
            // Four of the joystick settings go by ref and two by value. The getter reuses the same
            // variables as out targets.
            Ok(OI_SetJoystickSettings(2, ref joy, ref digital, 3, ref buttons, ref smartMove));
            Ok(OI_GetJoystickSettings(out ushort device, out joy, out digital, out ushort mic, out buttons, out smartMove));
            Assert.Equal(new ushort[] { 2, 7, 8, 3, 9, 10 }, new[] { device, joy, digital, mic, buttons, smartMove });

            Ok(OI_ReadTrackballStatus(out ushort before));
            Ok(OI_ClearTrackballStatus(1));
            Ok(OI_ReadTrackballStatus(out ushort after));
            Assert.NotEqual(0, before & 1);
            // Clearing with 1 resets only bit 0 of the trackball status and keeps every other bit
            // of the value read before.
            Assert.Equal(before & ~1, after);
        }

        [Fact]
        public void DigitalOutputsLoopBackToTheInputs()
        {
            Ok(OI_WriteIO(0xA5));
            Ok(OI_ReadIO(out byte io));
            Ok(OI_ReadInputPorts(out byte inputs));
            Ok(OI_ReadIOEx(0, out ushort ioEx));
            // The byte written to the outputs reads back through ReadIO, the input ports and the
            // Ex read of port 0.
            Assert.Equal(new[] { 0xA5, 0xA5, 0xA5 }, new int[] { io, inputs, ioEx });
            // Port 1 is rejected by the Ex input read.
            Assert.Equal(OI_INVALIDARG, OI_ReadInputPortsEx(1, out _));
        }
    }
}
