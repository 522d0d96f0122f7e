/*
 * Hosts a ListView and the pager control. Each load subscribes to the four pager events and sets
 * the pager's page size to 5 and its total row count; the first page is bound only on the first
 * request. Every pager event rebinds the list to the window starting at the event's currentRow.
 */
using System;
using System.Linq;
using System.Web.UI;
using EFDataPager.BusinessObjects;
using System.Web.UI.WebControls;

namespace EFDataPager.UserControls
{
    public partial class ControloListView : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are not kept across postbacks, so they are attached on every load, before
            // the pager's click handlers raise events.
            RegistarEventos();
            ControloDataPager1.PageSize = 5;
            // RowCount must be set each request, before the pager's own Load uses it to compute
            // PageCount.
            ControloDataPager1.RowCount = this.GetNumberOfRows();
            if (!Page.IsPostBack)
            {
                // On postbacks nothing is bound here; only a pager event rebinds the list.
                CarregarDadosListview(ControloDataPager1.PageSize, 0);
            }
        }

        private void RegistarEventos()
        {
            this.ControloDataPager1.First += new ControloDataPager.ListViewPagerFirstHandler(ControloDataPager1_First);
            this.ControloDataPager1.Previous += new ControloDataPager.ListViewPagerPreviousHandler(ControloDataPager1_Previous);
            this.ControloDataPager1.Next += new ControloDataPager.ListViewPagerNextHandler(ControloDataPager1_Next);
            this.ControloDataPager1.Last += new ControloDataPager.ListViewPagerLastHandler(ControloDataPager1_Last);
        }

        /// <summary>
        /// All four handlers do the same thing: load the window reported by the pager.
        /// </summary>
        private void ControloDataPager1_Last(object sender, PagerEventArgs e)
        {
            CarregarDadosListview(e.pageSize, e.currentRow);
        }

        private void ControloDataPager1_Next(object sender, PagerEventArgs e)
        {
            CarregarDadosListview(e.pageSize, e.currentRow);
        }

        private void ControloDataPager1_Previous(object sender, PagerEventArgs e)
        {
            CarregarDadosListview(e.pageSize, e.currentRow);
        }

        private void ControloDataPager1_First(object sender, PagerEventArgs e)
        {
            CarregarDadosListview(e.pageSize, e.currentRow);
        }

        /// <summary>
        /// ToArray runs the Skip/Take query before binding, so the ListView gets at most pageSize
        /// items.
        /// </summary>
        private void CarregarDadosListview(int pageSize, int currentRow)
        {
            DadosMock mockdados = new DadosMock();

            listviewNoticias.DataSource = mockdados.ObterDadosMock(pageSize, currentRow).ToArray();
            listviewNoticias.DataBind();
        }

        /// <summary>
        /// Builds the full generated list only to count it.
        /// </summary>
        private int GetNumberOfRows()
        {
            DadosMock mockdados = new DadosMock();

            return mockdados.ObterRowCount();
        }
    }
}
