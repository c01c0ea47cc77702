/*
 * Exercises the simulated Crest and LDI drivers through the static Oasis calls, checking both
 * return codes and the state each driver reports after its setters run. Each test first closes its
 * device and shows that opening gives OI_NOHARDWARE until both the enable and simulation flags are
 * set. It then opens the device and closes it again in a finally block, so the next test starts
 * from a closed device.
 */
using Xunit;
using static OasisLib.Oasis;
using static OasisLib.RET_CODES;

namespace OasisLib.Tests
{
    public class UnitTests : DriverTest
    {
        [Fact]
        public void CrestOpensOnlyWhenEnabledInSimulation()
        {
            // Closing first means the disk-spin call below meets a closed device, so it must
            // return OI_FAILED.
            crest_close();
            Assert.Equal(OI_FAILED, crest_set_disk_spin(true));
            Ok(crest_enable(false));
            Ok(crest_enable_sim());
            Assert.Equal(OI_NOHARDWARE, crest_open());
            Ok(crest_enable(true));
            Ok(crest_is_enabled(out bool enabled));
            Assert.True(enabled);
            Ok(crest_open());
            try
            {
                Ok(crest_set_emission_position(3));
                Ok(crest_set_dichroic_position(2));
                Assert.Equal("3,0,0,2", Text(crest_query));
                Assert.Equal("1,1", Text(crest_home, 4));
                // After homing, the emission position reads 1 rather than the 3 set above.
                Ok(crest_get_emission_position(out int emission));
                Assert.Equal(1, emission);
                Ok(crest_set_disk_spin(true));
                Ok(crest_get_disk_spin(out bool spinning));
                Assert.True(spinning);
            }
            finally
            {
                crest_close();
            }
        }

        [Fact]
        public void LdiChannelsKeepTheirStateAndLevel()
        {
            ldi_close();
            Ok(ldi_enable(true));
            Ok(ldi_enable_sim(false));
            Assert.Equal(OI_NOHARDWARE, ldi_open());
            Ok(ldi_enable_sim());
            Ok(ldi_open());
            try
            {
                Ok(ldi_configure_channels(out int channels));
                Ok(ldi_get_channel_info(2, out int nm));
                // Channel indices start at 0, so index 2 is the third wavelength, 488, which
                // matches the configuration prefix below.
                Assert.Equal(new[] { 6, 488 }, new[] { channels, nm });
                Assert.StartsWith("405,445,488", Text(ldi_get_configuration));

                // A setter called without a true third argument does not take effect. Channel 1
                // reads back false while channel 4 reads true, and levels behave the same way:
                // channel 0 stays 0 while channel 5 keeps 70.
                Ok(ldi_set_channel_state(1, true));
                Ok(ldi_set_channel_state(4, true, true));
                Ok(ldi_get_channel_state(1, out bool first));
                Ok(ldi_get_channel_state(4, out bool fourth));
                Assert.Equal(new[] { false, true }, new[] { first, fourth });
                Ok(ldi_set_channel_level(0, 50));
                Ok(ldi_set_channel_level(5, 70, true));
                Ok(ldi_get_channel_level(0, out int level0));
                Ok(ldi_get_channel_level(5, out int level5));
                Ok(ldi_set_functional_mode(true));
                Ok(ldi_get_functional_mode(out int mode));
                Assert.Equal(new[] { 0, 70, 1 }, new[] { level0, level5, mode });
                // With six channels the valid indices run from 0 to 5, so index 6 is rejected.
                Assert.Equal(OI_INVALIDARG, ldi_get_channel_level(6, out _));
            }
            finally
            {
                ldi_close();
            }
        }
    }
}
