/*
 * Checks the focus devices: the piezo range and origin, DAC channels and sweeps, predictive-Z
 * planes, auto-focus searches, and video measurements. Each fact sets values, reads them back and
 * compares them with numbers traced from the inputs, such as plane heights, sample positions and
 * window areas. Some facts depend on state set earlier in the same fact, such as the predictive
 * offset that stays in force across plane changes.
 */
using Xunit;
using static OasisLib.CONST;
using static OasisLib.Oasis;
using static OasisLib.RET_CODES;

namespace OasisLib.Tests
{
    public class FocusTests : DriverTest
    {
        [Fact]
        public void PiezoMovesWithinItsRangeFromItsOrigin()
        {
            Ok(OI_SetPiezoZ(40));
            // After the origin is set at 40, the limits read -40 to 60 relative to it.
            Ok(OI_SetPiezoOrigin());
            Ok(OI_SetPiezoZ(-40));
            Ok(OI_GetPiezoLimits(out double min, out double max));
            Assert.Equal(new[] { -40, 60.0 }, new[] { min, max });
            // 61 is past the upper limit of 60, and Z stays at -40.
            Assert.Equal(OI_INVALIDARG, OI_SetPiezoZ(61));
            Ok(OI_ReadPiezoZ(out double z));
            Assert.Equal(-40, z);
            // The sweep leaves the piezo at its final target of 20.
            Ok(OI_SweepPiezo(0, 0, -10, 20, 5));
            Ok(OI_ReadPiezoZ(out z));
            Assert.Equal(20, z);

            Ok(OI_SetPiezoOriginDac(123));
            Ok(OI_GetPeizoOriginDac(out int dac));
            Ok(OI_SelectActiveFocusDevice(1));
            Ok(OI_GetActiveFocusDevice(out int device));
            Assert.Equal(new[] { 123, 1 }, new[] { dac, device });
        }

        [Fact]
        public void DacLoadsFlaggedChannelsAndSweeps()
        {
            // Each flag chooses whether the value after it loads. The first call loads only
            // channel 0 with 100, and the second loads 8, 9 and 10 into the other three channels.
            Ok(OI_SetDAC(1, 100, 0, 200, 0, 300, 0, 400));
            Ok(OI_SetDAC(0, 7, 1, 8, 1, 9, 1, 10));
            ushort[] dac = new ushort[4];
            Ok(OI_ReadDAC(dac));
            Assert.Equal(new ushort[] { 100, 8, 9, 10 }, dac);
            // The channel is counted from 1, so channel 1 sets dac[0], and channel 5 is out of
            // range.
            Ok(OI_SweepDAC(1, 0, 0, 0, 900, 10));
            Ok(OI_ReadDAC(dac));
            Assert.Equal(900, dac[0]);
            Assert.Equal(OI_INVALIDARG, OI_SweepDAC(5, 0, 0, 0, 900, 10));

            Ok(OI_SetDACSweep(8, 2, -5, 1, 30, 7));
            Ok(OI_StartDACSweep(1));
            // The delay is reported twice, and the on flag is 1 after StartDACSweep.
            Ok(OI_GetDACSweep(out ushort on, out ushort slices, out ushort channel, out int step, out ushort trigger,
                out ushort delay, out ushort delayCopy, out ushort timer));
            Assert.Equal(new[] { 1, 8, 2, -5, 1, 30, 30, 7 }, new[] { on, slices, channel, step, trigger, delay, delayCopy, timer });
        }

        [Fact]
        public void PredictiveZFollowsThePlaneWhileItIsValid()
        {
            Ok(OI_GetPredictiveZ(0, 0, out _, out int status));
            // With no plane defined, the status is nonzero.
            Assert.NotEqual(0, status);

            double[] xs = { 0, 100, 0 }, ys = { 0, 0, 100 }, zs = { 10, 20, 30 };
            // The three points define z = 10 + 0.1x + 0.2y. At (50, 50) that gives 25, and the
            // offset of 1 makes it 26.
            Ok(OI_SetPredictiveZ(xs, ys, zs));
            Ok(OI_SetPredictiveZOffset(1));
            Ok(OI_GetPredictiveZ(50, 50, out double z, out status));
            Assert.Equal(0, status);
            Assert.Equal(26, z, 9);
            // (10, 10) lies inside the triangle of the points and gives 0, while (90, 90) lies
            // outside and gives -1.
            Ok(OI_GetCoincDomain(10, 10, out int inside));
            Ok(OI_GetCoincDomain(90, 90, out int outside));
            Assert.Equal(new[] { 0, -1 }, new[] { inside, outside });

            // Four points off one plane: the least-squares plane passes through their mean.
            double[] mx = { 0, 10, 0, 10 }, my = { 0, 0, 10, 10 }, mz = { 0, 0, 0, 4 };
            Ok(OI_SetMultiPredictiveZ(OI_PF_MULTI_PLANE, 4, mx, my, mz));
            Ok(OI_GetPredictiveZ(5, 5, out z, out _));
            // The mean point (5, 5) has a mean z of 1, and the offset of 1 still in force makes it
            // 2.
            Assert.Equal(2, z, 9);
            double[] gx = new double[4], gy = new double[4], gz = new double[4];
            Ok(OI_GetMultiPredictiveZ(out _, out int points, gx, gy, gz));
            Assert.Equal(4, points);
            // The stored points come back in the order they were given.
            Assert.Equal(new[] { mx, my, mz }, new[] { gx, gy, gz });
            // Two points are too few for a plane.
            Assert.Equal(OI_INVALIDARG, OI_SetMultiPredictiveZ(OI_PF_MULTI_PLANE, 2, mx, my, mz));

            Ok(OI_SetAutoPredictiveZParams(0, 0, 5, 1, 0, 1));
            Ok(OI_GetPredictiveZ(2, 9, out z, out _));
            Assert.Equal(4, z, 9);
            // Invalidating the plane makes the status nonzero again.
            Ok(OI_InvalidatePredictiveZ());
            Ok(OI_GetPredictiveZ(2, 9, out _, out status));
            Assert.NotEqual(0, status);
            Assert.Equal("Triangulate", Text((b, n) => OI_GetPredictiveZMethodInfo(OI_PF_TRIANGULATE, out _, b, n)));
        }

        [Fact]
        public void AutoFocusEndsAtTheSurface()
        {
            Ok(OI_MoveToZ(40, 1));
            Ok(OI_SetAutoFocusEx(100, 1, 1, 2));
            Ok(OI_AutoFocus());
            Ok(OI_ReadZ(out double z));
            Ok(OI_RequestAutoFocusStatus(out ushort finished, out ushort success, out ushort samples));
            Ok(OI_ReadFocusScore(out double score));
            // Starting at Z 40, the search must end at Z 0 with success after 51 samples and a
            // score of 1000.
            Assert.Equal(new[] { 0, 1, 1, 51, 1000.0 }, new[] { z, finished, success, samples, score });
            double[] scores = new double[3], positions = new double[3];
            Ok(OI_ReadFocusProfile(scores, positions, 3, out int read));
            Assert.Equal(3, read);
            // Profile positions start at -10 and rise by 2, and the first score is 1000 / 11.
            Assert.Equal(new[] { -10, -8, -6.0 }, positions);
            Assert.Equal(1000 / 11.0, scores[0], 9);

            // A search whose best sample is its last one reports no success.
            Ok(OI_AutoFocus_Fine(4, 3, 1));
            Ok(OI_RequestAutoFocusStatus(out _, out success, out samples));
            Assert.Equal(new[] { 0, 3 }, new int[] { success, samples });

            // On a valid predictive plane the surface follows it.
            Ok(OI_SetAutoPredictiveZParams(0, 0, 6, 0, 0, 1));
            Ok(OI_AutoFocus_Step(20, 1, 1, 0.5));
            Ok(OI_ReadZ(out z));
            // Z ends at 6, the third value passed to the plane parameters above.
            Assert.Equal(6, z);
        }

        [Fact]
        public void VideoMeasuresTheWindowAndTheFocus()
        {
            Ok(OI_SetVideoWindow(10, 110, 20, 70));
            Ok(OI_ReadVideoResults(0, out uint area, out ushort chord));
            // The window spans 110 - 10 = 100 by 70 - 20 = 50, so its area is 5000 and its chord
            // is 100.
            Assert.Equal(new[] { 5000u, 100u }, new[] { area, chord });
            Ok(OI_MoveToXYZ(3, 4, 0, 1));
            // Video results carry the current stage position: X and Y from the XYZ move, and F
            // from the move to 2.
            Ok(OI_ReadVideoResultsXY(0, out double score, out double x, out double y));
            Assert.Equal(new[] { 1000, 3, 4.0 }, new[] { score, x, y });
            Ok(OI_MoveToF(2, 1));
            double[] positions = new double[4];
            Ok(OI_ReadVideoResultsXYZF(0, out _, positions));
            Assert.Equal(new[] { 3, 4, 0, 2.0 }, positions);
            Ok(OI_MoveToZ(9, 1));
            Ok(OI_ReadVideoResultsEx(0, out _, out _, out ushort gradient));
            Assert.Equal(100, gradient);

            ushort registers = 0x1234;
            // The DC1 register value is passed by ref.
            Ok(OI_SetDC1Registers(ref registers));
            Ok(OI_GetDC1Registers(out ushort readBack));
            Ok(OI_SetCameraSyncMode(2, 1));
            Ok(OI_GetCameraSyncMode(out ushort mode, out ushort field));
            Assert.Equal(new ushort[] { 0x1234, 2, 1 }, new[] { readBack, mode, field });
        }
    }
}
