using System.Device.Location;

/**
 * @file    HallViewModel.cs
 * @brief   Class to model single Hall of Residence
 * 
*/
namespace JALNORIO
{
    /// <summary>
    /// Holds one hall: name, address, location, phone and the address of its web page. Phone and
    /// page address may be empty.
    /// </summary>
    public class HallViewModel
    {
        private string firstName;
        private string lastName;
        public GeoCoordinate loc;
        public string phoneNumber;
        public string pageAddress;

        public HallViewModel(string first, string last, GeoCoordinate l, string phoneNumber, string pageAddress)
        {
            this.firstName = first;
            this.lastName = last;
            this.loc = l;
            this.phoneNumber = phoneNumber;
            this.pageAddress = pageAddress;
        }

        public string FirstName
        {
            get { return this.firstName; }
            set { this.firstName = value; }
        }

        public string LastName
        {
            get { return this.lastName; }
            set { this.lastName = value; }
        }
    }
}
