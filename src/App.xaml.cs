/*
 * Starts the phone application and holds the data it shares. The App constructor hooks the
 * unhandled-exception handler, loads the XAML and then builds a transition frame. That frame
 * becomes the root visual only after its first navigation completes. A lazily created
 * MainViewModel is shared through a static property and loaded with data when the activation
 * handler runs. The static Global class holds four observable lists (halls, food outlets,
 * amenities and bus stops), each filled from fixed literals by its own load method; a list is null
 * until its method runs, and a later call replaces it with a fresh list.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Device.Location;
using System.Collections.ObjectModel;

namespace JALNORIO
{
    public partial class App : Application
    {
        /// <summary>
        /// Backing field for ViewModel; it stays null until the property is first read.
        /// </summary>
        private static MainViewModel viewModel = null;

        /// <summary>
        /// The first read creates the MainViewModel and every later read returns that same
        /// instance. Because of this, every caller shares one set of data and one IsDataLoaded
        /// flag.
        /// </summary>
        public static MainViewModel ViewModel
        {
            get
            {
                if (viewModel == null)
                    viewModel = new MainViewModel();

                return viewModel;
            }
        }

        /// <summary>
        /// Assigned once inside InitializePhoneApplication. The private setter keeps other classes
        /// from replacing the frame.
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            // Subscribed before InitializeComponent and InitializePhoneApplication, so exceptions
            // raised while the XAML loads or the frame is built already reach
            // Application_UnhandledException.
            UnhandledException += Application_UnhandledException;

            InitializeComponent();

            // Creates RootFrame and wires its events, but does not show it. RootVisual is assigned
            // later, in CompleteInitializePhoneApplication.
            InitializePhoneApplication();

            // These settings apply only while a debugger is attached. The frame-rate counter is
            // turned off, and user idle detection is disabled so the phone does not lock for
            // inactivity during a debugging session.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = false;

                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        /// <summary>
        /// Does nothing on launch. The view model is created and loaded by Application_Activated,
        /// or by the first read of App.ViewModel elsewhere.
        /// </summary>
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        /// <summary>
        /// Reading App.ViewModel creates the model if it does not exist yet. LoadData is called
        /// only while IsDataLoaded is false, so once the model reports its data as loaded, later
        /// activations reuse that data instead of loading it again.
        /// </summary>
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            if (!App.ViewModel.IsDataLoaded)
            {
                App.ViewModel.LoadData();
            }
        }

        /// <summary>
        /// Saves no state when the app is deactivated. Whatever the view model holds is left as it
        /// is.
        /// </summary>
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing on closing, so no data is written out when the app exits.
        /// </summary>
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        /// <summary>
        /// Breaks into the debugger only when one is attached; otherwise the handler does nothing.
        /// Because e.Handled is left unchanged, the navigation failure is not marked as handled.
        /// </summary>
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
        }

        /// <summary>
        /// Like RootFrame_NavigationFailed, this only pauses an attached debugger. The exception is
        /// never marked handled here, so the runtime's own handling still applies.
        /// </summary>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
        }

        /// <summary>
        /// Guards InitializePhoneApplication. Without it, a second call would create another frame
        /// and subscribe the Navigated and NavigationFailed handlers again.
        /// </summary>
        private bool phoneApplicationInitialized = false;

        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // TransitionFrame is assignable to the PhoneApplicationFrame-typed RootFrame, so it
            // replaces a plain frame and adds page transitions without other code changing.
            RootFrame = new TransitionFrame();
            // Defers showing the frame. CompleteInitializePhoneApplication runs when the first
            // page has been navigated to, and only then sets RootVisual.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Assigns RootVisual only when it is not already the frame, so a repeated call leaves
            // the visual tree untouched.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // The handler removes itself, so it runs for the first navigation only and later page
            // changes do not touch RootVisual.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
    }

   /// <summary>
   /// Static lists of campus places, each built from literal values by a dedicated load method. No
   /// method here calls another, so each list can be loaded on its own and in any order.
   /// </summary>
   public static class Global
    {

        /// <summary>
        /// All four collections are null until their load method runs, so anyone reading them first
        /// must check for null or call the loader. The private setters mean only the load methods
        /// replace them.
        /// </summary>
        public static ObservableCollection<HallViewModel> Halls { get; private set; }
        public static ObservableCollection<CafeViewModel> Food { get; private set; }
        public static ObservableCollection<AmenViewModel> Amenities { get; private set; }
        public static ObservableCollection<BusViewModel> BusStops { get; private set; }


        /// <summary>
        /// Builds 18 halls. Each entry passes, in order, a name, an address, a GeoCoordinate given
        /// as latitude then longitude, a string, and a web-page string.
        /// </summary>
        public static void loadHalls()
        {
            // Creates a new collection on every call, so calling the method twice yields 18
            // entries rather than 36. Code still holding the previous collection keeps the old
            // list.
            Halls = new ObservableCollection<HallViewModel>();
            Halls.Add(new HallViewModel("Hall One", "21 Nanyang Circle, Singapore 639778", new GeoCoordinate(1.3458730694984498, 103.68746548891068), "67905161", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall01.aspx"));
            Halls.Add(new HallViewModel("Hall Two", "41 Students Walk,Singapore 639549", new GeoCoordinate(1.3481898576646802, 103.68547797203064), "67905162", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall02.aspx"));
            Halls.Add(new HallViewModel("Hall Three", "52 Nanyang Walk, Singapore 639928", new GeoCoordinate(1.35078551586156, 103.68192672729492), "67905163", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall03.aspx"));
            Halls.Add(new HallViewModel("Hall Four", "10 Nanyang Drive, Singapore 637720", new GeoCoordinate(1.3443070910651715, 103.68590712547302), "67905164", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall04.aspx"));
            Halls.Add(new HallViewModel("Hall Five", "8 Nanyang Drive, Singapore 637719", new GeoCoordinate(1.3449184663265146, 103.6875057220459), "67905165", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall05.aspx"));
            Halls.Add(new HallViewModel("Hall Six", "21 Lien Ying Chow Drive, Singapore 637296", new GeoCoordinate(1.347879, 103.687157), "67905766", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall06.aspx"));
            Halls.Add(new HallViewModel("Hall Seven", "30 Nanyang Link, Singapore 637717", new GeoCoordinate(1.340435, 103.680081), "67904891", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall07.aspx"));
            Halls.Add(new HallViewModel("Hall Eight", "26 Nanyang Avenue, Singapore 639812", new GeoCoordinate(1.35159, 103.684942), "67906320", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall08.aspx"));
            Halls.Add(new HallViewModel("Hall Nine", "24 Nanyang Avenue, Singapore 639811", new GeoCoordinate(1.352802, 103.685371), "67906358", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall09.aspx"));
            Halls.Add(new HallViewModel("Hall Ten", "22 Nanyang Avenue, Singapore 639810", new GeoCoordinate(1.354357, 103.685006), "67906377", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall10.aspx"));
            Halls.Add(new HallViewModel("Hall Eleven", "20 Nanyang Avenue, Singapore 639809", new GeoCoordinate(1.355226, 103.685907), "67906432", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall11.aspx"));
            Halls.Add(new HallViewModel("Hall Twelve", "30 Nanyang Crescent, Singapore 637659", new GeoCoordinate(1.351, 103.681015), "67904246", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall12.aspx"));
            Halls.Add(new HallViewModel("Hall Thirteen", "32 Nanyang Crescent, Singapore 637658", new GeoCoordinate(1.352008, 103.681787), "67904248", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall13.aspx"));
            Halls.Add(new HallViewModel("Hall Fourteen", "34 Nanyang Crescent, Singapore 637634", new GeoCoordinate(1.352663, 103.682796), "67904370", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall14.aspx"));
            Halls.Add(new HallViewModel("Hall Fifteen", "36 Nanyang Crescent, Singapore 637635", new GeoCoordinate(1.354261, 103.683665), "67904492", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall15.aspx"));
            Halls.Add(new HallViewModel("Hall Sixteen", "50 Nanyang Walk, Singapore 639929", new GeoCoordinate(1.350238, 103.681315), "63168736", "http://www.university.example/campus/Accommodation/Undergrad/HallsofResidence/Pages/Hall16.aspx"));
            // The last two entries pass empty strings for both the fourth argument and the page
            // string, so consumers must tolerate empty values there.
            Halls.Add(new HallViewModel("Graduate Hall", "50 Nanyang Crescent, Singapore 637598", new GeoCoordinate(1.3557194039587621, 103.68695855140686), "", ""));
            Halls.Add(new HallViewModel("Nanyany Valley", "Nanyang Valley, Singapore 639695", new GeoCoordinate(1.346072, 103.68441), "", ""));
        }

        /// <summary>
        /// Builds 26 food outlets. Each entry passes a name, a location text, a coordinate, a
        /// string that is often empty, and an image file name that is either food.png or cafe.png.
        /// </summary>
        public static void loadCafe()
        {
            // Like loadHalls, this replaces the collection on each call instead of appending to
            // it.
            Food = new ObservableCollection<CafeViewModel>();
            Food.Add(new CafeViewModel("Canteen A", "Block N2.1, N2.1-02, 76 Nanyang Drive", new GeoCoordinate(1.347418, 103.680532), "", "food.png"));
            Food.Add(new CafeViewModel("Canteen B", "Block SS3, SS3-B4", new GeoCoordinate(1.342612, 103.682345), "", "food.png"));
            Food.Add(new CafeViewModel("Canteen 1", "Hall 1, 21 Nanyang Circle", new GeoCoordinate(1.346602, 103.686004), "", "food.png"));
            Food.Add(new CafeViewModel("Canteen 2", "35 Students Walk", new GeoCoordinate(1.348437, 103.685575), "", "food.png"));
            Food.Add(new CafeViewModel("Canteen 4", "Hall 4, 10 Nanyang Drive", new GeoCoordinate(1.344296, 103.685328), "", "food.png"));
            Food.Add(new CafeViewModel("Canteen 5", "Hall 5, 8 Nanyang Drive", new GeoCoordinate(1.344607, 103.687141), "", "food.png"));
            Food.Add(new CafeViewModel("Canteen 9", "Hall 9, 24 Nanyang Avenue", new GeoCoordinate(1.352469, 103.685435), "", "food.png"));
            Food.Add(new CafeViewModel("Canteen 11", "Hall 11, 20 Nanyang Avenue", new GeoCoordinate(1.355087, 103.685939), "", "food.png"));
            Food.Add(new CafeViewModel("Canteen 13", "Hall 13, 32 Nanyang Crescent", new GeoCoordinate(1.35174, 103.681068), "", "food.png"));
            Food.Add(new CafeViewModel("Canteen 14", "Hall 14, 34 Nanyang Crescent", new GeoCoordinate(1.352947, 103.682377), "", "food.png"));
            Food.Add(new CafeViewModel("Canteen 16", "Hall 16, 50 Nanyang Walk", new GeoCoordinate(1.350163, 103.681133), "", "food.png"));
            Food.Add(new CafeViewModel("Café Al Fresco", "International House, 36 Nanyang Avenue", new GeoCoordinate(1.345465, 103.682656), "67922275", "cafe.png"));
            Food.Add(new CafeViewModel("Café By the Quad", "SBS-B1, 60 Nanyang Drive", new GeoCoordinate(1.345047, 103.679599), "67958831", "cafe.png"));
            // Coordinates are not unique across entries. Several outlets here use the same
            // latitude and longitude pair, so a coordinate cannot identify an entry.
            Food.Add(new CafeViewModel("Canadian Pizza", "Block N2.1, N2.1-01, 76 Nanyang Drive", new GeoCoordinate(1.347418, 103.680532), "62410241", "food.png"));
            Food.Add(new CafeViewModel("Caffe Express", "Nanyang Auditorium", new GeoCoordinate(1.344554, 103.680478), "", "cafe.png"));
            Food.Add(new CafeViewModel("Executive Café", "Block N2.1, N2.1-02, 76 Nanyang Drive", new GeoCoordinate(1.347418, 103.680532), "64654144", "cafe.png"));
            Food.Add(new CafeViewModel("McDonald's", "Block N2.1, N2.1-02, 76 Nanyang Drive", new GeoCoordinate(1.347418, 103.680532), "67929917", "food.png"));
            Food.Add(new CafeViewModel("Mr Bean", "Block SS3, SS3-B4", new GeoCoordinate(1.342301, 103.682324), "", "cafe.png"));
            Food.Add(new CafeViewModel("NIE Canteen", "NIE Library, NIE4-B1", new GeoCoordinate(1.348619, 103.6777), "", "food.png"));
            Food.Add(new CafeViewModel("Old Chang Kee", "Block N2.1, N2.1-01, 76 Nanyang Drive", new GeoCoordinate(1.347418, 103.680532), "63032369", "cafe.png"));
            Food.Add(new CafeViewModel("Sakae Sushi", "Block N2.1, N2.1-01, 76 Nanyang Drive", new GeoCoordinate(1.347418, 103.680532), "64650035", "food.png"));
            Food.Add(new CafeViewModel("Staff Club", "50 Nanyang View", new GeoCoordinate(1.350732, 103.687752), "", "food.png"));
            Food.Add(new CafeViewModel("Starbucks Coffee", "Block NS3, NS3-01-07", new GeoCoordinate(1.347654, 103.681068), "", "cafe.png"));
            Food.Add(new CafeViewModel("Subway", "Block N2.1, N2.1-01, 76 Nanyang Drive", new GeoCoordinate(1.347418, 103.680532), "64625238", "food.png"));
            Food.Add(new CafeViewModel("The Palette", "Block N2.1, N2.1-01, 76 Nanyang Drive", new GeoCoordinate(1.347418, 103.680532), "67622025", "food.png"));
            Food.Add(new CafeViewModel("Vänner Bistro", "Nanyang Auditorium, 01-01", new GeoCoordinate(1.34446, 103.680165), "", "food.png"));

        }

        /// <summary>
        /// Builds 27 amenities with the same argument order as loadCafe. The image name is med.png,
        /// dollar.png, shop.png, or an empty string.
        /// </summary>
        public static void loadAmenities()
        {
            // A fresh collection per call, as in the other load methods.
            Amenities = new ObservableCollection<AmenViewModel>();
            Amenities.Add(new AmenViewModel("Dental and Med Ctr", "SS3-B2-15", new GeoCoordinate(1.342898, 103.682613), "", "med.png"));
            Amenities.Add(new AmenViewModel("Nanyang Childcare Ctr", "11 Faculty Avenue", new GeoCoordinate(1.34764, 103.683574), "", "med.png"));
            Amenities.Add(new AmenViewModel("JALNORIO Chinese Med Clinic", "SBS-1S-68, 60 Nanyang Drive", new GeoCoordinate(1.344578, 103.679429), "", "med.png"));
            Amenities.Add(new AmenViewModel("Citibank ATM ", "Block N2.1, Level 01, 76 Nanyang Drive", new GeoCoordinate(1.347036, 103.680593), "", "dollar.png"));
            Amenities.Add(new AmenViewModel("OCBC ATM", "Block SS3, Level B3", new GeoCoordinate(1.34265, 103.682258), "", "dollar.png"));
            // Names repeat across entries, with the same name used at different locations, so a
            // name cannot act as a key either; only position in the list tells entries apart.
            Amenities.Add(new AmenViewModel("OCBC ATM", "41 Students Walk", new GeoCoordinate(1.34828, 103.685515), "", "dollar.png"));
            Amenities.Add(new AmenViewModel("OCBC Bank - JALNORIO Branch", "OCBC Bank - JALNORIO Branch, Block NS3, Level 01", new GeoCoordinate(1.347444, 103.680737), "", "dollar.png"));
            Amenities.Add(new AmenViewModel("POSB ATM", "Canteen 2, 35 Students Walk", new GeoCoordinate(1.348444, 103.685694), "", "dollar.png"));
            Amenities.Add(new AmenViewModel("POSB ATM", "Block N2.1, Level 01, 76 Nanyang Drive", new GeoCoordinate(1.347119, 103.680791), "", "dollar.png"));
            Amenities.Add(new AmenViewModel("POSB ATM", "Block SS3, Level B3", new GeoCoordinate(1.342671, 103.682259), "", "dollar.png"));
            Amenities.Add(new AmenViewModel("UOB ATM", "Block N2.1, Level 01, 76 Nanyang Drive", new GeoCoordinate(1.347109, 103.680762), "", "dollar.png"));
            Amenities.Add(new AmenViewModel("SBI ATM", "Block N2.1, Level 01, 76 Nanyang Drive", new GeoCoordinate(1.347109, 103.680762), "", "dollar.png"));
            // From here most entries pass an empty image name, so any code that turns this string
            // into an image must handle the empty case.
            Amenities.Add(new AmenViewModel("AXS Station", "Block SS3, Level B3", new GeoCoordinate(1.342644, 103.682291), "", ""));
            Amenities.Add(new AmenViewModel("AXS Station", "Block N2.1, Level 01, 76 Nanyang Drive", new GeoCoordinate(1.346994, 103.680489), "", ""));
            Amenities.Add(new AmenViewModel("OCBC 24 hours Banking Kiosk", "Block NS3-01", new GeoCoordinate(1.347345, 103.680769), "", ""));
            Amenities.Add(new AmenViewModel("Photo-Me Machine", "Block N2.1, Level 01, 76 Nanyang Drive", new GeoCoordinate(1.347418, 103.680532), "", ""));
            Amenities.Add(new AmenViewModel("Photo-Me Machine", "Block SS3, Level B3", new GeoCoordinate(1.343098, 103.682114), "", ""));
            Amenities.Add(new AmenViewModel("SAM Kiosk", "Block NS3, Level 01", new GeoCoordinate(1.347128, 103.680782), "", ""));
            Amenities.Add(new AmenViewModel("SAM Kiosk", "Block SS3, Level B3", new GeoCoordinate(1.342628, 103.68207), "", ""));
            Amenities.Add(new AmenViewModel("Campus Book Ctr", "NIE4-B1-10", new GeoCoordinate(1.34847, 103.677784), "67930580", ""));
            Amenities.Add(new AmenViewModel("Yunnan Bookstore", "Block S4, S4-B5A-01", new GeoCoordinate(1.343962, 103.681867), "", ""));
            Amenities.Add(new AmenViewModel("SAC", "SBS- Level B1, 60 Nanyang Drive", new GeoCoordinate(1.344822, 103.679823), "", ""));
            Amenities.Add(new AmenViewModel("NEC", "Level 01, 60 Nanyang View", new GeoCoordinate(1.351421, 103.687856), "", ""));
            Amenities.Add(new AmenViewModel("Hairsalon", "41 Students Walk", new GeoCoordinate(1.348201, 103.685298), "67917303", ""));
            Amenities.Add(new AmenViewModel("Supermarket", "41 Students Walk", new GeoCoordinate(1.348179, 103.685531), "67916126", "shop.png"));
            Amenities.Add(new AmenViewModel("7-Eleven", "Block NS3, Level 01-02", new GeoCoordinate(1.347342, 103.68077), "", "shop.png"));
            Amenities.Add(new AmenViewModel("8Flags Shop", "Block SS3, Level B3-04", new GeoCoordinate(1.342975, 103.682221), "67935911", "shop.png"));
        }


        /// <summary>
        /// Builds 40 bus stops. Each entry passes an integer and a display label to BusViewModel.
        /// </summary>
        public static void loadBusStops()
        {
            // Replaces any earlier BusStops collection, so repeated calls never duplicate stops.
            BusStops = new ObservableCollection<BusViewModel>();
            BusStops.Add(new BusViewModel(27281, "Hall 1"));
            BusStops.Add(new BusViewModel(27311, "Hall 2"));
            BusStops.Add(new BusViewModel(27261, "Hall 4"));
            BusStops.Add(new BusViewModel(63747, "Hall 5"));
            BusStops.Add(new BusViewModel(27251, "Innov Center"));
            BusStops.Add(new BusViewModel(27211, "LWN Library"));
            BusStops.Add(new BusViewModel(27291, "Opp Hall 6"));
            BusStops.Add(new BusViewModel(27241, "Outside Hall 7"));
            BusStops.Add(new BusViewModel(63739, "Sch. of ADM"));
            BusStops.Add(new BusViewModel(63741, "Sch. of Bio Sciences"));
            BusStops.Add(new BusViewModel(27221, "Sch. of CEE"));
            BusStops.Add(new BusViewModel(27231, "Sch. of Wee Kim Wee"));
            BusStops.Add(new BusViewModel(27011, "Grad Hall/Hall 11"));
            BusStops.Add(new BusViewModel(27199, "Hall 10 & 11"));
            BusStops.Add(new BusViewModel(27031, "Hall 12 & 13"));
            BusStops.Add(new BusViewModel(27021, "Hall 14 & 15"));
            BusStops.Add(new BusViewModel(27209, "Hall 8 & 9"));
            BusStops.Add(new BusViewModel(27051, "NIE Library"));
            BusStops.Add(new BusViewModel(27219, "Opp LWN Library"));
            BusStops.Add(new BusViewModel(27069, "Opp Sch. of ADM"));
            BusStops.Add(new BusViewModel(27041, "NIE Carpark Y"));
            BusStops.Add(new BusViewModel(63727, "Hall 6 & Opp Hall 2"));
            BusStops.Add(new BusViewModel(63705, "Hall 7 & Opp Blk S2"));
            BusStops.Add(new BusViewModel(63723, "Nanyang Heights"));
            BusStops.Add(new BusViewModel(63725, "Opp Canteen 2"));
            BusStops.Add(new BusViewModel(63719, "Opp Grad Hall/Hall 11"));
            BusStops.Add(new BusViewModel(63721, "Opp Hall 10/11"));
            BusStops.Add(new BusViewModel(63729, "Opp Hall 1"));
            BusStops.Add(new BusViewModel(63715, "Opp Hall 12/13"));
            BusStops.Add(new BusViewModel(63717, "Opp Hall 14/15"));
            BusStops.Add(new BusViewModel(63713, "Opp Hall 3/16"));
            BusStops.Add(new BusViewModel(63731, "Opp Hall 5 & 4"));
            BusStops.Add(new BusViewModel(63701, "Opp Innov. Centre"));
            BusStops.Add(new BusViewModel(63709, "Opp SBS"));
            BusStops.Add(new BusViewModel(63711, "Opp Sch. of CEE"));
            BusStops.Add(new BusViewModel(63707, "Opp Sch. of WKW"));
            BusStops.Add(new BusViewModel(63703, "School of SPMS"));
            // The list keeps insertion order and is not sorted by number or by label. Each integer
            // in this method appears exactly once.
            BusStops.Add(new BusViewModel(22529, "Pioneer MRT"));
            BusStops.Add(new BusViewModel(63737, "Administration Bldg"));
            BusStops.Add(new BusViewModel(63735, "Student Services Ctr"));
        }




    }
}
