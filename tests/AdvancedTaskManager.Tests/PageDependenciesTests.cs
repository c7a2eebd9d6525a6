/*
 * Covers the page-dependencies feature. First it checks the tree endpoints that list sites and
 * their child pages by language. Then it checks the post that approves a page's pending
 * dependencies, including its failure answers for a page with nothing pending and for an unknown
 * id. Each test starts its own TestHost because approving changes the data.
 */
using System.Text.Json;

namespace AdvancedTaskManager.Tests
{
    public class PageDependenciesTests
    {
        [Fact]
        public async Task TreeRootsAreTheSitesAndChildrenArePagesInTheLanguage()
        {
            using var host = new TestHost();

            Assert.Equal("[{\"contentId\":2,\"name\":\"Site One\",\"hasChildren\":true},{\"contentId\":10,\"name\":\"Site Two\",\"hasChildren\":true}]",
                await host.Client.GetStringAsync(TestHost.Page + "/getrootpages"));
            Assert.Equal("[{\"contentId\":3,\"name\":\"R\\u0026D\",\"hasChildren\":false}]",
                await host.Client.GetStringAsync(TestHost.Page + "/getpagechildren?parentId=2&language=en"));
            // In Swedish, page 2 has children 3 and 8, where English lists only 3. Leaving out the
            // language gives the same two ids as Swedish.
            Assert.Equal("[3,8]", Ids(await host.Client.GetStringAsync(TestHost.Page + "/getpagechildren?parentId=2&language=sv")));
            Assert.Equal("[3,8]", Ids(await host.Client.GetStringAsync(TestHost.Page + "/getpagechildren?parentId=2")));
        }

        [Fact]
        public async Task ApprovesThePagesPendingBlocksAndMediaInTheChosenLanguage()
        {
            using var host = new TestHost();

            // Posting page 2 in English approves three dependencies, so 4, 3 and 2 leave the
            // default list. The Swedish rows 8 and 7 stay untouched.
            var result = await host.Post<JsonElement>("approvepagedependencies",
                new { contentId = 2, languages = new[] { "en" }, approvalComment = "ok", publishContent = true });
            Assert.True(result.GetProperty("success").GetBoolean());
            Assert.Equal(3, result.GetProperty("approved").GetInt32());
            Assert.Equal(new[] { 6, 5, 1 }, await host.RowIds());
            Assert.Equal(new[] { 8, 7 }, await host.RowIds("?language=sv"));
            // Teaser and Photo are published; Other block may not be published by the editor.
            Assert.Equal(new[] { 4, 9 }, await host.RowIds("?status=approved"));
        }

        [Fact]
        public async Task PageWithoutDependenciesOrUnknownPageFails()
        {
            using var host = new TestHost();

            // Page 10 and the unknown id 99 both answer with success false in the JSON body, not
            // an error status, since Post would throw on one. Only the first also checks the
            // message text.
            var none = await host.Post<JsonElement>("approvepagedependencies", new { contentId = 10, languages = new[] { "en" }, approvalComment = "ok" });
            Assert.False(none.GetProperty("success").GetBoolean());
            Assert.Equal("No dependencies found.", none.GetProperty("message").GetString());
            var unknown = await host.Post<JsonElement>("approvepagedependencies", new { contentId = 99, languages = new[] { "en" }, approvalComment = "ok" });
            Assert.False(unknown.GetProperty("success").GetBoolean());
        }

        /// <summary>
        /// Reduces a node array to its contentId values as a JSON array, so the comparison ignores
        /// names and hasChildren.
        /// </summary>
        private static string Ids(string nodes) =>
            JsonSerializer.Serialize(JsonDocument.Parse(nodes).RootElement.EnumerateArray().Select(n => n.GetProperty("contentId").GetInt32()));
    }
}
