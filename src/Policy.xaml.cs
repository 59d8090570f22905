/*
 * Shows the privacy information page, which MainPage opens from showPolicy; the constructor only
 * loads the page's markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

/**
 * @file    Policy.cs
 * @brief   Presenting the privacy infomation.
 * 
*/

namespace JALNORIO
{
    public partial class Policy : PhoneApplicationPage
    {
        public Policy()
        {
            InitializeComponent();
        }
    }
}
