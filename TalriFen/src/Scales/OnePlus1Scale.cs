/*
 * Wraps a native scale SDK behind the Scale base class, with one lazily created shared instance.
 * Initialize opens COM1, and both GetStateWeightTare and GetTare read the scale's comma-separated
 * result string into a fixed-capacity buffer. ParseWeightInfo maps the string's status letter and
 * zero marker onto the numeric states used by the Scale interface. Every SDK call stores its raw
 * return in _resultCode and then overwrites it with the mapped value, so ResultCode always reports
 * the last call made.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace TalriFen.Scales
{
    /// <summary>
    /// Scale driven by the native ScalesSDK.dll on COM1. SDK calls return 1 for success, which is
    /// mapped to 0 here.
    /// </summary>
    class OnePlus1Scale : Scale
    {
        /// <summary>
        /// Capacity of the StringBuilder passed to OPO_GetResult, which fills it with the weight
        /// string.
        /// </summary>
        private const int WEIGHT_INFO_CAPACITY = 256;

        private static OnePlus1Scale _scale1 = null;
        /// <summary>
        /// Holds 0 after an SDK return of 1 and 1 after any other return, so distinct SDK failure
        /// codes all collapse into 1.
        /// </summary>
        private int _resultCode = 0;

        [System.Runtime.InteropServices.DllImport("ScalesSDK.dll")]
        public static extern int OPO_Open(string port);

        [System.Runtime.InteropServices.DllImport("ScalesSDK.dll")]
        public static extern int OPO_Close();

        [System.Runtime.InteropServices.DllImport("ScalesSDK.dll")]
        public static extern int OPO_GetResult(StringBuilder weightInfo);

        [System.Runtime.InteropServices.DllImport("ScalesSDK.dll")]
        public static extern int OPO_Tare();

        [System.Runtime.InteropServices.DllImport("ScalesSDK.dll")]
        public static extern int OPO_PreTare();

        [System.Runtime.InteropServices.DllImport("ScalesSDK.dll")]
        public static extern int OPO_Zero();

        [System.Runtime.InteropServices.DllImport("ScalesSDK.dll")]
        public static extern int OPO_SetAutoMode();

        public static List<string> GetAllScales()
        {
            List<string> scales = new List<string>();
            scales.Add("Scale1");
            return scales;
        }

        /// <summary>
        /// scaleNo is ignored; there is a single shared instance.
        /// </summary>
        public static OnePlus1Scale GetScale(int scaleNo)
        {
            if (_scale1 == null)
            {
                _scale1 = new OnePlus1Scale();
            }
            return _scale1;
        }

        public override int ResultCode
        {
            get
            {
                return _resultCode;
            }
        }

        public override int ResultCodeExtended
        {
            get
            {
                // No extended code is kept for this device, so this is 0 whatever the last call
                // returned.
                return 0;
            }
        }

        public override string ErrorString
        {
            get { return ""; }
        }

        private OnePlus1Scale()
        {
        }

        public override int Initialize()
        {
            _resultCode = OPO_Open("com1");
            // Example: OPO_Open returning 1 gives 0; returning 0 or -3 gives 1.
            return _resultCode = (1 == _resultCode? 0: 1);
        }

        public override int Close()
        {
            _resultCode = OPO_Close();
            return _resultCode = (1 == _resultCode ? 0 : 1);
        }

        public override int GetStateWeightTare(out int state, out double netWeight, out double tare)
        {
            StringBuilder weightInfo = new StringBuilder(WEIGHT_INFO_CAPACITY);
            _resultCode = OPO_GetResult(weightInfo);
            // The string is parsed whether or not the call succeeded. A buffer with fewer than six
            // fields gives state 0 with zero weight and tare.
            state = ParseWeightInfo(weightInfo, out netWeight, out tare);         
            return _resultCode = (1 == _resultCode ? 0 : 1);
        }

        /// <summary>
        /// Expects comma-separated data like "3,F,,KG,0.000,0.000,0.000": [1] status letter, [2]
        /// zero marker, [4] net weight, [5] tare. Fewer than six fields gives state 0 with both
        /// values 0.
        /// </summary>
        private int ParseWeightInfo(StringBuilder weightInfo, out double netWeight, out double tare)
        {
            // Also the result for a status letter other than S, F or U when no zero marker is
            // present.
            int state = 0;
            netWeight = 0.0;
            tare = 0.0;
            /*
            3,F,,KG,0.000,0.000,0.000
            */
            string info = weightInfo.ToString();
            // Split keeps empty entries, so the empty third field in the sample still counts
            // toward the six required.
            string[] infoArray = info.Split(',');
            if (infoArray.Length >= 6)
            {
                // The net weight is parsed before the status checks so the "F" branch can use its
                // sign. Example: "7,F,,KG,-0.020,0.000,0.000" gives state 2, and the same line
                // with 0.020 gives state 5.
                netWeight = Double.Parse(infoArray[4], CultureInfo.InvariantCulture);
                // The "->0<-" zero marker takes precedence over the status letter.
                if (infoArray[2] == "->0<-")
                {
                    state = 3;
                }
                else if ("S" == infoArray[1])
                {
                    state = 0;
                }
                else if ("F" == infoArray[1])
                {
                    state = netWeight < 0 ? 2 : 5; /* FilterResult: Underload 2; Overload 5 */
                }
                else if ("U" == infoArray[1])
                {
                    state = 4; /* UndLd: 4*/
                }
                // Tare is reported as a positive value.
                tare = Math.Abs(Double.Parse(infoArray[5], CultureInfo.InvariantCulture));
            }
            return state;
        }

        public override int Zero()
        {
            _resultCode = OPO_Zero();
            return _resultCode = (1 == _resultCode ? 0 : 1);
        }

        public override int Tare()
        {
            _resultCode = OPO_Tare();
            return _resultCode = (1 == _resultCode ? 0 : 1);
        }

        public override int GetTare(out double tare)
        {
            StringBuilder weightInfo = new StringBuilder(WEIGHT_INFO_CAPACITY);
            // The raw SDK return is stored before parsing. If the parse throws, _resultCode keeps
            // that unmapped value.
            _resultCode = OPO_GetResult(weightInfo);
            string info = weightInfo.ToString();
            string[] infoArray = info.Split(',');
            // Unlike ParseWeightInfo, this keeps the sign and throws when fewer than six fields
            // are returned.
            tare = Double.Parse(infoArray[5], CultureInfo.InvariantCulture);
            return _resultCode = (1 == _resultCode ? 0 : 1);
        }
    }
}
