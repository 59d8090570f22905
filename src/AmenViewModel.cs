using System.Device.Location;

/**
 * @file    AmenViewModel.cs
 * @brief   Class to model single Amenity
 * 
*/
namespace JALNORIO
{
    /// <summary>
    /// Holds one amenity, with the same details as a food outlet: name, address, location, phone
    /// and icon, the last two possibly empty. MainPage reads FirstName and loc to draw map
    /// pins.
    /// </summary>
    public class AmenViewModel : CafeViewModel
    {
        public AmenViewModel(string first, string last, GeoCoordinate l, string phoneNumber, string ics)
            : base(first, last, l, phoneNumber, ics)
        {
        }
    }
}
