/*
 * Checks the task list page's rendered HTML. It reads row order and each filter through
 * TestHost.RowIds and checks the markup of single rows, the paging links and how text is encoded.
 * Each test uses its own TestHost, and one sets a smaller page size.
 */
namespace AdvancedTaskManager.Tests
{
    public class TaskListPageTests
    {
        [Fact]
        public async Task ListsDefaultLanguageInReviewNewestFirstAndEachFilterNarrowsIt()
        {
            using var host = new TestHost();

            // The unfiltered list expects ids in descending order, which the test name calls
            // newest first.
            Assert.Equal(new[] { 6, 5, 4, 3, 2, 1 }, await host.RowIds());
            Assert.Equal(new[] { 8, 7, 3 }, await host.RowIds("?language=sv"));
            Assert.Equal(new[] { 9 }, await host.RowIds("?status=approved"));
            Assert.Equal(new[] { 5, 1 }, await host.RowIds("?contentType=page"));
            Assert.Equal(new[] { 4, 2 }, await host.RowIds("?contentType=block"));
            Assert.Equal(new[] { 3 }, await host.RowIds("?contentType=asset"));
            // This site id is expected to narrow the list to approval 5 alone.
            Assert.Equal(new[] { 5 }, await host.RowIds("?siteId=22222222-2222-2222-2222-222222222222"));
            // The content filter is expected to match a name regardless of case ("TEASER"), a
            // content id ("7" finds approval 4, which covers content 7) and the word "move"
            // (approval 6).
            Assert.Equal(new[] { 2 }, await host.RowIds("?contentFilter=TEASER"));
            Assert.Equal(new[] { 4 }, await host.RowIds("?contentFilter=7"));
            Assert.Equal(new[] { 6 }, await host.RowIds("?contentFilter=move"));
            // Two filters together narrow the list to the rows matching both.
            Assert.Equal(new[] { 4, 2 }, await host.RowIds("?contentType=block&siteId=11111111-1111-1111-1111-111111111111"));
        }

        [Fact]
        public async Task RowsShowTheirContentRightsNotificationAndDeadline()
        {
            using var host = new TestHost();
            // Filtering on content 3 gives a single row. It should carry the unread-notification
            // class, the edit link built by PageEditing.GetEditUrl, a text-danger deadline cell,
            // shown because TestHost turns on AddContentApprovalDeadlineProperty, and the site's
            // name.
            var html = await host.Client.GetStringAsync(TestHost.Page + "?contentFilter=3");

            Assert.Contains("<tr class=\"notification-unread\">", html);
            Assert.Contains("<a href=\"/EPiServer/CMS/edit/3\" target=\"_blank\">", html);
            Assert.Contains("<td class=\"text-danger\"", html);
            Assert.Contains("<td>Site One</td>", html);
            Assert.Contains("id=\"publishContent\"", html);

            var other = await host.Client.GetStringAsync(TestHost.Page + "?contentFilter=7");
            // The checkbox for approval 4 carries its content id and name in data-value.
            Assert.Contains("id=\"id-4\" data-value=\"ID: 7 - Other block\"", other);
        }

        [Fact]
        public async Task PagingSplitsTheRowsAndLinksKeepTheFilters()
        {
            // With four rows per page, the six English rows split into 6, 5, 4, 3 and then 2, 1.
            // The Previous link keeps the language, while the language links drop the page number.
            // Swedish has only three rows, so it fits one page and no pagination renders.
            using var host = new TestHost(pageSize: 4);

            Assert.Equal(new[] { 6, 5, 4, 3 }, await host.RowIds());
            var html = await host.Client.GetStringAsync(TestHost.Page + "?language=en&page=2");
            Assert.Contains("<strong>6</strong> content approval tasks", html);
            Assert.Contains("href=\"/AdvancedTaskManager/AdvancedTask?language=en&amp;page=1\">Previous", html);
            Assert.Contains("href=\"/AdvancedTaskManager/AdvancedTask?language=sv\">Svenska", html);
            Assert.Equal(new[] { 2, 1 }, await host.RowIds("?language=en&page=2"));
            Assert.DoesNotContain("pagination", await host.Client.GetStringAsync(TestHost.Page + "?language=sv"));
        }

        [Fact]
        public async Task TextIsEncodedOnce()
        {
            using var host = new TestHost();
            // %26 decodes to "a&b". The filter box and search label should show it encoded exactly
            // once, as a&amp;b, and the name R&D likewise, with no &amp;amp; anywhere.
            var html = await host.Client.GetStringAsync(TestHost.Page + "?contentFilter=a%26b");

            Assert.Contains("value=\"a&amp;b\"", html);
            Assert.Contains("Search: a&amp;b", html);
            var row = await host.Client.GetStringAsync(TestHost.Page + "?contentFilter=R%26D");
            Assert.Contains(">R&amp;D</a>", row);
            Assert.DoesNotContain("&amp;amp;", row);
        }
    }
}
