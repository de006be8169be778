/*
 * Wraps an OPOS scale control as a single shared Scale, reached through GetScale and set up by
 * Initialize before any reading. Readings come from one DirectIO status query, whose reply is
 * split on '|' into the state, weight unit, tare and net weight fields indexed by
 * ScaleCurrentStatusIndex. GetStateWeightTare and the private status helpers read that reply in
 * different ways and map the underflow and overflow extended codes to their own values. Most calls
 * return the control's ResultCode after acting, so the code reflects the last operation.
 */
using System;
using System.Globalization;
using System.Collections.Generic;

namespace TalriFen.Scales
{
    public class NormelorScale:Scale
    {
        private const string SCALE1 = "BizerbaScale1";

        public const double UNDERLOAD_INFO_VALUE = -999;
        public const int WEIGHT_UNDERFLOW = 10025;
        public const int WEIGHT_OVERFLOW = 10024;

        public const int SCAL_PCM_SELF_SERVICE = 0;
        public const int SCAL_PCM_PRICE_LABELING = 1;
        public const int SCAL_PCM_OPERATOR = 2;

        public const int PARAMETER_ERROR = 255;

        public const int BIZ_OPOS_OK = 240;
        public const int BIZ_OPOS_EXCEPTION = 254;

        private OposPOSScaleLib.OPOSPOSScale _scale;

        /// <summary>
        /// Shared singleton: GetScale creates it on first use, and every later call returns the
        /// same object.
        /// </summary>
        private static NormelorScale _scale1 = null;

        private string _name;
        private double _weight = 0;
        private int _priceCalculationMode = -1;

        public enum ScaleCurrentStatusIndex
        {
            STATE = 0,
            WEIGHT_UNIT,
            TARE,
            NET_WEIGHT
        }

        public static List<string> GetAllScales()
        {
            List<string> scales = new List<string>();
            scales.Add("Scale1");
            return scales;
        }

        /// <summary>
        /// scaleNo is ignored, so every number yields the one instance named by SCALE1.
        /// </summary>
        public static NormelorScale GetScale(int scaleNo)
        {
            if (_scale1 == null)
            {
                _scale1 = new NormelorScale();
                _scale1._name = SCALE1;
            }
            return _scale1;
        }

        public override int ResultCode
        {
            get
            {
                return _scale.ResultCode;
            }
        }

        public override int ResultCodeExtended
        {
            get
            {
                return _scale.ResultCodeExtended;
            }
        }
      
        /// <summary>
        /// Always empty; callers must use ResultCode and ResultCodeExtended for details.
        /// </summary>
        public override string ErrorString
        {
            get { return ""; }
        }

        private NormelorScale()
        {
            _scale = new OposPOSScaleLib.OPOSPOSScaleClass();
        }

        /// <summary>
        /// Claim and enable happen only after Open returns 0, and the claim waits up to 500 ms.
        /// After the first DirectIO, the mode is forced to price labeling and sent with a second
        /// DirectIO, so callers who want another mode must call SetPriceCalculationMode afterwards.
        /// The returned value is the ResultCode of the last step that ran.
        /// </summary>
        public override int Initialize()
        {
            _scale.Open(_name);
            if (_scale.ResultCode == 0)
            {
                _scale.ClaimDevice(500);
                _scale.DeviceEnabled = true;
                string diData = "";
                int directIOCommand = 1000;
                _scale.DirectIO(17, ref directIOCommand, ref diData);
                directIOCommand = 3000;
                _priceCalculationMode = SCAL_PCM_PRICE_LABELING;
                if (_priceCalculationMode != -1)
                {
                    diData = _priceCalculationMode.ToString();
                    _scale.DirectIO(18, ref directIOCommand, ref diData);
                }
            }
            return _scale.ResultCode;
        }

        public override int Zero()
        {
            _scale.ZeroScale();
            return _scale.ResultCode;
        }

        public override int Tare()
        {
            int directIOCommand = 1000;
            string diData = "";
            _scale.DirectIO(2, ref directIOCommand, ref diData);
            return _scale.ResultCode;
        }

        /// <summary>
        /// Reads field 2 of a fresh status query. Missing fields fall back as
        /// GetCurrentScaleStatusValue does, so tare may come back as 0, -999 or an extended code.
        /// </summary>
        public override int GetTare(out double tare)
        {
            tare = GetCurrentScaleStatusValue(ScaleCurrentStatusIndex.TARE);            
            return _scale.ResultCode;
        }

        /// <summary>
        /// The state here is not always the device's own. A weight equal to the last changed
        /// reading gives 3 for zero and 0 otherwise, while a new weight is stored and field 0
        /// supplies the state. For example, a first reading of 0.5 differs from the initial 0 and
        /// returns field 0, and repeating 0.5 then returns 0. Underflow and overflow set the fixed
        /// states 2 and 5 with weights -999 and 999.
        /// </summary>
        public override int GetStateWeightTare(out int state, out double weight, out double tare)
        {
            int directIOCommand = 1000;
            string diData = "";
            _scale.DirectIO(800, ref directIOCommand, ref diData);
            string[] statusArray = diData.Split('|');

            // Tare needs at least three fields and is parsed with the invariant culture, so the
            // reply must use '.' decimals.
            tare = statusArray.Length < 3 ? 0 : Double.Parse(statusArray[2], CultureInfo.InvariantCulture);

            if (_scale.ResultCodeExtended == WEIGHT_UNDERFLOW)
            {
                state = 2;
                weight = UNDERLOAD_INFO_VALUE;
            }
            else if (_scale.ResultCodeExtended == WEIGHT_OVERFLOW)
            {
                state = 5;
                weight = 999;
            }
            else 
            {
                // This branch indexes field 3 directly, so the reply must have four fields.
                weight = Convert.ToDouble(statusArray[3], CultureInfo.InvariantCulture);

                if (weight == _weight)
                {
                    state = weight == 0 ? 3 : 0;
                }
                else
                {
                    _weight = weight;  
                    state = Convert.ToInt32(statusArray[0]);
                }
            }

            return _scale.ResultCode;
        }
       
        /// <summary>
        /// Stores the mode and sends it to the device. The expected values are the SCAL_PCM
        /// constants, but no range is checked here.
        /// </summary>
        public int SetPriceCalculationMode(int priceCalMode)
        {
            int directIOCommand = 3000;
            string diData = "";
            _priceCalculationMode = priceCalMode;
            diData = priceCalMode.ToString();
            _scale.DirectIO(18, ref directIOCommand, ref diData);
            return _scale.ResultCode;
        }

        private string GetCurrentScaleStatus()
        {
            int directIOCommand = 1000;
            string diData = "";
            _scale.DirectIO(800, ref directIOCommand, ref diData);
            return diData;
        }

        private double GetCurrentScaleStatusValue(ScaleCurrentStatusIndex idx)
        {
            string diData = GetCurrentScaleStatus();
            double output = 0.0;
            string[] statusArray = diData.Split('|');

            // If the field is present, it is parsed. Otherwise, on a nonzero ResultCode, the
            // underflow or overflow code itself (10025 or 10024) is returned, or -999 for any
            // other error. With ResultCode 0 and too few fields, the result stays 0.
            int index = (int)idx;
            if (index+1 <= statusArray.Length)
            {
                output = Convert.ToDouble(statusArray[index], CultureInfo.InvariantCulture);
            }
            else if(_scale.ResultCode != 0)
            {
                if (_scale.ResultCodeExtended == WEIGHT_UNDERFLOW || _scale.ResultCodeExtended == WEIGHT_OVERFLOW)
                {
                    output = _scale.ResultCodeExtended;
                }
                else
                {
                    output = UNDERLOAD_INFO_VALUE;
                }   
            }
            return output;
        }

        public double GetCurrentWeight()
        {
            double output = 0;
            output = GetCurrentScaleStatusValue(ScaleCurrentStatusIndex.NET_WEIGHT);
            return output;
        }

        public double GetCurrentWeightUnit()
        {
            double output = 0;
            output = GetCurrentScaleStatusValue(ScaleCurrentStatusIndex.WEIGHT_UNIT);
            return output;
        }

        /// <summary>
        /// False for the not-stable statuses 2 and 6, true for every other.
        /// </summary>
        public bool IsWeightStable()
        {
            bool output = false;
            int status = (int)GetCurrentScaleStatusValue(ScaleCurrentStatusIndex.STATE);
            // ref: NORMELOR BTWLib.pdf
            // StatusGroups:
            // 0: (Stable + not gross) or (Pretare) or action calling tare
            // 1: (Stable + gross)
            // 2: Not stable
            // 3: Item on scale in target 10 sss
            // 4: Item not on scale in underload
            // 5: Item on scale not in 10 ssseak and spot weight stable
            // 6: Item on scale not in 10 ssseak and spot weight not stable
            if (status != 2 && status != 6)
            {
                output = true;
            }
            return output;
        }

        /// <summary>
        /// The device is disabled and released first, and the control is closed only if the release
        /// succeeded; otherwise the release's ResultCode is returned. The singleton is kept, so a
        /// later GetScale returns this same object, and Initialize would open it again.
        /// </summary>
        public override int Close()
        {
            int result = -1;
            if (this._scale != null)
            {
                _scale.DeviceEnabled = false;
                _scale.ReleaseDevice();
                result = _scale.ResultCode == 0 ? _scale.Close() : _scale.ResultCode;
            }
            return result;
        }
    }
}
