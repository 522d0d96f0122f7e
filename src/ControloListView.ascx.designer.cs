namespace EFDataPager.UserControls
{
    public partial class ControloListView
    {
        protected global::EFDataPager.UserControls.ControloDataPager ControloDataPager1;

        protected global::System.Web.UI.WebControls.ListView listviewNoticias;
    }
}
