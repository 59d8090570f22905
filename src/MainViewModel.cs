using System.Collections.ObjectModel;
using System.ComponentModel;

/**
 * @file    MainViewModel.cs
 * @brief   The main page's data: Global's lists of bus stops, halls, food outlets and amenities.
 * 
*/
namespace JALNORIO
{
    /// <summary>
    /// MainPage's lists are bound to this before LoadData runs, so each list announces its change
    /// when it is loaded.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged
    {
        public ObservableCollection<BusViewModel> BusStops
        {
            get { return Global.BusStops; }
        }

        public ObservableCollection<HallViewModel> Halls
        {
            get { return Global.Halls; }
        }

        public ObservableCollection<CafeViewModel> Food
        {
            get { return Global.Food; }
        }

        public ObservableCollection<AmenViewModel> Amenities
        {
            get { return Global.Amenities; }
        }

        public bool IsDataLoaded { get; private set; }

        /// <summary>
        /// Loads Global's four lists; App and MainPage call it only while IsDataLoaded is false.
        /// </summary>
        public void LoadData()
        {
            Global.loadBusStops();
            Global.loadHalls();
            Global.loadCafe();
            Global.loadAmenities();
            this.IsDataLoaded = true;
            NotifyPropertyChanged("BusStops");
            NotifyPropertyChanged("Halls");
            NotifyPropertyChanged("Food");
            NotifyPropertyChanged("Amenities");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
