/*
 * Carries a person's identity, contact and document details as string properties, plus a list of
 * MyMobileComponent items. Date values such as DateOfBirth and DocumentDate are kept as strings,
 * so nothing here checks their format. Components has no initialiser and stays null until it is
 * assigned.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class MyMobileRootObject
    {
        public string Address { get; set; }
        public string City { get; set; }
        public string CityOfBirth { get; set; }
        public string DateOfBirth { get; set; }
        public string DocumentDate { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentReleasePlace { get; set; }
        public string DocumentType { get; set; }
        public string Email { get; set; }
        public string Firstname { get; set; }
        public string FiscalCode { get; set; }
        public string Gender { get; set; }
        public string Lastname { get; set; }
        public string MobileNumber { get; set; }
        public string Nation { get; set; }
        public string Nationality { get; set; }
        public string Province { get; set; }
        public string ZipCode { get; set; }
        public List<MyMobileComponent> Components { get; set; }
    }
}
