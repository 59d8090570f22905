/*
 * Models one cafeteria or food outlet as a two-part name, a location, a phone number and an icon
 * path. MainPage measures the distance from the user to loc and labels map pins with FirstName. As
 * with BusViewModel, each longer constructor sets one more field, and fields it doesn't set stay
 * null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Device.Location;

/**
 * @file    CafeViewModel.cs
 * @brief   Class to model single Cafeteria/Food Outlets
 * 
*/
namespace JALNORIO
{
    public class CafeViewModel
    {
        private string firstName;
        private string lastName;
        public GeoCoordinate loc;
        /// <summary>
        /// A public field with no property wrapper; only the four-argument and five-argument
        /// constructors set it.
        /// </summary>
        public string phoneNumber;
        public string iconSrc;

        public CafeViewModel(string first, string last)
        {
            this.firstName = first;
            this.lastName = last;
            // With no location given, the outlet gets this fixed coordinate, the same one
            // BusViewModel uses.
            this.loc = new GeoCoordinate(1.35053899999998,103.683692);
        }

        public CafeViewModel(string first, string last, GeoCoordinate l)
        {
            this.firstName = first;
            this.lastName = last;
            this.loc = l;
        }

        public CafeViewModel(string first, string last, GeoCoordinate l, string phoneNumber)
        {
            this.firstName = first;
            this.lastName = last;
            this.loc = l;
            this.phoneNumber = phoneNumber;
        }

        public CafeViewModel(string first, string last, GeoCoordinate l, string phoneNumber, string ics)
        {
            this.firstName = first;
            this.lastName = last;
            this.loc = l;
            this.phoneNumber = phoneNumber;
            this.iconSrc = ics;
        }

        /// <summary>
        /// Used as the pushpin label when MainPage draws food pins.
        /// </summary>
        public string FirstName
        {
            get { return this.firstName; }
            set { this.firstName = value; }
        }

        public string LastName {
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
