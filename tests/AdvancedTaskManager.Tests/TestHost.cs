using System.Net.Http.Json;
using System.Text.RegularExpressions;
using EPiServer;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace AdvancedTaskManager.Tests
{
    /// <summary>The stand-in host over the tests' own data file; each test starts its own, as approving changes the data.</summary>
    public sealed class TestHost : IDisposable
    {
        public const string Page = "/AdvancedTaskManager/AdvancedTask";

        private readonly WebApplicationFactory<Program> _factory;

        /// <param name="browser">Serve on a local port through Kestrel, for a browser to open.</param>
        public TestHost(int pageSize = 50, bool browser = false)
        {
            _factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder =>
                builder.ConfigureAppConfiguration((_, config) => config.AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["Cms:DataFile"] = Path.Combine(AppContext.BaseDirectory, "cms.test.json"),
                    ["AdvancedTaskManager:PageSize"] = pageSize.ToString(),
                    ["AdvancedTaskManager:AddContentApprovalDeadlineProperty"] = "true",
                })));
            if (browser)
            {
                _factory.UseKestrel(kestrel => kestrel.Listen(System.Net.IPAddress.Loopback, 0));
                _factory.StartServer();
            }
            Client = _factory.CreateClient();
        }

        public HttpClient Client { get; }

        public InMemoryCms Cms => _factory.Services.GetRequiredService<InMemoryCms>();

        /// <summary>The approval ids of the rows the page lists, in order.</summary>
        public async Task<int[]> RowIds(string query = "") =>
            Regex.Matches(await Client.GetStringAsync(Page + query), "class=\"checkbox\" id=\"[^\"]*\" name=\"(\\d+)\"")
                .Select(m => int.Parse(m.Groups[1].Value)).ToArray();

        public async Task<T> Post<T>(string action, object body)
        {
            var response = await Client.PostAsJsonAsync(Page + "/" + action, body);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<T>();
        }

        public void Dispose() => _factory.Dispose();
    }
}
