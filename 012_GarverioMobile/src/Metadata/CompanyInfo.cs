/*
 * Holds a company's heading, address, zip code, locality, tax code and PIva as plain strings with
 * read-write properties. The parameterless constructor starts every field as an empty string, so
 * the getters return "" rather than null until a value is set. The six-argument constructor stores
 * its values as given, nulls included.
 */
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class CompanyInfo : BaseObject
    {
        private string _heading;
        private string _address;
        private string _zipcode;
        private string _locality;
        private string _taxcode;
        private string _piva;

        public CompanyInfo()
        {
	        _heading = "";
	        _taxcode = "";
	        _address = "";
	        _zipcode = "";
	        _locality = "";
	        _taxcode = "";
	        _piva = "";
        }

        /// <summary>
        /// All six arguments are strings taken by position, so swapping two of them still compiles.
        /// </summary>
        public CompanyInfo(string heading, string address, string zipcode, string locality, string taxcode, string piva)
        {
	        _heading = heading;
	        _address = address;
	        _zipcode = zipcode;
	        _locality = locality;
	        _taxcode = taxcode;
	        _piva = piva;
        }  

	    public string Heading 
        {
		    get { return _heading; }				
		    set { _heading = value; }
        }

	    public string Address 
        {
		    get { return _address; }				
		    set { _address = value; }
        }

	    public string ZipCode 
        {
		    get { return _zipcode; }				
		    set { _zipcode = value; }
        }

	    public string Locality 
        {
		    get { return _locality; }				
		    set { _locality = value; }
        }

	    public string TaxCode 
        {
		    get { return _taxcode; }				
		    set { _taxcode = value; }
        }


	    public string PIva 
        {
		    get { return _piva; }				
		    set { _piva = value; }
        }
    }
}
