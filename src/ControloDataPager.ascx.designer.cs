namespace EFDataPager.UserControls
{
    public partial class ControloDataPager
    {
        protected global::System.Web.UI.WebControls.ImageButton FirstPage;

        protected global::System.Web.UI.WebControls.ImageButton PreviousPage;

        protected global::System.Web.UI.WebControls.ImageButton NextPage;

        protected global::System.Web.UI.WebControls.ImageButton LastPage;
    }
}
