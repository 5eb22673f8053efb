/*
 * Keeps the settings of one chart category axis in plain fields behind paired get and set methods.
 * These settings include range limits, tick units, the crossing point, the log base, label and
 * skip options, the number format and the font. Field initializers set the defaults: every auto
 * flag and visibility start true, and the minor unit, log base and scale start at 1. The setters
 * store what they are given with no range or consistency checks. The explicit IAxis members
 * forward to the public methods, so code holding the object as an IAxis reads and writes the same
 * fields.
 */
using FarPoint.Excel;

namespace FarPoint.WebControls.Excel
{
    internal class cCategoryAxis : IAxis
    {
        /// <summary>
        /// Axis index and label interval start at 0, and their setters accept any int, negatives
        /// included.
        /// </summary>
        private int _axisIndex;
        private int _labelInterval;
        /// <summary>
        /// The minimum, maximum, major unit, crossing value and display unit have no initializer,
        /// so they read 0 until a setter runs; a minimum above the maximum is stored as given.
        /// </summary>
        private double _minimumValue;
        private AxisLocation _axisLocation;
        /// <summary>
        /// Reverse, category, log-base and max-crossing flags start false because they have no
        /// initializer.
        /// </summary>
        private bool _reverse;
        private bool _xAxisCategories;
        private bool _logBase;
        private double _maximumValue;
        private double _majorValue;
        /// <summary>
        /// Starts at 0 here, while cSeriesAxis and cValueAxis start their crossing value at 1.
        /// </summary>
        private double _crossingValue;
        /// <summary>
        /// Null until SetNumberFormat is called, so GetNumberFormat can return null.
        /// </summary>
        private string _numberFormat;
        private bool _maxCrossing;
        private double _displayUnitValue;
        /// <summary>
        /// Null until first read or set; GetFont fills it on demand.
        /// </summary>
        private cTextObject _font;
        private bool _categoryLabels = true;
        /// <summary>
        /// Each auto flag is kept apart from its number: SetMinimumValue leaves _autoMinimum
        /// unchanged and AutoMinimum leaves _minimumValue unchanged, so each changes only through
        /// its own call.
        /// </summary>
        private bool _autoMinimum = true;
        private bool _autoMaximum = true;
        private bool _autoMajor = true;
        private bool _autoMinor = true;
        private bool _autoCrossing = true;
        /// <summary>
        /// Minor unit and log base start at 1 rather than 0; cValueAxis leaves its log base at 0.
        /// </summary>
        private double _minorValue = 1d;
        private double _logBaseValue = 1d;
        /// <summary>
        /// Starts at -1, so GetSkip returns -1 until SetSkip is called; SetSkip stores any int, 0
        /// and negatives included.
        /// </summary>
        private int _skip = -1;
        /// <summary>
        /// Scale starts at 1 and, being private, is read and written only through GetScale and
        /// SetScale.
        /// </summary>
        private double _scale = 1d;
        private bool _visible = true;

        public bool IsAutoMinimum()
        {
            return _autoMinimum;
        }

        public void AutoMinimum(bool value)
        {
            _autoMinimum = value;
        }

        public double GetMinimumValue()
        {
            return _minimumValue;
        }

        public void SetMinimumValue(double value)
        {
            _minimumValue = value;
        }

        public AxisLocation GetAxisLocation()
        {
            return _axisLocation;
        }

        public void SetAxisLocation(AxisLocation value)
        {
            _axisLocation = value;
        }

        public int GetLabelInterval()
        {
            return _labelInterval;
        }

        public void SetLabelInterval(int value)
        {
            _labelInterval = value;
        }

        public bool IsMaxCrossing()
        {
            return _maxCrossing;
        }

        public void MaxCrossing(bool value)
        {
            _maxCrossing = value;
        }

        public double GetDisplayUnitValue()
        {
            return _displayUnitValue;
        }

        public void SetDisplayUnitValue(double value)
        {
            _displayUnitValue = value;
        }

        public int GetAxisIndex()
        {
            return _axisIndex;
        }

        public void SetAxisIndex(int value)
        {
            _axisIndex = value;
        }

        public bool HasCategoryLabels()
        {
            return _categoryLabels;
        }

        /// <summary>
        /// The bool overload writes the flag that the parameterless overload reads; HasReverse,
        /// HasXAxisCategories and the Auto, LogBase, MaxCrossing and Visible methods pair up the
        /// same way.
        /// </summary>
        public void HasCategoryLabels(bool value)
        {
            _categoryLabels = value;
        }

        public bool HasReverse()
        {
            return _reverse;
        }

        public void HasReverse(bool value)
        {
            _reverse = value;
        }

        public bool IsVisible()
        {
            return _visible;
        }

        public void Visible(bool value)
        {
            _visible = value;
        }

        public bool HasXAxisCategories()
        {
            return _xAxisCategories;
        }

        public void HasXAxisCategories(bool value)
        {
            _xAxisCategories = value;
        }

        public bool IsAutoMaximum()
        {
            return _autoMaximum;
        }

        public void AutoMaximum(bool value)
        {
            _autoMaximum = value;
        }

        public bool IsAutoMajor()
        {
            return _autoMajor;
        }

        public void AutoMajor(bool value)
        {
            _autoMajor = value;
        }

        public bool IsAutoMinor()
        {
            return _autoMinor;
        }

        public void AutoMinor(bool value)
        {
            _autoMinor = value;
        }

        public double GetMinorValue()
        {
            return _minorValue;
        }

        public void SetMinorValue(double value)
        {
            _minorValue = value;
        }

        public bool IsAutoCrossing()
        {
            return _autoCrossing;
        }

        public void AutoCrossing(bool value)
        {
            _autoCrossing = value;
        }

        public double GetCrossingValue()
        {
            return _crossingValue;
        }

        public void SetCrossingValue(double value)
        {
            _crossingValue = value;
        }

        public double GetMaximumValue()
        {
            return _maximumValue;
        }

        public void SetMaximumValue(double value)
        {
            _maximumValue = value;
        }

        public double GetMajorValue()
        {
            return _majorValue;
        }

        public void SetMajorValue(double value)
        {
            _majorValue = value;
        }

        public bool IsLogBase()
        {
            return _logBase;
        }

        public void LogBase(bool value)
        {
            _logBase = value;
        }

        public double GetLogBaseValue()
        {
            return _logBaseValue;
        }

        public void SetLogBaseValue(double value)
        {
            _logBaseValue = value;
        }

        public int GetSkip()
        {
            return _skip;
        }

        public void SetSkip(int value)
        {
            _skip = value;
        }

        public string GetNumberFormat()
        {
            return _numberFormat;
        }

        public void SetNumberFormat(string value)
        {
            _numberFormat = value;
        }

        public double GetScale()
        {
            return _scale;
        }

        public void SetScale(double value)
        {
            _scale = value;
        }

        /// <summary>
        /// The first call creates and stores a new cTextObject, and later calls return that same
        /// instance, so edits made to the returned object stay with this axis. After SetFont(null),
        /// the next call creates a fresh one.
        /// </summary>
        public cTextObject GetFont()
        {
            if (_font == null)
            {
                _font = new cTextObject();
            }
            return _font;
        }

        /// <summary>
        /// Keeps the reference it is given, so the caller and this axis share one cTextObject from
        /// then on.
        /// </summary>
        public void SetFont(cTextObject value)
        {
            _font = value;
        }

        /// <summary>
        /// Each explicit IAxis member below is a single call to the public method of the same name,
        /// so changing a public accessor also changes what interface callers see.
        /// </summary>
        double IAxis.GetMinimumValue()
        {
            return this.GetMinimumValue();
        }

        void IAxis.SetMinimumValue(double value)
        {
            this.SetMinimumValue(value);
        }

        double IAxis.GetMaximumValue()
        {
            return this.GetMaximumValue();
        }

        void IAxis.SetMaximumValue(double value)
        {
            this.SetMaximumValue(value);
        }

        double IAxis.GetMajorValue()
        {
            return this.GetMajorValue();
        }

        void IAxis.SetMajorValue(double value)
        {
            this.SetMajorValue(value);
        }

        double IAxis.GetMinorValue()
        {
            return this.GetMinorValue();
        }

        void IAxis.SetMinorValue(double value)
        {
            this.SetMinorValue(value);
        }

        double IAxis.GetCrossingValue()
        {
            return this.GetCrossingValue();
        }

        void IAxis.SetCrossingValue(double value)
        {
            this.SetCrossingValue(value);
        }

        bool IAxis.IsAutoCrossing()
        {
            return this.IsAutoCrossing();
        }

        /// <summary>
        /// Goes through the public AutoCrossing, so interface and class callers set the same
        /// _autoCrossing field.
        /// </summary>
        void IAxis.AutoCrossing(bool value)
        {
            this.AutoCrossing(value);
        }

        bool IAxis.IsAutoMinimum()
        {
            return this.IsAutoMinimum();
        }

        void IAxis.AutoMinimum(bool value)
        {
            this.AutoMinimum(value);
        }

        bool IAxis.IsAutoMaximum()
        {
            return this.IsAutoMaximum();
        }

        void IAxis.AutoMaximum(bool value)
        {
            this.AutoMaximum(value);
        }

        bool IAxis.IsAutoMajor()
        {
            return this.IsAutoMajor();
        }

        void IAxis.AutoMajor(bool value)
        {
            this.AutoMajor(value);
        }

        bool IAxis.IsAutoMinor()
        {
            return this.IsAutoMinor();
        }

        void IAxis.AutoMinor(bool value)
        {
            this.AutoMinor(value);
        }

        bool IAxis.IsLogBase()
        {
            return this.IsLogBase();
        }

        void IAxis.LogBase(bool value)
        {
            this.LogBase(value);
        }

        void IAxis.SetLogBaseValue(double value)
        {
            this.SetLogBaseValue(value);
        }

        bool IAxis.HasReverse()
        {
            return this.HasReverse();
        }

        void IAxis.HasReverse(bool value)
        {
            this.HasReverse(value);
        }

        bool IAxis.HasXAxisCategories()
        {
            return this.HasXAxisCategories();
        }

        void IAxis.HasXAxisCategories(bool value)
        {
            this.HasXAxisCategories(value);
        }

        bool IAxis.HasCategoryLabels()
        {
            return this.HasCategoryLabels();
        }

        void IAxis.HasCategoryLabels(bool value)
        {
            this.HasCategoryLabels(value);
        }

        /// <summary>
        /// Reads the index set by the public SetAxisIndex; no explicit forwarder for the setter is
        /// declared in this class.
        /// </summary>
        int IAxis.GetAxisIndex()
        {
            return this.GetAxisIndex();
        }

        bool IAxis.IsVisible()
        {
            return this.IsVisible();
        }

        int IAxis.GetSkip()
        {
            return this.GetSkip();
        }

        void IAxis.SetSkip(int value)
        {
            this.SetSkip(value);
        }

        string IAxis.GetNumberFormat()
        {
            return this.GetNumberFormat();
        }

        /// <summary>
        /// Goes through the lazy GetFont above, so interface callers also never receive null here.
        /// In contrast, cSeriesAxis and cValueAxis return null until SetFont is called.
        /// </summary>
        cTextObject IAxis.GetFont()
        {
            return this.GetFont();
        }
    }
}
