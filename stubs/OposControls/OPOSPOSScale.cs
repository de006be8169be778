// Stand-in for the OPOS scale control object (OposPOSScaleLib's OPOSPOSScale and its coclass). The
// gross weight in kilograms is read from the file named by SCALE_WEIGHT_FILE (scale-weight.txt in
// the working directory when unset; no file means an empty scale), for example "1.250"; a second
// word "unstable" marks the reading as not yet stable. Capacity is 15 kg: above it the scale
// reports overflow, below zero underflow.
using System;
using System.Globalization;
using System.IO;
using OposControls;

namespace OposPOSScaleLib
{
    public interface OPOSPOSScale
    {
        int Open(string DeviceName);
        int ClaimDevice(int Timeout);
        bool DeviceEnabled { get; set; }
        int DirectIO(int Command, ref int pData, ref string pString);
        int ZeroScale();
        int ReleaseDevice();
        int Close();
        int ResultCode { get; }
        int ResultCodeExtended { get; }
    }

    public class OPOSPOSScaleClass : OposControl, OPOSPOSScale
    {
        private const double CAPACITY_KG = 15.0;
        private const int WEIGHT_OVERFLOW = 10024;
        private const int WEIGHT_UNDERFLOW = 10025;
        private const int WEIGHT_UNIT_KILOGRAM = 2;

        private double _zeroKg;
        private double _tareKg;
        private int _priceCalculationMode;

        public int DirectIO(int Command, ref int pData, ref string pString)
        {
            if (!Ready())
            {
                return ResultCode;
            }
            bool stable;
            double gross = Gross(out stable);
            switch (Command)
            {
                case 2: // tare: takes the weight on the scale, or clears a tare already taken
                    _tareKg = _tareKg > 0 || gross < 0 ? 0 : gross;
                    break;
                case 17: // start weighing
                    break;
                case 18: // price calculation mode: 0 self service, 1 price labelling, 2 operator
                    int mode;
                    if (!int.TryParse(pString, out mode) || mode < 0 || mode > 2)
                    {
                        return Result(OPOS_E_ILLEGAL);
                    }
                    _priceCalculationMode = mode;
                    break;
                case 800: // status: "state|unit|tare|net weight"
                    int state = !stable ? 2 : _tareKg > 0 ? 0 : 1;
                    pString = string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2:0.000}|{3:0.000}",
                        state, WEIGHT_UNIT_KILOGRAM, _tareKg, gross - _tareKg);
                    if (gross > CAPACITY_KG)
                    {
                        return Result(OPOS_E_EXTENDED, WEIGHT_OVERFLOW);
                    }
                    if (gross < 0)
                    {
                        return Result(OPOS_E_EXTENDED, WEIGHT_UNDERFLOW);
                    }
                    break;
                default:
                    return Result(OPOS_E_ILLEGAL);
            }
            return Result(OPOS_SUCCESS);
        }

        /// <summary>Takes the weight on the scale as the new zero.</summary>
        public int ZeroScale()
        {
            if (!Ready())
            {
                return ResultCode;
            }
            bool stable;
            _zeroKg += Gross(out stable);
            return Result(OPOS_SUCCESS);
        }

        private double Gross(out bool stable)
        {
            string file = FileFrom("SCALE_WEIGHT_FILE", "scale-weight.txt");
            string[] words = File.Exists(file) ? File.ReadAllText(file).Split((char[])null, StringSplitOptions.RemoveEmptyEntries) : new string[0];
            stable = words.Length < 2 || words[1] != "unstable";
            return (words.Length > 0 ? double.Parse(words[0], CultureInfo.InvariantCulture) : 0) - _zeroKg;
        }
    }
}
