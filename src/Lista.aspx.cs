/*
 * Page code-behind that declares the list user control field; its load handler is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EFDataPager.BusinessObjects;

namespace EFDataPager
{
    public partial class Lista : System.Web.UI.Page
    {
        protected UserControl ControloListView1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
