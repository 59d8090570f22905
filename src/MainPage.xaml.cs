/*
 * Drives the panorama hub. On first run the constructor asks for location consent and stores the
 * answer under the "location" key in isolated storage. The Loaded handler mirrors that answer into
 * the checkbox and loads the shared view model once. List selections navigate to HallPage or
 * BusStopDetails with the selected index in the query string. The map stays hidden until ShowMap
 * is tapped with a network present, which starts a GeoCoordinateWatcher whose status and position
 * events both refresh the map. showPins redraws the user pin plus nearby food and amenity pins,
 * and each pin's name carries the index HallPage should open.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Device.Location;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Controls.Maps;
using System.Windows.Media;
using System.Windows.Input;
using System.IO.IsolatedStorage;

/**
 * @file    MainPage.cs
 * @brief   Main hub page managing all tabs and data.
 * 
 * The main page for the application manages the panorama, manages how data will be split between the Pins
 * in the CampusMap, and navigation to each subsequent hub page.
 * 
*/
namespace JALNORIO
{
    public partial class MainPage : PhoneApplicationPage
    {
        public static string textToBeDisplayed="";
        /// <summary>
        /// Created only in ShowMap_Click, and only while no position is known.
        /// </summary>
        public GeoCoordinateWatcher gw;
        /// <summary>
        /// Stays null until the watcher first reports Ready; showPins and ShowMap_Click test it to
        /// decide whether to draw or to start tracking.
        /// </summary>
        public GeoCoordinate myLoc;
        /// <summary>
        /// Holds the boolean "location" consent, written by the constructor and CheckBox_Click and
        /// read by the Loaded and Panorama handlers.
        /// </summary>
        private IsolatedStorageSettings settings;


        public MainPage()
        {
            InitializeComponent();
            settings = IsolatedStorageSettings.ApplicationSettings;
            bool? result = null;
            try
            {
                // The indexer throws KeyNotFoundException when the key was never stored, which is
                // how a first run is detected and sent to the prompt below.
                result = (bool?)settings["location"];
            }
            catch (System.Collections.Generic.KeyNotFoundException)//First time running application
            {
                MessageBoxResult m = MessageBox.Show("This application uses your location. " +
                            "Do you wish to give it permission to use your location?",
                            "User Location Data",
                            MessageBoxButton.OKCancel);
                if (m == MessageBoxResult.OK)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                // Add is reached only when the key is missing, and Save writes the answer to
                // storage at once rather than waiting.
                settings.Add("location", result);//Write to isolated storage
                settings.Save();
            }


            DataContext = App.ViewModel;
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);

        }

        // Load data for the ViewModel Items
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            bool checkStatus = false;
            // By this point the constructor has made sure the key exists, so the indexer does not
            // throw here.
            if (settings["location"] != null)
            {
                checkStatus = (bool)settings["location"];
            }
            ckbAllow.IsChecked = checkStatus;

            // The IsDataLoaded guard keeps a second Loaded event, such as one on returning to the
            // page, from loading the data again.
            if (!App.ViewModel.IsDataLoaded)
            {
                App.ViewModel.LoadData();
            }
        }

        private void HallListCB_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // The list's selected index becomes the "no" value HallPage receives, with type=hall
            // choosing the list it indexes.
            NavigationService.Navigate(new Uri("/HallPage.xaml?type=hall&no=" + HallListCB.SelectedIndex, UriKind.RelativeOrAbsolute));
        }

        private void CanteenListCB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/HallPage.xaml?type=food&no=" + CanteenListCB.SelectedIndex, UriKind.RelativeOrAbsolute));
        }

        /**@briefUpdate the map icons when different panorama is chosen
         * 
        */
        private void Panorama_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selecting any other panorama item leaves the map controls as they are.
            if (Panorama.SelectedIndex == 4)//Campus Map
            {
                // When consent is off, the map, its controls and the ShowMap button are hidden,
                // and only the policy link and a message stay visible.
                if (!(Boolean)settings["location"])//in denial of location services
                {
                    if (mainMap.Visibility == Visibility.Visible)
                    {
                        //Hide the map
                        mainMap.Visibility = Visibility.Collapsed;
                        grid.Visibility = Visibility.Collapsed;
                        MapText.Visibility = Visibility.Collapsed;
                    }
                    ShowMap.Visibility = Visibility.Collapsed;
                    showPolicy.Visibility = Visibility.Visible;

                    if (pgBar.Visibility == Visibility.Visible)
                    {
                        pgBar.Visibility = Visibility.Collapsed;
                    }
                    mapStatus.Text = "Enable location services to view places around you";
                    mapStatus.Visibility = Visibility.Visible;
                }
                else
                {
                    if (mainMap.Visibility == Visibility.Visible)//Map is still there, don't need to show ShowMap button
                    {
                        ShowMap.Visibility = Visibility.Collapsed;
                        showPolicy.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ShowMap.Visibility = Visibility.Visible;
                        showPolicy.Visibility = Visibility.Visible;
                    }
                    mapStatus.Visibility = Visibility.Collapsed;
                }
            }
        }

        /*@brief Method used to initiate the map when the application is first loaded or when the selected
         * page is "School Map"
         */
        void gw_StatusChanged(object sender, GeoPositionStatusChangedEventArgs e)
        {
            // Status and position events share one routine, so either kind of change refreshes the
            // map the same way.
            generalFunctionToProcessLocation();
        }

        void generalFunctionToProcessLocation()
        {
            switch (gw.Status)
            {
                // The map and pins are updated only once the status is Ready, when the position is
                // known; Initializing and Disabled fall through to default and change nothing.
                case GeoPositionStatus.Ready:
                    myLoc = gw.Position.Location;
                    mainMap.Center = myLoc;
                    pgBar.Visibility = Visibility.Collapsed;
                    MapText.Text = ""; // set to empty
                    // Within 1100 metres of this fixed point, food pins are shown. Setting
                    // IsChecked raises Checked only when the toggle was off, so showPins is also
                    // called directly. Because it clears before drawing, the second call leaves
                    // the same pins.
                    if (myLoc.GetDistanceTo(new GeoCoordinate(1.3474532, 103.68383350)) < 1100)
                    {
                        foodBtn.IsChecked = true;
                        showPins(this, new RoutedEventArgs());
                        break;
                    }
                    MapText.Text = "Don't think you are near JALNORIO...";
                    // Outside that radius, the map is cleared and shows only the user's own pin.
                    mainMap.Children.Clear();
                    showMe();
                    break;
                case GeoPositionStatus.NoData:
                    // NoData means the position has not arrived yet, so the progress bar stays up
                    // until a Ready status follows.
                    pgBar.Visibility = Visibility.Visible;
                    break;
                default:
                    break;
            }
        }

        void gw_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            generalFunctionToProcessLocation();
        }

        /**
         * @brief This method adds a pin marking where the user's current location is.
         * 
         * */
        void showMe()
        {
            // Adds the orange "You're here" pin at myLoc; callers clear the map first, so one such
            // pin is on the map at a time.
            Pushpin p = new Pushpin();
            p.Content = "You're here";
            p.Location = myLoc;
            p.Background = new SolidColorBrush(Colors.Orange);
            mainMap.Children.Add(p);
        }
        /**
         * @brief This method toggles showing of location pins to be based on the isChecked of the toggle buttons
         * 
         * */
        void showPins(object sender, RoutedEventArgs e)//show pins when checkbox is toggled
        {
            if (myLoc == null)//no position yet: the pins are drawn when it arrives
            {
                return;
            }
            // Clearing before redrawing keeps repeated toggles from stacking duplicate pins.
            mainMap.Children.Clear();
            showMe();
            double dist;
            if (foodBtn.IsChecked == true)
            {
                for (int i = 0; i < Global.Food.Count; i++)
                {
                    CafeViewModel c = Global.Food[i];
                    dist = myLoc.GetDistanceTo(c.loc);
                    // Food outlets are shown within 400 metres and amenities within 600 metres of
                    // the user.
                    if (dist < 400)
                    {
                        Pushpin p = new Pushpin();
                        p.Content = c.FirstName;
                        p.Location = c.loc;
                        p.MouseLeftButtonUp += new MouseButtonEventHandler(p_MouseLeftButtonUp);
                        // Both name prefixes are four letters long, so p_MouseLeftButtonUp
                        // recovers the index with Substring(4): "food12" gives "12".
                        p.Name = "food" + i;
                        mainMap.Children.Add(p);
                    }
                }
            }
            
            if (amenBtn.IsChecked == true)
            {
                for (int i = 0; i < Global.Amenities.Count; i++)
                {
                    
                    AmenViewModel c = Global.Amenities[i];
                    dist = myLoc.GetDistanceTo(c.loc);
                    if (dist < 600)
                    {
                        Pushpin p = new Pushpin();
                        p.Content = c.FirstName;
                        p.Location = c.loc;
                        p.Background = new SolidColorBrush(Color.FromArgb(255, 252, 87, 87));
                        p.MouseLeftButtonUp += new MouseButtonEventHandler(p_MouseLeftButtonUp);
                        p.Name = "amen" + i;
                        mainMap.Children.Add(p);
                    }
                
                }
            }
            // One is subtracted for the "You're here" pin: with 3 food pins and 2 amenity pins,
            // the map holds 6 children and the text reads "Showing 5".
            MapText.Text = "Showing "+(mainMap.Children.Count-1)+" results on map";
        }

        private void p_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Pushpin p = sender as Pushpin;
            // A name starting with f is a food pin; any other name, which showPins always starts
            // with amen, is treated as an amenity.
            if (p.Name.StartsWith("f"))
            {
                NavigationService.Navigate(new Uri("/HallPage.xaml?type=food&no=" + p.Name.Substring(4), UriKind.RelativeOrAbsolute));
            }
            else
            {
                NavigationService.Navigate(new Uri("/HallPage.xaml?type=amen&no=" + p.Name.Substring(4), UriKind.RelativeOrAbsolute));
            }

        }

        private void AmenitiesListCB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/HallPage.xaml?type=amen&no=" + AmenitiesListCB.SelectedIndex, UriKind.RelativeOrAbsolute));
        }

        private void ShuttleListCB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected index is what BusStopDetails.OnNavigatedTo parses as a position in
            // Global.BusStops.
            NavigationService.Navigate(new Uri("/BusStopDetails.xaml?bstopID=" + ShuttleListCB.SelectedIndex, UriKind.RelativeOrAbsolute));
        }

        /**@briefInitialize the map when internet connection is available.
         * */
        private void ShowMap_Click(object sender, RoutedEventArgs e)
        {
            if (pgBar.Visibility == Visibility.Visible) { pgBar.Visibility = Visibility.Collapsed; }
            // Without a network the map and its controls stay hidden, and only the status message
            // below appears.
            if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                mainMap.Visibility = Visibility.Visible;
                ShowMap.Visibility = Visibility.Collapsed;
                grid.Visibility = Visibility.Visible;
                showPolicy.Visibility = Visibility.Collapsed;
                MapText.Visibility = Visibility.Visible; // visible again
                // A watcher is made and hooked up only while no position is known yet, so a later
                // tap starts no tracking; one that got no position is disposed for its successor.
                if (myLoc == null)
                {
                    if (gw != null)
                    {
                        gw.Dispose();
                    }
                    gw = new GeoCoordinateWatcher();
                    this.gw.StatusChanged += new EventHandler<GeoPositionStatusChangedEventArgs>(gw_StatusChanged);
                    gw.PositionChanged += new EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>(gw_PositionChanged);
                    // The permission prompt is not suppressed, and the call waits up to 15
                    // seconds. Its result is ignored because the status and position events drive
                    // every update.
                    gw.TryStart(false, TimeSpan.FromMilliseconds(15000));
                    // The toggle handlers are hooked only here, so before ShowMap is first tapped,
                    // changing the toggles draws nothing.
                    foodBtn.Checked += new RoutedEventHandler(showPins);
                    foodBtn.Unchecked += new RoutedEventHandler(showPins);
                    amenBtn.Checked += new RoutedEventHandler(showPins);
                    amenBtn.Unchecked += new RoutedEventHandler(showPins);
                }
            }
            else
            {
                mapStatus.Text = "Internet Connection Required For This Service";
                mapStatus.Visibility = Visibility.Visible;
            }


        }

        /**@briefReview the Application
         * */
        private void reviewButton_Click(object sender, RoutedEventArgs e)
        {
            MarketplaceReviewTask review = new MarketplaceReviewTask();
            review.Show();
        }

        /**
         * @brief Share the App
         * */
        private void shareButton_Click(object sender, RoutedEventArgs e)
        {
            ShareLinkTask s = new ShareLinkTask();
            s.Title = "JALNORIO Guide";
            s.LinkUri = new Uri("http://www.windowsphone.com/en-SG/apps/00000000-0000-0000-0000-000000000000");
            s.Message = "Check out this amazing app called JALNORIO Guide on the Windows Marketplace.";
            s.Show();
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Updates the stored consent at once; Panorama_SelectionChanged reads it the next time
            // the map item is selected.
            settings["location"] = ((CheckBox)sender).IsChecked.Value;
        }

        private void showPolicy_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Policy.xaml", UriKind.Relative));
        }

       
    }
}
