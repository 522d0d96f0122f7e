/*
 * A pager user control with first, previous, next and last image buttons. It keeps the current row
 * offset and zero-based page index in ViewState, and on each click raises one event carrying a
 * PagerEventArgs snapshot of the paging state. PageSize and RowCount are not persisted, so the
 * host must set them on every request before this control's Page_Load computes PageCount;
 * ControloListView does this in its own Load. The click handlers run after Load, change the
 * position and button visibility, then notify subscribers, who rebind their data from the reported
 * row.
 */
using System;
using System.Web;
using System.Web.UI;
using EFDataPager.BusinessObjects;

namespace EFDataPager.UserControls
{
    public partial class ControloDataPager : System.Web.UI.UserControl
    {
        // event declarations
        public event ListViewPagerNextHandler Next;

        /// <summary>
        /// Each event is invoked without a null check, so each needs a subscriber before its button
        /// is clicked.
        /// </summary>
        public event ListViewPagerPreviousHandler Previous;

        public event ListViewPagerFirstHandler First;

        public event ListViewPagerLastHandler Last;

        /// <summary>
        /// All four delegates share one signature; separate types only distinguish the events.
        /// </summary>
        public delegate void ListViewPagerNextHandler(object sender, PagerEventArgs e);

        public delegate void ListViewPagerPreviousHandler(object sender, PagerEventArgs e);

        public delegate void ListViewPagerFirstHandler(object sender, PagerEventArgs e);

        public delegate void ListViewPagerLastHandler(object sender, PagerEventArgs e);

        // raising events
        protected void OnNext(int _pageSize, int _rowCount, int _currentRow, int _currentPage, int _pageCount)
        {
            // The arguments are copied into an immutable-to-callers snapshot before the event is
            // raised.
            PagerEventArgs e = new PagerEventArgs(_pageSize, _rowCount, _currentRow, _currentPage, _pageCount);
            // raising event
            Next(this, e);
        }

        protected void OnPrevious(int _pageSize, int _rowCount, int _currentRow, int _currentPage, int _pageCount)
        {
            PagerEventArgs e = new PagerEventArgs(_pageSize, _rowCount, _currentRow, _currentPage, _pageCount);

            Previous(this, e);
        }

        protected void OnFirst(int _pageSize, int _rowCount, int _currentRow, int _currentPage, int _pageCount)
        {
            PagerEventArgs e = new PagerEventArgs(_pageSize, _rowCount, _currentRow, _currentPage, _pageCount);

            First(this, e);
        }

        protected void OnLast(int _pageSize, int _rowCount, int _currentRow, int _currentPage, int _pageCount)
        {
            PagerEventArgs e = new PagerEventArgs(_pageSize, _rowCount, _currentRow, _currentPage, _pageCount);
            Last(this, e);
        }

        /// <summary>
        /// PageSize, RowCount and PageCount live only for the current request; they reset to 0 on
        /// each postback unless set again.
        /// </summary>
        public int PageSize { get; set; }
        public int RowCount { get; set; }
        /// <summary>
        /// The offset of the first shown row is kept in ViewState so it survives postbacks, reading
        /// 0 when never set.
        /// </summary>
        public int CurrentRow { get { return (int)(ViewState["CurrentRow"] ?? 0); } set { ViewState["CurrentRow"] = value; } }
        public int CurrentPage { get { return (int)(ViewState["CurrentPage"] ?? 0); } set { ViewState["CurrentPage"] = value; } }
        public int PageCount { get; set; }

        /// <summary>
        /// Resets both offset and page to the start before raising First with row 0.
        /// </summary>
        protected void FirstPage_Click(object sender, ImageClickEventArgs e)
        {
            CurrentRow = 0;
            CurrentPage = 0;
            TestActiveSettings();
            OnFirst(this.PageSize, RowCount, 0, CurrentPage, PageCount);
        }

        /// <summary>
        /// The page index and buttons change before the offset check; Previous is raised only when
        /// the new offset is still 0 or more.
        /// </summary>
        protected void PreviousPage_Click(object sender, ImageClickEventArgs e)
        {
            CurrentPage -= 1;
            TestActiveSettings();
            int i = CurrentRow - PageSize;
            if (i >= 0)
            {
                CurrentRow = i;
                OnPrevious(PageSize, RowCount, i, CurrentPage, PageCount);
            }
        }

        /// <summary>
        /// Example with PageSize 5 and RowCount 18: from row 10 the new offset 15 is below 18, so
        /// Next is raised with row 15; an offset of 18 or more raises nothing, though the page
        /// index has already moved.
        /// </summary>
        protected void NextPage_Click(object sender, ImageClickEventArgs e)
        {
            CurrentPage += 1;
            TestActiveSettings();
            int i = CurrentRow + PageSize;
            if (i < RowCount)
            {
                CurrentRow = i;
                OnNext(PageSize, RowCount, i, CurrentPage, PageCount);
            }
        }

        /// <summary>
        /// PageCount is the index of the last page, so PageCount * PageSize is that page's first
        /// row; with 18 rows and size 5 it is 3 * 5 = 15.
        /// </summary>
        protected void LastPage_Click(object sender, ImageClickEventArgs e)
        {
            CurrentPage = PageCount;
            TestActiveSettings();
            int v = PageCount * PageSize;
            CurrentRow = v;
            OnLast(this.PageSize, RowCount, v, CurrentPage, PageCount);
        }

        /// <summary>
        /// On the first request the position is set to the start, with only Next and Last shown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                CurrentRow = 0;
                CurrentPage = 0;
                FirstPage.Visible = false;
                PreviousPage.Visible = false;
                NextPage.Visible = true;
                LastPage.Visible = true;
            }
            // Recomputed every request because PageCount is not kept in ViewState.
            CalculateNumberOfPages();
        }

        /// <summary>
        /// Page 0 hides First and Previous, page PageCount hides Next and Last, and any page
        /// between shows all four; page 0 is checked first.
        /// </summary>
        private void TestActiveSettings()
        {
            if (CurrentPage == 0)
            {
                FirstPage.Visible = false; PreviousPage.Visible = false;
                NextPage.Visible = true; LastPage.Visible = true;
            }
            else if (CurrentPage == PageCount)
            {
                FirstPage.Visible = true;
                PreviousPage.Visible = true;
                NextPage.Visible = false;
                LastPage.Visible = false;
            }
            else
            {
                FirstPage.Visible = true;
                PreviousPage.Visible = true;
                NextPage.Visible = true;
                LastPage.Visible = true;
            }
        }

        /// <summary>
        /// PageCount is the zero-based index of the last page; PageSize must be nonzero or the
        /// modulo throws.
        /// </summary>
        private void CalculateNumberOfPages()
        {
            // With 18 rows and size 5 the remainder 3 gives PageCount 3 (pages 0 to 3); with 20
            // rows the remainder 0 gives 4 - 1 = 3, since no partial page follows.
            int r = RowCount % PageSize;
            if (r == 0)
            {
                PageCount = RowCount / PageSize;
                PageCount--;
            }
            else
            {
                PageCount = RowCount / PageSize;
            }
        }

    }

    /// <summary>
    /// Carries the pager state to handlers; the setters are protected, so code outside the class
    /// and its subclasses can only read it.
    /// </summary>
    public class PagerEventArgs : EventArgs
    {
        public int pageSize { get; protected set; }
        public int pageCount { get; protected set; }
        public int rowCount { get; protected set; }
        public int currentRow { get; protected set; }
        public int currentPage { get; protected set; }

        public PagerEventArgs(int _pageSize, int _rowCount, int _currentRow, int _currentPage, int _pageCount)
        {
            this.pageSize = _pageSize;
            this.rowCount = _rowCount;
            this.currentRow = _currentRow;
            this.currentPage = _currentPage;
            this.pageCount = _pageCount;
        }
    }
}
