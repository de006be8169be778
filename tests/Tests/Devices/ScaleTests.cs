/*
 * Drives each scale driver that DevicesControler can pick: the OPOS NormelorScale when the Bizerba
 * folder exists, the ScalesSDK scale when its DLL file exists, and the serial scale when neither
 * does. Except for the serial scale, the load comes from Stand.Weigh, which writes the file named
 * in SCALE_WEIGHT_FILE. WithScale ties the flag's time on disk to one initialize, use and close
 * cycle, and Read turns GetStateWeightTare into a tuple of state, weight and tare.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using TalriFen;
using TalriFen.Scales;
using Xunit;

namespace Tests.Devices
{
    [Collection("Devices")]
    public class ScaleTests
    {
        /// <summary>
        /// The call must return 0, so a failed read fails the test right here rather than later
        /// with odd values.
        /// </summary>
        private static (int, double, double) Read(TalriFen.Scale scale)
        {
            int state;
            double weight, tare;
            Assert.Equal(0, scale.GetStateWeightTare(out state, out weight, out tare));
            return (state, weight, tare);
        }

        private static void WithScale(string flag, Action<TalriFen.Scale> use)
        {
            using (Stand.OnDisk(flag))
            {
                // The scale starts with an empty load before Initialize.
                Stand.Weigh("0");
                TalriFen.Scale scale = DevicesControler.GetScale(1);
                Assert.Equal(0, scale.Initialize());
                try
                {
                    use(scale);
                }
                finally
                {
                    // Before closing, the scale is zeroed with an empty load so that any tare or
                    // zero taken during use does not carry into the next test.
                    Stand.Weigh("0");
                    scale.Zero();
                    Assert.Equal(0, scale.Close());
                }
            }
        }

        [Fact]
        public void OposScaleWeighsTaresAndZeros()
        {
            WithScale(Stand.Bizerba, scale =>
            {
                Stand.Weigh("1.250");
                Assert.Equal((1, 1.25, 0.0), Read(scale));
                Assert.Equal(0, scale.Tare());
                // After Tare the net weight is 0, the 1.25 moves into tare, and the state goes
                // from 1 to 0.
                Assert.Equal((0, 0.0, 1.25), Read(scale));
                double tare;
                Assert.Equal(0, scale.GetTare(out tare));
                Assert.Equal(1.25, tare);
                Assert.Equal(0, scale.Tare());

                Stand.Weigh("20");
                int state;
                double weight;
                scale.GetStateWeightTare(out state, out weight, out tare);
                // A load of 20 reads as state 5 with weight 999.0, and the call's return code is
                // not asserted.
                Assert.Equal((5, 999.0), (state, weight));
                Stand.Weigh("2");
                Assert.Equal(0, scale.Zero());
                // Zeroing under a load of 2 gives state 3 with both net weight and tare at 0.
                Assert.Equal((3, 0.0, 0.0), Read(scale));
                Stand.Weigh("1");
                scale.GetStateWeightTare(out state, out weight, out tare);
                // After zeroing at 2, a load of 1 lies below zero and reads as state 2 with
                // UNDERLOAD_INFO_VALUE.
                Assert.Equal((2, NormelorScale.UNDERLOAD_INFO_VALUE), (state, weight));
            });
        }

        [Fact]
        public void OposScaleTellsWhetherTheWeightIsStable()
        {
            WithScale(Stand.Bizerba, scale =>
            {
                // The word "unstable" after the number marks the load as moving.
                Stand.Weigh("1.250 unstable");
                Assert.False(((NormelorScale)scale).IsWeightStable());
                Stand.Weigh("1.250");
                Assert.True(((NormelorScale)scale).IsWeightStable());
            });
        }

        [Fact]
        public void ScalesSdkScaleWeighsTaresAndZeros()
        {
            // The scale is kept so it can be read after WithScale has closed it.
            TalriFen.Scale closed = null;
            WithScale(Stand.ScalesSdk, scale =>
            {
                closed = scale;
                Stand.Weigh("0.250");
                // The SDK scale uses its own state codes: 0 for a plain reading and 3 once the
                // load is tared to net 0.
                Assert.Equal((0, 0.25, 0.0), Read(scale));
                Assert.Equal(0, scale.Tare());
                double tare;
                Assert.Equal(0, scale.GetTare(out tare));
                Assert.Equal(0.25, tare);
                Assert.Equal((3, 0.0, 0.25), Read(scale));
                Assert.Equal(0, scale.Tare());
                Stand.Weigh("0.300");
                Assert.Equal(0, scale.Zero());
                Assert.Equal((3, 0.0, 0.0), Read(scale));
            });
            int state;
            double weight, t;
            // Reading a closed SDK scale returns a nonzero code.
            Assert.NotEqual(0, closed.GetStateWeightTare(out state, out weight, out t));
        }

        [Fact]
        public void SerialScaleReportsTheStatusOfTheLastWeightFrame()
        {
            TalriFen.Scale scale = DevicesControler.GetScale(1);
            // The private frame parser is called by reflection, so no serial port is needed. The
            // frame is a fixed four-byte prefix, then the payload length as one byte, then the
            // ASCII payload.
            MethodInfo parse = scale.GetType().GetMethod("ProcessScalePortData", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string, (int, double)> frame = payload =>
            {
                byte[] data = Encoding.ASCII.GetBytes(payload);
                parse.Invoke(scale, new object[] { new byte[] { 0xA8, 0xFE, 0x00, 0x02, (byte)data.Length }.Concat(data).ToArray() });
                (int state, double weight, double tare) read = Read(scale);
                return (read.state, read.weight);
            };
            Assert.Equal((0, 1250.0), frame("ST,GS,W:001250g"));
            // ST gives state 0. US keeps its weight but reports Unstable.
            Assert.Equal(((int)FilterResult.Unstable, 1300.0), frame("US,GS,W:001300g"));
            // Overload and underload frames set the state but keep the last weight, 1300, instead
            // of 999999 or 0.
            Assert.Equal(((int)FilterResult.Overload, 1300.0), frame("OL,GS,W:999999g"));
            Assert.Equal(((int)FilterResult.Underload, 1300.0), frame("UL,GS,W:000000g"));
        }
    }
}
