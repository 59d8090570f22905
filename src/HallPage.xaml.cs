using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

/**
 * @file    HallPage.cs
 * @brief   Details of one hall, food outlet or amenity.
 * 
*/
namespace JALNORIO
{
    public partial class HallPage : PhoneApplicationPage
    {
        public HallPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// type is hall, food or amen, and no the item's index in that list of Global, as MainPage
        /// sends them.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            string type = NavigationContext.QueryString["type"];
            int no = int.Parse(NavigationContext.QueryString["no"]);
            if (type == "hall")
            {
                HallViewModel hall = Global.Halls[no];
                ShowDetails(hall.FirstName, hall.LastName, hall.phoneNumber, hall.pageAddress);
            }
            else
            {
                CafeViewModel place = type == "food" ? Global.Food[no] : Global.Amenities[no];
                ShowDetails(place.FirstName, place.LastName, place.phoneNumber, "");
            }
        }

        private void ShowDetails(string name, string address, string phone, string pageAddress)
        {
            PageTitle.Text = name;
            Show(Address, address);
            Show(Phone, string.IsNullOrEmpty(phone) ? "" : "Tel: " + phone);
            Show(PageAddress, pageAddress);
        }

        /// <summary>
        /// An empty text hides its block.
        /// </summary>
        private static void Show(TextBlock block, string text)
        {
            block.Text = text ?? "";
            block.Visibility = string.IsNullOrEmpty(text) ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
