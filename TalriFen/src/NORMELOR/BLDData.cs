/*
 * Models the fields of a product label: BLDField holds an ID, a font size and content and formats
 * them for printing, UnitPriceUnit adds a per-unit price suffix, and Product groups the label
 * fields with weighing and price values. A Product assigns field IDs in InitBLDFiles when it is
 * constructed: 61 to 70 for text, 27 to 29 for dates, 36 for time and 73 for the article text.
 * Numeric Product values start at the -10 sentinel NO_SHOWN_VALUE. Price derives a total from
 * whichever of the explicit price, the unit price or the per-unit price is positive.
 */
using System;

namespace TalriFen.NORMELOR
{
    public class BLDField {
        /// <summary>
        /// These are public, static and writable, so changing them alters the IDs that InitBLDFiles
        /// gives to later Products. Product's arrays stay 10 and 3 long regardless.
        /// </summary>
        public static int MIN_TEXT_FILED_ID = 61;
        public static int MAX_TEXT_FILED_ID = 70;
        public static int MIN_DATE_FILED_ID = 27;
        public static int MAX_DATE_FILED_ID = 29;
        private string _content = string.Empty;
        private int _fontSize = 0;
        private int _id;
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        public int FontSize {
            get { return _fontSize;}
            set { _fontSize = value;}
        }

        public BLDField() {
        }

        /// <summary>
        /// Copies only the content and font size; the new field's ID stays 0 until it is set.
        /// </summary>
        public BLDField(BLDField field)
        {
            _content = field.Content;
            _fontSize = field.FontSize;
        }

        public BLDField(string strValue) {
            try {
                if (!string.IsNullOrEmpty(strValue)) {
                    int index = strValue.IndexOf('@');
                    if (index == 0) {
                        _fontSize = Int32.Parse(strValue.Substring(1, 2));
                        _content = strValue.Substring(3);
                    } else {
                        _content = strValue;
                        _fontSize = 0;
                    }
                } 
            } catch(Exception) {
                //suppress exception when value is invalid
            }
        }

        /// <summary>
        /// Builds the ID header, then an escape-led font sequence only when the font size is
        /// nonzero, then the content. For example, ID 73, font 12 and content "Apple" give "^[73; "
        /// + ESC + "|12fT" + "Apple".
        /// </summary>
        public string ToPrintStr() {
            string txt = "";
            char escape = Convert.ToChar(27);
            txt = string.Format("^[{0}; ", _id);

            if (_fontSize != 0) {
                txt += escape + "|" + _fontSize + "fT";
            }
            txt += _content;
            return txt;
        }
    }

    public class UnitPriceUnit: BLDField{
        /// <summary>
        /// The defaults read as 100 g with no price set; Product.Price divides UnitPrice by Unit.
        /// </summary>
        private int _unit = 100;
        private double _unitPrice = Product.NO_SHOWN_VALUE;
        private string _unitDesc = "g";
        private bool _isPrintDesc = true;
        public int Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
            }
        }
        public double UnitPrice
        {
            get
            {
                return _unitPrice;
            }
            set
            {
                _unitPrice = value;
                // Filled as the four-argument constructor fills it.
                if (_unitPrice > 0)
                {
                    // N2 uses the current culture, so 2.5 becomes "2.50" with a dot or a comma
                    // depending on locale. A zero or negative price leaves the previous Content in
                    // place.
                    Content = _unitPrice.ToString("N2");
                }
            }
        }

        public string UnitDescription
        {
            set
            {
                _unitDesc = value;
            }
        }

        public bool IsPrintDescription
        {
            set
            {
                _isPrintDesc = value;
            }
        }

        public UnitPriceUnit()
            :base()
        {
            // 21 is the unit-price field ID in both constructors; the other base values start
            // empty at font 0.
            ID = 21;
        }

        /// <summary>
        /// Content is set only for a positive price, so passing the -10 sentinel leaves Content
        /// empty.
        /// </summary>
        public UnitPriceUnit(int unit, string unitDesc, double unitPrice, bool isPrintDesc)
        {
            ID = 21;
            if(unitPrice>0)
            {
                Content = unitPrice.ToString("N2");
            }
            _unit = unit;
            _unitPrice = unitPrice;
            _unitDesc = unitDesc;
            _isPrintDesc = isPrintDesc;
        }

        /// <summary>
        /// This hides rather than overrides the base method, so a call through a BLDField reference
        /// skips the suffix. For example, unit 100, description "g" and price 2.5 give "^[21;
        /// 2.50/100g".
        /// </summary>
        public new string ToPrintStr()
        {
            string txt = base.ToPrintStr();
            if(_isPrintDesc)
            {
                txt += "/" + _unit + _unitDesc;               
            }
            return txt;
        }
    }

    public class Product
    {
        /// <summary>
        /// Marks an unset value; Price treats any non-positive value, including this one, as
        /// absent.
        /// </summary>
        public const double NO_SHOWN_VALUE = -10.0;

        private BLDField[] _txtFields = new BLDField[10];
        private BLDField[] _dateFields = new BLDField[3];
        private BLDField _timeField = new BLDField();
        
        private string _pluNum = string.Empty;
        /// <summary>
        /// ID 73 is assigned later in InitBLDFiles, after the full constructor may have replaced
        /// this object.
        /// </summary>
        private BLDField _articleText = new BLDField(""); /*default value must not be null*/

        private string _barcode1 = string.Empty;
        private string _barcode2 = string.Empty;

        private double _mass = NO_SHOWN_VALUE;
        private double _netWeight = NO_SHOWN_VALUE;
        private double _tare = NO_SHOWN_VALUE;
        private double _weight = NO_SHOWN_VALUE;
        private double _price = NO_SHOWN_VALUE;
        private double _unitPrice = NO_SHOWN_VALUE;
        private UnitPriceUnit _unitPriceUnit = new UnitPriceUnit();
        private int _piece = -10;
 
        public Product(string pluNumber, string articleTxt,
            string barcode1, string barcode2,
            double mass, double netWeight, double tare,
            double weight, double price, double unitPrice, UnitPriceUnit unitPriceUnit)
        {
            _pluNum = pluNumber;
            _articleText = new BLDField(articleTxt);
            _barcode1 = barcode1;
            _barcode2 = barcode2;
            _mass = mass;
            _netWeight = netWeight;
            _tare = tare;
            _weight = weight;
            _price = price;
            _unitPrice = unitPrice;
            _unitPriceUnit = unitPriceUnit;
            InitBLDFiles();
        }

        /// <summary>
        /// Both constructors call this: it creates every text and date field object and gives each
        /// its ID, and without it the arrays would hold nulls.
        /// </summary>
        private void InitBLDFiles()
        {
            _articleText.ID = 73;
            for (int i = 0; i < _txtFields.Length; ++i)
            {
                _txtFields[i] = new BLDField();
                _txtFields[i].ID = BLDField.MIN_TEXT_FILED_ID + i;
            }

            for (int i = 0; i < _dateFields.Length;++i )
            {
                _dateFields[i] = new BLDField();
                _dateFields[i].ID = BLDField.MIN_DATE_FILED_ID+i;
                _dateFields[i].FontSize = 0;
            }

            _timeField.Content = string.Empty;
            _timeField.ID = 36;
        }

        public Product()
        {
            InitBLDFiles();
        }

        public BLDField[] TxtFields
        {
            get
            {
                return _txtFields;
            }
            set
            {
                // Replaces the array as given; its IDs and length are not checked or reassigned.
                _txtFields = value;
            }
        }
        public BLDField ArticleText
        {
            get
            {
                return _articleText;
            }
            set
            {
                // Copies into the existing field so that its ID 73 is kept; a null value throws
                // NullReferenceException.
                _articleText.Content = value.Content;
                _articleText.FontSize = value.FontSize;
            }
        }

        public BLDField[] DateFields
        {
            get
            {
                return _dateFields;
            }
            set
            {
                _dateFields = value;
            }
        }

        public BLDField TimeField
        {
            get
            {
                return _timeField;
            }
            set
            {
                // Like ArticleText, this copies into the existing field so that ID 36 is kept.
                _timeField.Content = value.Content;
                _timeField.FontSize = value.FontSize;
            }
        }

        public string PluNum
        {
            get
            {
                return _pluNum;
            }
            set
            {
                _pluNum = value;
            }
        }

        public string Barcode1
        {
            get
            {
                return _barcode1;
            }
            set
            {
                _barcode1 = value;
            }
        }

        public string Barcode2
        {
            get
            {
                return _barcode2;
            }
            set
            {
                _barcode2 = value;
            }
        }

        public double Mass
        {
            get
            {
                return _mass;
            }
            set
            {
                _mass = value;
            }
        }
        public double NetWeight
        {
            get
            {
                return _netWeight;
            }
            set
            {
                _netWeight = value;
            }
        }
        public double Tare
        {
            get
            {
                return _tare;
            }
            set
            {
                _tare = value;
            }
        }
        public double Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
            }
        }
        /// <summary>
        /// Price is chosen in order: an explicit positive price first, then unit price times
        /// weight, then the per-unit price applied to the weight. Zero is returned when none of
        /// these is positive.
        /// </summary>
        public double Price
        {
            get
            {
                if(_price>0)
                {
                    return _price;
                }

                if(_unitPrice > 0 && _weight >= 0)
                {
                    // Weight must be set here; the -10 sentinel falls through and gives zero.
                    return Math.Round(_unitPrice * _weight,2);
                }
                
                if(_unitPriceUnit.UnitPrice > 0 && _weight >= 0)
                {
                    // Example: 2.50 per 100 g on 0.5 kg gives 2.50 / 100 * 1000 * 0.5 = 12.50. A
                    // Unit of 0 would divide by zero.
                    return Math.Round(_unitPriceUnit.UnitPrice / _unitPriceUnit.Unit * 1000 * _weight, 2);
                }
                return 0;
            }
            set
            {
                _price = value;
            }
        }

        public double UnitPrice
        {
            get
            {
                return _unitPrice;
            }
            set
            {
                _unitPrice = value;
            }
        }

        public UnitPriceUnit UnitPriceUnit
        {
            get
            {
                return _unitPriceUnit;
            }
            set
            {
                // Price reads this only after the explicit price and UnitPrice checks fail, so it
                // has no effect while either of those is positive.
                _unitPriceUnit = value;
            }
        }

        public int Piece
        {
            get
            {
                return _piece;
            }
            set
            {
                _piece = value;
            }
        }
    }
}
