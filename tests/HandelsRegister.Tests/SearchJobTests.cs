/*
 * Drives the app through text commands and asserts on the screen text that comes back, covering
 * the start tabs, company search with its filters and result count, the network error, and the
 * results map. Each test builds its own App through the field initializer and releases it in
 * Dispose, since xUnit makes a new instance per test. The Search helper types a query and runs the
 * search in one call, and most tests start from it.
 */
using System;

namespace HandelsRegister.Tests
{
    // The start, the company search and the map of results.
    public class SearchJobTests : IDisposable
    {
        readonly App _app = new App();

        /// <summary>
        /// Id of the search input, used both as the target of the type and search commands and to
        /// find the field and its value on screen.
        /// </summary>
        const string Query = "CompanyList_input_Search";

        /// <summary>
        /// Both commands go in one Run call, and the test asserts on the string that call returns.
        /// </summary>
        string Search(string query) => _app.Run("type " + Query + " " + query, "search " + Query);

        [Fact]
        public void AppOpensOnTheSearchTabAndTheTabsSwitchWithTheTitle()
        {
            // Screen() reads the current state without sending a command, so these checks see the
            // app as it launched.
            var screen = _app.Device.Screen();
            Assert.Contains("== MainActivity", screen);
            Assert.Contains("[tab] bottomBarSearch \"Zoeken\" (selected)", screen);
            Assert.Contains("toolbarTitle \"Zoek op bedrijf\"", screen);

            Assert.Contains("toolbarTitle \"Mijn aankopen\"", _app.Run("tap bottomBarPurchasedProducts"));
            Assert.Contains("toolbarTitle \"Informatie en support\"", _app.Run("tap bottomBarInformation"));
            // After visiting both other tabs, the search tab must still show the search input.
            screen = _app.Run("tap bottomBarSearch");
            Assert.Contains("toolbarTitle \"Zoek op bedrijf\"", screen);
            Assert.Contains(Query, screen);
        }

        [Fact]
        public void SearchUnderTheFiltersListsTheMatchesWithTheirCountAndSummary()
        {
            var screen = Search("Zonnegloed");
            Assert.Contains("CompanyList_ResultCount \"4 resultaten gevonden\"", screen);
            Assert.Contains("item_search_name \"Zonnegloed Bakkerijen B.V.\"", screen);
            Assert.Contains("item_search_address \"3811 AD Amersfoort\"", screen);

            // Turning off the Rechtspersonen switch takes the four matches down to three and drops
            // the B.V. entry.
            _app.Run("tap CompanyList_filtersButtonOpen", "tap CompanyList_switchRechtspersonen");
            screen = _app.Run("tap CompanyList_filtersBodyLayout_SearchWithFiltersButton");
            Assert.Contains("CompanyList_ResultCount \"3 resultaten gevonden\"", screen);
            Assert.DoesNotContain("Zonnegloed Bakkerijen B.V.", screen);
            Assert.Contains("FilterSummaryLabel \"Zoeken in hoofdvestigingen en nevenvestigingen\"", screen);

            _app.Run("type " + Query + " Spaak");
            // Clearing after typing leaves the input empty, shown as the id followed by an empty
            // quoted value.
            screen = _app.Run("tap CompanyList_btn_Clear");
            Assert.Contains(Query + ": \"\"", screen);
        }

        [Fact]
        public void CountTextTellsOneManyOrNone()
        {
            // One match uses the singular word, and zero matches gets its own wording instead of a
            // number.
            Assert.Contains("\"1 resultaat gevonden\"", Search("Spaak"));
            Assert.Contains("\"Geen resultaten gevonden\"", Search("Nergenshuizen"));
        }

        [Fact]
        public void EveryFilterOffWarnsAndBlocksSearch()
        {
            // Two of the three switches are off, and one left on is still enough to avoid the
            // warning.
            _app.Run("type " + Query + " Utrecht", "tap CompanyList_filtersButtonOpen",
                "tap CompanyList_switchHoofdvestigingen", "tap CompanyList_switchNevenvestigingen");
            Assert.DoesNotContain("CompanyList_filtersWarningLayout", _app.Device.Screen());

            // With all three switches off, the button is disabled and a search command shows no
            // result count.
            var screen = _app.Run("tap CompanyList_switchRechtspersonen");
            Assert.Contains("CompanyList_filtersWarningLayout", screen);
            Assert.Contains("SearchWithFiltersButton \"Toon resultaten\" (disabled)", screen);
            Assert.DoesNotContain("CompanyList_ResultCount", _app.Run("search " + Query));

            Assert.DoesNotContain("(disabled)", _app.Run("tap CompanyList_switchNevenvestigingen"));
        }

        [Fact]
        public void WithoutNetworkTheErrorShowsAndTheSearchRunsOnceItIsBack()
        {
            _app.Run("network off");
            var screen = Search("Utrecht");
            Assert.Contains("CompanyList_NetworkErrorTitle \"Geen internetverbinding\"", screen);
            Assert.DoesNotContain("CompanyList_ResultCount", screen);

            // Bringing the network back only clears the error, so the search has to be sent again
            // to get results.
            Assert.DoesNotContain("CompanyList_NetworkErrorLayout", _app.Run("network on"));
            Assert.Contains("\"11 resultaten gevonden\"", _app.Run("search " + Query));
        }

        [Fact]
        public void MapClustersTheResultsAndItsCardsOpenTheCompany()
        {
            Search("Zonnegloed");
            var screen = _app.Run("tap CompanyList_btn_ToggleMap");
            // One cluster of three plus one lone marker adds up to the four matches from the list.
            Assert.Contains("cluster#1 (3)", screen);
            Assert.Contains("marker#1 (52.1563, 5.3871)", screen);
            Assert.DoesNotContain("CompanyList_ResultListLayout_RecyclerView", screen);

            screen = _app.Run("tap cluster#1");
            Assert.Contains("item_number \"1 / 3\"", screen);
            Assert.Contains("item_number \"3 / 3\"", screen);

            // A lone marker shows a single card without the "n / total" numbering.
            screen = _app.Run("tap marker#1");
            Assert.DoesNotContain("item_number", screen);
            Assert.Contains("company_name \"Bakkerij Zonnegloed Amersfoort\"", screen);

            screen = _app.Run("tap carousel_item");
            Assert.Contains("== CompanyActivity", screen);
            Assert.Contains("Bakkerij Zonnegloed Amersfoort", screen);

            // Going back from the company and toggling again returns to the list with all four
            // rows.
            screen = _app.Run("back", "tap CompanyList_btn_ToggleMap");
            Assert.Contains("CompanyList_ResultListLayout_RecyclerView (4 rows)", screen);
            Assert.DoesNotContain("cluster#1", screen);
        }

        public void Dispose() => _app.Dispose();
    }
}
