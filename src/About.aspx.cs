/*
 * Code-behind for the About page; its load handler does nothing.
 */
using System;
using System.Web.UI;

namespace EFDataPager
{
    public partial class About : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
