/*
 * Shows arrival details for one shuttle stop. OnNavigatedTo reads a list index from the query
 * string and looks the stop up in Global.BusStops. When a network is present, it starts an
 * asynchronous download whose completion goes to HandleDownloadCompleted. That handler takes the
 * text between the body tags, splits it on line-break tags and sorts each piece by keyword. The
 * pieces fill up to two route names, one stop description and up to two next-bus timings in the
 * page's text blocks. With no network, or after a failed or cancelled download, the progress bar
 * is hidden and an unavailable message is shown instead.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Navigation;
using System.Text.RegularExpressions;
using System.Text;
using System.Net;

/**
 * @file    BusStopDetails.cs
 * @brief   Retrieves the next 2 buses arrival timings remotely, to be displayed it to the user.
 * 
*/
namespace JALNORIO
{
    public partial class BusStopDetails : PhoneApplicationPage
    {
        public string bStopName;
        /// <summary>
        /// Holds the raw query-string text, which MainPage sets to the shuttle list's selected
        /// index. It is a position in Global.BusStops, not the stop id sent to the server.
        /// </summary>
        public string bStopID;
        public bool IsProgressBarVisible;

        public BusStopDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every navigation to the page, including coming back to it, so each visit looks
        /// the stop up again and, with a network, starts a fresh request.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {

            IsProgressBarVisible = true;
            // int.Parse throws on text that isn't a whole number, and the indexer throws when the
            // key is absent or the index falls outside Global.BusStops.
            bStopID = NavigationContext.QueryString["bstopID"];
            BusViewModel searched = Global.BusStops[int.Parse(bStopID)];
            PageTitle.Text = searched.busStopName;
            ApplicationTitle.Text = "JALNORIO Shuttle Bus Services";
            ApplicationTitle.Foreground = new SolidColorBrush(Colors.White);
            // The check covers only the moment of navigation; a connection lost afterwards shows
            // up as an error in HandleDownloadCompleted.
            if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                WebClient w = new WebClient();
                w.DownloadStringCompleted += (s, ex) => HandleDownloadCompleted(ex);
                // The stop's own bStopID and a closing slash end the request path, so a stop whose
                // id is 7 requests a path ending in 7/.
                w.DownloadStringAsync(new Uri("http://campusbus.example/shuttle/index.php/m/main/geteta/2/13/" + searched.bStopID.ToString() + "/", UriKind.Absolute));
                internetStatus.Text = ""; //remove text from previous results.
            }
            else
            {
                Status.Text = "";
                internetStatus.Text = "Internet Unavailable!";
                pb.Visibility = Visibility.Collapsed;
            }               
        }
        // executes when data is completely downloaded
        private void HandleDownloadCompleted(DownloadStringCompletedEventArgs e)
        {
            // Error and Cancelled are checked first because reading e.Result after a failed or
            // cancelled download throws.
            if (e.Error != null || e.Cancelled)
            {
                Status.Text = "";
                internetStatus.Text = "Internet Unavailable!";
                pb.Visibility = Visibility.Collapsed;
                return;
            }
            
            Status.Text = "UPDATED";
            pb.Visibility = Visibility.Collapsed;
            Status.Visibility = Visibility.Collapsed;
            StringBuilder sb = new StringBuilder();

            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

            // Singleline lets the dot cross line breaks so a multi-line body is captured,
            // IgnoreCase also accepts upper-case tags, and the greedy group runs to the last
            // closing body tag. With no match, none of the text blocks change.
            Regex r = new Regex(@"<body>(?<theBody>.*)</body>", options);

            Match m = r.Match(e.Result);
            if (m.Success)
            {
                string inputStr = m.Groups["theBody"].Value.Trim();
                // Only the exact text <br /> splits pieces apart; empty pieces are kept here and
                // skipped by the length check below.
                string[] parsedStr = inputStr.Split(new string[] { "<br />" }, StringSplitOptions.None);
                int index = 0;
                string subStr="";
                // The timing counter stops at 2, so a third timing is dropped. The route counter
                // stops at 1, so each route after the first overwrites Route2: routes A, B, C
                // leave Route1 as A and Route2 as C.
                int numberOfTimes_displayNextTiming = 0;
                int numberOfTimes_displayRoute = 0;
                foreach (var p in parsedStr) //remove unnecessary strings
                {
                    if (p.Trim().Length > 0)
                    {
                        // Keywords are tested in this order, so a piece holding both Route and
                        // Next counts as a route; pieces with none of the three keywords are
                        // ignored.
                        if (p.Contains("Route"))
                        {
                            // The substring starts 10 characters after the prefix, so text before
                            // "Route JALNORIO-" is dropped. If the prefix is missing, IndexOf
                            // gives -1 and the cut starts at 9.
                            index = p.IndexOf("Route JALNORIO-");
                            subStr = p.Substring(index + 10);
                            if (sb.Length == 0)
                            {
                                sb.Append(subStr);
                                if (numberOfTimes_displayRoute == 0)
                                {
                                    Route1.Text = subStr;
                                    numberOfTimes_displayRoute++;
                                }
                                else if(numberOfTimes_displayRoute == 1)
                                {
                                    Route2.Text = subStr;
                                }
                            }
                            else
                            {
                                sb.Append("\n" + subStr);
                                if (numberOfTimes_displayRoute == 0)
                                {
                                    Route1.Text = subStr;
                                    numberOfTimes_displayRoute++;
                                }
                                else if(numberOfTimes_displayRoute == 1)
                                {
                                    Route2.Text = subStr;
                                }
                            }
                        }
                        else if (p.Contains("Bus Stop"))
                        {
                            // Text before the first Bus is dropped, so "<b>Bus Stop: X" becomes
                            // "Bus Stop: X". When several pieces qualify, the last one is left in
                            // RouteDetails.
                            index = p.IndexOf("Bus");
                            subStr = p.Substring(index);
                            if (sb.Length == 0)
                            {
                                sb.Append(subStr);
                                RouteDetails.Text = subStr;
                            }
                            else
                            {
                                sb.Append("\n" + subStr);
                                RouteDetails.Text = subStr;
                            }
                        }
                        else if (p.Contains("Next"))
                        {
                            index = p.IndexOf("Next");
                            subStr = p.Substring(index);
                            // An unavailable timing is replaced whole before the label is
                            // stripped, so the exact, case-sensitive Replace below finds nothing
                            // in it. Otherwise "Next bus: 5 min" becomes " 5 min" and is trimmed
                            // to "5 min" for display.
                            if (subStr.Contains("Not available"))
                            {
                                subStr = "No service";
                            }
                            subStr = subStr.Replace("Next bus:", "");
                            if (sb.Length == 0)
                            {
                                sb.Append(subStr);
                                if (numberOfTimes_displayNextTiming == 0)
                                {
                                    Route1Info.Text = subStr.Trim();
                                    numberOfTimes_displayNextTiming++;
                                }
                                else if (numberOfTimes_displayNextTiming == 1)
                                {
                                    Route2Info.Text = subStr.Trim();
                                    numberOfTimes_displayNextTiming++;
                                }
                            }
                            else
                            {
                                sb.Append("\n" + subStr);
                                if (numberOfTimes_displayNextTiming == 0)
                                {
                                    Route1Info.Text = subStr.Trim();
                                    numberOfTimes_displayNextTiming++;
                                }
                                else if (numberOfTimes_displayNextTiming == 1)
                                {
                                    Route2Info.Text = subStr.Trim();
                                    numberOfTimes_displayNextTiming++;
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
