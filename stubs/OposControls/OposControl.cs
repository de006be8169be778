// Stand-in for the OPOS control objects' common part (device life cycle and result codes). On
// Windows the control objects are COM objects from the vendor; Mono has no COM, so these managed
// classes take their names and keep the state that the drivers in TalriFen ask for.
using System;
using System.IO;

namespace OposControls
{
    public abstract class OposControl
    {
        public const int OPOS_SUCCESS = 0;
        public const int OPOS_E_CLOSED = 101;
        public const int OPOS_E_NOTCLAIMED = 103;
        public const int OPOS_E_DISABLED = 105;
        public const int OPOS_E_ILLEGAL = 106;
        public const int OPOS_E_NOEXIST = 109;
        public const int OPOS_E_EXTENDED = 114;

        private string _deviceName;
        private bool _claimed;
        private bool _enabled;

        protected string DeviceName
        {
            get { return _deviceName; }
        }

        public int ResultCode { get; private set; }

        public int ResultCodeExtended { get; private set; }

        public string ErrorString
        {
            get
            {
                switch (ResultCode)
                {
                    case OPOS_SUCCESS: return "";
                    case OPOS_E_CLOSED: return "The device is not open.";
                    case OPOS_E_NOTCLAIMED: return "The device is not claimed.";
                    case OPOS_E_DISABLED: return "The device is not enabled.";
                    case OPOS_E_ILLEGAL: return "The call or its value is not allowed now.";
                    case OPOS_E_NOEXIST: return "The file does not exist.";
                    default: return "Error " + ResultCode + "/" + ResultCodeExtended + ".";
                }
            }
        }

        /// <summary>Any non-empty logical name opens; opening twice is illegal.</summary>
        public int Open(string DeviceName)
        {
            if (_deviceName != null)
            {
                return Result(OPOS_E_ILLEGAL);
            }
            if (string.IsNullOrEmpty(DeviceName))
            {
                return Result(OPOS_E_NOEXIST);
            }
            _deviceName = DeviceName;
            return Result(OPOS_SUCCESS);
        }

        public int ClaimDevice(int Timeout)
        {
            if (_deviceName == null)
            {
                return Result(OPOS_E_CLOSED);
            }
            // Timeout is ignored and the claim succeeds at once. A real control waits up to
            // Timeout milliseconds for another application to release the device.
            _claimed = true;
            return Result(OPOS_SUCCESS);
        }

        public bool DeviceEnabled
        {
            get { return _enabled; }
            set
            {
                if (_deviceName == null)
                {
                    Result(OPOS_E_CLOSED);
                }
                else if (!_claimed)
                {
                    Result(OPOS_E_NOTCLAIMED);
                }
                else
                {
                    _enabled = value;
                    Result(OPOS_SUCCESS);
                }
            }
        }

        public int ReleaseDevice()
        {
            if (_deviceName == null)
            {
                return Result(OPOS_E_CLOSED);
            }
            if (!_claimed)
            {
                return Result(OPOS_E_NOTCLAIMED);
            }
            _claimed = _enabled = false;
            return Result(OPOS_SUCCESS);
        }

        public int Close()
        {
            if (_deviceName == null)
            {
                return Result(OPOS_E_CLOSED);
            }
            _deviceName = null;
            _claimed = _enabled = false;
            return Result(OPOS_SUCCESS);
        }

        public int CheckHealth(int Level)
        {
            if (!Ready())
            {
                return ResultCode;
            }
            // No device test is run: a level from 1 to 3 succeeds without touching any hardware,
            // and other levels are illegal.
            return Result(Level >= 1 && Level <= 3 ? OPOS_SUCCESS : OPOS_E_ILLEGAL);
        }

        /// <summary>True when the device is open, claimed and enabled; otherwise sets the error.</summary>
        protected bool Ready()
        {
            if (_deviceName == null)
            {
                Result(OPOS_E_CLOSED);
            }
            else if (!_claimed)
            {
                Result(OPOS_E_NOTCLAIMED);
            }
            else if (!_enabled)
            {
                Result(OPOS_E_DISABLED);
            }
            else
            {
                return true;
            }
            return false;
        }

        protected int Result(int code, int extended = 0)
        {
            ResultCode = code;
            ResultCodeExtended = extended;
            return code;
        }

        /// <summary>The file an environment variable names, else the default name in the working directory.</summary>
        protected static string FileFrom(string variable, string defaultName)
        {
            string name = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(name) ? Path.GetFullPath(defaultName) : name;
        }
    }
}
