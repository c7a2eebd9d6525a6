/*
 * Drives the add-on's approval actions against a fresh TestHost per test. Most tests post JSON to
 * the task page's endpoints, then read back which row ids the page lists under the default and
 * approved filters. One test opens the page in headless Chromium instead. Each fresh host matters
 * because the posts change the in-memory data.
 */
using System.Globalization;
using System.Text.Json;
using EPiServer.Core;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;

namespace AdvancedTaskManager.Tests
{
    public class ApproveTasksTests
    {
        [Fact]
        public async Task SelectAllReturnsEveryFilteredIdAcrossPages()
        {
            // A page size of 2 splits the list, yet getalltaskids is expected to return every
            // matching id in list order, newest first. Two English blocks match the filter, and
            // six rows match with no filter, so select-all reaches past the current page.
            using var host = new TestHost(pageSize: 2);

            var ids = await host.Client.GetStringAsync(TestHost.Page + "/getalltaskids?contentType=block&language=en");
            Assert.Equal("[4,2]", ids);
            Assert.Equal("[6,5,4,3,2,1]", await host.Client.GetStringAsync(TestHost.Page + "/getalltaskids"));
        }

        [Fact]
        public async Task ApprovingPublishesWhereAllowedSchedulesWhenDatedAndLeavesChangeApprovalsApprovedOnly()
        {
            using var host = new TestHost();

            // Of the four approvals, the response counts 4 approved and 2 published, leaving 5 and
            // 3 in review. Approval 6, by the test's name a change approval, is approved without
            // publishing and drops out of both lists.
            var result = await host.Post<JsonElement>("approvecontenttasks",
                new { taskValues = "1,2,4,6", approvalComment = "ok", publishContent = true, scheduledPublishDate = (string)null });
            Assert.Equal(4, result.GetProperty("approved").GetInt32());
            Assert.Equal(2, result.GetProperty("published").GetInt32());
            Assert.Equal(new[] { 5, 3 }, await host.RowIds());
            // Content 7 may not be published by the editor: approved, left Ready to Publish.
            Assert.Equal(new[] { 4, 9 }, await host.RowIds("?status=approved"));
            // The completing user is the name the host's middleware signs every request in with,
            // taken from its Editor settings.
            Assert.Equal("editor", (await host.Cms.GetAsync(1)).CompletedBy);

            // A date with no offset is expected to become StartPublish at exactly 09:30. The
            // version is read back as content 11 in English and must be in DelayedPublish status,
            // counted under "scheduled" rather than "published".
            result = await host.Post<JsonElement>("approvecontenttasks",
                new { taskValues = "5", approvalComment = "later", publishContent = true, scheduledPublishDate = "2030-01-15T09:30" });
            Assert.Equal(1, result.GetProperty("scheduled").GetInt32());
            Assert.True(host.Cms.TryGet<IContent>(new ContentReference(11), CultureInfo.GetCultureInfo("en"), out var scheduled));
            Assert.Equal(VersionStatus.DelayedPublish, ((IVersionable)scheduled).Status);
            Assert.Equal(new DateTime(2030, 1, 15, 9, 30, 0), ((IVersionable)scheduled).StartPublish);

            // An approval already approved is only published.
            result = await host.Post<JsonElement>("approvecontenttasks",
                new { taskValues = "9", approvalComment = "go", publishContent = true, scheduledPublishDate = (string)null });
            // Approval 9 was already approved before this post, so nothing new is approved; it is
            // only published and leaves the approved list.
            Assert.Equal(0, result.GetProperty("approved").GetInt32());
            Assert.Equal(1, result.GetProperty("published").GetInt32());
            Assert.Equal(new[] { 4 }, await host.RowIds("?status=approved"));
        }

        [Fact]
        public async Task ApprovingWithoutPublishLeavesContentReadyToPublish()
        {
            using var host = new TestHost();

            // With publishContent false, approval 1 is approved but not published, so it joins 9
            // under the approved filter instead of leaving the list.
            await host.Post<JsonElement>("approvecontenttasks", new { taskValues = "1", approvalComment = "ok", publishContent = false });
            Assert.Equal(new[] { 1, 9 }, await host.RowIds("?status=approved"));
        }

        [Fact]
        public void TickingPublishMarksTheSelectedRowsTheEditorMayNotPublish()
        {
            // browser: true makes Kestrel listen on loopback port 0, letting the system pick a
            // free port; host.Client.BaseAddress then carries that address for Chromium. The
            // Chromium and driver paths are fixed to /usr/bin.
            using var host = new TestHost(browser: true);
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--window-size=1280,1600");
            using var driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin"), options);
            driver.Navigate().GoToUrl(new Uri(host.Client.BaseAddress, TestHost.Page));

            // The marks are checked only after the chk box and then publishContent are clicked. A
            // row counts as marked when its span-{approval id} element's text is "*".
            driver.FindElement(By.Id("chk")).Click();
            driver.FindElement(By.Id("publishContent")).Click();
            // Of the six rows, only approval 4 is of content the editor may not publish.
            Assert.Equal(new[] { "span-4" }, driver.FindElements(By.CssSelector("span[id^='span-']"))
                .Where(span => span.Text == "*").Select(span => span.GetAttribute("id")));
        }
    }
}
