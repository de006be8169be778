/*
 * Holds the members that all devices share: abstract result codes, error text, and Initialize and
 * Close for subclasses to supply, plus a logging flag that subclasses can read through the
 * protected field.
 */
namespace TalriFen
{
    public abstract class Device
    {
        protected const int POS_SUCCESS = 1001;
        protected const int POS_FAIL = 1002;
        protected bool _isOpen = false;
        protected bool _logEnabled = false;

        public abstract int ResultCode
        {
            get;
        }

        public abstract int ResultCodeExtended
        {
            get;
        }

        public abstract string ErrorString
        {
            get;
        }

        public abstract int Initialize();

        public abstract int Close();

        public bool LogEnabled
        {
            get
            {
                return _logEnabled;
            }
            set
            {
                _logEnabled = value;
            }
        }

        /// <summary>
        /// Has the same effect as the LogEnabled setter, since both write one field.
        /// </summary>
        public void SetLogEnabled(bool logEnabled)
        {
            _logEnabled = logEnabled;
        }
    }
}
