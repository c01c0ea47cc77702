/*
 * Exercises the Oasis driver's per-axis motion calls through xUnit facts, each starting from a
 * driver opened by DriverTest and closed after it. Each fact moves or configures axes, reads the
 * results back and compares them with numbers traced from step sizes, pitches, ranges and limits.
 * The expected values therefore also record how the driver converts between microns, steps and
 * speeds. Failing calls are checked by their return codes and then by reads showing the position
 * did not change. The facts share one driver state, so they rely on the serial test run that
 * DriverTest sets up.
 */
using Xunit;
using static OasisLib.CONST;
using static OasisLib.Oasis;
using static OasisLib.RET_CODES;
using static OasisLib.STATUS_CODES;

namespace OasisLib.Tests
{
    public class AxisTests : DriverTest
    {
        [Fact]
        public void AxesMoveAndReportByIdAndOnCardZero()
        {
            // With a Z step size of 0.5, moving to 100 and then stepping by -25 leaves Z at 75
            // microns, which is 75 / 0.5 = 150 absolute steps.
            Ok(OI_SetAxisStepSize(OI_ZAXIS, 0.5));
            Ok(OI_MoveAxis(OI_ZAXIS, 100, 1));
            Ok(OI_StepAxis(OI_ZAXIS, -25, 1));
            Ok(OI_ReadAxis(OI_ZAXIS, out double z));
            Ok(OI_ReadAxisAbs(OI_ZAXIS, out int zSteps));
            // The int step count is widened to double so both values fit one array.
            Assert.Equal(new[] { 75, 150.0 }, new[] { z, zSteps });

            // Card 0 is the only card, so the Ex calls that name it must agree with the plain
            // calls.
            Ok(OI_MoveAxisEx(0, OI_TAXIS, -10, 1));
            Ok(OI_ReadAxisEx(0, OI_TAXIS, out double t));
            Assert.Equal(-10, t);
            // Homing T must set its home-found flag to 1 and its position back to 0, as the next
            // assertion checks.
            Ok(OI_InitAxisToHome(OI_TAXIS));
            Ok(OI_ReadAxisHome(OI_TAXIS, out int found, out _, out _));
            Ok(OI_ReadAxis(OI_TAXIS, out t));
            Assert.Equal(new[] { 1, 0.0 }, new[] { found, t });

            // A cruise set through the card-0 call is read back by the plain getter, so both reach
            // the same setting.
            Ok(OI_SetAxisCruiseEx(0, OI_XAXIS, 100));
            Ok(OI_GetAxisCruise(OI_XAXIS, out int cruise));
            Assert.Equal(100, cruise);
            Ok(OI_SetAxisEncoderEnabled(OI_YAXIS, 1, 0));
            Ok(OI_GetEncoderEnabledXY(out _, out _, out int encoderY, out _));
            // The Z encoder value equals the Z position of 75 left by the first block.
            Ok(OI_ReadEncoderValues(out _, out _, out double encoderZ, out _));
            Assert.Equal(new[] { 1, 75.0 }, new[] { encoderY, encoderZ });
        }

        [Fact]
        public void XyzMoveTogetherOrNotAtAll()
        {
            // X, Y and Z map one micron to one step here, so 10, 20 and 30 plus the step of 5 give
            // counts of 15, 25 and 35, and F gives 5.
            Ok(OI_MoveToXYZ(10, 20, 30, 1));
            Ok(OI_StepXYZF_Abs(5, 5, 5, 5, 1));
            Ok(OI_ReadXYZF_Abs(out uint x, out uint y, out uint z, out uint f));
            Assert.Equal(new uint[] { 15, 25, 35, 5 }, new[] { x, y, z, f });

            // A Z target of 60000 rejects the whole move, and the read that follows shows X and Y
            // also stayed at 15 and 25.
            Assert.Equal(OI_INVALIDARG, OI_MoveToXYZ(1, 2, 60000, 1));
            Ok(OI_ReadXYZ(out double readX, out double readY, out double readZ));
            Assert.Equal(new[] { 15, 25, 35.0 }, new[] { readX, readY, readZ });
            // Redefines the current point as 0, 0, 0 without moving.
            Ok(OI_SetPositionXYZ(0, 0, 0));
            Ok(OI_ReadXYZ(out readX, out readY, out readZ));
            Assert.Equal(new[] { 0, 0, 0.0 }, new[] { readX, readY, readZ });
        }

        [Fact]
        public void XyStageMovesAndTakesItsSpeeds()
        {
            Ok(OI_MoveToXY(1000, -2000, 1));
            // StepXY is relative: 1000 + 10 and -2000 + 10 give 1010 and -1990.
            Ok(OI_StepXY(10, 10, 1));
            Ok(OI_ReadXY(out double x, out double y));
            Assert.Equal(new[] { 1010, -1990.0 }, new[] { x, y });
            Ok(OI_SetOriginXY());
            Ok(OI_ReadXY(out x, out y));
            Assert.Equal(new[] { 0, 0.0 }, new[] { x, y });

            Ok(OI_SetPitchXY(2, 2));
            // The speeds read back, 2 and 4, match pitch × cruise / 100 for each axis.
            Ok(OI_SetCruiseXY(100, 200));
            Ok(OI_GetSpeedXY(out double speedX, out double speedY));
            Assert.Equal(new[] { 2, 4.0 }, new[] { speedX, speedY });
            Ok(OI_SelectSpeedXY(1, 100, 0));
            Ok(OI_GetCruiseXY(out int cruiseX, out int cruiseY));
            Assert.Equal(new[] { 50, OI_CRUISE_MAX }, new[] { cruiseX, cruiseY });

            // The Abs move takes step counts: -5 and 10 steps read back as -10 and 20 microns
            // under the pitch of 2 set above.
            Ok(OI_MoveToXY_Abs(-5, 10, 1));
            Ok(OI_ReadXY(out x, out y));
            Ok(OI_ReadXY_Abs(out int absX, out int absY));
            Assert.Equal(new[] { -10, 20.0 }, new[] { x, y });
            Assert.Equal(new[] { -5, 10 }, new[] { absX, absY });
        }

        [Fact]
        public void ZDriveInitializesAroundItsPosition()
        {
            Ok(OI_MoveToZ(50, 1));
            // Initialising Z at position 50 with 100 and 200 must give a range of -150 to 150 and
            // set the initialised status bit.
            Ok(OI_InitializeZ(100, 200));
            Ok(OI_ReadRangeZ(out double min, out double max));
            Ok(OI_ReadStatusZ(out ushort status));
            Assert.Equal(new[] { -150, 150.0 }, new[] { min, max });
            Assert.NotEqual(0, status & S_INITIALIZED);

            // Two sync reads in a row return consecutive field counters, each with the current Z
            // of 50.
            Ok(OI_ReadSyncZ(out ushort field, out double z));
            Ok(OI_ReadSyncZ(out ushort next, out _));
            Assert.Equal(new[] { field + 1, 50.0 }, new[] { next, z });
            Ok(OI_SetPortZ(Str("COM4")));
            Assert.Equal("COM4", Text(OI_GetPortZ));
            // Driving toward the positive limit stops Z at 150, the top of the range just set.
            Ok(OI_DriveToLimitZ(1, 1));
            Ok(OI_ReadZ(out z));
            Assert.Equal(150, z);
        }

        [Fact]
        public void FTAndSAxesKeepTheirOwnRangesAndSteps()
        {
            // Reaching 10, the top of the F range, raises only the positive limit alarm.
            Ok(OI_InitializeFRange(-10, 10));
            Ok(OI_MoveToF(10, 1));
            Ok(OI_ReadLimitAlarmsF(out int fNeg, out int fPos));
            Assert.Equal(new[] { 0, 1 }, new[] { fNeg, fPos });

            Ok(OI_SetStepSizeT(2));
            Ok(OI_StepT(7, 1));
            Ok(OI_ReadT(out double t));
            Ok(OI_ReadMaxMoveT(out uint steps, out ushort decel));
            // The ushort and uint results are widened to double so one assertion covers them all.
            Assert.Equal(new[] { 7, 50000.0, OI_RAMP_NORMAL }, new double[] { t, steps, decel });

            Ok(OI_MoveToS(-3, 1));
            // Setting the origin after the move makes the current point read 0.
            Ok(OI_SetOriginS());
            Ok(OI_ReadS(out double s));
            Assert.Equal(0, s);
            Ok(OI_SetUserLimitsS(-1, 1));
            // A target of 2 lies outside the user limits of -1 to 1.
            Assert.Equal(OI_INVALIDARG, OI_MoveToS(2, 1));
        }

        [Fact]
        public void ConversionsAndCountersFollowTheStepSize()
        {
            Ok(OI_SetAxisStepSize(OI_YAXIS, 0.5));
            Ok(OI_MicronsToStepsY(-10, out int steps));
            // The absolute count is -20 reinterpreted as uint (2^32 - 20), and converting that
            // count back still gives -10 microns.
            Ok(OI_MicronsToAbsoluteY(-10, out uint count));
            Ok(OI_AbsoluteToMicronsY(count, out double back));
            // Seven steps at 0.5 microns each are 3.5 microns.
            Ok(OI_StepsToMicronsY(7, out double microns));
            Assert.Equal(-20, steps);
            Assert.Equal(unchecked((uint)-20), count);
            Assert.Equal(new[] { -10, 3.5 }, new[] { back, microns });

            // At a Y step size of 0.5, 5 microns put the Y counter at 10.
            Ok(OI_MoveToXY(0, 5, 1));
            Ok(OI_ReadCounters(out _, out uint counterY, out _, out _));
            Assert.Equal(10u, counterY);
            uint dsp = 3, encoders = 4;
            // The Ex counter setter takes both values by ref, and the read returns them unchanged.
            Ok(OI_SetCountersEx(ref dsp, ref encoders));
            Ok(OI_ReadCountersEx(out uint readDsp, out uint readEncoders));
            Assert.Equal(new[] { 3u, 4u }, new[] { readDsp, readEncoders });
        }

        [Fact]
        public void BadAxesCardsAndMovesLeaveTheAxisWhereItWas()
        {
            // Axis ids 7 and 0 are illegal, while card 1 is an invalid argument because card 0 is
            // the only card.
            Assert.Equal(OI_ILLEGALAXIS, OI_MoveAxis(7, 1, 1));
            Assert.Equal(OI_ILLEGALAXIS, OI_ReadAxis(0, out _));
            Assert.Equal(OI_INVALIDARG, OI_ReadAxisEx(1, OI_XAXIS, out _));

            Ok(OI_MoveAxis(OI_XAXIS, 100, 1));
            Assert.Equal(OI_INVALIDARG, OI_MoveAxis(OI_XAXIS, 50001, 1));
            // Under these user limits, a step of 150 from 100 would end at 250, so it is rejected
            // and X stays at 100.
            Ok(OI_DefineUserLimitsXY(0, 0, 1, 200, 0, 0, 0, 0));
            Assert.Equal(OI_INVALIDARG, OI_StepX(150, 1));
            Ok(OI_ReadAxis(OI_XAXIS, out double x));
            Assert.Equal(100, x);
            // Clearing the limits lets the same step succeed.
            Ok(OI_ClearUserLimitsXY());
            Ok(OI_StepX(150, 1));
        }

        [Fact]
        public void DrivenAxesMoveUntilHaltedOrGivenZeroSpeed()
        {
            // A continuous drive does not stop by itself, so the wait times out and the status
            // shows moving in the positive direction until the halt.
            Ok(OI_DriveAxisContinuous(OI_YAXIS, 100));
            Assert.Equal(OI_TIMEOUT, OI_WaitForAxisStopped(OI_YAXIS));
            Ok(OI_ReadAxisStatus(OI_YAXIS, out ushort status));
            Assert.Equal(S_MOVING | S_DIRECTION, status & (S_MOVING | S_DIRECTION));
            Ok(OI_HaltAxis(OI_YAXIS));
            Ok(OI_WaitForAxisStopped(OI_YAXIS));

            // A Z speed drive is ended by setting the speed to 0 rather than by a halt call.
            Ok(OI_DriveAtSpeedZ(5));
            Assert.Equal(OI_TIMEOUT, OI_WaitForStoppedZ());
            Ok(OI_DriveAtSpeedZ(0));
            Ok(OI_WaitForStoppedZ());
        }

        [Fact]
        public void LimitFlagsAndStatusBitsShowBothEnds()
        {
            // Driving X negative and Y positive sets one physical limit flag on each axis. The
            // direction bit is clear for X and set for Y.
            Ok(OI_DriveToLimitsXY(-1, 1, 1));
            Ok(OI_ReadLimitAlarmsXY(out int xNeg, out int xPos, out int yNeg, out int yPos));
            Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { xNeg, xPos, yNeg, yPos });
            Ok(OI_ReadStatusXY(out ushort x, out ushort y));
            Assert.Equal(S_LIMIT_PHY_NEG, x & (S_LIMIT_PHY_NEG | S_LIMIT_PHY_POS | S_DIRECTION));
            Assert.Equal(S_LIMIT_PHY_POS | S_DIRECTION, y & (S_LIMIT_PHY_NEG | S_LIMIT_PHY_POS | S_DIRECTION));

            Ok(OI_SetUserLimitsZ(-10, 10));
            Ok(OI_MoveToZ(10, 1));
            Ok(OI_ReadStatusZ(out ushort z));
            // The 0xff mask keeps the low status byte. At Z = 10, with user limits of ±10, the
            // positive user limit bit shows along with both limit-set bits and the direction bit.
            Assert.Equal(S_LIMIT_USR_POS | S_LIMIT_USR_NEG_SET | S_LIMIT_USR_POS_SET | S_DIRECTION, z & 0xff);
            Ok(OI_MoveToZ(-10, 1));
            Ok(OI_ReadStatusZ(out z));
            Ok(OI_ReadLimitAlarmsZ(out int zNeg, out int zPos));
            // At -10 the negative user limit bit shows, and the direction bit is clear after the
            // downward move.
            Assert.Equal(S_LIMIT_USR_NEG | S_LIMIT_USR_NEG_SET | S_LIMIT_USR_POS_SET, z & 0xff);
            Assert.Equal(new[] { 1, 0 }, new[] { zNeg, zPos });
        }
    }
}
