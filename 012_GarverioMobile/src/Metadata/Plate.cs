/*
 * Holds a menu plate: id, code, name, variation flag, category and subcategory numbers,
 * measurement unit, ModPMix, NumPMix and price, all settable. ToString returns Name, so anything
 * that prints a plate shows its name, and a null Name gives a null string. Several other records
 * here, such as PlatePM, PlateStock, PoolMenu and Favourite, carry an int PlateId.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class Plate : BaseObject
    {
        private	int _id;
	    private string _code;
	    private string _name;
	    private bool _variation;
	    private int _category;
	    private int _subcategory;
	    private	string _measurement_unit;
	    private	int _modpmix;
	    private	int _numpmix;
        /// <summary>
        /// Price is a double, unlike the string prices in Order, so its arithmetic follows
        /// floating-point rounding.
        /// </summary>
        private double _price;

        public Plate(int id, string code, string name, bool variation, int category, int subcategory,
            string measurement_unit, int modpmix, int numpmix, double price)
        {

	        _id = id;
	        _code = code;
	        _name = name;
	        _variation = variation;
	        _category = category;
	        _subcategory = subcategory;
	        _measurement_unit = measurement_unit;
	        _modpmix = modpmix;
	        _numpmix = numpmix;
	        _price = price;
        }

        public int Id 
    {
		    get { return _id; }				
		    set { _id = value; }
    }
	    public string Code 
    {
		    get { return _code; }				
		    set { _code = value; }
    }
	    public string Name 
    {
		    get { return _name; }				
		    set { _name = value; } 
    }
	    public bool Variation 
    {
		    get { return _variation; }				
		    set { _variation = value; }
    }
	    public int Category 
    {
		    get { return _category; }				
		    set { _category = value; }
    }
	    public int SubCategory 
    {
		    get { return _subcategory; }				
		    set { _subcategory = value; }
    }
	    public string MeasurementUnit 
    {
		    get { return _measurement_unit; }				
		    set { _measurement_unit = value; }
    }
	    public int ModPMix 
    {
		    get { return _modpmix; }				
		    set { _modpmix = value; }
    }
	    public int NumPMix 
    {
		    get { return _numpmix; }				
		    set { _numpmix = value; }
    }
	    public double Price 
    {
		    get { return _price; }				
		    set { _price = value; }
    }

        public override string ToString()
        {
            return Name;
        }
    }
}
