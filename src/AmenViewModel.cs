using System.Device.Location;

/**
 * @file    AmenViewModel.cs
 * @brief   Class to model single Amenity
 * 
*/
namespace JALNORIO
{
    /// <summary>
    /// Holds one amenity; MainPage reads FirstName and loc to draw map pins. Phone and icon may be
    /// empty.
    /// </summary>
    public class AmenViewModel
    {
        private string firstName;
        private string lastName;
        public GeoCoordinate loc;
        public string phoneNumber;
        public string iconSrc;

        public AmenViewModel(string first, string last, GeoCoordinate l, string phoneNumber, string ics)
        {
            this.firstName = first;
            this.lastName = last;
            this.loc = l;
            this.phoneNumber = phoneNumber;
            this.iconSrc = ics;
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

        public string IconSrc
        {
            get { return this.iconSrc; }
            set { this.iconSrc = value; }
        }
    }
}
