/*
 * Models one shuttle stop as an id, a name, a location, a distance and an icon path, with get/set
 * properties over the fields. BusStopDetails reads busStopName and bStopID from the entries it
 * finds in Global.BusStops. Each longer constructor sets one more field, and fields a constructor
 * doesn't set keep their defaults of 0 or null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Device.Location;

/**
 * @file    BusViewModel.cs
 * @brief   Class to model single Bus Stop
 * 
*/
namespace JALNORIO
{
    public class BusViewModel
    {
        /// <summary>
        /// Exposed as bStopID; it is the value appended to the request path in BusStopDetails,
        /// distinct from the stop's position in the list.
        /// </summary>
        int bID;
        String bStopName;
        public GeoCoordinate loc;
        public int bDistance;
        public string iconSrc;

        public BusViewModel(int id, string sName)
        {
            this.bID = id;
            this.bStopName = sName;
            // With no location given, the stop gets this fixed coordinate, the same one
            // CafeViewModel uses.
            this.loc =  new GeoCoordinate(1.35053899999998,103.683692);
        }

        public BusViewModel(int id, string sName, GeoCoordinate l)
        {
            this.bID = id;
            this.bStopName = sName;
            this.loc = l;
        }

        public BusViewModel(int id, string sName, GeoCoordinate l, int distance)
        {
            this.bID = id;
            this.bStopName = sName;
            this.loc = l;
            this.bDistance = distance;
        }

        /// <summary>
        /// The only constructor that sets iconSrc; with the others, IconSrc stays null.
        /// </summary>
        public BusViewModel(int id, string sName, GeoCoordinate l, int distance, string ics)
        {
            this.bID = id;
            this.bStopName = sName;
            this.loc = l;
            this.bDistance = distance;
            this.iconSrc = ics;
        }


        public int bStopID
        {
            get { return this.bID; }
            set { this.bID = value; }
        }


        public string busStopName
        {
            get { return this.bStopName; }
            set { this.bStopName = value; }
        }

        public int distToStop
        {
            get { return this.bDistance; }
            set { this.bDistance = value; }
        }

        public string IconSrc
        {
            get { return this.iconSrc; }
            set { this.iconSrc = value; }
        }
    }
}
